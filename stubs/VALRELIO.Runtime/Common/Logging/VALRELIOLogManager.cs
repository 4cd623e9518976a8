// Stands in for the VALRELIO runtime: trace logging to standard error.
using System;
using System.Diagnostics;

namespace VALRELIO.Runtime.Common.Logging
{
    public enum LogLevel
    {
        Info
    }

    /// <summary>
    /// Formats a message from a format string and its arguments.
    /// </summary>
    public delegate string FormatMessageHandler(string format, params object[] args);

    public interface IGTPLog
    {
        /// <summary>
        /// Writes the begin line and returns the handle that EndWriteTraceLog measures from.
        /// </summary>
        long BeginWriteTraceLog(LogLevel level, Action<FormatMessageHandler> formatMessageCallback);

        void EndWriteTraceLog(long handle, LogLevel level, Action<FormatMessageHandler> formatMessageCallback);
    }

    public static class VALRELIOLogManager
    {
        public static IGTPLog GetLogger<T>()
        {
            return new TraceLog(typeof(T).FullName);
        }

        private class TraceLog : IGTPLog
        {
            private readonly string _name;

            public TraceLog(string name)
            {
                _name = name;
            }

            public long BeginWriteTraceLog(LogLevel level, Action<FormatMessageHandler> formatMessageCallback)
            {
                Write(level, formatMessageCallback, "");
                return Stopwatch.GetTimestamp();
            }

            public void EndWriteTraceLog(long handle, LogLevel level, Action<FormatMessageHandler> formatMessageCallback)
            {
                Write(level, formatMessageCallback, " (" + Stopwatch.GetElapsedTime(handle).TotalMilliseconds + " ms)");
            }

            private void Write(LogLevel level, Action<FormatMessageHandler> formatMessageCallback, string suffix)
            {
                string message = null;
                formatMessageCallback((format, args) => message = string.Format(format, args));
                Console.Error.WriteLine("[" + level + "] " + _name + ": " + message + suffix);
            }
        }
    }
}
