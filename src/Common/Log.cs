namespace Keysight.XFramework.Common
{
    using System;
    using System.Diagnostics;
    using System.Linq.Expressions;

    using Keysight.XFramework.Common.Infrastructure;

	/// <summary>
	/// Provides message logging capability.
	/// </summary>
	/// <example>This example illustrates how to use the logger.
	/// <code>
    /// if (Log.IsDebugEnabled) Log.Debug(this, "{0} implements {1}", this, "IPresenter<IView>");
    /// if (Log.IsNpiEnabled) Log.Npi(this, "{0} implements {1}", this, "IPresenter<IView>");
    /// if (Log.IsInfoEnabled) Log.Info(this, "{0} implements {1}", this, "IPresenter<IView>");
    /// if (Log.IsWarningEnabled) Log.Warning(this, "{0} implements {1}", this, "IPresenter<IView>");
    /// if (Log.IsErrorEnabled) Log.Error(this, "{0} implements {1}", this, "IPresenter<IView>");
    /// try {}
    /// catch (Exception ex) if (Log.IsErrorEnabled) { Log.Exception(this, ex, "Encountered exception"); throw;}
	/// </code>
	/// <code>
    /// if (Log.IsNpiEnabled) Log.Npi("{0} implements {1}", this, "IPresenter<IView>");
    /// if (Log.IsInfoEnabled) Log.Info("{0} implements {1}", this, "IPresenter<IView>");
    /// if (Log.IsWarningEnabled) Log.Warning("{0} implements {1}", this, "IPresenter<IView>");
    /// if (Log.IsErrorEnabled) Log.Error("{0} implements {1}", this, "IPresenter<IView>");
    /// try {}
    /// catch (Exception ex) if (Log.IsErrorEnabled) { Log.Exception(ex, "Encountered exception"); throw;}
	/// </code>
	/// <code>
	/// using (Log.TimeOperation(this,"operation")) // some operation;
	/// </code>
	/// </example>
	public class Log
	{
        /// <summary>
        /// Command to log into NPI file.
        /// </summary>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        [Conditional("NPI"), Conditional("DEBUG")]
        public static void Npi(string message, params object[] arguments)
        {
            // Under [Conditional] the compiler removes call sites, including argument evaluation,
            // unless NPI or DEBUG is defined in the calling assembly.
            Instance.LogMessage(null, LogLevel.NPI, null, message, arguments);
        }

        /// <summary>
        /// Log on to NPI file.
        /// </summary>
        /// <param name="caller">Caller of log command</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        [Conditional("NPI"), Conditional("DEBUG")]
        public static void Npi(object caller, string message, params object[] arguments)
        {
            // GetId defers building the caller name in a Func, so the reflection runs only if the
            // logger chooses to evaluate it.
            Instance.LogMessage(GetId(caller), LogLevel.NPI, null, message, arguments);
        }

        /// <summary>
        /// Log on to debug file.
        /// </summary>
        /// <param name="caller">Caller of log command</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        [Conditional("DEBUG")]
        public static void Debug(object caller, string message, params object[] arguments)
        {
            // Debug calls exist only in builds that define DEBUG; the Npi overloads also keep them
            // under NPI.
            Instance.LogMessage(GetId(caller), LogLevel.DEBUG, null, message, arguments);
        }

        /// <summary>
        /// Log on information logger (log on info log).
        /// </summary>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Info(string message, params object[] arguments)
        {
            // A null id means no caller name is attached to the message.
            Instance.LogMessage(null, LogLevel.INFO, null, message, arguments);
        }

        /// <summary>
        /// Log on information logger (log on info log).
        /// </summary>
        /// <param name="caller">Caller of log command</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Info(object caller, string message, params object[] arguments)
        {
            Instance.LogMessage(GetId(caller), LogLevel.INFO, null, message, arguments);
        }

        /// <summary>
        /// Log on warning file.
        /// </summary>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Warning(string message, params object[] arguments)
        {
            Instance.LogMessage(null, LogLevel.WARNING, null, message, arguments);
        }

        /// <summary>
        /// Log on warning file.
        /// </summary>
        /// <param name="caller">Caller of log command</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Warning(object caller, string message, params object[] arguments)
        {
            Instance.LogMessage(GetId(caller), LogLevel.WARNING, null, message, arguments);
        }

        /// <summary>
        /// Log on error file.
        /// </summary>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Error(string message, params object[] arguments)
        {
            Instance.LogMessage(null, LogLevel.ERROR, null, message, arguments);
        }

        /// <summary>
        /// Log on error file.
        /// </summary>
        /// <param name="caller">Caller of log command</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Error(object caller, string message, params object[] arguments)
        {
            Instance.LogMessage(GetId(caller), LogLevel.ERROR, null, message, arguments);
        }

        /// <summary>
        /// Log an exception on error file.
        /// </summary>
        /// <param name="exception">Exception to log</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Exception(Exception exception, string message, params object[] arguments)
        {
            // Exception logging uses ERROR level and passes the exception separately so the logger
            // can format it.
            Instance.LogMessage(null, LogLevel.ERROR, exception, message, arguments);
        }

        /// <summary>
        /// Log an exception on error file.
        /// </summary>
        /// <param name="caller">Caller of log command</param>
        /// <param name="exception">Exception to log</param>
        /// <param name="message">Logging message</param>
        /// <param name="arguments">Optional arguments for text format</param>
        public static void Exception(object caller, Exception exception, string message, params object[] arguments)
        {
            Instance.LogMessage(GetId(caller), LogLevel.ERROR, exception, message, arguments);
        }

        /// <summary>
        /// Gets a value indicating whether Info Log is enabled.
        /// </summary>
        public static bool IsInfoEnabled { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether Debug Log is enabled.
        /// </summary>
        public static bool IsDebugEnabled { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether NPI Log is enabled.
        /// </summary>
        public static bool IsNpiEnabled { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether Warning Log is enabled.
        /// </summary>
        public static bool IsWarningEnabled { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether Error Log is enabled.
        /// </summary>
        public static bool IsErrorEnabled { get { return true; } }

		/// <summary>
		/// LogTimer class is used to manage timing of operation
		/// </summary>
		private class LogTimer : IDisposable
		{
			/// <summary>
			/// description message
			/// </summary>
			private string _message;

			/// <summary>
			/// Caller object
			/// </summary>
			private object _caller;

			/// <summary>
			/// Tracking stopwatch.
			/// </summary>
			private Stopwatch _stopwatch;

			/// <summary>
			/// Initializes a new instance of the LogTimer class.
			/// </summary>
			/// <param name="caller">Caller instance</param>
			/// <param name="message">Description of counting time operation.</param>
			public LogTimer(object caller, string message)
			{
				// _caller is stored but Dispose passes only the message and stopwatch on.
				_message = message;
				_caller = caller;

				// The stopwatch starts at construction, so timing covers everything from
				// TimeOperation until Dispose.
				_stopwatch = Log.StartTimer();
			}

			/// <summary>
			/// Log the elapsed time when operation is completed
			/// </summary>
			public void Dispose()
			{
				Log.LogTime(_stopwatch, this._message);
			}
		}
		
		/// <summary>
		/// Start a log timer.
		/// </summary>
		/// <param name="caller">A caller of operation.</param>
		/// <param name="description">Description of counting time operation.</param>
		/// <returns>A handler to end the caller.</returns>
		public static IDisposable TimeOperation(object caller, string description)
		{
            // Meant for a using block, where Dispose ends the timing even if the body throws.
            return new LogTimer(caller, description);
		}

		/// <summary>
		/// This function is used while we have a problem to support IDispoable region block object.
		/// </summary>
		/// <returns>A stopwatch.</returns>
		public static Stopwatch StartTimer()
		{
			// Equivalent to Stopwatch.StartNew; the caller owns the returned stopwatch and passes
			// it to LogTime.
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();

			return stopwatch;
		}

		/// <summary>
		/// Calculate the log time.
		/// </summary>
		/// <param name="stopWatch">A stopwatch that start when operation stared.</param>
		/// <param name="msg">Description of string.</param>
		public static void LogTime(Stopwatch stopWatch, string msg)
		{
			stopWatch.Stop();
			Instance.LogMessage(null, LogLevel.INFO, null, "{0} took {1} ms", new object[] { msg, stopWatch.ElapsedMilliseconds });
		}

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        private static Log Instance  { get { return s_instance.Value; } }

        // data
        private static Lazy<Log> s_instance = new Lazy<Log>(true);
        
        /// <summary>
        /// Every public logging method goes through here; messages are dropped silently until
        /// Initialize has supplied a logger.
        /// </summary>
        private void LogMessage(Func<string> id, LogLevel level, Exception exception, string message, object[] arguments)
        {
            if (s_centralLogger != null)
            {
                // Formatting of message and arguments is left to the central logger; this class
                // never calls string.Format.
                s_centralLogger.Log(id, level, exception, message, arguments);
            }
        }

        // returns name of the caller
        private static Func<string> GetId(object caller)
        {
            // Checked first so a string caller is used verbatim rather than being reflected on.
            if (caller is string)
            {
                return () => (string)caller;
            }

            if (caller != null)
            {
                // Looks up a public instance property named Locator by reflection, on each call,
                // for any caller type.
                var locatorProperty = caller.GetType().GetProperty("Locator");
                if (locatorProperty != null)
                {
                    // A Locator property of another type, or one returning null, falls through to
                    // the later cases.
                    var locator = locatorProperty.GetValue(caller, new object[] { }) as Locator;
                    if (locator != null)
                    {
                        // The Locator is read now, but its ToString runs only when the logger asks
                        // for the id.
                        return () => locator.ToString();
                    }
                }
            }
            
            // A Type passed as caller, such as a static class logging about itself, is named by
            // its full type name instead of "RuntimeType".
            if (caller is Type)
            {
                return () => caller.ToString();
            }

            if (caller != null)
            {
                // Fallback is the short class name of the caller, without namespace.
                return () => caller.GetType().Name;
            }

            // The null caller still returns a delegate, so the logger never receives a null Func
            // from this path.
            return () => null;
        }

        private static ILogger s_centralLogger;

        public static void Initialize(ILogger logger)
        {
            // May be called again to replace the logger; there is no locking, so the swap is not
            // synchronized with concurrent logging.
            s_centralLogger = logger;
        }
	}
}
