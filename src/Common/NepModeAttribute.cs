using System;

namespace Keysight.XFramework.Common
{
    /// <summary>
    /// Attribute for defining the processing mode of a NEP Channel. 
    /// </summary>
    public class NepModeAttribute : Attribute
    {
        #region Fields
        /// <summary>
        /// Read-only: the mode is fixed by the constructor.
        /// </summary>
        private readonly NepMode _mode;
        #endregion

        #region Constructors
        public NepModeAttribute(NepMode mode)
        {
            _mode = mode;
        }
        #endregion

        #region Properties, Public
        public NepMode Mode
        {
            get
            {
                return _mode;
            }
        }
        #endregion
    }
}
