namespace Keysight.XFramework.Common
{
    using System;

    /// <summary>
    /// Reflection helpers
    /// </summary>
    public static class Reflect
    {
        /// <summary>
        /// Gets the attribute of type T on a type.
        /// </summary>
        /// <typeparam name="T">Type of attribute.</typeparam>
        /// <param name="type">Type to look on.</param>
        /// <returns>The attribute, or null if the type has none.</returns>
        public static T GetAttribute<T>(Type type) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(type, typeof(T));
        }
    }
}
