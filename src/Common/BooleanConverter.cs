using System;
using System.Linq;
  
namespace Keysight.XFramework.Common
{   
    /// <summary>
    /// Reads its labels from a BoolAttribute passed as the parameter. Otherwise it uses
    /// bool.ToString and bool.Parse.
    /// </summary>
    public class BooleanConverter : ValueConverter
    {
        #region Constructors
        public BooleanConverter()
        {
        }
        #endregion

        #region Methods, Public
        public string ConvertToString(object value, ValueConverterCulture culture, object parameter)
        {
            if (value == null)
            {
                throw new ArgumentException("The converter value can not be null");
            }
            
            // validate target type and value corrispond
            if (!(value is bool))
            {
                throw new ArgumentException("The converter value has to be of type bool for the ConvertBack method");
            }
            
            // if the BoolAttribute is valid use the TrueLabel and FalseLabel for the UI
            if (parameter != null && parameter is BoolAttribute)
            {
                if (!(bool)value)
                {
                    return (parameter as BoolAttribute).FalseLabel;
                }
                return (parameter as BoolAttribute).TrueLabel;
            }

            // fall back to default format
            return ((bool)value).ToString();
        }

        public object ConvertFromString(string value, Type targetType, ValueConverterCulture culture, object parameter)
        {
            // validate converter value type
            if (targetType != typeof(bool))
            {
                // Only bool targets are accepted.
                throw new InvalidOperationException("Expection bool.");
            }

            if (value == null)
            {
                throw new ArgumentException("The converter value can not be null");
            }
            
            // validate target type and value corrispond
            if (value == null)
            {
                throw new ArgumentException("The converter value has to be of type string for the zConvertBack method");
            }

            // if the BoolAttribute is valid find the bool value constructed from that string value and attribute information for the UI
            if (parameter != null && parameter is BoolAttribute)
            {
                // Exact, case-sensitive compare: any text other than TrueLabel or FalseLabel,
                // including a typo, is a format error.
                if (value == (parameter as BoolAttribute).TrueLabel)
                {
                    return true;
                }
                if (value == (parameter as BoolAttribute).FalseLabel)
                {
                    return false;
                }
                throw new FormatException(String.Format("Invalid value '{0}'; must be one of: {1}, {2}.",
                    value, (parameter as BoolAttribute).FalseLabel, (parameter as BoolAttribute).TrueLabel));
            }

            // fall back to default value
            return bool.Parse(value);
        }
        #endregion
    }
}
