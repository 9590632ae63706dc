// Stand-in for the maker's library Lansano.Library.Component.ErrorLog (not served): an error log that keeps the
// errors, warnings and messages it is given, for 001_Chart2DControl and 003_LogViewer. Free of WPF.
using System;
using System.Collections.Generic;

namespace Lansano.Library.Component.ErrorLog
{
    public class LogEntry
    {
        public LogEntry(string description)
        {
            Description = description;
            Time = DateTime.Now;
        }

        public string Description { get; private set; }
        public DateTime Time { get; private set; }
    }

    public interface IErrorLog
    {
        int Count { get; }
        void Error(string description);
        void Warning(string description);
        void Message(string description);
        IEnumerable<LogEntry> GetErrors();
        IEnumerable<LogEntry> GetWarnings();
        IEnumerable<LogEntry> GetMessages();
    }

    public class ErrorLog : IErrorLog
    {
        private readonly List<LogEntry> errors = new List<LogEntry>();
        private readonly List<LogEntry> warnings = new List<LogEntry>();
        private readonly List<LogEntry> messages = new List<LogEntry>();

        public int Count { get { return errors.Count + warnings.Count + messages.Count; } }

        public void Error(string description) { lock (errors) errors.Add(new LogEntry(description)); }
        public void Warning(string description) { lock (warnings) warnings.Add(new LogEntry(description)); }
        public void Message(string description) { lock (messages) messages.Add(new LogEntry(description)); }
        public IEnumerable<LogEntry> GetErrors() { return errors.ToArray(); }
        public IEnumerable<LogEntry> GetWarnings() { return warnings.ToArray(); }
        public IEnumerable<LogEntry> GetMessages() { return messages.ToArray(); }
    }
}
