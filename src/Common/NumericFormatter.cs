/*
 * Formats a double with the unit from a Units set that best fits its magnitude. The value is
 * divided by that unit's Multiplier and the unit text is appended.
 */
using System;
using System.Linq;

namespace Keysight.XFramework.Common
{
    public static class NumericFormatter
    {
        #region Methods
        public static string Format(double value, int precision, Units units, ValueConverterCulture culture)
        {
            var unit = FindBestUnit(value, units);
            return Format(value, precision, unit, culture);
        }

        /// <summary>
        /// A value smaller than every multiplier gets the first unit; an empty set gets Unit.Empty.
        /// </summary>
        private static Unit FindBestUnit(double x, Units units)
        {
            // Picks the last unit whose Multiplier does not exceed the magnitude, which is the
            // largest fitting unit when units are listed in ascending order.
            var unit = units.LastOrDefault((u) => Math.Abs(x) >=  u.Multiplier);
            unit = unit ?? (units.Count > 0 ? units[0] : Unit.Empty);  // Small then first

            return unit;
        }

        private static string Format(double value, int precision, Unit unit, ValueConverterCulture culture)
        {
            string format;

            if (precision >= 0)
            {
                // Precision 3 gives "F3", fixed three decimals; any negative precision uses the
                // general "G" format.
                format = "F" + precision;
            }
            else
            {
                format = "G";
            }

            value /= unit.Multiplier;
            var text = value.ToString(format, culture.ToFormatProvider());

            if (unit.UnitString != String.Empty)
            {
                // The appended text is UnitStringUnnegated, while the empty check uses UnitString.
                text = text + " " + unit.UnitStringUnnegated;
            }

            return text;
        }
        #endregion
    }
}
