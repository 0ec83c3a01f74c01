using System;
using System.Globalization;

namespace ProofsAndAlgorithms.Tests
{
    /// <summary>
    /// Sets a current culture whose decimal separator is ',' and group separator '.', and restores
    /// the previous one on Dispose.
    /// </summary>
    public sealed class CommaCulture : IDisposable
    {
        private readonly CultureInfo _previous = CultureInfo.CurrentCulture;

        public CommaCulture()
        {
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ",";
            culture.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = culture;
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = _previous;
        }
    }
}
