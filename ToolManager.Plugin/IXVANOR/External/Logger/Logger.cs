using System;
using System.Diagnostics;

namespace IXVANOR.External.Logger
{
    /// <summary>
    /// The tool manager's log: one trace source, named "IXVANOR", whose listeners the
    /// system.diagnostics section of the program's .config chooses.
    /// </summary>
    public static class Logger
    {
        public static TraceSource Source { get; } = new TraceSource("IXVANOR", SourceLevels.Information);

        public static void WriteLine(TraceEventType eventType, string message)
        {
            Source.TraceEvent(eventType, 0, message);
        }

        public static void Error(string message)
        {
            WriteLine(TraceEventType.Error, message);
        }

        public static void Error(Exception exception)
        {
            WriteLine(TraceEventType.Error, exception.ToString());
        }

        public static void Info(string message)
        {
            WriteLine(TraceEventType.Information, message);
        }

        public static void Warn(string message)
        {
            WriteLine(TraceEventType.Warning, message);
        }
    }

    /// <summary>
    /// Logs the start of an activity and, when disposed, its end.
    /// </summary>
    public sealed class ActivityScope : IDisposable
    {
        private readonly TraceSource _source;
        private readonly string _name;

        public ActivityScope(TraceSource source, string name)
        {
            _source = source;
            _name = name;
            _source.TraceEvent(TraceEventType.Start, 0, _name);
        }

        public void Dispose()
        {
            _source.TraceEvent(TraceEventType.Stop, 0, _name);
        }
    }
}
