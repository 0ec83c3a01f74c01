namespace Keysight.XFramework.Common
{
    /// <summary>
    /// The culture a ValueConverter formats and parses with.
    /// </summary>
    public enum ValueConverterCulture
    {
        /// <summary>
        /// The current culture of the thread, the everyday default.
        /// </summary>
        Current,

        /// <summary>
        /// The invariant culture, for text that must read the same everywhere.
        /// </summary>
        Invariant
    }
}
