/*
 * Converts an int to uppercase hexadecimal text, with no prefix or padding, and parses such text
 * back to an int.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace Keysight.XFramework.Common
{
    /// <summary>
    /// Valid values are from 00000000-FFFFFFFF (parse will fail if out of range)
    /// </summary>
    [NepMode(NepMode.Hex)]
    public class IntToHexConverter : ValueConverter
    {
        #region Methods, Public
        public string ConvertToString(object value, ValueConverterCulture culture = default(ValueConverterCulture), object parameter = null)
        {
            if (value is int)
            {
                // Negative values print in two's complement, so -1 gives "FFFFFFFF"; any non-int
                // value gives an empty string.
                return ((int)value).ToString("X");
            }
            return "";
        }

        public object ConvertFromString(string valueStr, Type type, ValueConverterCulture culture = default(ValueConverterCulture), object parameter = null)
        {
            int lsbModel;
            // HexNumber accepts surrounding whitespace but no "0x" prefix. Eight digits with the
            // top bit set parse as negative, so "FFFFFFFF" returns -1, and more than eight
            // significant digits fail.
            bool parse = int.TryParse(valueStr, NumberStyles.HexNumber, culture.ToFormatProvider(), out lsbModel);

            if (!parse)
            {
                throw new ValueConverterInvalidForamtException("Invalid HEX Format");
            }

            return lsbModel;
        }
        #endregion
    }
}
