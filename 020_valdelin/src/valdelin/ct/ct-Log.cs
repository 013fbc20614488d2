/*
 * LogInstaller registers the event source at install time. Log filters messages by level and sends
 * them to the Windows event log, optionally to the console, and to a log4net rolling file once
 * _L4NetInit has run. Trace writes timestamped console and log4net lines, gated by one
 * process-wide trace level. ProfileLog reports elapsed time through a traceable object.
 */
using System;
using System.Diagnostics;  // For EventLog
using System.IO;
using log4net;

namespace valdelin.ct
{
	[System.ComponentModel.RunInstallerAttribute(true)]
	public class LogInstaller : System.Configuration.Install.Installer
	{
		public const string SourceName = "valdelin";
		public LogInstaller()
		{
			// Create an instance of an EventLogInstaller.
			System.Diagnostics.EventLogInstaller eventLogInstaller =
				new System.Diagnostics.EventLogInstaller();

			// Set the Source of the event log, to be created when the
			// application's messages installer runs.
			eventLogInstaller.Source = SourceName;
			// Entries go to a log with the same name as the source.
			eventLogInstaller.Log = SourceName;

			// Add the event log installer object to the Installers collection.
			Installers.Add(eventLogInstaller);
		}
	}
	public class Log
	{
		/// <summary>
		/// Higher values are more verbose, and a message is kept when its level is at or below the
		/// current level. kNone (0) is never written.
		/// </summary>
		public enum eLevel {
			kNone = 0,
			kError = 100,
			kWarning = 200,
			kInfo = 300,
			kTrace = 400,
			// Other names the callers use for these levels.
			kBasic = kError,
			kNotification = kInfo,
			kDebug = kTrace
		}
		/// <summary>
		/// Event log entries longer than this many characters are cut, but the console and log4net
		/// still get the full text.
		/// </summary>
		const int kMaxEntrySize = 24576;
		
		private eLevel m_level;
		private EventLog m_eventLog;
		bool m_alwaysSendToConsole;
		
		public void Reset() {
			Level = eLevel.kInfo;
		}
		public bool AlwaysSendToConsole {
			get {
				return m_alwaysSendToConsole;
			}
			set {
				m_alwaysSendToConsole = value;
			}
		}
		public eLevel Level {
			get {
				return m_level;
			}
			set {
				m_level = value;
				// Fires on every set, including the constructor's Reset, which runs before any
				// handler can be attached.
				onLevelChange(this, EventArgs.Empty);
			}
		}
		public EventLog Get {
			get {
				return m_eventLog;
			}
		}
		public event EventHandler LevelChangeEvent;
		
		// Event Log:
		
		public Log()
		{
			Reset();
			m_eventLog = new EventLog();
			m_eventLog.Source = LogInstaller.SourceName;
			m_alwaysSendToConsole = false;
		}
		
        /// <summary>
        /// Sets up a size-rolling file appender that appends, rolls at 4MB, keeps up to ten backups
        /// and starts each line with the date and time. Until this runs, _L4NetWrite does nothing.
        /// </summary>
        public static void _L4NetInit(string i_path) {
            log4net.Layout.PatternLayout layout = new log4net.Layout.PatternLayout("%date{dd MMM yyyy HH:mm:ss}:%m%n");
            log4net.Appender.RollingFileAppender appender = new log4net.Appender.RollingFileAppender();
            appender.AppendToFile = true;
            appender.MaximumFileSize = "4MB";
            appender.MaxSizeRollBackups = 10;
            appender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Size;
            appender.File = i_path;
            appender.Layout = layout;
            appender.ActivateOptions();
            log4net.Config.BasicConfigurator.Configure(appender);
            _L4N_Logger = LogManager.GetLogger("default-ct-logger");
        }
        internal static ILog _L4N_Logger=null;
		public void Write(string i_string)
		{
			Write(i_string, eLevel.kInfo,false);
		}

		public void Write(string i_string, bool i_display)
		{
			Write(i_string, eLevel.kInfo, i_display);
		}

		public void Write(string i_string, eLevel i_level)
		{
			Write(i_string, i_level, false);
		}
		public void Write(eLevel i_level, string i_format, params object [] i_args)
		{
			String t_msg;
			try {
				// If the format is malformed or refers to more arguments than were given, the raw
				// format string is logged instead.
				t_msg = String.Format(i_format, i_args);
			} catch {
				t_msg = i_format;
			}
			Write(t_msg, i_level);
		}

		public void Write(string i_format, params object [] i_args)
		{
			Write(eLevel.kInfo, i_format, i_args);
		}

        internal static void _L4NetWrite(string i_string) {
            if (_L4N_Logger != null) {
                try {
                    _L4N_Logger.Info(i_string);
                } catch {
                    //Might throw a foreign exception, so just eat it.
                }
            }
        }
		/// <summary>
		/// With Level at kInfo (300), kError (100) and kInfo are written and kTrace (400) is
		/// dropped. If the event log write fails, the exception's message and stack trace are
		/// written instead; if that also fails it is ignored, and console and log4net output still
		/// happen.
		/// </summary>
		public void Write(string i_string, eLevel i_level, bool i_display)
		{
			if ( (i_level > eLevel.kNone) && (i_level <= m_level)) {
				try {
					string str = i_string;
					if (str.Length > kMaxEntrySize) {
						// A 30000-character message becomes its first 24576 characters followed by
						// "...".
						str = i_string.Substring(0, Math.Min(kMaxEntrySize, i_string.Length)) + "...";
					}
					m_eventLog.WriteEntry(str, mapLevel(i_level));
				} catch(Exception t_event) {
					try {
						m_eventLog.WriteEntry(t_event.Message + "\n" + t_event.StackTrace, mapLevel(i_level));
					} catch {}
				}

				if (i_display || m_alwaysSendToConsole) {
					Console.WriteLine(i_string);
				}
				_L4NetWrite(i_string);
			}
		}

		/// <summary>
		/// The alias names share values, so kBasic maps as kError and kDebug as kTrace. Any other
		/// value, kNone included, fails the assertion and falls back to Information.
		/// </summary>
		private EventLogEntryType mapLevel(eLevel i_level)
		{
			EventLogEntryType t_retVal = EventLogEntryType.Information;

			switch(i_level) {
				case eLevel.kError:
					t_retVal = EventLogEntryType.Error;
					break;
				case eLevel.kWarning:
					t_retVal = EventLogEntryType.Warning;
					break;
				case eLevel.kInfo:
				case eLevel.kTrace:
					t_retVal = EventLogEntryType.Information;
					break;
                default:
                    Assert.Verify(false);
                    break;
			}
			
			return t_retVal;
		}
		
		private void onLevelChange(object sender, EventArgs i_eventArgs)
		{
			if (LevelChangeEvent != null) {
				LevelChangeEvent(sender, i_eventArgs);
			}
		}
	}

	//
	// Debugging Support:
	//
	public class ProfileLog
	{
		private ITraceble m_obj;
		protected DateTime m_start;
		private string m_message;
		public ProfileLog(ITraceble i_obj, string i_message)
		{
			m_obj = i_obj;
			Start(i_message);
		}
		/// <summary>
		/// Restarts the clock and replaces the message. Stamp measures from the most recent Start
		/// and can be called repeatedly without resetting it.
		/// </summary>
		public void Start(string i_message)
		{
			m_message = i_message;
			m_start = DateTime.Now;
			m_obj.filetrace("{0} - started on {1}", m_message, m_start);
		}
		public void Stamp()
		{
			DateTime t_stop = DateTime.Now;
			TimeSpan t_diff = t_stop - m_start;
			m_obj.filetrace("{0} - stopped on {1}. Took {2} seconds", m_message, t_stop, t_diff.TotalSeconds);
		}
	}
	public class Trace {
		/// <summary>
		/// Shared by all Trace instances, and a message passes only at or below this level.
		/// IxpcioHandler's XIO trace defaults to 200, so its messages appear only after TraceLevel
		/// is raised to 200 or more.
		/// </summary>
		private static int ms_traceLevel = 100;
		public static int TraceLevel {
			get {
				return ms_traceLevel;
			}
			set {
				ms_traceLevel = value;
			}
		}
		private string m_traceName;
		public int DefaultMsgLevel {
			get {
				return m_defaultMsgLevel;
			}
			set {
				m_defaultMsgLevel = value;
			}
		}
		private bool doSimpleConsoleTrace = true;
		private int m_defaultMsgLevel       = 100;
		public Trace(string i_traceName)
		{
			m_traceName = i_traceName;
			doSimpleConsoleTrace = true;
		}
		public Trace(string i_traceName, int i_defaultMsgLevel)
		{
			m_traceName = i_traceName;
			m_defaultMsgLevel = i_defaultMsgLevel;
			doSimpleConsoleTrace = true;
		}

		public virtual void Msg(string i_format, params object [] i_args)
		{
			Msg(m_defaultMsgLevel, i_format, i_args);
		}
		public virtual void Msg(int i_msgLevel, string i_format, params object [] i_args)
		{
			if (i_msgLevel <= ms_traceLevel) {
				// The fields are not zero-padded, so 9:05:03.042 prints as 9:5:3:42:.
				string _now_str = string.Format("{0}:{1}:{2}:{3}:",
          DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second,
				         DateTime.Now.Millisecond);
				string _message = string.Format(m_traceName + ":" +i_format, i_args);
				if (doSimpleConsoleTrace) {
                    Log._L4NetWrite(_message);
					Console.WriteLine(_now_str + _message);
				} else {
					// Otherwise the message goes to Services.Log at kError, so it is written
					// unless that log's level is kNone.
					Services.Log.Write(Log.eLevel.kError, "{0}", _message);
				}
			}
		}
		public virtual void MsgToFile(string i_format, params object [] i_args)
		{
			MsgToFile(m_defaultMsgLevel, i_format, i_args);
		}
		public virtual void MsgToFile(int i_msgLevel, string i_format, params object [] i_args)
		{
			if (i_msgLevel <= ms_traceLevel) {
				string _message = string.Format(m_traceName + ":" +i_format, i_args);
				// Written at kInfo, so it still has to pass that Log's own level filter.
				Services.Log.Write(Log.eLevel.kInfo, "{0}", _message);
			}
		}
	}	
}
