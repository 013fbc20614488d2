/*
 * Edits one IxTestScheduling. LoadFromScheduling copies its values into the controls, moves the
 * three recurrence panels into pnlRight, and disables OK while the engine is running or queueing
 * that object. Start time, end time and the hours/minutes/seconds spinners are kept in step by
 * ValueChanged handlers, and the *CodeChange flags suppress the echo caused by programmatic
 * assignments. On OK, ValidateTestScheduling checks the inputs, including a trial scheduling on a
 * throwaway object to confirm a future trigger exists. Only then does the parameterless
 * SaveScheduling write the controls back into the bound object, mark it rescheduled and call
 * Schedule(true).
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace TestScheduler{
	/// <summary>
	/// Modal dialog bound to the IxTestScheduling passed to its constructor; the object is edited
	/// in place, not copied.
	/// </summary>
	public class TestSchedulingDialog : System.Windows.Forms.Form{
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblScheduleOn;
		private System.Windows.Forms.Label lblDailySchedule;
		private System.Windows.Forms.Label lblDays;
		private System.Windows.Forms.NumericUpDown nudDaysInterval;
		private System.Windows.Forms.Label lblWeeklySchedule;
		private System.Windows.Forms.Label lblWeeksOn;
		private System.Windows.Forms.NumericUpDown nudWeeksInterval;
		private System.Windows.Forms.CheckBox cbMonday;
		private System.Windows.Forms.CheckBox cbTuesday;
		private System.Windows.Forms.CheckBox cbWednesday;
		private System.Windows.Forms.CheckBox cbThursday;
		private System.Windows.Forms.CheckBox cbFriday;
		private System.Windows.Forms.CheckBox cbSaturday;
		private System.Windows.Forms.CheckBox cbSunday;
		private System.Windows.Forms.Panel pnlDaily;
		private System.Windows.Forms.Panel pnlWeekly;
		private System.Windows.Forms.Panel pnlOneTimeOnly;
		private System.ComponentModel.IContainer components = null;
		private UltraCalendarCombo ultraOneTimeOnlyDate;

		// Variables to control to change of values in the DateTimePicker and NumericUpDown controls 
		private DateTime prevEndDateTime;
		private bool startTimeCodeChange;
		/// <summary>
		/// Set just before code assigns dtpEndTime.Value, so dtpEndTime_ValueChanged consumes the
		/// flag and returns instead of re-validating the end time and recomputing the duration from
		/// it.
		/// </summary>
		private bool endTimeCodeChange;
		/// <summary>
		/// One-shot flag for nudHrs, set before a programmatic assignment so nudHrs_ValueChanged
		/// resets it and skips UpdateEndTime; nudMin and nudSec use their own flags the same way.
		/// </summary>
		private bool hourCodeChange;
		private bool minCodeChange;
		private bool secCodeChange;
		private Form helpForm;		// used for showing help
		/// <summary>
		/// True when the selected test file fixes its own duration; the duration spinners and end
		/// picker are then disabled, and end-time changes no longer recompute the duration.
		/// </summary>
		private bool isFixedDuration;
		private System.Windows.Forms.TabControl mainTab;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.TabPage tpRecurrence;
		private System.Windows.Forms.TextBox tbDescription;
		private System.Windows.Forms.TextBox tbTestFile;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblTestFile;
		private System.Windows.Forms.NumericUpDown nudMin;
		private System.Windows.Forms.Label lblHours;
		private System.Windows.Forms.NumericUpDown nudHrs;
		private System.Windows.Forms.NumericUpDown nudSec;
		private System.Windows.Forms.Label lblSec;
		private System.Windows.Forms.Label lblMin;
		private System.Windows.Forms.Label lblDuration;
		private System.Windows.Forms.Label lblEndTime;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.DateTimePicker dtpStartTime;
		private System.Windows.Forms.DateTimePicker dtpEndTime;
		private System.Windows.Forms.GroupBox gbSchedulingTime;
		private System.Windows.Forms.GroupBox gbRecurrenceRange;
		private System.Windows.Forms.NumericUpDown nudNoCompletionsToEnd;
		private UltraCalendarCombo ultraEndDate;
		private System.Windows.Forms.Label lblStart;
		private UltraCalendarCombo ultraStartDate;
		private System.Windows.Forms.RadioButton rbNoEndDate;
		private System.Windows.Forms.RadioButton rbEndAfterFixedCompletions;
		private System.Windows.Forms.RadioButton rbEndOnFixedDate;
		private System.Windows.Forms.Label lblCompletions;
		private System.Windows.Forms.GroupBox gbRecurrence;
		private System.Windows.Forms.TextBox tbAppSuccess;
		private System.Windows.Forms.Button btnAppSuccess;
		private System.Windows.Forms.CheckBox cbWaitSuccess;
		private System.Windows.Forms.Label lblSuccess;
		private System.Windows.Forms.Label lblFailure;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.GroupBox gbTest;
		private System.Windows.Forms.GroupBox gbActions;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.RadioButton rbOneTimeOnly;
		private System.Windows.Forms.RadioButton rbDaily;
		private System.Windows.Forms.RadioButton rbWeekly;
		private System.Windows.Forms.CheckBox cbWaitFailure;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox tbAppFailure;
		private System.Windows.Forms.Button btnAppFailure;
		private System.Windows.Forms.CheckBox cbImmediately;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnBrowseCopy;
		private System.Windows.Forms.TextBox tbCopyTestDir;
		private System.Windows.Forms.CheckBox cbCopyTestFile;
		/// <summary>
		/// The scheduling being edited; the parameterless SaveScheduling writes into it and
		/// reschedules it.
		/// </summary>
		IxTestScheduling testScheduling;



		/// <summary>
		/// InitializeComponent must run before LoadFromScheduling, which fills the controls it
		/// creates. helpForm gets a handle via CreateControl so it can serve as the parent window
		/// for Help.ShowHelp in btnHelp_Click.
		/// </summary>
		public TestSchedulingDialog(IxTestScheduling testScheduling){
			InitializeComponent();
      
			helpForm = new Form();
			helpForm.CreateControl();

			this.testScheduling = testScheduling;

			startTimeCodeChange = false;
			endTimeCodeChange = false;
			hourCodeChange = false;
			minCodeChange = false;
			secCodeChange = false;

			// Loading assigns control values, which fires the ValueChanged handlers wired in
			// InitializeComponent; the flags above are false, so those handlers run normally
			// during the load.
			LoadFromScheduling();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			// Only the managed path releases the designer's component container; the base Form
			// dispose always runs.
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    

#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			DateButton ultraOneTimeOnlyDate_DateButton1 = new DateButton();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TestSchedulingDialog));
			DateButton ultraStartDate_DateButton2 = new DateButton();
			DateButton ultraEndDate_DateButton3 = new DateButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlWeekly = new System.Windows.Forms.Panel();
			this.cbWednesday = new System.Windows.Forms.CheckBox();
			this.cbTuesday = new System.Windows.Forms.CheckBox();
			this.nudWeeksInterval = new System.Windows.Forms.NumericUpDown();
			this.lblWeeklySchedule = new System.Windows.Forms.Label();
			this.lblWeeksOn = new System.Windows.Forms.Label();
			this.cbFriday = new System.Windows.Forms.CheckBox();
			this.cbSunday = new System.Windows.Forms.CheckBox();
			this.cbSaturday = new System.Windows.Forms.CheckBox();
			this.cbMonday = new System.Windows.Forms.CheckBox();
			this.cbThursday = new System.Windows.Forms.CheckBox();
			this.pnlDaily = new System.Windows.Forms.Panel();
			this.nudDaysInterval = new System.Windows.Forms.NumericUpDown();
			this.lblDailySchedule = new System.Windows.Forms.Label();
			this.lblDays = new System.Windows.Forms.Label();
			this.pnlOneTimeOnly = new System.Windows.Forms.Panel();
			this.ultraOneTimeOnlyDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.lblScheduleOn = new System.Windows.Forms.Label();
			this.mainTab = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.gbTest = new System.Windows.Forms.GroupBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.tbDescription = new System.Windows.Forms.TextBox();
			this.tbTestFile = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblTestFile = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.gbActions = new System.Windows.Forms.GroupBox();
			this.btnBrowseCopy = new System.Windows.Forms.Button();
			this.tbCopyTestDir = new System.Windows.Forms.TextBox();
			this.cbCopyTestFile = new System.Windows.Forms.CheckBox();
			this.tbAppSuccess = new System.Windows.Forms.TextBox();
			this.lblFailure = new System.Windows.Forms.Label();
			this.lblSuccess = new System.Windows.Forms.Label();
			this.btnAppFailure = new System.Windows.Forms.Button();
			this.btnAppSuccess = new System.Windows.Forms.Button();
			this.cbWaitFailure = new System.Windows.Forms.CheckBox();
			this.cbWaitSuccess = new System.Windows.Forms.CheckBox();
			this.tbAppFailure = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.gbSchedulingTime = new System.Windows.Forms.GroupBox();
			this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
			this.nudMin = new System.Windows.Forms.NumericUpDown();
			this.lblHours = new System.Windows.Forms.Label();
			this.nudHrs = new System.Windows.Forms.NumericUpDown();
			this.nudSec = new System.Windows.Forms.NumericUpDown();
			this.lblSec = new System.Windows.Forms.Label();
			this.lblMin = new System.Windows.Forms.Label();
			this.lblDuration = new System.Windows.Forms.Label();
			this.lblEndTime = new System.Windows.Forms.Label();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.cbImmediately = new System.Windows.Forms.CheckBox();
			this.tpRecurrence = new System.Windows.Forms.TabPage();
			this.gbRecurrenceRange = new System.Windows.Forms.GroupBox();
			this.ultraStartDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.nudNoCompletionsToEnd = new System.Windows.Forms.NumericUpDown();
			this.ultraEndDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.lblStart = new System.Windows.Forms.Label();
			this.rbNoEndDate = new System.Windows.Forms.RadioButton();
			this.rbEndAfterFixedCompletions = new System.Windows.Forms.RadioButton();
			this.rbEndOnFixedDate = new System.Windows.Forms.RadioButton();
			this.lblCompletions = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.gbRecurrence = new System.Windows.Forms.GroupBox();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.splitter = new System.Windows.Forms.Splitter();
			this.rbOneTimeOnly = new System.Windows.Forms.RadioButton();
			this.rbDaily = new System.Windows.Forms.RadioButton();
			this.rbWeekly = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlWeekly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudWeeksInterval)).BeginInit();
			this.pnlDaily.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDaysInterval)).BeginInit();
			this.pnlOneTimeOnly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraOneTimeOnlyDate)).BeginInit();
			this.mainTab.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.gbTest.SuspendLayout();
			this.gbActions.SuspendLayout();
			this.gbSchedulingTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHrs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSec)).BeginInit();
			this.tpRecurrence.SuspendLayout();
			this.gbRecurrenceRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraStartDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNoCompletionsToEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraEndDate)).BeginInit();
			this.gbRecurrence.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(244, 381);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 26;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(326, 381);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 27;
			this.btnCancel.Text = "Cancel";
			// 
			// pnlWeekly
			// 
			this.pnlWeekly.Controls.Add(this.cbWednesday);
			this.pnlWeekly.Controls.Add(this.cbTuesday);
			this.pnlWeekly.Controls.Add(this.nudWeeksInterval);
			this.pnlWeekly.Controls.Add(this.lblWeeklySchedule);
			this.pnlWeekly.Controls.Add(this.lblWeeksOn);
			this.pnlWeekly.Controls.Add(this.cbFriday);
			this.pnlWeekly.Controls.Add(this.cbSunday);
			this.pnlWeekly.Controls.Add(this.cbSaturday);
			this.pnlWeekly.Controls.Add(this.cbMonday);
			this.pnlWeekly.Controls.Add(this.cbThursday);
			this.pnlWeekly.Location = new System.Drawing.Point(520, 48);
			this.pnlWeekly.Name = "pnlWeekly";
			this.pnlWeekly.Size = new System.Drawing.Size(344, 88);
			this.pnlWeekly.TabIndex = 10;
			// 
			// cbWednesday
			// 
			this.cbWednesday.Location = new System.Drawing.Point(235, 31);
			this.cbWednesday.Name = "cbWednesday";
			this.cbWednesday.Size = new System.Drawing.Size(88, 24);
			this.cbWednesday.TabIndex = 15;
			this.cbWednesday.Text = "Wednesday";
			// 
			// cbTuesday
			// 
			this.cbTuesday.Location = new System.Drawing.Point(163, 31);
			this.cbTuesday.Name = "cbTuesday";
			this.cbTuesday.Size = new System.Drawing.Size(72, 24);
			this.cbTuesday.TabIndex = 14;
			this.cbTuesday.Text = "Tuesday";
			// 
			// nudWeeksInterval
			// 
			this.nudWeeksInterval.Location = new System.Drawing.Point(91, 5);
			this.nudWeeksInterval.Minimum = new System.Decimal(new int[] {
																																	 1,
																																	 0,
																																	 0,
																																	 0});
			this.nudWeeksInterval.Name = "nudWeeksInterval";
			this.nudWeeksInterval.Size = new System.Drawing.Size(42, 20);
			this.nudWeeksInterval.TabIndex = 11;
			this.nudWeeksInterval.Value = new System.Decimal(new int[] {
																																	 1,
																																	 0,
																																	 0,
																																	 0});
			// 
			// lblWeeklySchedule
			// 
			this.lblWeeklySchedule.AutoSize = true;
			this.lblWeeklySchedule.Location = new System.Drawing.Point(3, 7);
			this.lblWeeklySchedule.Name = "lblWeeklySchedule";
			this.lblWeeklySchedule.Size = new System.Drawing.Size(82, 16);
			this.lblWeeklySchedule.TabIndex = 2;
			this.lblWeeklySchedule.Text = "Schedule every";
			// 
			// lblWeeksOn
			// 
			this.lblWeeksOn.Location = new System.Drawing.Point(139, 7);
			this.lblWeeksOn.Name = "lblWeeksOn";
			this.lblWeeksOn.Size = new System.Drawing.Size(64, 23);
			this.lblWeeksOn.TabIndex = 4;
			this.lblWeeksOn.Text = "week(s) on:";
			// 
			// cbFriday
			// 
			this.cbFriday.Location = new System.Drawing.Point(91, 55);
			this.cbFriday.Name = "cbFriday";
			this.cbFriday.Size = new System.Drawing.Size(56, 24);
			this.cbFriday.TabIndex = 17;
			this.cbFriday.Text = "Friday";
			// 
			// cbSunday
			// 
			this.cbSunday.Location = new System.Drawing.Point(19, 31);
			this.cbSunday.Name = "cbSunday";
			this.cbSunday.Size = new System.Drawing.Size(64, 24);
			this.cbSunday.TabIndex = 12;
			this.cbSunday.Text = "Sunday";
			// 
			// cbSaturday
			// 
			this.cbSaturday.Location = new System.Drawing.Point(163, 55);
			this.cbSaturday.Name = "cbSaturday";
			this.cbSaturday.Size = new System.Drawing.Size(72, 24);
			this.cbSaturday.TabIndex = 18;
			this.cbSaturday.Text = "Saturday";
			// 
			// cbMonday
			// 
			this.cbMonday.Location = new System.Drawing.Point(91, 31);
			this.cbMonday.Name = "cbMonday";
			this.cbMonday.Size = new System.Drawing.Size(64, 24);
			this.cbMonday.TabIndex = 13;
			this.cbMonday.Text = "Monday";
			// 
			// cbThursday
			// 
			this.cbThursday.Location = new System.Drawing.Point(19, 55);
			this.cbThursday.Name = "cbThursday";
			this.cbThursday.Size = new System.Drawing.Size(72, 24);
			this.cbThursday.TabIndex = 16;
			this.cbThursday.Text = "Thursday";
			// 
			// pnlDaily
			// 
			this.pnlDaily.Controls.Add(this.nudDaysInterval);
			this.pnlDaily.Controls.Add(this.lblDailySchedule);
			this.pnlDaily.Controls.Add(this.lblDays);
			this.pnlDaily.Location = new System.Drawing.Point(16, 544);
			this.pnlDaily.Name = "pnlDaily";
			this.pnlDaily.Size = new System.Drawing.Size(296, 88);
			this.pnlDaily.TabIndex = 8;
			// 
			// nudDaysInterval
			// 
			this.nudDaysInterval.Location = new System.Drawing.Point(91, 33);
			this.nudDaysInterval.Minimum = new System.Decimal(new int[] {
																																	 1,
																																	 0,
																																	 0,
																																	 0});
			this.nudDaysInterval.Name = "nudDaysInterval";
			this.nudDaysInterval.Size = new System.Drawing.Size(42, 20);
			this.nudDaysInterval.TabIndex = 9;
			this.nudDaysInterval.Value = new System.Decimal(new int[] {
																																	1,
																																	0,
																																	0,
																																	0});
			// 
			// lblDailySchedule
			// 
			this.lblDailySchedule.Location = new System.Drawing.Point(3, 35);
			this.lblDailySchedule.Name = "lblDailySchedule";
			this.lblDailySchedule.Size = new System.Drawing.Size(82, 23);
			this.lblDailySchedule.TabIndex = 1;
			this.lblDailySchedule.Text = "Schedule every";
			// 
			// lblDays
			// 
			this.lblDays.Location = new System.Drawing.Point(139, 35);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(40, 23);
			this.lblDays.TabIndex = 2;
			this.lblDays.Text = "day(s)";
			// 
			// pnlOneTimeOnly
			// 
			this.pnlOneTimeOnly.Controls.Add(this.ultraOneTimeOnlyDate);
			this.pnlOneTimeOnly.Controls.Add(this.lblScheduleOn);
			this.pnlOneTimeOnly.Location = new System.Drawing.Point(360, 544);
			this.pnlOneTimeOnly.Name = "pnlOneTimeOnly";
			this.pnlOneTimeOnly.Size = new System.Drawing.Size(296, 88);
			this.pnlOneTimeOnly.TabIndex = 6;
			// 
			// ultraOneTimeOnlyDate
			// 
			ultraOneTimeOnlyDate_DateButton1.Caption = "Today";
			this.ultraOneTimeOnlyDate.DateButtons.Add(ultraOneTimeOnlyDate_DateButton1);
			this.ultraOneTimeOnlyDate.Location = new System.Drawing.Point(91, 33);
			this.ultraOneTimeOnlyDate.Name = "ultraOneTimeOnlyDate";
			this.ultraOneTimeOnlyDate.NonAutoSizeHeight = 23;
			this.ultraOneTimeOnlyDate.Size = new System.Drawing.Size(88, 21);
			this.ultraOneTimeOnlyDate.TabIndex = 7;
			this.ultraOneTimeOnlyDate.Value = resources.GetObject("ultraOneTimeOnlyDate.Value");
			// 
			// lblScheduleOn
			// 
			this.lblScheduleOn.Location = new System.Drawing.Point(3, 35);
			this.lblScheduleOn.Name = "lblScheduleOn";
			this.lblScheduleOn.Size = new System.Drawing.Size(80, 23);
			this.lblScheduleOn.TabIndex = 0;
			this.lblScheduleOn.Text = "Schedule  on";
			// 
			// mainTab
			// 
			this.mainTab.Controls.Add(this.tpGeneral);
			this.mainTab.Controls.Add(this.tpRecurrence);
			this.mainTab.Location = new System.Drawing.Point(4, 4);
			this.mainTab.Name = "mainTab";
			this.mainTab.SelectedIndex = 0;
			this.mainTab.Size = new System.Drawing.Size(480, 372);
			this.mainTab.TabIndex = 0;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.gbTest);
			this.tpGeneral.Controls.Add(this.gbActions);
			this.tpGeneral.Controls.Add(this.gbSchedulingTime);
			this.tpGeneral.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(472, 346);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			// 
			// gbTest
			// 
			this.gbTest.Controls.Add(this.btnBrowse);
			this.gbTest.Controls.Add(this.tbDescription);
			this.gbTest.Controls.Add(this.tbTestFile);
			this.gbTest.Controls.Add(this.lblDescription);
			this.gbTest.Controls.Add(this.lblTestFile);
			this.gbTest.Controls.Add(this.label1);
			this.gbTest.Location = new System.Drawing.Point(8, 8);
			this.gbTest.Name = "gbTest";
			this.gbTest.Size = new System.Drawing.Size(456, 88);
			this.gbTest.TabIndex = 1;
			this.gbTest.TabStop = false;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(360, 20);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(22, 20);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "...";
			this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// tbDescription
			// 
			this.tbDescription.Location = new System.Drawing.Point(104, 53);
			this.tbDescription.Name = "tbDescription";
			this.tbDescription.Size = new System.Drawing.Size(248, 20);
			this.tbDescription.TabIndex = 4;
			this.tbDescription.Text = "";
			// 
			// tbTestFile
			// 
			this.tbTestFile.Location = new System.Drawing.Point(104, 20);
			this.tbTestFile.Name = "tbTestFile";
			this.tbTestFile.ReadOnly = true;
			this.tbTestFile.Size = new System.Drawing.Size(248, 20);
			this.tbTestFile.TabIndex = 2;
			this.tbTestFile.Text = "";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(16, 56);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(64, 16);
			this.lblDescription.TabIndex = 24;
			this.lblDescription.Text = "Description:";
			// 
			// lblTestFile
			// 
			this.lblTestFile.AutoSize = true;
			this.lblTestFile.Location = new System.Drawing.Point(16, 23);
			this.lblTestFile.Name = "lblTestFile";
			this.lblTestFile.Size = new System.Drawing.Size(47, 16);
			this.lblTestFile.TabIndex = 21;
			this.lblTestFile.Text = "Test file:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Location = new System.Drawing.Point(8, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "IxChariot test";
			// 
			// gbActions
			// 
			this.gbActions.Controls.Add(this.btnBrowseCopy);
			this.gbActions.Controls.Add(this.tbCopyTestDir);
			this.gbActions.Controls.Add(this.cbCopyTestFile);
			this.gbActions.Controls.Add(this.tbAppSuccess);
			this.gbActions.Controls.Add(this.lblFailure);
			this.gbActions.Controls.Add(this.lblSuccess);
			this.gbActions.Controls.Add(this.btnAppFailure);
			this.gbActions.Controls.Add(this.btnAppSuccess);
			this.gbActions.Controls.Add(this.cbWaitFailure);
			this.gbActions.Controls.Add(this.cbWaitSuccess);
			this.gbActions.Controls.Add(this.tbAppFailure);
			this.gbActions.Controls.Add(this.label3);
			this.gbActions.Location = new System.Drawing.Point(8, 211);
			this.gbActions.Name = "gbActions";
			this.gbActions.Size = new System.Drawing.Size(456, 125);
			this.gbActions.TabIndex = 12;
			this.gbActions.TabStop = false;
			// 
			// btnBrowseCopy
			// 
			this.btnBrowseCopy.Location = new System.Drawing.Point(360, 88);
			this.btnBrowseCopy.Name = "btnBrowseCopy";
			this.btnBrowseCopy.Size = new System.Drawing.Size(22, 20);
			this.btnBrowseCopy.TabIndex = 21;
			this.btnBrowseCopy.Text = "...";
			this.btnBrowseCopy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnBrowseCopy.Click += new System.EventHandler(this.btnBrowseCopy_Click);
			// 
			// tbCopyTestDir
			// 
			this.tbCopyTestDir.Location = new System.Drawing.Point(104, 88);
			this.tbCopyTestDir.Name = "tbCopyTestDir";
			this.tbCopyTestDir.Size = new System.Drawing.Size(248, 20);
			this.tbCopyTestDir.TabIndex = 20;
			this.tbCopyTestDir.Text = "";
			// 
			// cbCopyTestFile
			// 
			this.cbCopyTestFile.Location = new System.Drawing.Point(17, 86);
			this.cbCopyTestFile.Name = "cbCopyTestFile";
			this.cbCopyTestFile.Size = new System.Drawing.Size(94, 24);
			this.cbCopyTestFile.TabIndex = 19;
			this.cbCopyTestFile.Text = "Copy test file";
			// 
			// tbAppSuccess
			// 
			this.tbAppSuccess.Location = new System.Drawing.Point(104, 22);
			this.tbAppSuccess.Name = "tbAppSuccess";
			this.tbAppSuccess.Size = new System.Drawing.Size(248, 20);
			this.tbAppSuccess.TabIndex = 13;
			this.tbAppSuccess.Text = "";
			// 
			// lblFailure
			// 
			this.lblFailure.AutoSize = true;
			this.lblFailure.Location = new System.Drawing.Point(16, 57);
			this.lblFailure.Name = "lblFailure";
			this.lblFailure.Size = new System.Drawing.Size(56, 16);
			this.lblFailure.TabIndex = 7;
			this.lblFailure.Text = "On failure:";
			// 
			// lblSuccess
			// 
			this.lblSuccess.AutoSize = true;
			this.lblSuccess.Location = new System.Drawing.Point(16, 24);
			this.lblSuccess.Name = "lblSuccess";
			this.lblSuccess.Size = new System.Drawing.Size(66, 16);
			this.lblSuccess.TabIndex = 6;
			this.lblSuccess.Text = "On success:";
			// 
			// btnAppFailure
			// 
			this.btnAppFailure.Location = new System.Drawing.Point(360, 55);
			this.btnAppFailure.Name = "btnAppFailure";
			this.btnAppFailure.Size = new System.Drawing.Size(22, 20);
			this.btnAppFailure.TabIndex = 17;
			this.btnAppFailure.Text = "...";
			this.btnAppFailure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAppFailure.Click += new System.EventHandler(this.btnAppFailure_Click);
			// 
			// btnAppSuccess
			// 
			this.btnAppSuccess.Location = new System.Drawing.Point(360, 22);
			this.btnAppSuccess.Name = "btnAppSuccess";
			this.btnAppSuccess.Size = new System.Drawing.Size(22, 20);
			this.btnAppSuccess.TabIndex = 14;
			this.btnAppSuccess.Text = "...";
			this.btnAppSuccess.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAppSuccess.Click += new System.EventHandler(this.btnAppSuccess_Click);
			// 
			// cbWaitFailure
			// 
			this.cbWaitFailure.Location = new System.Drawing.Point(392, 55);
			this.cbWaitFailure.Name = "cbWaitFailure";
			this.cbWaitFailure.Size = new System.Drawing.Size(56, 24);
			this.cbWaitFailure.TabIndex = 18;
			this.cbWaitFailure.Text = "Wait";
			this.cbWaitFailure.CheckedChanged += new System.EventHandler(this.cbWaitFailure_CheckedChanged);
			// 
			// cbWaitSuccess
			// 
			this.cbWaitSuccess.Location = new System.Drawing.Point(392, 20);
			this.cbWaitSuccess.Name = "cbWaitSuccess";
			this.cbWaitSuccess.Size = new System.Drawing.Size(56, 24);
			this.cbWaitSuccess.TabIndex = 15;
			this.cbWaitSuccess.Text = "Wait";
			this.cbWaitSuccess.CheckedChanged += new System.EventHandler(this.cbWaitSuccess_CheckedChanged);
			// 
			// tbAppFailure
			// 
			this.tbAppFailure.Location = new System.Drawing.Point(104, 55);
			this.tbAppFailure.Name = "tbAppFailure";
			this.tbAppFailure.Size = new System.Drawing.Size(248, 20);
			this.tbAppFailure.TabIndex = 16;
			this.tbAppFailure.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label3.Location = new System.Drawing.Point(8, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(101, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "Completion actions";
			// 
			// gbSchedulingTime
			// 
			this.gbSchedulingTime.Controls.Add(this.dtpEndTime);
			this.gbSchedulingTime.Controls.Add(this.nudMin);
			this.gbSchedulingTime.Controls.Add(this.lblHours);
			this.gbSchedulingTime.Controls.Add(this.nudHrs);
			this.gbSchedulingTime.Controls.Add(this.nudSec);
			this.gbSchedulingTime.Controls.Add(this.lblSec);
			this.gbSchedulingTime.Controls.Add(this.lblMin);
			this.gbSchedulingTime.Controls.Add(this.lblDuration);
			this.gbSchedulingTime.Controls.Add(this.lblEndTime);
			this.gbSchedulingTime.Controls.Add(this.lblStartTime);
			this.gbSchedulingTime.Controls.Add(this.dtpStartTime);
			this.gbSchedulingTime.Controls.Add(this.label2);
			this.gbSchedulingTime.Controls.Add(this.cbImmediately);
			this.gbSchedulingTime.Location = new System.Drawing.Point(8, 108);
			this.gbSchedulingTime.Name = "gbSchedulingTime";
			this.gbSchedulingTime.Size = new System.Drawing.Size(456, 92);
			this.gbSchedulingTime.TabIndex = 5;
			this.gbSchedulingTime.TabStop = false;
			// 
			// dtpEndTime
			// 
			this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpEndTime.Location = new System.Drawing.Point(202, 23);
			this.dtpEndTime.Name = "dtpEndTime";
			this.dtpEndTime.ShowUpDown = true;
			this.dtpEndTime.Size = new System.Drawing.Size(88, 20);
			this.dtpEndTime.TabIndex = 7;
			this.dtpEndTime.ValueChanged += new System.EventHandler(this.dtpEndTime_ValueChanged);
			// 
			// nudMin
			// 
			this.nudMin.Location = new System.Drawing.Point(180, 55);
			this.nudMin.Name = "nudMin";
			this.nudMin.Size = new System.Drawing.Size(40, 20);
			this.nudMin.TabIndex = 10;
			this.nudMin.ValueChanged += new System.EventHandler(this.nudMin_ValueChanged);
			this.nudMin.Leave += new System.EventHandler(this.nudMin_Leave);
			// 
			// lblHours
			// 
			this.lblHours.Location = new System.Drawing.Point(155, 57);
			this.lblHours.Name = "lblHours";
			this.lblHours.Size = new System.Drawing.Size(32, 16);
			this.lblHours.TabIndex = 6;
			this.lblHours.Text = "Hrs";
			// 
			// nudHrs
			// 
			this.nudHrs.Location = new System.Drawing.Point(115, 55);
			this.nudHrs.Name = "nudHrs";
			this.nudHrs.Size = new System.Drawing.Size(41, 20);
			this.nudHrs.TabIndex = 9;
			this.nudHrs.ValueChanged += new System.EventHandler(this.nudHrs_ValueChanged);
			this.nudHrs.Leave += new System.EventHandler(this.nudHrs_Leave);
			// 
			// nudSec
			// 
			this.nudSec.Location = new System.Drawing.Point(248, 55);
			this.nudSec.Name = "nudSec";
			this.nudSec.Size = new System.Drawing.Size(42, 20);
			this.nudSec.TabIndex = 11;
			this.nudSec.ValueChanged += new System.EventHandler(this.nudSec_ValueChanged);
			this.nudSec.Leave += new System.EventHandler(this.nudSec_Leave);
			// 
			// lblSec
			// 
			this.lblSec.Location = new System.Drawing.Point(288, 57);
			this.lblSec.Name = "lblSec";
			this.lblSec.Size = new System.Drawing.Size(32, 16);
			this.lblSec.TabIndex = 10;
			this.lblSec.Text = "Sec";
			// 
			// lblMin
			// 
			this.lblMin.Location = new System.Drawing.Point(220, 57);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new System.Drawing.Size(32, 16);
			this.lblMin.TabIndex = 8;
			this.lblMin.Text = "Min";
			// 
			// lblDuration
			// 
			this.lblDuration.AutoSize = true;
			this.lblDuration.Location = new System.Drawing.Point(16, 57);
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.Size = new System.Drawing.Size(102, 16);
			this.lblDuration.TabIndex = 4;
			this.lblDuration.Text = "Estimated duration:";
			// 
			// lblEndTime
			// 
			this.lblEndTime.Location = new System.Drawing.Point(171, 26);
			this.lblEndTime.Name = "lblEndTime";
			this.lblEndTime.Size = new System.Drawing.Size(32, 16);
			this.lblEndTime.TabIndex = 2;
			this.lblEndTime.Text = "End:";
			// 
			// lblStartTime
			// 
			this.lblStartTime.AutoSize = true;
			this.lblStartTime.Location = new System.Drawing.Point(16, 26);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(31, 16);
			this.lblStartTime.TabIndex = 0;
			this.lblStartTime.Text = "Start:";
			// 
			// dtpStartTime
			// 
			this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpStartTime.Location = new System.Drawing.Point(48, 23);
			this.dtpStartTime.Name = "dtpStartTime";
			this.dtpStartTime.ShowUpDown = true;
			this.dtpStartTime.Size = new System.Drawing.Size(88, 20);
			this.dtpStartTime.TabIndex = 6;
			this.dtpStartTime.ValueChanged += new System.EventHandler(this.dtpStartTime_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label2.Location = new System.Drawing.Point(8, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(85, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Scheduling time";
			// 
			// cbImmediately
			// 
			this.cbImmediately.Location = new System.Drawing.Point(313, 21);
			this.cbImmediately.Name = "cbImmediately";
			this.cbImmediately.Size = new System.Drawing.Size(135, 24);
			this.cbImmediately.TabIndex = 8;
			this.cbImmediately.Text = "Start immediately";
			this.cbImmediately.CheckedChanged += new System.EventHandler(this.cbImmediately_CheckedChanged);
			// 
			// tpRecurrence
			// 
			this.tpRecurrence.Controls.Add(this.gbRecurrenceRange);
			this.tpRecurrence.Controls.Add(this.gbRecurrence);
			this.tpRecurrence.Location = new System.Drawing.Point(4, 22);
			this.tpRecurrence.Name = "tpRecurrence";
			this.tpRecurrence.Size = new System.Drawing.Size(472, 346);
			this.tpRecurrence.TabIndex = 1;
			this.tpRecurrence.Text = "Recurrence";
			// 
			// gbRecurrenceRange
			// 
			this.gbRecurrenceRange.Controls.Add(this.ultraStartDate);
			this.gbRecurrenceRange.Controls.Add(this.nudNoCompletionsToEnd);
			this.gbRecurrenceRange.Controls.Add(this.ultraEndDate);
			this.gbRecurrenceRange.Controls.Add(this.lblStart);
			this.gbRecurrenceRange.Controls.Add(this.rbNoEndDate);
			this.gbRecurrenceRange.Controls.Add(this.rbEndAfterFixedCompletions);
			this.gbRecurrenceRange.Controls.Add(this.rbEndOnFixedDate);
			this.gbRecurrenceRange.Controls.Add(this.lblCompletions);
			this.gbRecurrenceRange.Controls.Add(this.label5);
			this.gbRecurrenceRange.Location = new System.Drawing.Point(8, 126);
			this.gbRecurrenceRange.Name = "gbRecurrenceRange";
			this.gbRecurrenceRange.Size = new System.Drawing.Size(456, 106);
			this.gbRecurrenceRange.TabIndex = 19;
			this.gbRecurrenceRange.TabStop = false;
			// 
			// ultraStartDate
			// 
			ultraStartDate_DateButton2.Caption = "Today";
			this.ultraStartDate.DateButtons.Add(ultraStartDate_DateButton2);
			this.ultraStartDate.Location = new System.Drawing.Point(45, 41);
			this.ultraStartDate.Name = "ultraStartDate";
			this.ultraStartDate.NonAutoSizeHeight = 23;
			this.ultraStartDate.Size = new System.Drawing.Size(88, 21);
			this.ultraStartDate.TabIndex = 20;
			this.ultraStartDate.Value = resources.GetObject("ultraStartDate.Value");
			// 
			// nudNoCompletionsToEnd
			// 
			this.nudNoCompletionsToEnd.Location = new System.Drawing.Point(288, 44);
			this.nudNoCompletionsToEnd.Minimum = new System.Decimal(new int[] {
																																					1,
																																					0,
																																					0,
																																					0});
			this.nudNoCompletionsToEnd.Name = "nudNoCompletionsToEnd";
			this.nudNoCompletionsToEnd.Size = new System.Drawing.Size(42, 20);
			this.nudNoCompletionsToEnd.TabIndex = 24;
			this.nudNoCompletionsToEnd.Value = new System.Decimal(new int[] {
																																			1,
																																			0,
																																			0,
																																			0});
			// 
			// ultraEndDate
			// 
			ultraEndDate_DateButton3.Caption = "Today";
			this.ultraEndDate.DateButtons.Add(ultraEndDate_DateButton3);
			this.ultraEndDate.Location = new System.Drawing.Point(288, 72);
			this.ultraEndDate.Name = "ultraEndDate";
			this.ultraEndDate.NonAutoSizeHeight = 23;
			this.ultraEndDate.Size = new System.Drawing.Size(88, 21);
			this.ultraEndDate.TabIndex = 25;
			this.ultraEndDate.Value = resources.GetObject("ultraEndDate.Value");
			// 
			// lblStart
			// 
			this.lblStart.Location = new System.Drawing.Point(8, 45);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(40, 24);
			this.lblStart.TabIndex = 0;
			this.lblStart.Text = "Start :";
			// 
			// rbNoEndDate
			// 
			this.rbNoEndDate.Location = new System.Drawing.Point(208, 14);
			this.rbNoEndDate.Name = "rbNoEndDate";
			this.rbNoEndDate.TabIndex = 21;
			this.rbNoEndDate.Text = "No end date";
			this.rbNoEndDate.CheckedChanged += new System.EventHandler(this.rbNoEndDate_CheckedChanged);
			// 
			// rbEndAfterFixedCompletions
			// 
			this.rbEndAfterFixedCompletions.Location = new System.Drawing.Point(208, 41);
			this.rbEndAfterFixedCompletions.Name = "rbEndAfterFixedCompletions";
			this.rbEndAfterFixedCompletions.Size = new System.Drawing.Size(80, 24);
			this.rbEndAfterFixedCompletions.TabIndex = 22;
			this.rbEndAfterFixedCompletions.Text = "End after :";
			this.rbEndAfterFixedCompletions.CheckedChanged += new System.EventHandler(this.rbEndAfterFixedCompletions_CheckedChanged);
			// 
			// rbEndOnFixedDate
			// 
			this.rbEndOnFixedDate.Location = new System.Drawing.Point(208, 70);
			this.rbEndOnFixedDate.Name = "rbEndOnFixedDate";
			this.rbEndOnFixedDate.Size = new System.Drawing.Size(72, 24);
			this.rbEndOnFixedDate.TabIndex = 23;
			this.rbEndOnFixedDate.Text = "End by :";
			this.rbEndOnFixedDate.CheckedChanged += new System.EventHandler(this.rbEndOnFixedDate_CheckedChanged);
			// 
			// lblCompletions
			// 
			this.lblCompletions.Location = new System.Drawing.Point(336, 46);
			this.lblCompletions.Name = "lblCompletions";
			this.lblCompletions.Size = new System.Drawing.Size(72, 23);
			this.lblCompletions.TabIndex = 10;
			this.lblCompletions.Text = "completions";
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label5.Location = new System.Drawing.Point(8, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(107, 16);
			this.label5.TabIndex = 23;
			this.label5.Text = "Range of recurrence";
			// 
			// gbRecurrence
			// 
			this.gbRecurrence.Controls.Add(this.pnlRight);
			this.gbRecurrence.Controls.Add(this.pnlLeft);
			this.gbRecurrence.Controls.Add(this.label4);
			this.gbRecurrence.Location = new System.Drawing.Point(8, 8);
			this.gbRecurrence.Name = "gbRecurrence";
			this.gbRecurrence.Size = new System.Drawing.Size(456, 104);
			this.gbRecurrence.TabIndex = 1;
			this.gbRecurrence.TabStop = false;
			// 
			// pnlRight
			// 
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(117, 16);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(336, 85);
			this.pnlRight.TabIndex = 23;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.splitter);
			this.pnlLeft.Controls.Add(this.rbOneTimeOnly);
			this.pnlLeft.Controls.Add(this.rbDaily);
			this.pnlLeft.Controls.Add(this.rbWeekly);
			this.pnlLeft.Location = new System.Drawing.Point(1, 18);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(110, 78);
			this.pnlLeft.TabIndex = 2;
			// 
			// splitter
			// 
			this.splitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter.Location = new System.Drawing.Point(109, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(1, 78);
			this.splitter.TabIndex = 3;
			this.splitter.TabStop = false;
			// 
			// rbOneTimeOnly
			// 
			this.rbOneTimeOnly.Location = new System.Drawing.Point(16, 0);
			this.rbOneTimeOnly.Name = "rbOneTimeOnly";
			this.rbOneTimeOnly.Size = new System.Drawing.Size(92, 24);
			this.rbOneTimeOnly.TabIndex = 3;
			this.rbOneTimeOnly.Text = "One time only";
			this.rbOneTimeOnly.CheckedChanged += new System.EventHandler(this.rbOneTimeOnly_CheckedChanged);
			// 
			// rbDaily
			// 
			this.rbDaily.Location = new System.Drawing.Point(16, 29);
			this.rbDaily.Name = "rbDaily";
			this.rbDaily.Size = new System.Drawing.Size(70, 24);
			this.rbDaily.TabIndex = 4;
			this.rbDaily.Text = "Daily";
			this.rbDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
			// 
			// rbWeekly
			// 
			this.rbWeekly.Location = new System.Drawing.Point(16, 54);
			this.rbWeekly.Name = "rbWeekly";
			this.rbWeekly.Size = new System.Drawing.Size(70, 24);
			this.rbWeekly.TabIndex = 5;
			this.rbWeekly.Text = "Weekly";
			this.rbWeekly.CheckedChanged += new System.EventHandler(this.rbWeekly_CheckedChanged);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label4.Location = new System.Drawing.Point(8, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(101, 16);
			this.label4.TabIndex = 23;
			this.label4.Text = "Recurrence pattern";
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(408, 381);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.TabIndex = 28;
			this.btnHelp.Text = "Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// TestSchedulingDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(914, 752);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.mainTab);
			this.Controls.Add(this.pnlWeekly);
			this.Controls.Add(this.pnlDaily);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.pnlOneTimeOnly);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestSchedulingDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test Scheduling";
			this.pnlWeekly.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudWeeksInterval)).EndInit();
			this.pnlDaily.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudDaysInterval)).EndInit();
			this.pnlOneTimeOnly.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraOneTimeOnlyDate)).EndInit();
			this.mainTab.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.gbTest.ResumeLayout(false);
			this.gbActions.ResumeLayout(false);
			this.gbSchedulingTime.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHrs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSec)).EndInit();
			this.tpRecurrence.ResumeLayout(false);
			this.gbRecurrenceRange.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraStartDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNoCompletionsToEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraEndDate)).EndInit();
			this.gbRecurrence.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion


		/// <summary>
		/// The designer lays the three pattern panels out on an oversized client area. This method
		/// shrinks the form, re-parents the panels into pnlRight docked left, and relies on the
		/// Select* methods showing exactly one of them. It then mirrors the scheduling's fields
		/// into the controls and finally checks the engine's state under its mutex.
		/// </summary>
		private void LoadFromScheduling(){

			//Size
			this.ClientSize = new Size(488, 410);
      
			// Panels
			this.Controls.Remove(pnlOneTimeOnly);
			// Each panel is removed from the form before being added to pnlRight; docked left,
			// they stack in pnlRight, and only the Visible one takes space.
			pnlOneTimeOnly.Dock = DockStyle.Left;
			pnlRight.Controls.Add(pnlOneTimeOnly);

			this.Controls.Remove(pnlDaily);
			pnlDaily.Dock = DockStyle.Left;
			pnlRight.Controls.Add(pnlDaily);

			this.Controls.Remove(pnlWeekly);
			pnlWeekly.Dock = DockStyle.Left;
			pnlRight.Controls.Add(pnlWeekly);

			tbTestFile.Text = testScheduling.TestFileName;
			tbDescription.Text = testScheduling.Description;

			// Setting the start fires dtpStartTime_ValueChanged, which runs UpdateEndTime with the
			// spinners' old values; the end time is overwritten at the end of this block anyway.
			dtpStartTime.Value = testScheduling.StartDateTime;
			isFixedDuration = testScheduling.isFixedDuration;
			// TotalHours includes whole days, so a duration of a day or more keeps all its hours.
			nudHrs.Value = (int)testScheduling.Duration.TotalHours;
			nudHrs.Enabled = !isFixedDuration;
			// Minutes and Seconds are components of the span, while the hours use TotalHours.
			// Example: 1 day 2:30:15 gives 26 h, 30 min, 15 s. A NumericUpDown throws if assigned
			// a value above its Maximum, which is 100 by default here.
			nudMin.Value = testScheduling.Duration.Minutes;
			nudMin.Enabled = !isFixedDuration;
			nudSec.Value = testScheduling.Duration.Seconds;
			nudSec.Enabled = !isFixedDuration;
			// The same computed end also seeds prevEndDateTime, the value restored when a user
			// later picks an end before the start.
			prevEndDateTime = dtpEndTime.Value = testScheduling.StartDateTime + testScheduling.Duration;
			dtpEndTime.Enabled = !isFixedDuration;

			// A null, empty or whitespace-only directory means the copy action is off.
			if(testScheduling.CopyTestFileDir != null && testScheduling.CopyTestFileDir.Trim().Length != 0){
				cbCopyTestFile.Checked = true;
				tbCopyTestDir.Text = testScheduling.CopyTestFileDir;
			}else{
				cbCopyTestFile.Checked = false;
				tbCopyTestDir.Text = string.Empty;
			}

			// Path and arguments are joined with one space, the form ParseAppPathAndArgs splits on
			// save. A quoted path keeps its quotes, because the parser stores them, so paths with
			// spaces round-trip.
			if(testScheduling.successAppArgs != null && testScheduling.successAppArgs.Trim().Length != 0)
				tbAppSuccess.Text = testScheduling.successAppPath + " " + testScheduling.successAppArgs;
			else
				tbAppSuccess.Text = testScheduling.successAppPath;

			cbWaitSuccess.Checked = testScheduling.waitSuccessApp;

			if(testScheduling.failureAppArgs != null && testScheduling.failureAppArgs.Trim().Length != 0)
				tbAppFailure.Text = testScheduling.failureAppPath + " " + testScheduling.failureAppArgs;
			else
				tbAppFailure.Text = testScheduling.failureAppPath;

			cbWaitFailure.Checked = testScheduling.waitFailureApp;

			// Select* is called directly as well as checking the radio, because CheckedChanged
			// fires only when the state actually changes. If no pattern matches, no panel is
			// chosen.
			if(testScheduling.RecurrencePattern == RecurrencePattern.OneTimeOnly){
				rbOneTimeOnly.Checked = true;
				SelectOneTimeOnly();
			}else if(testScheduling.RecurrencePattern == RecurrencePattern.Daily){
				rbDaily.Checked = true;
				SelectDaily();
			}else if(testScheduling.RecurrencePattern == RecurrencePattern.Weekly){
				rbWeekly.Checked = true;
				SelectWeekly();
			}

			// All date and interval controls are filled regardless of pattern, so switching
			// patterns in the dialog shows the stored values rather than designer defaults.
			ultraOneTimeOnlyDate.Value = testScheduling.StartDateTime;

			nudDaysInterval.Value = testScheduling.DaysInterval;

			nudWeeksInterval.Value = testScheduling.WeeksInterval;
			cbMonday.Checked = testScheduling.OccurMonday;
			cbTuesday.Checked = testScheduling.OccurTuesday;
			cbWednesday.Checked = testScheduling.OccurWednesday;
			cbThursday.Checked = testScheduling.OccurThursday;
			cbFriday.Checked = testScheduling.OccurFriday;
			cbSaturday.Checked = testScheduling.OccurSaturday;
			cbSunday.Checked = testScheduling.OccurSunday;

			ultraStartDate.Value = testScheduling.StartDateTime;
			nudNoCompletionsToEnd.Value = testScheduling.NoCompletionsToEnd;
			ultraEndDate.Value = testScheduling.EndDateTime;
			
			// As with the pattern, the explicit Select* call sets which range input is enabled
			// even when no CheckedChanged is raised.
			if(testScheduling.EndOfRecurrence == EndOfRecurrence.RecurrenceDoesntEnd){
				rbNoEndDate.Checked = true;
				SelectNoEndDate();
			}else if(testScheduling.EndOfRecurrence == EndOfRecurrence.EndAfterFixedCompletions){
				rbEndAfterFixedCompletions.Checked = true;
				SelectEndAfterFixedCompletions();
			}else if(testScheduling.EndOfRecurrence == EndOfRecurrence.EndOnFixedDate){
				rbEndOnFixedDate.Checked = true;
				SelectEndOnFixedDate();
			}
      
			// The mutex guards runningTest and waitingQueue, which the engine shares. A scheduling
			// that is running or queued can be viewed but not saved, since OK is disabled; Cancel
			// still works.
			TestSchedulerEngine.GetInstance().mutex.WaitOne();
			if(TestSchedulerEngine.GetInstance().runningTest == testScheduling){
				btnOk.Enabled = false;
			}else if(TestSchedulerEngine.GetInstance().waitingQueue.Contains(testScheduling)){
				btnOk.Enabled = false;
			}
			TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
		}

		/// <summary>
		/// CheckedChanged also fires on the radio that loses its check, so only the newly checked
		/// state triggers the selection. The same sender-and-Checked pattern is used by every radio
		/// handler below.
		/// </summary>
		private void rbOneTimeOnly_CheckedChanged(object sender, System.EventArgs e){
			if((RadioButton)sender == this.rbOneTimeOnly){
				if(rbOneTimeOnly.Checked){
					this.SelectOneTimeOnly();
				}
			}
		}

		/// <summary>
		/// A single run has no range, so the whole range group is disabled; exactly one pattern
		/// panel is made visible.
		/// </summary>
		private void SelectOneTimeOnly(){
			this.gbRecurrenceRange.Enabled = false;

			this.pnlDaily.Visible = false;
			this.pnlWeekly.Visible = false;
			this.pnlOneTimeOnly.Visible = true;
		}

		private void rbDaily_CheckedChanged(object sender, System.EventArgs e){
			if((RadioButton)sender == this.rbDaily){
				if(rbDaily.Checked){
					this.SelectDaily();
				}
			}
		}

		/// <summary>
		/// Daily and weekly recurrences use the range group, so it is re-enabled before the
		/// matching panel is shown.
		/// </summary>
		private void SelectDaily(){
			this.gbRecurrenceRange.Enabled = true;

			this.pnlOneTimeOnly.Visible = false;
			this.pnlWeekly.Visible = false;
			this.pnlDaily.Visible = true;
		}

		private void rbWeekly_CheckedChanged(object sender, System.EventArgs e){
			if((RadioButton)sender == this.rbWeekly){
				if(rbWeekly.Checked){
					this.SelectWeekly();
				}
			}
		}

		private void SelectWeekly(){
			this.gbRecurrenceRange.Enabled = true;

			this.pnlOneTimeOnly.Visible = false;
			this.pnlDaily.Visible = false;
			this.pnlWeekly.Visible = true;
		}
    
		private void rbNoEndDate_CheckedChanged(object sender, System.EventArgs e){
			if((RadioButton)sender == this.rbNoEndDate){
				if(rbNoEndDate.Checked){
					this.SelectNoEndDate();
				}
			}
		}

		/// <summary>
		/// Each end-of-range choice enables only the input it reads: none here, the completion
		/// count, or the end date.
		/// </summary>
		private void SelectNoEndDate(){
			this.nudNoCompletionsToEnd.Enabled = false;
			this.ultraEndDate.Enabled = false;
		}

		private void rbEndAfterFixedCompletions_CheckedChanged(object sender, System.EventArgs e){
			if((RadioButton)sender == this.rbEndAfterFixedCompletions){
				if(rbEndAfterFixedCompletions.Checked){
					this.SelectEndAfterFixedCompletions();
				}
			}
		}

		private void SelectEndAfterFixedCompletions(){
			this.nudNoCompletionsToEnd.Enabled = true;
			this.ultraEndDate.Enabled = false;
		}

		private void rbEndOnFixedDate_CheckedChanged(object sender, System.EventArgs e){
			if((RadioButton)sender == this.rbEndOnFixedDate){
				if(rbEndOnFixedDate.Checked){
					this.SelectEndOnFixedDate();
				}
			}
		}
    
		private void SelectEndOnFixedDate(){
			this.nudNoCompletionsToEnd.Enabled = false;
			this.ultraEndDate.Enabled = true;
		}

		/// <summary>
		/// Lets the user pick a test file and validates it through GetTestDurationFromFile, which
		/// also reports whether the file fixes the duration and how long it is. A missing or
		/// invalid file shows a message and leaves every control unchanged.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e){
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "IxChariot test files (*.tst)|*.tst|All files (*.*)|*.*" ;
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.RestoreDirectory = true;
      
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				string testFileName;
				testFileName = openFileDialog1.FileName;
				bool isFixedDuration = false;
				TimeSpan testDuration = new TimeSpan(0);
				string errDesc = string.Empty;

				if(!System.IO.File.Exists(testFileName)){
					MessageBox.Show("The selected file does not exist");
					return;
				}

				if(!IxChariotInterfacer.GetTestDurationFromFile(testFileName, ref isFixedDuration, ref testDuration, ref errDesc)){
					MessageBox.Show("The selected file is not a valid IxChariot test file...\n(Error: " + errDesc + ")");
					return;
				}
        
				this.isFixedDuration = isFixedDuration;

				// With a fixed duration, the file's duration replaces the spinner values and
				// editing is locked. Each spinner assignment fires its ValueChanged, which runs
				// UpdateEndTime. The end picker's Text is then set from start plus duration.
				if(this.isFixedDuration){
          // Then cannot update these values
          nudHrs.Enabled = false;
          nudMin.Enabled = false;
          nudSec.Enabled = false;
          dtpEndTime.Enabled = false;
          nudHrs.Value = testDuration.Hours;
          nudMin.Value = testDuration.Minutes;
          nudSec.Value = testDuration.Seconds;
					// The change raised here skips UpdateDuration, because isFixedDuration is
					// already true.
					dtpEndTime.Text = (dtpStartTime.Value + testDuration).ToLongTimeString();
				}else{
          // Update these values
          nudHrs.Enabled = true;
          nudMin.Enabled = true;
          nudSec.Enabled = true;
          dtpEndTime.Enabled = true;
				}

				tbTestFile.Text = testFileName;
				
				// An empty description defaults to the file name without its directory or
				// extension. Example: C:\tests\load.tst gives indexPath 8 and indexExt 13, so
				// Substring(9, 4) is "load". Requiring indexExt > indexPath ignores dots in
				// directory names.
				if(tbDescription.Text == null || tbDescription.Text.Trim().Length == 0){
					int indexExt = testFileName.LastIndexOf('.');
					int indexPath = testFileName.LastIndexOf('\\');
					if(indexExt != -1 && indexPath != -1 && indexExt > indexPath){
						tbDescription.Text = testFileName.Substring(indexPath + 1, indexExt - (indexPath + 1));
					}
				}
			}
		}

		/// <summary>
		/// A user change of start shifts the end so the spinner duration is kept.
		/// </summary>
		private void dtpStartTime_ValueChanged(object sender, System.EventArgs e){
			if(this.startTimeCodeChange){
				this.startTimeCodeChange = false;
				return;
			}
      
			UpdateEndTime();
		}

		/// <summary>
		/// Rejects an end earlier than the start by restoring prevEndDateTime. The flag is set
		/// first, so the restore does not re-enter this check, and focus is returned to the end
		/// picker.
		/// </summary>
		private void dtpEndTime_ValueChanged(object sender, System.EventArgs e){
			if(this.endTimeCodeChange){
				this.endTimeCodeChange = false;
				return;
			}
      
			// End datetime must be higher than start datetime
			if(this.dtpStartTime.Value > dtpEndTime.Value){
        // Restore the previous value
        this.endTimeCodeChange = true; 
				this.dtpEndTime.Value = this.prevEndDateTime;
        this.dtpEndTime.Focus();
				return;				
			}
      
      // Only an accepted end becomes the new fallback; the duration follows it unless the test
      // file fixes the duration.
      prevEndDateTime = this.dtpEndTime.Value;
      
			if(!isFixedDuration){
				UpdateDuration();
			}
		}

    /// <summary>
    /// Converts end minus start into the spinners. Example: 10:00:00 to 11:30:15 gives 1 h, 30 min,
    /// 15 s. Each flag is set before its assignment so the spinner handlers do not call
    /// UpdateEndTime back.
    /// </summary>
    private void UpdateDuration(){
      TimeSpan newSpan = this.dtpEndTime.Value - this.dtpStartTime.Value;
      hourCodeChange = true;
			nudHrs.Value = newSpan.Hours;
      minCodeChange = true;
			nudMin.Value = newSpan.Minutes;
      secCodeChange = true;
			nudSec.Value = newSpan.Seconds;      
    }

		/// <summary>
		/// Leaving any duration spinner recomputes the end from start plus the spinners.
		/// UpdateEndTime writes only when the result differs, so this does nothing when they
		/// already agree.
		/// </summary>
		private void nudHrs_Leave(object sender, System.EventArgs e){
			UpdateEndTime();
		}

		private void nudMin_Leave(object sender, System.EventArgs e){
			UpdateEndTime();
		}

		private void nudSec_Leave(object sender, System.EventArgs e){
			UpdateEndTime();
		}

		// Duration control handlers
		private void nudHrs_ValueChanged(object sender, System.EventArgs e){
			if(this.hourCodeChange){
				this.hourCodeChange = false;
				return;
			}

			UpdateEndTime();
		}

		private void nudMin_ValueChanged(object sender, System.EventArgs e){
			if(this.minCodeChange){
				this.minCodeChange = false;
				return;
			}
						
			// A minute value of 60 carries into hours. Example: 1 h 59 min stepped up gives 60,
			// then 0 min and 2 h. If hours are already at Maximum, minutes clamp to 59 instead.
			// Values typed above 60 are not carried here, but the TimeSpan built in UpdateEndTime
			// normalizes them: 75 min becomes 1:15.
			if(nudMin.Value == 60){
				if(nudHrs.Value < nudHrs.Maximum){
					minCodeChange = true;
					nudMin.Value = 0;
					hourCodeChange = true;
					nudHrs.Value++;
				}else{
					minCodeChange = true;
					nudMin.Value = 59;
				}
			}

			UpdateEndTime();
		}

		private void nudSec_ValueChanged(object sender, System.EventArgs e){
			if(this.secCodeChange){
				this.secCodeChange = false;
				return;
			}
						
			// Update duration
			if(nudSec.Value == 60){
				if(nudMin.Value + 1 == 60){
					if(nudHrs.Value < nudHrs.Maximum){
						secCodeChange = true;
						nudSec.Value = 0;
						minCodeChange = true;
						nudMin.Value = 0;
						hourCodeChange = true;
						nudHrs.Value++;
					}else{
						secCodeChange = true;
						nudSec.Value = 59;
						nudMin.Value = 59;
					}
				}else{
					secCodeChange = true;
					nudSec.Value = 0;
					minCodeChange = true;
					nudMin.Value++;
				}
			}

			UpdateEndTime();
		}
		
		/// <summary>
		/// Sets end = start + spinner duration. Example: start 10:00:00 with 1 h 30 min 0 s gives
		/// 11:30:00. The flag is set only when the value differs, because an unchanged assignment
		/// raises no ValueChanged and would leave the flag pending.
		/// </summary>
		private void UpdateEndTime(){
			// If "start immediately" is checked then end time must remain unchanged
			if(cbImmediately.Checked) return;

			TimeSpan duration = new TimeSpan((int)nudHrs.Value, (int)nudMin.Value, (int)nudSec.Value);
			DateTime newVal = this.dtpStartTime.Value + duration;
		
			if(this.dtpEndTime.Value != newVal){
				this.endTimeCodeChange = true;
				this.dtpEndTime.Value = newVal;
			}
		}

		/// <summary>
		/// On success, SaveScheduling also reschedules, so the OK result is returned only after the
		/// bound object is updated. On failure, the validator has already shown its message and the
		/// dialog stays open.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e){
			if(this.ValidateTestScheduling()){
				this.SaveScheduling();
				this.DialogResult = DialogResult.OK ;
				this.Close();
				this.Dispose();
			}
		}


		/// <summary>
		/// Splits a command line into path and arguments and returns false only for an unusable
		/// quoted path. Example: "C:\My App\a.exe" -x gives the path with its quotes kept and
		/// arguments "-x". Example: C:\tool.exe -v 2 splits at the first space into C:\tool.exe and
		/// "-v 2". Null or blank input yields two empty strings and true.
		/// </summary>
		private bool ParseAppPathAndArgs(string appPathAndArgs, ref string appPath, ref string appArgs){
			if(appPathAndArgs == null || appPathAndArgs.Trim().Length == 0){
				appPath = string.Empty;
				appArgs = string.Empty;
				return true;
			}

			if(appPathAndArgs[0] == '\"'){
				// Searching from index 1 finds the closing quote. A missing closing quote (-1) or
				// an empty pair ("", giving 1) is rejected, so an accepted quoted path is at least
				// three characters long.
				int nextIndex = appPathAndArgs.IndexOf('\"', 1);
				if(nextIndex == -1 || nextIndex == 1){
					return false;
				}
				appPath = appPathAndArgs.Substring(0, nextIndex + 1);
				appArgs = appPathAndArgs.Substring(nextIndex + 1, appPathAndArgs.Length - nextIndex - 1).Trim();
			}else{
				// Callers pass trimmed text: ValidateTestScheduling trims the box first, and a
				// leading space would make the path empty.
				int nextIndex = appPathAndArgs.IndexOf(' ');
				if(nextIndex != -1){
					appPath = appPathAndArgs.Substring(0, nextIndex);
					appArgs = appPathAndArgs.Substring(nextIndex, appPathAndArgs.Length - nextIndex).Trim();
				}else{
					appPath = appPathAndArgs;
					appArgs = string.Empty;
				}
			}

			return true;
		}

		/// <summary>
		/// Checks run in a fixed order, and the first failure shows a warning and returns false:
		/// test file, at least one weekday for weekly, a future trigger, the copy directory, then
		/// each completion application.
		/// </summary>
		private bool ValidateTestScheduling(){
			if(tbTestFile.Text == null || tbTestFile.Text.Trim().Length == 0){
				MessageBox.Show(this, "You must specify a valid IxChariot test file", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if(this.rbWeekly.Checked){
				if(!cbSunday.Checked && !cbMonday.Checked && !cbTuesday.Checked && !cbWednesday.Checked && !cbThursday.Checked && !cbFriday.Checked && !cbSaturday.Checked){
					MessageBox.Show(this, "You must select at least a week day for a weekly recurrence", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			
			// Make sure there's at least one trigger after validating parameters
			// NOTE: to make the checking, we are simulating a scheduling (without effective scheduling) with the data on the form
			//				to check if there's at least one trigger
			if(!cbImmediately.Checked){
				IxTestScheduling testScheduling = new IxTestScheduling();
				this.SaveScheduling(testScheduling);
				if(testScheduling.GetTriggerPeriod(DateTime.Now) == IxTestScheduling.NEVER_PERIOD){
          MessageBox.Show(this, "The test scheduling is overdue and can not be scheduled", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
      }

			// Validate completion actions
			string appName;
			string appPath = null;
			string appArgs = null;

			// A blank directory and a nonexistent one get different messages; either way the copy
			// option cannot be saved without an existing directory.
			if(cbCopyTestFile.Checked && !System.IO.Directory.Exists(tbCopyTestDir.Text.Trim())){
				if(tbCopyTestDir.Text.Trim().Length == 0){
					MessageBox.Show(this, "Please select the directory where the test file will be copied.", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}else{
					MessageBox.Show(this, "The specified \"" + tbCopyTestDir.Text.Trim() + "\" directory does not exist.", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			// The box is trimmed in place before parsing, so the later save parses the same
			// trimmed text.
			if(tbAppSuccess.Text != null && tbAppSuccess.Text.Trim().Length != 0){
				tbAppSuccess.Text = tbAppSuccess.Text.Trim();
				appName = tbAppSuccess.Text;
				if(!ParseAppPathAndArgs(appName, ref appPath, ref appArgs)){
          MessageBox.Show(this, "Invalid 'On success' completion application. Please specify an existing application path with optional parameters", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				// Surrounding quotes are stripped before File.Exists, since the quoted form is
				// kept only for splitting arguments. appPath and appArgs are scratch values;
				// SaveScheduling parses again.
				if(appPath[0] == '\"') appPath = appPath.Substring(1, appPath.Length - 2);
				if(!System.IO.File.Exists(appPath)){
          MessageBox.Show(this, "The specified \"" + appPath + "\" 'On success' completion application does not exist.", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
        }
			}

			if(tbAppFailure.Text != null && tbAppFailure.Text.Trim().Length != 0){
				tbAppFailure.Text = tbAppFailure.Text.Trim();
				appName = tbAppFailure.Text;
				if(!ParseAppPathAndArgs(appName, ref appPath, ref appArgs)){
          MessageBox.Show(this, "Invalid 'On failure' completion application. Please specify an existing application path with optional parameters", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

        if(appPath[0] == '\"') appPath = appPath.Substring(1, appPath.Length - 2);
				if(!System.IO.File.Exists(appPath)){
					MessageBox.Show(this, "The specified \"" + appPath + "\" 'On failure' completion application does not exist.", "Test Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
        }
			}

			return true;
		}

    /// <summary>
    /// Writes the controls into the given object. The real save and the validation trial both use
    /// it, so both see identical values. Pattern and range fields are written only for the selected
    /// choice; the others keep whatever the object already held.
    /// </summary>
    private void SaveScheduling(IxTestScheduling scheduling){
			scheduling.TestFileName = tbTestFile.Text;
			scheduling.Description = tbDescription.Text;

			// Add something to avoid overdue
			IxChariotInterfacer.InitializeChariotAPI();
			if(rbOneTimeOnly.Checked){
				if(cbImmediately.Checked){
					scheduling.StartDateTime = DateTime.Now.AddMilliseconds(50);
				}else{
					// The start combines the date part of the calendar value with the picker's
					// time of day. One-time runs take the date from their own calendar, and
					// recurrences take it from the range start date.
					scheduling.StartDateTime = ((DateTime)ultraOneTimeOnlyDate.Value).Date + dtpStartTime.Value.TimeOfDay;
				}
			}else{
				if(cbImmediately.Checked){
					scheduling.StartDateTime = DateTime.Now.AddMilliseconds(50);
				}else{
					scheduling.StartDateTime = ((DateTime)ultraStartDate.Value).Date + dtpStartTime.Value.TimeOfDay;
				}
			}
			
			scheduling.Duration = new TimeSpan((int)nudHrs.Value, (int)nudMin.Value, (int)nudSec.Value);
			scheduling.isFixedDuration = isFixedDuration;

			if(cbCopyTestFile.Checked){
				scheduling.CopyTestFileDir = tbCopyTestDir.Text;
			}else{
				scheduling.CopyTestFileDir = string.Empty;
			}
			
			// The parsed parts go straight into the scheduling's fields by reference. A false
			// result leaves them unassigned, but validation has already rejected such text before
			// the real save.
			this.ParseAppPathAndArgs(tbAppSuccess.Text, ref scheduling.successAppPath, ref scheduling.successAppArgs);
			scheduling.waitSuccessApp = cbWaitSuccess.Checked;

			this.ParseAppPathAndArgs(tbAppFailure.Text, ref scheduling.failureAppPath, ref scheduling.failureAppArgs);
			scheduling.waitFailureApp = cbWaitFailure.Checked;

			if(rbOneTimeOnly.Checked){
				scheduling.RecurrencePattern = RecurrencePattern.OneTimeOnly;
			}else if(rbDaily.Checked){
				scheduling.RecurrencePattern = RecurrencePattern.Daily;
				scheduling.DaysInterval = (int)nudDaysInterval.Value;
			}else if(rbWeekly.Checked){
				scheduling.RecurrencePattern = RecurrencePattern.Weekly;
				scheduling.WeeksInterval = (int)nudWeeksInterval.Value;
				scheduling.OccurMonday = cbMonday.Checked;
				scheduling.OccurTuesday = cbTuesday.Checked;
				scheduling.OccurWednesday = cbWednesday.Checked;
				scheduling.OccurThursday = cbThursday.Checked;
				scheduling.OccurFriday = cbFriday.Checked;
				scheduling.OccurSaturday = cbSaturday.Checked;
				scheduling.OccurSunday = cbSunday.Checked;
			}

			// A one-time run leaves EndOfRecurrence and its related values untouched.
			if(rbDaily.Checked || rbWeekly.Checked){
				if(rbNoEndDate.Checked){
					scheduling.EndOfRecurrence = EndOfRecurrence.RecurrenceDoesntEnd;
				}else if(rbEndAfterFixedCompletions.Checked){
					scheduling.EndOfRecurrence = EndOfRecurrence.EndAfterFixedCompletions;
					scheduling.NoCompletionsToEnd = (int)nudNoCompletionsToEnd.Value;
				}else if(rbEndOnFixedDate.Checked){
					scheduling.EndOfRecurrence = EndOfRecurrence.EndOnFixedDate;
					// Only the date part of the end is stored, so the end falls at the start of
					// that day.
					scheduling.EndDateTime = ((DateTime)ultraEndDate.Value).Date;
				}
			}
			
		}

		/// <summary>
		/// Used only after validation passes; marks the bound scheduling as rescheduled before
		/// asking it to schedule itself.
		/// </summary>
		private void SaveScheduling(){
			this.SaveScheduling(testScheduling);
			testScheduling.rescheduled = true;
			testScheduling.Schedule(true);
		}

		/// <summary>
		/// Picking an executable replaces the whole box, including any arguments typed. Paths
		/// containing a space are wrapped in quotes so ParseAppPathAndArgs keeps them as one token.
		/// </summary>
		private void btnAppSuccess_Click(object sender, System.EventArgs e){
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "All Executables (*.exe;*.com;*.pif;*.bat;*.cmd)|*.exe;*.com;*.pif;*.bat;*.cmd|All files (*.*)|*.*" ;
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.RestoreDirectory = true;
      
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				if(openFileDialog1.FileName.IndexOf(' ') != -1){
					tbAppSuccess.Text = '\"' + openFileDialog1.FileName + '\"';
				}else{
					tbAppSuccess.Text = openFileDialog1.FileName;
				}
			}
		}

    /// <summary>
    /// Same as the success picker, writing to the failure box.
    /// </summary>
    private void btnAppFailure_Click(object sender, System.EventArgs e){
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "All Executables (*.exe;*.com;*.pif;*.bat;*.cmd)|*.exe;*.com;*.pif;*.bat;*.cmd|All files (*.*)|*.*" ;
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.RestoreDirectory = true;
      
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				if(openFileDialog1.FileName.IndexOf(' ') != -1){
					tbAppFailure.Text = '\"' + openFileDialog1.FileName + '\"';
				}else{
					tbAppFailure.Text = openFileDialog1.FileName;
				}
			}
		}

		private void cbWaitSuccess_CheckedChanged(object sender, System.EventArgs e){
			// Waiting makes no sense without a completion action command, so uncheck it when the command is empty
			if(cbWaitSuccess.Checked){
				if(this.tbAppSuccess.Text == null || this.tbAppSuccess.Text.Trim().Length == 0){
					// Unchecking here raises CheckedChanged again, but Checked is then false, so
					// the handler exits without recursing further.
					cbWaitSuccess.Checked = false;
				}
			}	
		}

		private void cbWaitFailure_CheckedChanged(object sender, System.EventArgs e){
			// Waiting makes no sense without a completion action command, so uncheck it when the command is empty
			if(cbWaitFailure.Checked){
				if(this.tbAppFailure.Text == null || this.tbAppFailure.Text.Trim().Length == 0){
					cbWaitFailure.Checked = false;
				}		
			}
		}

		/// <summary>
		/// While checked, the start picker is locked and the end picker is locked too, unless a
		/// fixed duration has already locked it. UpdateEndTime ignores changes during that time, so
		/// unchecking recomputes the end from the current start and spinners.
		/// </summary>
		private void cbImmediately_CheckedChanged(object sender, System.EventArgs e){
			if((CheckBox)sender == cbImmediately){
				if(cbImmediately.Checked){
					dtpStartTime.Enabled = false;
					if(!isFixedDuration){
						dtpEndTime.Enabled = false;
					}
				}else{
					dtpStartTime.Enabled = true;
					if(!isFixedDuration){
						dtpEndTime.Enabled = true;
					}
					UpdateEndTime();
				}
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e){
			// The help file is looked up under the application's startup directory and opened at
			// this dialog's topic, with helpForm as parent.
			Help.ShowHelp(helpForm, Application.StartupPath + "\\Help\\IxChariotHelp.chm", "TS_SchedulingDialog.htm");
		}

		/// <summary>
		/// Only fills the directory box; whether the directory exists is checked later in
		/// ValidateTestScheduling.
		/// </summary>
		private void btnBrowseCopy_Click(object sender, System.EventArgs e){
			FolderBrowserDialog folderDlg = new FolderBrowserDialog();
			folderDlg.Description = "Select the folder to store the copy test files";
			if(folderDlg.ShowDialog() == DialogResult.OK){
				tbCopyTestDir.Text = folderDlg.SelectedPath;
			}
		}
	}
}
