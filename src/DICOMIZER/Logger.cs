/*
 * Static logger that writes messages to the Windows event log under one fixed name, used both as
 * log and as source, and raises LogEvent for every message. The static constructor makes sure the
 * log and source exist. If that setup throws, or any later Write throws, Started is set to false.
 * From then on, messages are no longer written to the event log but are still passed to
 * subscribers.
 */
using System;
using System.Diagnostics;
namespace DICOMIZER
{
    public class Logger
    {
        private static bool _started;
        private static string mAppName;
        public static event Logger.LogEventHandler LogEvent;

        static Logger()
        {
            bool flag = true;
            Logger._started = flag;
            Logger.mAppName = "MODALIZERPLUS";
            try
            {
                // When the source is registered to a different log, it is deleted first so that it
                // can be re-created under a log of the same name. Creating a source usually needs
                // administrative rights, and any failure here lands in the catch block below.
                if (!EventLog.Exists(Logger.mAppName) || !EventLog.SourceExists(Logger.mAppName))
                {
                    if (!EventLog.Exists(Logger.mAppName) && EventLog.SourceExists(Logger.mAppName))
                        EventLog.DeleteEventSource(Logger.mAppName);
                    EventLog.CreateEventSource(Logger.mAppName, Logger.mAppName);
                }
            }
            catch (Exception ex)
            {
                Logger.Started = false;
            }
        }

        public static bool Started
        {
            get => Logger._started;
            set => Logger._started = value;
        }

        public static void Write(string message, EventLogEntryType type)
        {
            try
            {
                // Subscribers are notified whether or not the event log write is enabled.
                if (Logger.Started)
                    EventLog.WriteEntry(Logger.mAppName, message, type);
                if (Logger.LogEvent == null)
                    return;
                Logger.LogEvent(new Logger.LogEventArgs(type, message));
            }
            catch (Exception ex)
            {
                // An exception thrown by a LogEvent handler also ends up here, which likewise
                // turns off event log writing for all later calls.
                Logger.Started = false;
            }
        }

        public static void Information(string message) => Logger.Write(message, EventLogEntryType.Information);

        public static void Warning(string message) => Logger.Write(message, EventLogEntryType.Warning);

        public static void Error(string message) => Logger.Write(message, EventLogEntryType.Error);

        /// <summary>
        /// Carries the entry type and message passed to LogEvent subscribers.
        /// </summary>
        public class LogEventArgs : EventArgs
        {
            public string Message;
            public EventLogEntryType Type;

            public LogEventArgs(EventLogEntryType et, string message)
            {
                this.Type = et;
                this.Message = message;
            }
        }

        public delegate void LogEventHandler(Logger.LogEventArgs e);
    }
}
