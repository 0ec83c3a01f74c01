using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Keysight.XFramework.Common;
using Keysight.XFramework.Common.Infrastructure;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    /// <summary>
    /// Log is static, so all of its tests live in this one class and run one at a time.
    /// </summary>
    public class LogTests : IDisposable
    {
        private class Entry
        {
            public string Id;
            public LogLevel Level;
            public Exception Exception;
            public string Message;
            public object[] Arguments;
        }

        private class RecordingLogger : ILogger
        {
            public readonly List<Entry> Entries = new List<Entry>();

            public void Log(Func<string> id, LogLevel level, Exception exception, string message, object[] arguments)
            {
                Entries.Add(new Entry { Id = id == null ? null : id(), Level = level, Exception = exception, Message = message, Arguments = arguments });
            }
        }

        private class Located
        {
            public Locator Locator { get { return new Locator("root/child"); } }
        }

        private readonly RecordingLogger _logger = new RecordingLogger();

        public LogTests()
        {
            Log.Initialize(_logger);
        }

        public void Dispose()
        {
            Log.Initialize(null);
        }

        [Fact]
        public void MessagesReachTheLoggerWithTheirLevel()
        {
            var exception = new InvalidOperationException();
            Log.Info("info {0}", 1);
            Log.Warning("warning");
            Log.Error("error");
            Log.Exception(exception, "failed");

            Assert.Equal(new[] { LogLevel.INFO, LogLevel.WARNING, LogLevel.ERROR, LogLevel.ERROR }, _logger.Entries.Select(e => e.Level));
            Assert.Equal(new[] { "info {0}", "warning", "error", "failed" }, _logger.Entries.Select(e => e.Message));
            Assert.Equal(new object[] { 1 }, _logger.Entries[0].Arguments);
            Assert.Same(exception, _logger.Entries[3].Exception);
#if DEBUG
            Log.Npi("npi");
            Log.Debug(this, "debug");
            Assert.Equal(new[] { LogLevel.NPI, LogLevel.DEBUG }, _logger.Entries.Skip(4).Select(e => e.Level));
#endif
        }

        [Fact]
        public void CallerIdFollowsTheCallerKind()
        {
            Log.Info((object)"caller", "m");
            Log.Info(new Located(), "m");
            Log.Info(typeof(LogTests), "m");
            Log.Info(this, "m");
            Log.Info((object)null, "m");

            Assert.Equal(new[] { "caller", "root/child", typeof(LogTests).FullName, "LogTests", null }, _logger.Entries.Select(e => e.Id));
        }

        [Fact]
        public void TimedOperationLogsElapsedTimeAfterTheBlock()
        {
            using (Log.TimeOperation(this, "load"))
            {
                Thread.Sleep(20);
                Assert.Empty(_logger.Entries);
            }

            var entry = Assert.Single(_logger.Entries);
            Assert.Equal(LogLevel.INFO, entry.Level);
            var line = string.Format(entry.Message, entry.Arguments);
            Assert.Matches(@"^load took \d+ ms$", line);
            Assert.True((long)entry.Arguments[1] >= 10);
        }
    }
}
