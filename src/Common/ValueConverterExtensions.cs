using System;
using System.Globalization;

namespace Keysight.XFramework.Common
{
    public static class ValueConverterExtensions
    {
        #region Methods
        /// <summary>
        /// The format provider of the culture: the invariant culture for Invariant, otherwise the
        /// current culture.
        /// </summary>
        public static IFormatProvider ToFormatProvider(this ValueConverterCulture culture)
        {
            return culture == ValueConverterCulture.Invariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Parses stored text, such as XML, with the invariant culture so that it reads the same
        /// whatever the reader's culture.
        /// </summary>
        public static T ConvertFromString<T>(this ValueConverter converter, string value)
        {
            return (T)converter.ConvertFromString(value, typeof(T), ValueConverterCulture.Invariant, null);
        }
        #endregion
    }
}
