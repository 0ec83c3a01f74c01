/*
 * Converts double and int values to and from text with optional units, delegating to
 * NumericFormatter and NumericParser. A null Units means no units. Precision -1 selects general
 * formatting instead of a fixed number of decimals.
 */
using System;

namespace Keysight.XFramework.Common
{
    public class NumericConverter : ValueConverter
    {
        #region Constructors
        public NumericConverter()
        {
            // -1 makes NumericFormatter use the "G" format.
            Precision = -1;
        }
        
        public NumericConverter(Units units)
        {
            Units = units;
            Precision = -1;
        }
        #endregion

        #region Properties
        public Units Units { get; set; }

        public NumericConverter(Units units, int precision)
        {
            Units = units;
            Precision = precision;
        }

        public int Precision { get; set; }
        #endregion
        
        #region Methods, Public
        public object ConvertFromString(string value, Type targetType, ValueConverterCulture culture, object parameter)
        {
            if (value == null)
            {
                return null;
            }
            
            // With no units configured, only bare numbers parse, and any suffix is rejected.
            var units = Units ?? Units.NoUnits;

            if (value == null)
            {
                throw new ArgumentException();
            }

            if (targetType == typeof(double))   // Double        
            {
                return NumericParser.Parse(value, units, culture);
            }
            if (targetType == typeof(int))      // Integer
            {
                // The parsed double is truncated toward zero, so "2.7" gives 2.
                return (int) NumericParser.Parse(value, units, culture);
            }

            // Only double and int targets are supported.
            throw new ArgumentException();
        }

        public string ConvertToString(object value, ValueConverterCulture culture, object parameter)
        {
            if (value == null)
            {
                return null;
            }

            var units = Units ?? Units.NoUnits;

            
            if (value is double)
            {
                return NumericFormatter.Format((double) value, Precision, units, culture);
            }
            if (value is int)
            {
                // Integers are always shown with zero decimals, whatever Precision holds.
                return NumericFormatter.Format((int) value, 0, units, culture);
            }
            throw new ArgumentException();
        }
        #endregion
    }
}
