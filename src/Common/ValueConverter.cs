using System;

namespace Keysight.XFramework.Common
{
    /// <summary>
    /// Converts a model value to the text shown on the UI and back.
    /// </summary>
    public interface ValueConverter
    {
        #region Methods
        /// <summary>
        /// Formats a model value as text.
        /// </summary>
        /// <param name="value">Model value to format.</param>
        /// <param name="culture">Culture to format with.</param>
        /// <param name="parameter">Additional parameter, such as a ValueConverterFormatFlag.</param>
        /// <returns>The text of the value.</returns>
        string ConvertToString(object value, ValueConverterCulture culture, object parameter);

        /// <summary>
        /// Parses text into a model value.
        /// </summary>
        /// <param name="value">Text to parse.</param>
        /// <param name="targetType">Type of the model value.</param>
        /// <param name="culture">Culture to parse with.</param>
        /// <param name="parameter">Additional parameter.</param>
        /// <returns>The model value.</returns>
        object ConvertFromString(string value, Type targetType, ValueConverterCulture culture, object parameter);
        #endregion
    }
}
