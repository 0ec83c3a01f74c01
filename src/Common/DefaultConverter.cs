/*
 * Default two-way string conversion that always formats with the invariant culture and ignores the
 * culture argument. IConvertible values go through Convert.ChangeType and other objects through
 * ToString, and strings are turned back into the requested type by Convert.ChangeType. Null maps
 * to null in both directions, and a shared instance is exposed as Default.
 */
using System;
  
namespace Keysight.XFramework.Common
{
    public class DefaultConverter : ValueConverter
    {
        #region Fields
        public static DefaultConverter Default = new DefaultConverter();
        #endregion
        
        #region Constructors
        public DefaultConverter()
        {
        }
        #endregion

        #region Methods, Public
        public string ConvertToString(object value, ValueConverterCulture culture, object parameter)
        {
            if (value == null)
            {
                return null;
            }
                
            var convertible = (value as IConvertible);
            // For example, 1.5 yields "1.5" even when the current culture uses a decimal comma.
            if (convertible != null)
            {
                // return the convertible object in the string format using the InvariantCulture
                return (string)Convert.ChangeType(convertible, typeof(string), System.Globalization.CultureInfo.InvariantCulture);
            }

            return value.ToString();
        }

        public object ConvertFromString(string value, Type targetType, ValueConverterCulture culture, object parameter)
        {
            if (value == null)
            {
                return null;
            }
            
            // create convertible type object and return it
            return Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
