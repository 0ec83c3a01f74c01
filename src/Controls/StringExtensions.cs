using System.Text.RegularExpressions;

namespace Keysight.XFramework.Controls
{
    public static class StringExtensions
    {
        #region Methods
        /// <summary>
        /// Puts a space before each capital letter that follows a lower-case letter or a digit, so
        /// "NumDisplayDigits" gives "Num Display Digits".
        /// </summary>
        public static string CamelCaseToLabel(this string text)
        {
            return Regex.Replace(text, @"(?<=[\p{Ll}\d])(?=\p{Lu})", " ");
        }
        #endregion
    }
}
