using System;

namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// One model per class; subclasses inherit it unless they declare their own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ModelAttribute : Attribute
    {
        #region Constructor
        /// <summary>
        /// For use by the presentation layer on ModelViewFactory.
        /// Type argument intentionally weakly typed to prevent the View from directly depending
        /// on the definition of the ViewModel and instead depend on the use of a presentation class */Model.
        /// </summary>
        /// <param name="modelType">Type of the Model used in conjunction with its associated View.</param>
        public ModelAttribute(Type modelType)
        {
            Model = modelType;
        }
        #endregion
        #region Properties
        public Type Model { get; private set; }
        #endregion
    }
}
