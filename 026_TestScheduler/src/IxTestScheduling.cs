/*
 * Holds one scheduled test run: the test file, its description, start and duration, a one-time,
 * daily or weekly recurrence with its end rule, the actions to take on completion, and a log of
 * reported messages. Property setters copy each value onto a calendar appointment (tsAppointment)
 * so the form's calendar shows it. Schedule asks GetTriggerPeriod for the delay until the next run
 * and arms a one-shot timer whose callback starts an STA thread running ActionThread.Action.
 * Reports build up in messages, and GetLastState and DrawState turn the latest code into the
 * appointment's colors. SaveToXml and LoadFromXml persist everything, and the loader reads child
 * elements by position.
 */
using System;
using System.Collections;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using System.IO;
using Timer = System.Threading.Timer;
using PropertyIds = Infragistics.Win.UltraWinSchedule.PropertyIds;

namespace TestScheduler
{
	public partial class IxTestScheduling
	{
		#region [ XML Tags ]
		/// <summary>
		/// Element and attribute names for the saved file. LoadFromXml finds most elements by their
		/// position, not by these names, so the names mainly matter for writing and for matching
		/// completion actions and type attributes.
		/// </summary>
		public const string XmlTestScheduling = "TestScheduling";
		private const string XmlTestFileName = "TestFileName";
		private const string XmlDescription = "description";

		/// <summary>
		/// Largest due time, in milliseconds, that System.Threading.Timer accepts (UInt32.MaxValue
		/// minus one). That is about 49.7 days.
		/// </summary>
		private const long MAX_TIMER_INTERVAL = 4294967294L;

		private const string XmlStartDateTime = "StartDateTime";

		private const string XmlDuration = "Duration";
		private const string XmlIsFixedDuration = "isFixed";
		private const string XmlHours = "hours";
		private const string XmlMinutes = "minutes";
		private const string XmlSeconds = "seconds";

		private const string XmlType = "type";

		private const string XmlOneTimeOnly = "OneTimeOnly";
		private const string XmlDaily = "Daily";
		private const string XmlWeekly = "Weekly";

		private const string XmlRecurrenceDoesntEnd = "RecurrenceDoesntEnd";
		private const string XmlEndAfterFixedCompletions = "EndAfterFixedCompletions";
		private const string XmlEndOnFixedDate = "EndOnFixedDate";

		private const string XmlRecurrencePattern = "RecurrencePattern";

		private const string XmlDaysInterval = "DaysInterval";

		private const string XmlWeeksInterval = "WeeksInterval";
		private const string XmlWeekDaysToOccur = "WeekDaysToOccur";
		private const string XmlOccurMonday = "occurMonday";
		private const string XmlOccurTuesday = "occurTuesday";
		private const string XmlOccurWednesday = "occurWednesday";
		private const string XmlOccurThursday = "occurThursday";
		private const string XmlOccurFriday = "occurFriday";
		private const string XmlOccurSaturday = "occurSaturday";
		private const string XmlOccurSunday = "occurSunday";
		
		private const string XmlEndOfRecurrence = "EndOfRecurrence";
		private const string XmlNoCompletions = "Completions";

		private const string XmlCompletionActions = "CompletionActions";
		private const string XmlOnSuccess = "OnSuccess";
		private const string XmlOnFailure = "OnFailure";
		private const string XmlWait = "wait";
		private const string XmlFileName = "FileName";
		private const string XmlArguments = "Arguments";
		private const string XmlCopyTestFile = "CopyTestFile";
		private const string XmlRequired = "required";
		private const string XmlCopyDir = "CopyDir";

		private const string XmlNoCompletionsToEnd = "NoCompletionsToEnd";
		private const string XmlEndDateTime = "EndDateTime";

		private const string XmlMessages = "Messages";
		#endregion // [ XML Tags ]

		/// <summary>
		/// Calendar appointment that mirrors this scheduling. Most setters write through it, so it
		/// must exist before any of them runs.
		/// </summary>
		public TestSchedulingAppt tsAppointment;

		private string testFileName;
		private string description;

		/// <summary>
		/// The timer limit converted to ticks: 4294967294 ms times 10,000 ticks per millisecond.
		/// </summary>
		private static readonly TimeSpan MAX_TIME_SPAN = new TimeSpan(MAX_TIMER_INTERVAL * TimeSpan.TicksPerMillisecond);
		/// <summary>
		/// Set by Schedule when the real due time was longer than MAX_TIME_SPAN and the timer was
		/// capped, so the timer fires before the actual occurrence.
		/// </summary>
		private bool timerOutOfRange = false;

		private DateTime startDateTime;
		private TimeSpan duration;
		/// <summary>
		/// When true, moving the start or end of the appointment keeps the stored Duration instead
		/// of changing it (see AppointmentDataChangedEventHandler).
		/// </summary>
		public bool isFixedDuration = false;

		private RecurrencePattern recurrencePattern;
		private int daysInterval = 1;
		private int weeksInterval = 1;
		private bool occurMonday;
		private bool occurTuesday;
		private bool occurWednesday;
		private bool occurThursday;
		private bool occurFriday;
		private bool occurSaturday;
		private bool occurSunday;
		private EndOfRecurrence endOfRecurrence;

		/// <summary>
		/// Count of completions. GetTriggerPeriod compares it with noCompletionsToEnd when the
		/// recurrence ends after a fixed number of runs. It is saved and loaded as the Completions
		/// element.
		/// </summary>
		public int noCompletions;

		/// <summary>
		/// Refers to the launched success or failure application only while LaunchSuccessApp or
		/// LaunchFailureApp runs. It is reset to null afterwards.
		/// </summary>
		public Process externalApp;
		public string successAppPath;
		public string successAppArgs;
		public bool waitSuccessApp;
		public string failureAppPath;
		public string failureAppArgs;
		public bool waitFailureApp;

		private string copyTestFileDir;

		private int noCompletionsToEnd;
		private DateTime endDateTime;

		/// <summary>
		/// MessageReport entries in the order they were reported or loaded. GetLastState takes the
		/// last matching entry as the current state.
		/// </summary>
		public ArrayList messages = new ArrayList();
		/// <summary>
		/// Cleared by ReportMessageAndDrawState. While it is true, GetLastState reports a recurring
		/// scheduling as armed without looking at its messages.
		/// </summary>
		public bool rescheduled = false;
		/// <summary>
		/// Created unsignalled, so a queued test waits until the running test hands over to it, or
		/// until it is stopped or deleted.
		/// </summary>
		public AutoResetEvent waitRunningTestToStop = new AutoResetEvent(false);
		/// <summary>
		/// One-shot timer for the next occurrence. Schedule disposes the old one before creating
		/// another, so at most one is pending per scheduling.
		/// </summary>
		public Timer timer = null;
		public bool stopRequested = false;
		public bool deleteRequested = false;

		/// <summary>
		/// Zero span. GetTriggerPeriod compares against it to tell whether the start is still
		/// ahead.
		/// </summary>
		public static readonly TimeSpan ZERO_PERIOD = new TimeSpan(0);
		/// <summary>
		/// InfiniteTimeSpan, which is minus one millisecond. It means "never" both as
		/// GetTriggerPeriod's result and as the timer period that stops the timer from repeating.
		/// Compare it by equality, because it is negative.
		/// </summary>
		public static readonly TimeSpan NEVER_PERIOD = System.Threading.Timeout.InfiniteTimeSpan;

		public string TestFileName
		{
			get
			{
				return testFileName;
			}
			set
			{
				testFileName = value;
				// The file name is shown as the appointment's description text.
				tsAppointment.TSSetDescription(value);	
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
				// The description is shown as the appointment's subject.
				tsAppointment.TSSetSubject(value);
			}
		}

		public bool TimerOutOfRange
		{
			set
			{
				timerOutOfRange = value;
			}
			get
			{
				return timerOutOfRange;
			}
		}

		public DateTime StartDateTime
		{
			get
			{
				return startDateTime;
			}
			set
			{
				startDateTime = value;
				// A recurring root appointment is rebuilt and swapped into the form's calendar
				// Appointments collection instead of being moved. A one-time appointment only has
				// its start moved.
				if (tsAppointment.IsRecurringAppointmentRoot)
				{
					// recreate the appointment when recurrence patter or the start date time is changed
					TestSchedulingAppt oldTSAppt = tsAppointment;
					tsAppointment = new TestSchedulingAppt(this);

					// The old appointment is removed before the new one is added, so the calendar
					// never holds both.
					TestSchedulerEngine.GetInstance().tsForm.calendarInfo.Appointments.Remove(oldTSAppt);
					TestSchedulerEngine.GetInstance().tsForm.calendarInfo.Appointments.Add(tsAppointment);
				}
				else
				{
					tsAppointment.TSSetStartDateTime(value);
				}
			}
		}

		public TimeSpan Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
				// Same swap as in StartDateTime, for recurring appointments.
				if (tsAppointment.IsRecurringAppointmentRoot)
				{
					// recreate the appointment when recurrence patter or the start date time is changed
					TestSchedulingAppt oldTSAppt = tsAppointment;
					tsAppointment = new TestSchedulingAppt(this);

					TestSchedulerEngine.GetInstance().tsForm.calendarInfo.Appointments.Remove(oldTSAppt);
					TestSchedulerEngine.GetInstance().tsForm.calendarInfo.Appointments.Add(tsAppointment);
				}
				else
				{
					// The end is computed from the stored start. Set StartDateTime before
					// Duration, as LoadFromXml does.
					tsAppointment.TSSetEndDateTime(startDateTime + value);
				}
			}
		}

		public RecurrencePattern RecurrencePattern
		{
			get
			{
				return recurrencePattern;
			}
			set
			{
				// The old pattern is still in recurrencePattern until the last line. The branches
				// use it to tell whether the appointment was one-time before this change.
				if (value == RecurrencePattern.OneTimeOnly)
				{
					tsAppointment.Locked = false;
				}
				else if (value == RecurrencePattern.Daily)
				{
					// DrawState draws only one-time appointments, so a state icon left from
					// one-time use is removed when the scheduling turns recurring.
					if (recurrencePattern == RecurrencePattern.OneTimeOnly)
					{
						tsAppointment.Appearance.Image = null;
					}

					tsAppointment.Locked = true;

					// Each switch to Daily or Weekly creates a fresh AppointmentRecurrence. Set
					// the interval, days and end settings after the pattern, because they write
					// into this object.
					tsAppointment.Recurrence = new AppointmentRecurrence();
					tsAppointment.Recurrence.PatternFrequency = RecurrencePatternFrequency.Daily;
				}
				else if (value == RecurrencePattern.Weekly)
				{
					if (recurrencePattern == RecurrencePattern.OneTimeOnly)
					{
						tsAppointment.Appearance.Image = null;
					}

					tsAppointment.Locked = true;

					tsAppointment.Recurrence = new AppointmentRecurrence();
					tsAppointment.Recurrence.PatternFrequency = RecurrencePatternFrequency.Weekly;
					// Monday is the default, matching the fallback in
					// GetRecurrencePatternDaysOfWeek and GetNextOccurence when no day is selected.
					tsAppointment.Recurrence.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.Monday;
				}
				recurrencePattern = value;
			}
		}

		public int DaysInterval
		{
			get
			{
				return daysInterval;
			}
			set
			{
				daysInterval = value;
				// DaysInterval and WeeksInterval share the calendar's PatternInterval. Whichever
				// was set last is what the calendar uses.
				tsAppointment.Recurrence.PatternInterval = value;
			}
		}

		public int WeeksInterval
		{
			get
			{
				return weeksInterval;
			}
			set
			{
				weeksInterval = value;
				// The interval counts weeks. GetNextOccurence uses it to skip weeks between
				// occurrences.
				tsAppointment.Recurrence.PatternInterval = value;
			}
		}

		public bool OccurMonday
		{
			get
			{
				return occurMonday;
			}
			set
			{
				occurMonday = value;
				// Each day setter rebuilds the whole day set from all seven flags rather than
				// toggling one bit.
				tsAppointment.Recurrence.PatternDaysOfWeek = GetRecurrencePatternDaysOfWeek();
			}
		}

		public bool OccurTuesday
		{
			get
			{
				return occurTuesday;
			}
			set
			{
				occurTuesday = value;
				tsAppointment.Recurrence.PatternDaysOfWeek = GetRecurrencePatternDaysOfWeek();
			}
		}

		public bool OccurWednesday
		{
			get
			{
				return occurWednesday;
			}
			set
			{
				occurWednesday = value;
				tsAppointment.Recurrence.PatternDaysOfWeek = GetRecurrencePatternDaysOfWeek();
			}
		}

		public bool OccurThursday
		{
			get
			{
				return occurThursday;
			}
			set
			{
				occurThursday = value;
				tsAppointment.Recurrence.PatternDaysOfWeek = GetRecurrencePatternDaysOfWeek();
			}
		}

		public bool OccurFriday
		{
			get
			{
				return occurFriday;
			}
			set
			{
				occurFriday = value;
				tsAppointment.Recurrence.PatternDaysOfWeek = GetRecurrencePatternDaysOfWeek();
			}
		}

		public bool OccurSaturday
		{
			get
			{
				return occurSaturday;
			}
			set
			{
				occurSaturday = value;
				tsAppointment.Recurrence.PatternDaysOfWeek = GetRecurrencePatternDaysOfWeek();
			}
		}

		public bool OccurSunday
		{
			get
			{
				return occurSunday;
			}
			set
			{
				occurSunday = value;
				tsAppointment.Recurrence.PatternDaysOfWeek = GetRecurrencePatternDaysOfWeek();
			}
		}

		public EndOfRecurrence EndOfRecurrence
		{
			get
			{
				return endOfRecurrence;
			}
			set
			{
				endOfRecurrence = value;
				// Maps the end rule to the calendar's range limit. The count and date themselves
				// are set through NoCompletionsToEnd and EndDateTime.
				switch (value)
				{
					case EndOfRecurrence.RecurrenceDoesntEnd:
						tsAppointment.Recurrence.RangeLimit = RecurrenceRangeLimit.NoEndDate;
						break;

					case EndOfRecurrence.EndAfterFixedCompletions:
						tsAppointment.Recurrence.RangeLimit = RecurrenceRangeLimit.MaxOccurrences;
						break;

					case EndOfRecurrence.EndOnFixedDate:
						tsAppointment.Recurrence.RangeLimit = RecurrenceRangeLimit.EndByDate;
						break;
				}
			}
		}

		public string CopyTestFileDir
		{
			set
			{
				copyTestFileDir = value;
			}
			get
			{
				return copyTestFileDir;
			}
		}

		public bool IsTestCopied
		{
			get
			{
				// A directory that is null, empty or only whitespace means no copy is made, the
				// same test CopyTestFile uses.
				return ((copyTestFileDir != null) && (copyTestFileDir.Trim().Length != 0));
			}
		}

		public int NoCompletionsToEnd
		{
			get
			{
				return noCompletionsToEnd;
			}
			set
			{
				noCompletionsToEnd = value;
				tsAppointment.Recurrence.RangeMaxOccurrences = value;
			}
		}

		public DateTime EndDateTime
		{
			get
			{
				return endDateTime;
			}
			set
			{
				endDateTime = value;
				tsAppointment.Recurrence.RangeEndDate = value;
			}
		}

		/// <summary>
		/// A one-time scheduling with no start, duration or file yet. The end of recurrence starts
		/// at the values the scheduling dialog can show: one completion, ending today.
		/// </summary>
		public IxTestScheduling()
		{
			noCompletionsToEnd = 1;
			endDateTime = DateTime.Today;
			// The appointment is created last, after the end-of-recurrence defaults are set.
			// Constructors chaining to this one can then use all setters.
			tsAppointment = new TestSchedulingAppt(this);
		}

		public IxTestScheduling(XmlNode domTSNode)
			: this()
		{
			// Loading goes through the property setters, so the appointment is filled as each
			// value is read.
			LoadFromXml(domTSNode);

			// schedule
			Schedule();	
		
			// draw state before last report
			TestSchedulingState tsState = GetLastState(StartDateTime, Duration);
			// Schedule has just drawn armed or overdue. The drawing is then replaced by the state
			// from the message history, so a one-time test that already reported shows its result.
			DrawState(tsState);
			
		}

		public void DrawState(TestSchedulingState tsState)
		{
			// Only one-time appointments are colored. A recurring appointment stands for many
			// occurrences, so its look is left to the calendar repaint that
			// ReportMessageAndDrawState triggers.
			if (recurrencePattern != RecurrencePattern.OneTimeOnly)
			{
				return;
			}
			
			switch(tsState)
			{
				case TestSchedulingState.TS_OVERDUE:
					tsAppointment.BarColor           = TestSchedulerEngine.OverdueBackColor;
					tsAppointment.Appearance.BackGradientStyle = GradientStyle.Horizontal;
					tsAppointment.Appearance.BackColor = TestSchedulerEngine.OverdueBackColor;
					tsAppointment.Appearance.BackColor2= TestSchedulerEngine.OverdueBackColor2;
					tsAppointment.Appearance.ForeColor = TestSchedulerEngine.OverdueForeColor;
					tsAppointment.Appearance.Image     = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[(int) TestSchedulerForm.IconType.IConTypeBlueLight];
					tsAppointment.Locked               = false;
					break;
                    
				case TestSchedulingState.TS_ARMED:
					tsAppointment.BarColor = TestSchedulerEngine.ArmedBarColor;
					tsAppointment.Appearance.BackGradientStyle = GradientStyle.Horizontal;
					tsAppointment.Appearance.BackColor = TestSchedulerEngine.ArmedBackColor;
                    tsAppointment.Appearance.BackColor2 = TestSchedulerEngine.ArmedBackColor2;
					tsAppointment.Appearance.ForeColor = TestSchedulerEngine.ArmedForeColor;
					tsAppointment.Appearance.Image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[(int) TestSchedulerForm.IconType.IConTypeBlueDark];
					tsAppointment.Locked = false;
					break;

				case TestSchedulingState.TS_WAITING:
					tsAppointment.BarColor = TestSchedulerEngine.WaitingBarColor;
					tsAppointment.Appearance.BackGradientStyle = GradientStyle.Horizontal;
					tsAppointment.Appearance.BackColor = TestSchedulerEngine.WaitingBackColor;
                    tsAppointment.Appearance.BackColor2 = TestSchedulerEngine.WaitingBackColor2;
					tsAppointment.Appearance.ForeColor = TestSchedulerEngine.WaitingForeColor;
					tsAppointment.Appearance.Image     = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[(int) TestSchedulerForm.IconType.ICOnTypeYellow];
					// Waiting and running appointments are locked against edits. All other states
					// unlock them.
					tsAppointment.Locked = true;
					break;

				case TestSchedulingState.TS_RUNNING:
					tsAppointment.BarColor = TestSchedulerEngine.RunningBarColor;
					tsAppointment.Appearance.BackGradientStyle = GradientStyle.Horizontal;
				    tsAppointment.Appearance.BackColor = TestSchedulerEngine.RunningBackColor;
                    tsAppointment.Appearance.BackColor2 = TestSchedulerEngine.RunningBackColor2;
					tsAppointment.Appearance.ForeColor = TestSchedulerEngine.RunningForeColor;
					tsAppointment.Appearance.Image     = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[(int) TestSchedulerForm.IconType.IConTypeMagenta];
					tsAppointment.Locked = true;
					break;

				case TestSchedulingState.TS_STOPPED:
					tsAppointment.BarColor = TestSchedulerEngine.StoppedBarColor;
					tsAppointment.Appearance.BackGradientStyle = GradientStyle.Horizontal;
					tsAppointment.Appearance.BackColor = TestSchedulerEngine.StoppedBackColor;
                    tsAppointment.Appearance.BackColor2 = TestSchedulerEngine.StoppedBackColor2;
					tsAppointment.Appearance.ForeColor = TestSchedulerEngine.StoppedForeColor;
					tsAppointment.Appearance.Image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[(int) TestSchedulerForm.IconType.IConTypeOrange];
					tsAppointment.Locked = false;
					break;

				case TestSchedulingState.TS_SUCCESS:
					tsAppointment.BarColor = TestSchedulerEngine.SuccessBarColor;
                    tsAppointment.Appearance.BackGradientStyle = GradientStyle.Horizontal;
					tsAppointment.Appearance.BackColor = TestSchedulerEngine.SuccessBackColor;
                    tsAppointment.Appearance.BackColor2 = TestSchedulerEngine.SuccessBackColor2;
					tsAppointment.Appearance.ForeColor = TestSchedulerEngine.SuccessForeColor;
					tsAppointment.Appearance.Image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[(int) TestSchedulerForm.IconType.IConTypeGreen];
					tsAppointment.Locked = false;
					break;

				case TestSchedulingState.TS_ERROR:
					tsAppointment.BarColor = TestSchedulerEngine.HasErrorsBarColor;
					tsAppointment.Appearance.BackGradientStyle = GradientStyle.Horizontal;
				    tsAppointment.Appearance.BackColor = TestSchedulerEngine.HasErrorsBackColor;
                    tsAppointment.Appearance.BackColor2 = TestSchedulerEngine.HasErrorsBackColor2;
					tsAppointment.Appearance.ForeColor = TestSchedulerEngine.HasErrorsForeColor;
					tsAppointment.Appearance.Image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[(int) TestSchedulerForm.IconType.IConTypeRed];
					tsAppointment.Locked = false;
					break;
			}
		}

		public void ReportMessageAndDrawState(int code,string msg)
		{
			// A new report means the scheduling is no longer just freshly rescheduled, so
			// GetLastState goes back to reading messages.
			rescheduled = false;
			
			// Codes above 200 are stored with the message unchanged. Codes of 200 and below get
			// the interface's error description appended. For example, code 5 with "run failed"
			// becomes "run failed (" plus the description for code 5 plus ")".
			MessageReport messageReport = new MessageReport(code,(code>200?msg:msg + " (" + IxChariotInterfacer.GetErrorDescription((IxChariotTypes.CHR_RETURN_CODES) code) + ")"));
			messages.Add(messageReport);

			// For recurring schedulings, the day view's child elements are only marked dirty so
			// they repaint from the messages.
			if (recurrencePattern != RecurrencePattern.OneTimeOnly)
			{
				TestSchedulerEngine.GetInstance().tsForm.dayView.UIElement.DirtyChildElements(true);
				return;
			}

			// Any code from 1 to 199 draws the error state. Code 0 and codes of 200 and up are
			// cast straight to TestSchedulingState, so they must be values of that enum.
			if ((code != 0) && (code < 200))
			{
				DrawState(TestSchedulingState.TS_ERROR);
			}
			else
			{
				DrawState((TestSchedulingState) code);
			}
		}

		private DateTime GetNextOccurence(DateTime from, DateTime weekBeginning12AM)
		{
			// Recursion moves the week forward by weeksInterval weeks until `from` falls inside
			// the week checked. Each call advances one repetition, so a `from` far past the start
			// means many calls.
			if (from >= weekBeginning12AM.AddDays(7))
			{
				return GetNextOccurence(from, weekBeginning12AM.AddDays(7 * weeksInterval));
			}

			// Stays DateTime.MinValue until a selected day is tried; with no day flag set, Monday
			// is used, matching the calendar's weekly default.
			DateTime minDateTime = DateTime.MinValue;

			// The days are tried from Sunday to Saturday, as offsets 0 to 6 from
			// weekBeginning12AM. The first selected day whose time is at or after both the start
			// and `from` is returned.
			if (occurSunday)
			{
				DateTime nextOccurence = weekBeginning12AM.Add(startDateTime.TimeOfDay);
				if ((nextOccurence >= startDateTime) && (nextOccurence >= from))
				{
					return nextOccurence;
				}
				// The first selected day that was too early, moved forward by weeksInterval weeks,
				// is kept as the answer for when nothing later in this week matches.
				minDateTime = nextOccurence.AddDays(7 * weeksInterval);
			}
			// Monday is also tried when no day is selected at all.
			if (occurMonday || !(occurSunday || occurTuesday || occurWednesday || occurThursday || occurFriday || occurSaturday))
			{
				DateTime nextOccurence = weekBeginning12AM.AddDays(1);
				nextOccurence = nextOccurence.Add(startDateTime.TimeOfDay);
				if ((nextOccurence >= startDateTime) && (nextOccurence >= from))
				{
					return nextOccurence;
				}
				if (minDateTime == DateTime.MinValue)
				{
					minDateTime = nextOccurence.AddDays(7 * weeksInterval);
				}
			}
			if (occurTuesday)
			{
				DateTime nextOccurence = weekBeginning12AM.AddDays(2);
				nextOccurence = nextOccurence.Add(startDateTime.TimeOfDay);
				if ((nextOccurence >= startDateTime) && (nextOccurence >= from))
				{
					return nextOccurence;
				}
				if (minDateTime == DateTime.MinValue)
				{
					minDateTime = nextOccurence.AddDays(7 * weeksInterval);
				}
			}
			if (occurWednesday)
			{
				DateTime nextOccurence = weekBeginning12AM.AddDays(3);
				nextOccurence = nextOccurence.Add(startDateTime.TimeOfDay);
				if ((nextOccurence >= startDateTime) && (nextOccurence >= from))
				{
					return nextOccurence;
				}
				if (minDateTime == DateTime.MinValue)
				{
					minDateTime = nextOccurence.AddDays(7 * weeksInterval);
				}
			}
			if (occurThursday)
			{
				DateTime nextOccurence = weekBeginning12AM.AddDays(4);
				nextOccurence = nextOccurence.Add(startDateTime.TimeOfDay);
				if ((nextOccurence >= startDateTime) && (nextOccurence >= from))
				{
					return nextOccurence;
				}
				if (minDateTime == DateTime.MinValue)
				{
					minDateTime = nextOccurence.AddDays(7 * weeksInterval);
				}
			}
			if (occurFriday)
			{
				DateTime nextOccurence = weekBeginning12AM.AddDays(5);
				nextOccurence = nextOccurence.Add(startDateTime.TimeOfDay);
				if ((nextOccurence >= startDateTime) && (nextOccurence >= from))
				{
					return nextOccurence;
				}
				if (minDateTime == DateTime.MinValue)
				{
					minDateTime = nextOccurence.AddDays(7 * weeksInterval);
				}
			}
			if (occurSaturday)
			{
				DateTime nextOccurence = weekBeginning12AM.AddDays(6);
				nextOccurence = nextOccurence.Add(startDateTime.TimeOfDay);
				if ((nextOccurence >= startDateTime) && (nextOccurence >= from))
				{
					return nextOccurence;
				}
				if (minDateTime == DateTime.MinValue)
				{
					minDateTime = nextOccurence.AddDays(7 * weeksInterval);
				}
			}

			// Example: weeksInterval 1, Monday and Thursday selected, start time 09:00, `from` on
			// Friday 10:00 of the start week. Both days are too early, and the result is Monday
			// 09:00 of the following week.
			return minDateTime;
		}

		public TimeSpan GetTriggerPeriod(DateTime from)
		{
			// The result is the wait from `from` until the next run, or NEVER_PERIOD when no run
			// is left. A positive span means the first start is still ahead.
			TimeSpan span = startDateTime - from;
			DateTime nextOccurence = DateTime.MinValue;
			switch (recurrencePattern)
			{
				case RecurrencePattern.OneTimeOnly:
					// The start hasn't occured yet
					if (span < ZERO_PERIOD)
					{
						// OneTimeOnly scheduling has expired
						return NEVER_PERIOD;
					}
					else
					{
						return span;
					}

				case RecurrencePattern.Daily:
					// The start hasn't occured yet
					if (span >= ZERO_PERIOD)
					{
						// Before the first start, the first start is the next run.
						return span;
					}
				
					// noDays counts whole calendar days from the start date to `from`.
					// DaysInterval must be at least 1, or the modulo throws DivideByZeroException.
					int noDays = (from.Date - startDateTime.Date).Days;
					// the remainder after division with the specified interval
					int remainderDays = noDays%daysInterval;
					// Example: interval 3, start at 09:00. If `from` is 6 days later, the
					// remainder is 0, so a run is due that day: 09:00 if `from` is before 09:00,
					// otherwise 9 days after the start.
					if (remainderDays == 0)
					{
						// start on the same day, or interval days after it.
						if (from.TimeOfDay < startDateTime.TimeOfDay)
						{
							nextOccurence = startDateTime.AddDays(noDays);
						}
						else
						{
							nextOccurence = startDateTime.AddDays(noDays+daysInterval);
						}
					}
					else
					{
						// schedule after interval
						int remainingDays = daysInterval-remainderDays;
						// Example: interval 3, `from` 7 days after the start. The remainder is 1
						// and 2 more days are needed, so the next run is 9 days after the start at
						// its time of day.
						nextOccurence = startDateTime.AddDays(noDays+remainingDays);
					}
					switch (endOfRecurrence)
					{
						case EndOfRecurrence.RecurrenceDoesntEnd:
							return (nextOccurence-from);

						case EndOfRecurrence.EndAfterFixedCompletions:
							// This end rule counts completions instead of checking the date of the
							// next occurrence.
							if (noCompletions >= noCompletionsToEnd)
							{
								// OneTimeOnly scheduling has expired
								return NEVER_PERIOD;
							}
							return (nextOccurence-from);

						case EndOfRecurrence.EndOnFixedDate:
							// A run after EndDateTime ends the recurrence. When EndDateTime holds
							// midnight, a run later that same day already counts as past the end.
							if (nextOccurence > endDateTime)
							{
								// OneTimeOnly scheduling has expired
								return NEVER_PERIOD;
							}
							return (nextOccurence-from);
					}
					break;			

				case RecurrencePattern.Weekly:
					// next occurence by week pattern
					DateTime weekBeginning12AM = startDateTime.Subtract(new TimeSpan((int) startDateTime.DayOfWeek, 0, 0, 0, 0)).Date;
					nextOccurence = GetNextOccurence(from, weekBeginning12AM);
					switch (endOfRecurrence)
					{
						case EndOfRecurrence.RecurrenceDoesntEnd:
							return (nextOccurence-from);

						case EndOfRecurrence.EndAfterFixedCompletions:
							if (noCompletions >= noCompletionsToEnd)
							{
								// OneTimeOnly scheduling has expired
								return NEVER_PERIOD;
							}
							return (nextOccurence-from);

						case EndOfRecurrence.EndOnFixedDate:
							if (nextOccurence > endDateTime)
							{
								// OneTimeOnly scheduling has expired
								return NEVER_PERIOD;
							}
							return (nextOccurence-from);
					}
					break;
			}

			// Reached only for an end rule or pattern the switches don't handle, which is treated
			// as no further run.
			return NEVER_PERIOD;
		}

		static private void TimerAction(object state)
		{
			// `state` is the IxTestScheduling passed to the Timer in Schedule. The callback runs
			// on a thread-pool thread, so the work is moved to a new thread set to a
			// single-threaded apartment.
			ActionThread at = new ActionThread(state);
			Thread t = new Thread(new ThreadStart(at.Action));
			t.ApartmentState = ApartmentState.STA;
			t.Start();
		}

		public void Schedule()
		{
			Schedule(false);
		}

		public void Schedule(bool showWarning)
		{

			if (timer != null)
			{
				// The pending timer is dropped first, so rescheduling never leaves two timers
				// running for one scheduling.
				timer.Dispose();
				timer = null;
			}

			// The delay is measured from the current local time.
			TimeSpan dueTime = GetTriggerPeriod(DateTime.Now);
			// No run left: the appointment is drawn overdue and no timer is created.
			if (dueTime == NEVER_PERIOD)
			{
				if (showWarning)
				{
					MessageBox.Show("The test scheduling is overdue and can not be scheduled");
				}
				DrawState(TestSchedulingState.TS_OVERDUE);
				return;
			}
			else
			{
				DrawState(TestSchedulingState.TS_ARMED);
			}

			// A delay longer than the timer's limit is capped, and timerOutOfRange records that
			// this run is not the real occurrence.
			timerOutOfRange = (dueTime > MAX_TIME_SPAN);
			if (timerOutOfRange)
			{
				dueTime = MAX_TIME_SPAN;
			}

			// A due time of zero fires at once. The infinite period makes the timer fire only
			// once, so each run needs a new Schedule call.
			timer = new Timer(new TimerCallback(TimerAction), this, dueTime, NEVER_PERIOD);
		}

		public void Unschedule()
		{
			if (timer != null)
			{
				// Only the timer is stopped. The appointment keeps whatever state it last showed.
				timer.Dispose();
			}

			timer = null;
		}

		public void LaunchSuccessApp()
		{
			// A missing or whitespace-only path means there is no success action.
			if ((successAppPath == null) || (successAppPath.Trim().Length == 0))
			{
				return;
			}

			externalApp = new Process();
			externalApp.StartInfo.FileName = successAppPath;
			externalApp.StartInfo.Arguments = successAppArgs;
			// Errors from Process.Start, such as a missing file, reach the caller with externalApp
			// still set.
			externalApp.Start();
			// With waiting on, the calling thread blocks until the application exits. Meanwhile
			// the appointment's subject shows a wait text through Description, and the saved
			// description is put back afterwards.
			if (waitSuccessApp)
			{
				// UI cue
				string saveDescription = Description;
				Description = "Please wait, running application ...";

				externalApp.WaitForExit();

				Description = saveDescription;
			}
			// Cleared whether or not the process was waited for, so the reference does not outlive
			// this call.
			externalApp = null;
		}

		public void LaunchFailureApp()
		{
			if ((failureAppPath == null) || (failureAppPath.Trim().Length == 0))
			{
				return;
			}

			externalApp = new Process();
			externalApp.StartInfo.FileName = failureAppPath;
			externalApp.StartInfo.Arguments = failureAppArgs;
			// Same flow as LaunchSuccessApp, using the failure path, arguments and wait flag.
			externalApp.Start();
			if (waitFailureApp)
			{
				// UI cue
				string saveDescription = Description;
				Description = "Please wait, running application ...";

				externalApp.WaitForExit();

				Description = saveDescription;
			}
			externalApp = null;
		}

		public ArrayList GetMessagesForDay(DateTime start, DateTime end)
		{
			ArrayList filteredMessages = new ArrayList();
			for (int i = 0; i < messages.Count; i++)
			{
				MessageReport message = (MessageReport) messages[i];
				DateTime reportDate = message.ReportTime.Date;
				// A message matches only if its report date equals the start date or the end date.
				// For a span over three days, messages dated on the middle day are left out. Order
				// is preserved.
				if (!reportDate.Equals(start.Date) && !reportDate.Equals(end.Date))
				{
					// outside time interval
					continue;
				}
				else
				{
					// inside time interval
					filteredMessages.Add(message);
				}
			}

			return filteredMessages;
		}

		public TestSchedulingState GetLastState(DateTime dayAndTime, TimeSpan duration)
		{
			// A recurring scheduling flagged as rescheduled shows as armed whatever its history.
			if ((recurrencePattern != RecurrencePattern.OneTimeOnly) && rescheduled == true)
			{
				// after load the test will be rescheduled
				return TestSchedulingState.TS_ARMED;
			}

			// This local endDateTime hides the field of the same name. It is only the end of the
			// occurrence being judged.
			DateTime endDateTime = dayAndTime.Add(duration);
			ArrayList messagesForDay = GetMessagesForDay(dayAndTime.Date,endDateTime.Date);
			if (messagesForDay.Count == 0)
			{
				// With no messages, the state depends only on whether this occurrence is still
				// ahead.
				IxTestScheduling testSchedulingClone = null;
				if (recurrencePattern == RecurrencePattern.OneTimeOnly)
				{
					testSchedulingClone = this;
				}
				else
				{
					// For a recurring scheduling, a temporary one-time scheduling at dayAndTime
					// judges this single occurrence. Its appointment is never added to the
					// calendar.
					testSchedulingClone = new IxTestScheduling();
					testSchedulingClone.StartDateTime = dayAndTime;
					testSchedulingClone.RecurrencePattern = RecurrencePattern.OneTimeOnly;
				}
				// For a one-time check, NEVER_PERIOD means the start has passed.
				if (testSchedulingClone.GetTriggerPeriod(DateTime.Now) == NEVER_PERIOD)
				{
					return TestSchedulingState.TS_OVERDUE;
				}
				else
				{
					return TestSchedulingState.TS_ARMED;
				}
			}
			
			// The last matching message wins. It uses the same code mapping as
			// ReportMessageAndDrawState: 1 to 199 is an error, and other codes are cast to the
			// state.
			MessageReport lastMsg = (MessageReport) messagesForDay[(messagesForDay.Count - 1)];
			int lastCode = lastMsg.Code;
			if ((lastCode != 0) && (lastCode < 200))
			{
				return TestSchedulingState.TS_ERROR;
			}
			else
			{
				return (TestSchedulingState) lastCode;
			}
		}

		private RecurrencePatternDaysOfWeek GetRecurrencePatternDaysOfWeek()
		{
			// Builds the calendar's day flags from the seven booleans. An empty set falls back to
			// Monday, so a weekly recurrence always has at least one day.
			RecurrencePatternDaysOfWeek recurrencePatternDaysOfWeek = RecurrencePatternDaysOfWeek.None;
			if (occurMonday)
			{
				recurrencePatternDaysOfWeek |= RecurrencePatternDaysOfWeek.Monday;
			}
			if (occurTuesday)
			{
				recurrencePatternDaysOfWeek |= RecurrencePatternDaysOfWeek.Tuesday;
			}
			if (occurWednesday)
			{
				recurrencePatternDaysOfWeek |= RecurrencePatternDaysOfWeek.Wednesday;
			}
			if (occurThursday)
			{
				recurrencePatternDaysOfWeek |= RecurrencePatternDaysOfWeek.Thursday;
			}
			if (occurFriday)
			{
				recurrencePatternDaysOfWeek |= RecurrencePatternDaysOfWeek.Friday;
			}
			if (occurSaturday)
			{
				recurrencePatternDaysOfWeek |= RecurrencePatternDaysOfWeek.Saturday;
			}
			if (occurSunday)
			{
				recurrencePatternDaysOfWeek |= RecurrencePatternDaysOfWeek.Sunday;
			}
			if (recurrencePatternDaysOfWeek == RecurrencePatternDaysOfWeek.None)
			{
				return RecurrencePatternDaysOfWeek.Monday;
			}
			return recurrencePatternDaysOfWeek;
		}

		public void SaveToXml(XmlTextWriter xmlWriter)
		{
// write TestScheduling

			xmlWriter.WriteStartElement(XmlTestScheduling);

			// The description is stored as an attribute. TestFileName, StartDateTime, Duration,
			// Completions, CompletionActions, RecurrencePattern and Messages follow in that order,
			// which LoadFromXml relies on by index.
			xmlWriter.WriteAttributeString(XmlDescription, description);

			xmlWriter.WriteElementString(XmlTestFileName, testFileName);
			// Written with the current culture's format and read back with DateTime.Parse, so the
			// file must be loaded under compatible culture settings.
			xmlWriter.WriteElementString(XmlStartDateTime, startDateTime.ToString());

			// Milliseconds are not saved, and a duration with extra milliseconds loads back
			// without them.
			xmlWriter.WriteStartElement(XmlDuration);
			// Whole days are saved as hours, so a 26-hour duration is read back as 26 hours.
			xmlWriter.WriteAttributeString(XmlHours, ((int)duration.TotalHours).ToString());
			xmlWriter.WriteAttributeString(XmlMinutes, duration.Minutes.ToString());
			xmlWriter.WriteAttributeString(XmlSeconds, duration.Seconds.ToString());
			xmlWriter.WriteAttributeString(XmlIsFixedDuration, isFixedDuration.ToString().ToLower());
			xmlWriter.WriteEndElement();

			// The completion count is written as element index 3, which LoadFromXml reads back
			// into noCompletions.
			xmlWriter.WriteElementString(XmlNoCompletions, noCompletions.ToString());
// write completion actions

			xmlWriter.WriteStartElement(XmlCompletionActions);

			// copy test file
			xmlWriter.WriteStartElement(XmlCopyTestFile);
			// The CopyTestFile element is always written. Its directory child appears only when
			// copying is required.
			if ((copyTestFileDir != null) && (copyTestFileDir.Length != 0))
			{
				xmlWriter.WriteAttributeString(XmlRequired, "true");
				xmlWriter.WriteStartElement(XmlCopyDir);
				xmlWriter.WriteString(copyTestFileDir);
				xmlWriter.WriteEndElement();
			}
			else
			{
				xmlWriter.WriteAttributeString(XmlRequired, "false");
			}
			xmlWriter.WriteEndElement();

			// success external app
			if ((successAppPath != null) && (successAppPath.Trim().Length != 0))
			{
				xmlWriter.WriteStartElement(XmlOnSuccess);
				xmlWriter.WriteAttributeString(XmlWait, waitSuccessApp.ToString().ToLower());
				xmlWriter.WriteElementString(XmlFileName, successAppPath);
				// A null or empty argument string produces an empty Arguments element, which
				// LoadFromXml maps back to an empty string.
				xmlWriter.WriteElementString(XmlArguments, successAppArgs);
				xmlWriter.WriteEndElement();
			} 

			// failure external app
			if ((failureAppPath != null) && (failureAppPath.Trim().Length != 0))
			{
				xmlWriter.WriteStartElement(XmlOnFailure);
				xmlWriter.WriteAttributeString(XmlWait, waitFailureApp.ToString().ToLower());
				xmlWriter.WriteElementString(XmlFileName, failureAppPath);
				xmlWriter.WriteElementString(XmlArguments, failureAppArgs);
				xmlWriter.WriteEndElement();
			} 

			xmlWriter.WriteEndElement();

// write Recurrence Pattern
			xmlWriter.WriteStartElement(XmlRecurrencePattern);
			// The type is the enum name. LoadFromXml matches it against XmlOneTimeOnly, XmlDaily
			// and XmlWeekly, so those names must match the enum members.
			xmlWriter.WriteAttributeString(XmlType, recurrencePattern.ToString());
			switch (recurrencePattern)
			{
				case RecurrencePattern.Daily:
					xmlWriter.WriteElementString(XmlDaysInterval, daysInterval.ToString());
					break;

				case RecurrencePattern.Weekly:
					xmlWriter.WriteElementString(XmlWeeksInterval, weeksInterval.ToString());
					xmlWriter.WriteStartElement(XmlWeekDaysToOccur);
					xmlWriter.WriteAttributeString(XmlOccurMonday,    occurMonday.ToString().ToLower()); 
					xmlWriter.WriteAttributeString(XmlOccurTuesday,   occurTuesday.ToString().ToLower()); 
					xmlWriter.WriteAttributeString(XmlOccurWednesday, occurWednesday.ToString().ToLower()); 
					xmlWriter.WriteAttributeString(XmlOccurThursday,  occurThursday.ToString().ToLower()); 
					xmlWriter.WriteAttributeString(XmlOccurFriday,    occurFriday.ToString().ToLower()); 
					xmlWriter.WriteAttributeString(XmlOccurSaturday,  occurSaturday.ToString().ToLower()); 
					xmlWriter.WriteAttributeString(XmlOccurSunday,    occurSunday.ToString().ToLower()); 
					xmlWriter.WriteEndElement();
					break;
			}

			// A one-time scheduling has no end element. For Daily it becomes child 1 of
			// RecurrencePattern, and for Weekly child 2, which are the indexes LoadFromXml reads.
			if ((recurrencePattern == RecurrencePattern.Daily) || (recurrencePattern == RecurrencePattern.Weekly))
			{
				xmlWriter.WriteStartElement(XmlEndOfRecurrence);
				xmlWriter.WriteAttributeString(XmlType, endOfRecurrence.ToString());

				switch (endOfRecurrence)
				{
					case EndOfRecurrence.EndAfterFixedCompletions:
						xmlWriter.WriteElementString(XmlNoCompletionsToEnd,     noCompletionsToEnd.ToString());
						break;

					case EndOfRecurrence.EndOnFixedDate:
						xmlWriter.WriteElementString(XmlEndDateTime,		endDateTime.ToString());
						break;
				}

				xmlWriter.WriteEndElement();
			}

			xmlWriter.WriteEndElement();

// write state over days
			xmlWriter.WriteStartElement(XmlMessages);
			// Each MessageReport writes its own element, in list order, so the last one stays last
			// after reload.
			for(int i = 0;i < messages.Count; i++)
			{
				MessageReport message = (MessageReport) messages[i];
				message.SaveToXml(xmlWriter);
			}
			xmlWriter.WriteEndElement();

// end TestScheduling
			xmlWriter.WriteEndElement();			
		}

		public void LoadFromXml(XmlNode domTSNode)
		{
			// The Description property is used, so the appointment's subject is filled too.
			Description = domTSNode.Attributes[XmlDescription].Value;

			// A TestFileName element with no text child loads as an empty name.
			XmlNode xnTestFileName = domTSNode.ChildNodes[0];
			if (xnTestFileName.HasChildNodes)
			{
				TestFileName = xnTestFileName.FirstChild.Value;
			}
			else
			{
				TestFileName = String.Empty;
			}

			XmlNode xnStartDateTime = domTSNode.ChildNodes[1];
			// The start is set before Duration, because the one-time Duration setter adds the
			// duration to the stored start.
			StartDateTime = System.DateTime.Parse(xnStartDateTime.FirstChild.Value);

			XmlNode xnDuration = domTSNode.ChildNodes[2];
			// Hours may exceed 23 here, since the saved hours hold the total hours.
			Duration = new TimeSpan(Int32.Parse(xnDuration.Attributes[XmlHours].Value),
								Int32.Parse(xnDuration.Attributes[XmlMinutes].Value),
								Int32.Parse(xnDuration.Attributes[XmlSeconds].Value));
			isFixedDuration = bool.Parse(xnDuration.Attributes[XmlIsFixedDuration].Value);


			noCompletions = Int32.Parse(domTSNode.ChildNodes[3].FirstChild.Value);

			// load completion actions
			XmlNode xnCompletionActions = domTSNode.ChildNodes[4];
			// Completion actions are matched by element name, so absent success or failure
			// elements simply leave those fields unset.
			foreach (XmlNode xnChildCompletionActions in xnCompletionActions.ChildNodes)
			{
				if (xnChildCompletionActions.Name.Equals(XmlCopyTestFile))
				{
					bool required = Boolean.Parse(xnChildCompletionActions.Attributes[XmlRequired].Value);
					if (required == true)
					{
						// The copy directory goes straight into the field, trimmed of surrounding
						// whitespace.
						copyTestFileDir = xnChildCompletionActions.ChildNodes[0].FirstChild.Value.Trim();
					}
				}
				else if (xnChildCompletionActions.Name.Equals(XmlOnSuccess))
				{
					waitSuccessApp  = Boolean.Parse(xnChildCompletionActions.Attributes[XmlWait].Value);
					successAppPath  = xnChildCompletionActions.ChildNodes[0].FirstChild.Value.Trim();
					if(xnChildCompletionActions.ChildNodes[1].FirstChild==null)
					{
						// surprizing the XML_PARSER was just trimming out successAppArgs just because 
						// the tag "<Arguments></Arguments>" was empty from previous saved tsm files.
						successAppArgs  = String.Empty;
					}
					else
					{
						successAppArgs  = xnChildCompletionActions.ChildNodes[1].FirstChild.Value;
					}
				}
				else if (xnChildCompletionActions.Name.Equals(XmlOnFailure))
				{
					waitFailureApp  = Boolean.Parse(xnChildCompletionActions.Attributes[XmlWait].Value);
					failureAppPath  = xnChildCompletionActions.ChildNodes[0].FirstChild.Value;
					if(xnChildCompletionActions.ChildNodes[1].FirstChild==null)
					{
						// surprizing the XML_PARSER was just trimming out failureAppArgs just because 
						// the tag "<Arguments></Arguments>" was empty from previous saved tsm files.
						failureAppArgs  = String.Empty;
					}
					else
					{
						failureAppArgs  = xnChildCompletionActions.ChildNodes[1].FirstChild.Value;
					}
				}
			}

			// The pattern is set before its interval, days and end rule, because that setter
			// creates the recurrence object those setters write into.
			XmlNode xnRecurrencePattern = domTSNode.ChildNodes[5];
			switch (xnRecurrencePattern.Attributes[XmlType].Value)
			{
				case XmlOneTimeOnly:
					RecurrencePattern = TestScheduler.RecurrencePattern.OneTimeOnly;
					break;

				case XmlDaily:
					RecurrencePattern = TestScheduler.RecurrencePattern.Daily;
					XmlNode xnDaysInterval = xnRecurrencePattern.FirstChild;
					// The daily interval is the text of the first child element.
					DaysInterval = Int32.Parse(xnDaysInterval.FirstChild.Value);
					LoadEndOfRecurrence(xnRecurrencePattern.ChildNodes[1]);
					break;

				case XmlWeekly:
					RecurrencePattern = TestScheduler.RecurrencePattern.Weekly;
					WeeksInterval = Int32.Parse(xnRecurrencePattern.FirstChild.FirstChild.Value);
					XmlNode xnWeekDaysToOccur = xnRecurrencePattern.ChildNodes[1];
					// Each day setter recomputes the calendar's day set, so intermediate sets
					// appear while the flags load one by one.
					OccurMonday    = Boolean.Parse(xnWeekDaysToOccur.Attributes[XmlOccurMonday].Value);
					OccurTuesday   = Boolean.Parse(xnWeekDaysToOccur.Attributes[XmlOccurTuesday].Value);
					OccurWednesday = Boolean.Parse(xnWeekDaysToOccur.Attributes[XmlOccurWednesday].Value);
					OccurThursday  = Boolean.Parse(xnWeekDaysToOccur.Attributes[XmlOccurThursday].Value);
					OccurFriday    = Boolean.Parse(xnWeekDaysToOccur.Attributes[XmlOccurFriday].Value);
					OccurSaturday  = Boolean.Parse(xnWeekDaysToOccur.Attributes[XmlOccurSaturday].Value);
					OccurSunday    = Boolean.Parse(xnWeekDaysToOccur.Attributes[XmlOccurSunday].Value);
					// For weekly patterns the end element follows WeeksInterval and
					// WeekDaysToOccur, hence index 2.
					LoadEndOfRecurrence(xnRecurrencePattern.ChildNodes[2]);
					break;
			}

		
			// Loaded messages are appended after any already in the list.
			XmlNode xnMessages = domTSNode.ChildNodes[6];
			foreach (XmlNode xnMessage in xnMessages.ChildNodes)
			{
				MessageReport messageReport = new MessageReport(xnMessage);
				messages.Add(messageReport);
			}
		}

		private void LoadEndOfRecurrence(XmlNode endOfRecurrenceNode)
		{
			// The end mode is set before its count or date. A type that matches no case leaves the
			// end rule unchanged.
			switch (endOfRecurrenceNode.Attributes[XmlType].Value)
			{
				case XmlRecurrenceDoesntEnd:
					EndOfRecurrence = TestScheduler.EndOfRecurrence.RecurrenceDoesntEnd;
					break;

				case XmlEndAfterFixedCompletions:
					EndOfRecurrence = TestScheduler.EndOfRecurrence.EndAfterFixedCompletions;
					
					XmlNode xnNoCompletionsToEnd = endOfRecurrenceNode.FirstChild;
					// The completion limit is the text of the end element's first child.
					NoCompletionsToEnd = Int32.Parse(xnNoCompletionsToEnd.FirstChild.Value);
					break;

				case XmlEndOnFixedDate:
					EndOfRecurrence = TestScheduler.EndOfRecurrence.EndOnFixedDate ;
					
					XmlNode xnEndDateTime = endOfRecurrenceNode.FirstChild;
					// The end date is parsed with the current culture, matching how SaveToXml
					// wrote it.
					EndDateTime = System.DateTime.Parse(xnEndDateTime.FirstChild.Value);
					break;
			}
		}

		public void CopyTestFile()
		{
			// no copy required
			if ((copyTestFileDir == null) || (copyTestFileDir.Trim().Length == 0))
			{
				return;
			}

			// generate new file name
			string testFileNameOnly = Path.GetFileNameWithoutExtension(testFileName);
			// The copy is named after the test file without its extension, followed by month, day,
			// year, hour, minute and second joined by underscores.
			DateTime now = System.DateTime.Now;
			testFileNameOnly += "_";
			testFileNameOnly += now.Month;
			testFileNameOnly += "_";
			testFileNameOnly += now.Day;
			testFileNameOnly += "_";
			testFileNameOnly += now.Year;
			testFileNameOnly += "_";
			testFileNameOnly += now.Hour;
			testFileNameOnly += "_";
			testFileNameOnly += now.Minute;
			testFileNameOnly += "_";
			testFileNameOnly += now.Second;
			// The extension is always ".tst", whatever the source file used.
			testFileNameOnly += ".tst";
			// Parts are not zero-padded. Two copies made within the same second get the same name,
			// and File.Copy with overwrite set replaces the earlier one.
			string destFileName = Path.Combine(copyTestFileDir,testFileNameOnly);

			// copy test file
			File.Copy(testFileName,destFileName,true);
		}

		public void AppointmentDataChangedEventHandler(PropChangeInfo propChange)
		{
			// Acts on the scheduling that owns the changed appointment, which need not be this
			// instance.
			if (propChange.Source != null && propChange.Source is TestSchedulingAppt)
			{
				TestSchedulingAppt tsAppt = (TestSchedulingAppt) propChange.Source;
				// A set internalPropChange flag marks a change treated as made by this code. The
				// flag is cleared and the event ignored, so the next user edit is handled
				// normally.
				if (tsAppt.internalPropChange == true)
				{
					tsAppt.internalPropChange = false;
					return;
				}
				else if ((PropertyIds) propChange.PropId == PropertyIds.Subject && tsAppt.Subject != null)
				{
					// only description actually changes
					tsAppt.testScheduling.description = tsAppt.Subject;
					// The field is written, not Description, so the subject is not pushed back
					// into the appointment.
					return;
				}
				else if ((PropertyIds) propChange.PropId == PropertyIds.StartDateTime)
				{
					// The seconds of the old start are kept, and milliseconds are reset to 0. The
					// new start then goes through the property, which moves or rebuilds the
					// appointment.
					int ss = tsAppt.testScheduling.StartDateTime.Second;
					tsAppt.testScheduling.StartDateTime = new System.DateTime(tsAppt.StartDateTime.Year, tsAppt.StartDateTime.Month, tsAppt.StartDateTime.Day, tsAppt.StartDateTime.Hour, tsAppt.StartDateTime.Minute, ss, 0);
					// With a fixed duration, the appointment's end is moved to keep the stored
					// length after a start change.
					if (tsAppt.testScheduling.isFixedDuration)
					{
						tsAppt.TSSetEndDateTime(tsAppt.testScheduling.StartDateTime + tsAppt.testScheduling.Duration);
					}
					return;
				}
				else if ((PropertyIds) propChange.PropId == PropertyIds.EndDateTime)
				{
					// With a fixed duration, an end edit is undone by putting the end back at
					// start plus duration.
					if (tsAppt.testScheduling.isFixedDuration)
					{
						tsAppt.TSSetEndDateTime(tsAppt.testScheduling.StartDateTime + tsAppt.testScheduling.Duration);
						return;
					}
					// Example: the stored start has 20 seconds, and the appointment runs from
					// 10:00 to 11:00. The duration becomes 11:00 minus 10:00:20, which is 59
					// minutes 40 seconds.
					int ss = tsAppt.testScheduling.StartDateTime.Second;
					// The field is written directly, so the appointment is not updated again from
					// this change.
					tsAppt.testScheduling.duration = tsAppt.EndDateTime - tsAppt.StartDateTime.AddSeconds(ss);
				}
			}
		}
	}
}
