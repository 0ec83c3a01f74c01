/*
 * Parses engineering-style text such as "1.5e3 kHz" into a double. The text is split into a
 * leading numeric run and a suffix. The suffix is matched against a Units set by exact unit text,
 * then by a leading part of a unit's text, then by SI prefix, and the number is scaled by the
 * matched unit's Multiplier. The other public methods reuse the same split to return only the
 * number, only the unit text, or both.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Keysight.XFramework.Common
{
    // Engineering formatted numbers with +/- and e+/-.
    public class NumericParser
    {
        // just a number without any units for variables
        public static double Parse(string text, ValueConverterCulture culture)
        {
            return Parse(text, Units.NoUnits, culture);
        }

        // untit 
        public static double Parse(string text, Units units, ValueConverterCulture culture)
        {
            text = text.Trim();

            // For "2.5 MHz" the run stops at the space, so n = 3, the number is "2.5" and the
            // suffix is "MHz".
            var n = FindLengthOfNumericPart(text, culture);
            // Empty text, or text that begins with a letter, yields 0.
            if (n == 0) // no numeric part
            {
                throw new FormatException(string.Format("'{0}' is not a valid numeric value.", text));
            }

            

            var numberPart = text.Substring(0, n).Trim();
            var suffix = text.Substring(n).Trim();

            // The three rules are tried in turn: the full unit text (e.g. "MHz"), then a shorter
            // leading part of it (e.g. "k" for "kHz"), then an SI prefix. Case handling follows
            // units.CaseInsensitive.
            var unit =  units.FirstOrDefault(u => string.Compare(u.UnitString, suffix, units.CaseInsensitive) == 0);
            // Only a non-empty suffix is matched here, so a bare number falls to the fundamental
            // unit through the SI prefix rule.
            unit = unit ?? units.FirstOrDefault(u => suffix.Length > 0 && suffix.Length < u.UnitString.Length && string.Compare(u.UnitString.Substring(0, suffix.Length), suffix, units.CaseInsensitive) == 0);
            unit = unit ?? units.FirstOrDefault(u => string.Compare(u.SIPrefix, suffix, units.CaseInsensitive) == 0);

            // An empty suffix with no match is allowed and falls through to Unit.Empty below.
            if (suffix != String.Empty && unit == null)
            {
                if (units.Count == 0)
                {
                    throw new FormatException(string.Format("'{0}' has invalid units '{1}' - no units are supported.", text, suffix));
                }
                throw new FormatException(string.Format("'{0}' has invalid units '{1}'. Use one of: {2}.", text, suffix, units.ToString()));
            }

            unit = unit ?? Unit.Empty;

            var value = ParseValue(numberPart, culture);
            // "2.5 MHz" returns 2.5 times the MHz unit's Multiplier.
            value *= unit.Multiplier;
            return value;
        }

        // returns the numeric part without the units
        public static string RemoveUnits(string s, ValueConverterCulture culture)
        {
            int index = FindLengthOfNumericPart(s, culture);
            // Unlike Parse, the text is not trimmed first, so leading whitespace gives an empty
            // numeric part.
            return s.Substring(0, index);
        }

        public static void ParseUnits(string text, ValueConverterCulture culture, out string units)
        {
            int index = FindLengthOfNumericPart(text, culture);
            units = text.Substring(index).Trim();
        }

        public static void Parse(string text, ValueConverterCulture culture, out double value, out string units)
        {
            int index = FindLengthOfNumericPart(text, culture);
            var numericPart = text.Substring(0, index);

            // Throws FormatException when the numeric part is empty or not a valid number.
            value = ParseValue(numericPart, culture);

            units = text.Substring(index).Trim();
        }

        // returns value and units as strings
        public static void Parse(string text, ValueConverterCulture culture, out string numericPart, out string units)
        {
            int index = FindLengthOfNumericPart(text, culture);
            numericPart = text.Substring(0, index);

            units = text.Substring(index).Trim();
        }

        #region Helpers
        private static double ParseValue(string text, ValueConverterCulture culture)
        {
            double value;
            // Current culture is tried first, then invariant, so "1.5" still parses where the
            // decimal separator is ",". NumberStyles.Float allows no thousands separators, so a
            // '.' that is the culture's group separator is not dropped.
            if (!double.TryParse(text, NumberStyles.Float, culture.ToFormatProvider(), out value) &&
                !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException(string.Format("'{0}' is not a valid numeric value.", text));
            }
            return value;
        }

        private static int FindLengthOfNumericPart(string s, ValueConverterCulture culture)
        {
            // '+' and '-' are accepted anywhere in the run; whether the result is a valid number
            // is left to ParseValue.
            var numericChars = "01234567890+-.";
            // Outside the invariant culture, the current culture's decimal separator, e.g. ",",
            // also counts as numeric.
            numericChars += culture == ValueConverterCulture.Invariant ? "" : System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // An 'e' or 'E' joins the run only when the next character is numeric, so "3e5" has a
            // run of 3 while "3eV" has a run of 1.
            Func<int, bool> isExponentNotation = (j) =>
                {
                    if (j < s.Length - 1)
                    {
                        if (s[j] == 'e' || s[j] == 'E')
                        {
                            return numericChars.Contains(s[j + 1]);
                        }
                    }
                    return false;
                };


            var i = 0;
            while (i < s.Length && (numericChars.Contains(s[i]) || isExponentNotation(i)))
            {
                ++i;
            }

            // handle trailing sign after exponent notation
            if (i > 1 && s[i - 1] == '-')
            {
                // A '-' that ends the run after its first character is handed back to the suffix,
                // so "5-" gives length 1, while a lone "-" is kept.
                --i;
            }

            return i;
        }
        #endregion
    }
}
