namespace Keysight.XFramework.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a collection of view values. The class has 2 built-in lookup capabilities,
    /// the ability to look up by index (by index methods) or by name (by name
    /// methods).
    /// </summary>
    public interface IViewValueCollection : IEnumerable<IViewValue>
    {
        /// <summary>
        /// Indexes into the collection by view value name.
        /// </summary>
        /// <param name="settingName">Name to index into the collection.</param>
        /// <returns>A matching IViewValue or null.</returns>
        IViewValue this[string settingName] { get; }

        /// <summary>
        /// Gets the number of view value items in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Indexes into the collection by index.
        /// </summary>
        /// <param name="index">Index to lookup.</param>
        /// <returns>The view value item at the index.</returns>
        IViewValue this[int index] { get; }

        /// <summary>
        /// Returns the list of keys which are the names associated with each view value.
        /// </summary>
        IEnumerable<string> Keys { get; }
    }
}
