using System;

namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// Inherited = true: subclasses take their base class's view unless they declare their own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ViewAttribute : Attribute
    {
        /// <summary>
        /// A sentinel that means no view; it is a private type, so it never collides with a real
        /// view.
        /// </summary>
        public static Type NoView = typeof(_NoView); 
        /// <summary>
        /// Used only as a marker type and never instantiated.
        /// </summary>
        private class _NoView{}
        public ViewAttribute()
        {
            View = NoView;
        }
        #region Constructor
        // The type argument is intentionally weakly typed to prevent coupling
        // between the Model and View layers.
        public ViewAttribute(Type viewType)
        {
            View = viewType;
        }
        #endregion
        #region Properties
        // The type is intentionally weakly typed to prevent coupling between the
        // Model and View layers
        public Type View { get; private set; }
        #endregion
    }
}
