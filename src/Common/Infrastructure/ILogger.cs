namespace Keysight.XFramework.Common.Infrastructure
{
    using System;

    /// <summary>
    /// The central logger that the library's caller implements and hands in through Log.Initialize.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs one message.
        /// </summary>
        /// <param name="id">Gives the caller's name when evaluated; it may give null.</param>
        /// <param name="level">Severity of the message</param>
        /// <param name="exception">Exception to log, or null</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Arguments for text format</param>
        void Log(Func<string> id, LogLevel level, Exception exception, string message, object[] arguments);
    }
}
