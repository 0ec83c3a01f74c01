/*
 * Exception thrown by the hex converters when text cannot be parsed as a hexadecimal value.
 */
using System;

namespace Keysight.XFramework.Common
{
    public class ValueConverterInvalidForamtException : Exception
    {
        #region Construction
        /// <summary>
        /// The parameterless form carries an empty message.
        /// </summary>
        public ValueConverterInvalidForamtException() : base(string.Empty)
        {
        }

        public ValueConverterInvalidForamtException(string message) : base(message)
        {
        }

        public ValueConverterInvalidForamtException(string message, Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}
