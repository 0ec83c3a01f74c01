using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Common.Infrastructure;

namespace Example
{
    /// <summary>
    /// The caller's own logger, handed to Log: it writes each message to the console.
    /// </summary>
    class ConsoleLogger : ILogger
    {
        public void Log(Func<string> id, LogLevel level, Exception exception, string message, object[] arguments)
        {
            Console.WriteLine("[{0}] {1}", level, string.Format(message, arguments));
        }
    }

    /// <summary>
    /// Parses each frequency text given and prints its value and the value formatted back.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Log.Initialize(new ConsoleLogger());
            Log.Info("Parsing {0} frequencies", args.Length);

            var converter = new FrequencyConverter();
            using (Log.TimeOperation(typeof(Program), "parsing"))
            {
                foreach (var text in args)
                {
                    try
                    {
                        var value = converter.ConvertFromString(text, typeof(double), ValueConverterCulture.Current, null);
                        Console.WriteLine("{0} = {1} = {2}", text, value, converter.ConvertToString(value, ValueConverterCulture.Current, null));
                    }
                    catch (FormatException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
    }
}
