using System;
using System.Globalization;

namespace ProofsAndAlgorithms.Tests
{
    /// <summary>
    /// Sets a current culture whose decimal separator is ',' and group separator '.', for numbers
    /// and currency alike, and restores the previous one on Dispose.
    /// </summary>
    public sealed class CommaCulture : IDisposable
    {
        private readonly CultureInfo _previous = CultureInfo.CurrentCulture;

        public CommaCulture()
        {
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ",";
            culture.NumberFormat.NumberGroupSeparator = ".";
            culture.NumberFormat.CurrencyDecimalSeparator = ",";
            culture.NumberFormat.CurrencyGroupSeparator = ".";
            CultureInfo.CurrentCulture = culture;
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = _previous;
        }
    }
}
