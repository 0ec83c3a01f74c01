namespace Keysight.XFramework.Common.Infrastructure
{
    /// <summary>
    /// Severity of a logged message, least severe first.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Debug messages, logged in builds that define DEBUG.
        /// </summary>
        DEBUG,

        /// <summary>
        /// NPI messages, logged in builds that define NPI or DEBUG.
        /// </summary>
        NPI,

        /// <summary>
        /// Information messages.
        /// </summary>
        INFO,

        /// <summary>
        /// Warning messages.
        /// </summary>
        WARNING,

        /// <summary>
        /// Error and exception messages.
        /// </summary>
        ERROR
    }
}
