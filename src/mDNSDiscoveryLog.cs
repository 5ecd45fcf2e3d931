using System;
using System.Diagnostics;

namespace Agilent.TMFramework.Connectivity
{


	/// <summary>
	/// Summary description for mDNSDiscoveryLog.
	/// </summary>
	public class mDNSDiscoveryLog
	{
		private const string eventLogSource = "mDNSEvent";
		private const string eventLogName = "AgilentIOLibraries";
		private static EventLog AgilentLanDiscoveryEventLog;
        private static bool loggingIsInitialized = false;

        private static bool _loggingEnabled = true;
        /// <summary>
        /// if true then logs to an event viewer regarding various aspects of discovering the VXI11 servers
        /// </summary>
        public static bool LoggingEnabled
        {
            get { return _loggingEnabled; }
            set { _loggingEnabled = value; }
        }

		private mDNSDiscoveryLog()
		{
		}

		/// <summary>
		/// used to initialize the Event Logging system  the first time a logging function is called.
		/// </summary>
		private static void InitializeLogging()
		{
            if (!loggingIsInitialized)
            {
                // SourceExists and CreateEventSource can throw without enough rights; the public
                // logging methods swallow that.
                if (!EventLog.SourceExists(eventLogSource))
                {
                    EventLog.CreateEventSource(eventLogSource, eventLogName);
                }
                AgilentLanDiscoveryEventLog = new EventLog();
                AgilentLanDiscoveryEventLog.Source = eventLogSource;
                AgilentLanDiscoveryEventLog.Log = eventLogName;

                // set limits on the Event Log system
                AgilentLanDiscoveryEventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);

                // Set only after setup finishes, so a failed setup is retried on the next write.
                loggingIsInitialized = true;
            }
		}

		/// <summary>
		/// used to write entries in the Event Log
		/// </summary>
		/// <param name="message"></param>
		private static void EventViewerWriteEntry(string message)
		{
			EventViewerWriteEntry(message, EventLogEntryType.Information);
		}

		private static void EventViewerWriteEntry(string message, EventLogEntryType eventType)
		{
            if (_loggingEnabled)
            {
                InitializeLogging();
                DateTime now = System.DateTime.Now;
                // Example prefix: "20240102.13:04:05.678+01:00".
                string nowString = now.ToString("yyyyMMdd.HH:mm:ss.fffzzz");
                message = string.Format("{0}: {1}", nowString, message);
                try
                {
                    AgilentLanDiscoveryEventLog.WriteEntry(message, eventType);
                }
                catch { }
            }
		}

		public static void Error(string message)
		{
            try
            {
                // The text carries both "ERROR" and the entry type name, yet the entry is written
                // with Information type like the others.
                EventViewerWriteEntry(string.Format("ERROR: {0}: {1}", EventLogEntryType.Error, message));
            }
            catch { }
		}
		public static void Message(string message)
		{
            try
            {
                EventViewerWriteEntry(string.Format("{0}: {1}", EventLogEntryType.Information, message));
            }
            catch { }
		}
        public static void Warning(string message)
        {
            try
            {
                EventViewerWriteEntry(string.Format("{0}: {1}", EventLogEntryType.Warning, message));
            }
            catch { }
        }
	}
}
