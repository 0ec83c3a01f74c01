using System;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace Keysight.XFramework.Common
{
    /// <summary>
    /// Convertor that converts between a double and a hex string representation, primarily used for LSB commands.
    /// Hex values that do not fit into a 32bit int will return int.MaxValue.
    /// </summary>
    [NepMode(NepMode.Hex)]
    public class DoubleToHexConverter : ValueConverter
    {
        #region Methods, Public
        /// <summary>
        /// Converter from Double to Hex in string form.
        /// </summary>
        /// <param name="value">Double value to be converted to a hex string.</param>
        /// <param name="culture">Culture to apply to this converter.</param>
        /// <param name="parameter">Additional parameter, unused currently.</param>
        /// <returns>String hex representation of the double.</returns>
        public string ConvertToString(object value, ValueConverterCulture culture = default(ValueConverterCulture), object parameter = null)
        {
            // convert value passed as a double into an int, note that we lose the fraction.
            int intVal = Convert.ToInt32(value);

            // convert value into a hex representation.
            return intVal.ToString("X");
        }

        /// <summary>
        /// Convert a hex string value to a double.
        /// </summary>
        /// <param name="valueStr">Hex value to be converted (must be an Integer type, ie 0-9A-F)</param>
        /// <param name="type">Target type - currently unused.</param>
        /// <param name="culture">Culture to apply to this converter.</param>
        /// <param name="parameter">Additional parameter, currently unused.</param>
        /// <returns>Double representation of the hex string.</returns>
        public object ConvertFromString(string valueStr, Type type, ValueConverterCulture culture = default(ValueConverterCulture), object parameter = null)
        {
            Exception exception = null;
            int intModel;
            try
            {
                // HexNumber allows no "0x" prefix and no sign. "FFFFFFFF" parses to -1, not
                // 4294967295.
                intModel = int.Parse(valueStr, NumberStyles.HexNumber, culture.ToFormatProvider());
            }
            catch (OverflowException)
            {
                // the value does not fit into our 32bit container, so clamp it to the maximum.
                intModel = int.MaxValue;
            }
            catch (FormatException exc)
            {
                throw new ValueConverterInvalidForamtException("Invalid HEX Format", exc);
            }

            // Try converting the int value to double
            try
            {
                // Any int converts to double exactly, so in practice this always returns.
                return Convert.ToDouble(intModel);
            }
            catch (Exception exc)
            {
                exception = exc;
            }

            // if we have gotten here then toe has completely failed, souond the alarm.
            throw new ValueConverterInvalidForamtException("Invalid HEX Format", exception);
        }
        #endregion
    }

}
