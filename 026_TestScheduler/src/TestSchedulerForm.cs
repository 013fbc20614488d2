/*
 * Main window of a tray-resident test scheduler, built on Infragistics schedule controls that all
 * share one UltraCalendarInfo. Double-clicking a slot or appointment opens the program's own
 * TestSchedulingDialog in place of the library dialog. New schedulings are added to the calendar,
 * and the view then jumps to their day in the day view. Day-view occurrences of recurring test
 * appointments are coloured and given a state icon, through the draw and creation filters this
 * form implements. A right-click menu offers Stop, Delete and View messages, reading and changing
 * the engine's running test and waiting queue under the engine mutex. Closing the window hides it
 * to the tray; the process only exits through ExitHandler or when the Windows session ends.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace TestScheduler {
    /// <summary>
    /// The form passes itself as both the draw filter and the creation filter of dayView, so the
    /// filter members below run only for elements of that view.
    /// </summary>
    public class TestSchedulerForm : System.Windows.Forms.Form, Infragistics.Win.IUIElementDrawFilter, Infragistics.Win.IUIElementCreationFilter  {

        /// <summary>
        /// These three values match the order in which the tab pages are added to mainTab (Month,
        /// Week, Day), so they compare directly against mainTab.SelectedIndex.
        /// </summary>
        private const int MONTH_VIEW = 0;
        private const int WEEK_VIEW = 1;
        private const int DAY_VIEW = 2;
        /// <summary>
        /// Win32 WM_QUERYENDSESSION, which Windows sends when the user session is ending.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x11;

        /// <summary>
        /// The state images, by their index in imageList.
        /// </summary>
        public enum IconType
        {
            /// <summary>
            /// The member positions line up with the literal indices used in
            /// AfterCreateChildElements; for example, index 6 there is the position of
            /// IConTypeBlueLight. Reordering the members or the image strip changes which icon each
            /// state gets.
            /// </summary>
            IConTypeRed,
            IConTypeOrange,
            IConTypeBlueDark,
            ICOnTypeYellow,
            IConTypeMagenta,
            IConTypeGreen,
            IConTypeBlueLight
        }

        // Public members
        public NotifyIcon notifyIcon; 
        
        // Private members
        private TestSchedulingAppt      tsApptPopper;
        /// <summary>
        /// popUpDay and tsApptPopper are filled by contextMenu_Popup and read by the menu-item
        /// handlers, which clear them again. popUpDay holds the date of the occurrence that was
        /// right-clicked, and DateTime.MinValue when there is none.
        /// </summary>
        private DateTime                popUpDay;
        /// <summary>
        /// Set by WndProc when the session is ending. OnClosing then lets the close go ahead and
        /// runs the engine's exit work, instead of hiding the window.
        /// </summary>
        private bool                    endSessionPending;
        /// <summary>
        /// Set by ExitHandler once the engine's exit work is done, so the close that
        /// Application.Exit brings (Mono raises Closing for it) goes ahead.
        /// </summary>
        private bool                    exitPending;
        /// <summary>
        /// Remembers the window state from before OnClosing minimises the form, so
        /// ShowMainWindowHandler can bring back, for example, Maximized.
        /// </summary>
        private FormWindowState         winState;
        /// <summary>
        /// A hidden, handle-bearing form used as the parent window for the help viewer.
        /// </summary>
        private Form                    helpForm;

        #region Windows Form Designer generated code
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.TabControl mainTab;
        private System.Windows.Forms.TabPage monthTabPage;
        private System.Windows.Forms.TabPage weekTabPage;
        private System.Windows.Forms.TabPage dayTabPage;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle monthViewSingle;
        private Infragistics.Win.UltraWinSchedule.UltraWeekView weekView;
        public Infragistics.Win.UltraWinSchedule.UltraDayView dayView;
        public Infragistics.Win.UltraWinSchedule.UltraCalendarInfo calendarInfo;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti monthViewMulti;
        private System.Windows.Forms.ContextMenu contextMenu;
        public System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.MenuItem miFileExit;
        private System.Windows.Forms.MenuItem miHelp;
        private System.Windows.Forms.MenuItem miFile;
        private System.Windows.Forms.MenuItem miHelpContents;
        private System.Windows.Forms.MenuItem miHelpAbout;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// All components must exist before the tray icon and calendar setup run, because both
		/// touch this.components and the controls created in InitializeComponent.
		/// </summary>
		public TestSchedulerForm() 
		{
            tsApptPopper = null;
            popUpDay = DateTime.MinValue;
            endSessionPending = false;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeNotifyIcon();
            InitializeInfraCalendar();

            winState = WindowState;

            // Create a form to use when we open the help
            helpForm = new Form();
            // Forces creation of the window handle without showing the form.
            helpForm.CreateControl();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if( disposing ) 
			{
                // The tray icon is disposed explicitly so the icon leaves the notification area
                // when the form goes away.
                if (notifyIcon != null)
                {
                    notifyIcon.Dispose();
                }
                if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TestSchedulerForm));
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.miFile = new System.Windows.Forms.MenuItem();
            this.miFileExit = new System.Windows.Forms.MenuItem();
            this.miHelp = new System.Windows.Forms.MenuItem();
            this.miHelpContents = new System.Windows.Forms.MenuItem();
            this.miHelpAbout = new System.Windows.Forms.MenuItem();
            this.mainTab = new System.Windows.Forms.TabControl();
            this.monthTabPage = new System.Windows.Forms.TabPage();
            this.monthViewSingle = new Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle();
            this.calendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.weekTabPage = new System.Windows.Forms.TabPage();
            this.weekView = new Infragistics.Win.UltraWinSchedule.UltraWeekView();
            this.dayTabPage = new System.Windows.Forms.TabPage();
            this.dayView = new Infragistics.Win.UltraWinSchedule.UltraDayView();
            this.monthViewMulti = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mainTab.SuspendLayout();
            this.monthTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthViewSingle)).BeginInit();
            this.weekTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weekView)).BeginInit();
            this.dayTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dayView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthViewMulti)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.miFile,
                                                                                     this.miHelp});
            // 
            // miFile
            // 
            this.miFile.Index = 0;
            this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                   this.miFileExit});
            this.miFile.Text = "&File";
            // 
            // miFileExit
            // 
            this.miFileExit.Index = 0;
            this.miFileExit.Text = "E&xit";
            this.miFileExit.Click += new System.EventHandler(this.ExitHandler);
            // 
            // miHelp
            // 
            this.miHelp.Index = 1;
            this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                   this.miHelpContents,
                                                                                   this.miHelpAbout});
            this.miHelp.Text = "&Help";
            // 
            // miHelpContents
            // 
            this.miHelpContents.Index = 0;
            this.miHelpContents.Text = "&Contents";
            this.miHelpContents.Click += new System.EventHandler(this.miHelpContents_Click);
            // 
            // miHelpAbout
            // 
            this.miHelpAbout.Index = 1;
            this.miHelpAbout.Text = "&About";
            this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
            // 
            // mainTab
            // 
            this.mainTab.Controls.Add(this.monthTabPage);
            this.mainTab.Controls.Add(this.weekTabPage);
            this.mainTab.Controls.Add(this.dayTabPage);
            this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTab.ItemSize = new System.Drawing.Size(42, 18);
            this.mainTab.Location = new System.Drawing.Point(144, 0);
            this.mainTab.Name = "mainTab";
            this.mainTab.SelectedIndex = 0;
            this.mainTab.Size = new System.Drawing.Size(608, 385);
            this.mainTab.TabIndex = 0;
            // 
            // monthTabPage
            // 
            this.monthTabPage.Controls.Add(this.monthViewSingle);
            this.monthTabPage.Location = new System.Drawing.Point(4, 22);
            this.monthTabPage.Name = "monthTabPage";
            this.monthTabPage.Size = new System.Drawing.Size(600, 359);
            this.monthTabPage.TabIndex = 0;
            this.monthTabPage.Text = "Month";
            // 
            // monthViewSingle
            // 
            this.monthViewSingle.CalendarInfo = this.calendarInfo;
            this.monthViewSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthViewSingle.Location = new System.Drawing.Point(0, 0);
            this.monthViewSingle.Name = "monthViewSingle";
            this.monthViewSingle.Size = new System.Drawing.Size(600, 359);
            this.monthViewSingle.TabIndex = 0;
            this.calendarInfo.BeforeDisplayAppointmentDialog += new Infragistics.Win.UltraWinSchedule.DisplayAppointmentDialogEventHandler(this.BeforeDisplayAppointmentDialogHandler);
            // 
            // weekTabPage
            // 
            this.weekTabPage.Controls.Add(this.weekView);
            this.weekTabPage.Location = new System.Drawing.Point(4, 22);
            this.weekTabPage.Name = "weekTabPage";
            this.weekTabPage.Size = new System.Drawing.Size(600, 359);
            this.weekTabPage.TabIndex = 1;
            this.weekTabPage.Text = "Week";
            // 
            // weekView
            // 
            this.weekView.CalendarInfo = this.calendarInfo;
            this.weekView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weekView.Location = new System.Drawing.Point(0, 0);
            this.weekView.Name = "weekView";
            this.weekView.Size = new System.Drawing.Size(600, 359);
            this.weekView.TabIndex = 0;
            // 
            // dayTabPage
            // 
            this.dayTabPage.Controls.Add(this.dayView);
            this.dayTabPage.Location = new System.Drawing.Point(4, 22);
            this.dayTabPage.Name = "dayTabPage";
            this.dayTabPage.Size = new System.Drawing.Size(600, 359);
            this.dayTabPage.TabIndex = 2;
            this.dayTabPage.Text = "Day";
            // 
            // dayView
            // 
            this.dayView.CalendarInfo = this.calendarInfo;
            this.dayView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dayView.Location = new System.Drawing.Point(0, 0);
            this.dayView.Name = "dayView";
            this.dayView.Size = new System.Drawing.Size(600, 359);
            this.dayView.TabIndex = 0;
            this.dayView.Text = "Day";
            // 
            // monthViewMulti
            // 
            this.monthViewMulti.BackColor = System.Drawing.SystemColors.Window;
            this.monthViewMulti.BorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            this.monthViewMulti.CalendarInfo = this.calendarInfo;
            this.monthViewMulti.Dock = System.Windows.Forms.DockStyle.Left;
            this.monthViewMulti.Location = new System.Drawing.Point(0, 0);
            this.monthViewMulti.MonthDimensions = new System.Drawing.Size(1, 3);
            this.monthViewMulti.Name = "monthViewMulti";
            this.monthViewMulti.Size = new System.Drawing.Size(144, 380);
            this.monthViewMulti.TabIndex = 1;
            // 
            // contextMenu
            // 
            this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TestSchedulerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(752, 385);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.monthViewMulti);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.Name = "TestSchedulerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TestScheduler";
            this.mainTab.ResumeLayout(false);
            this.monthTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.monthViewSingle)).EndInit();
            this.weekTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weekView)).EndInit();
            this.dayTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dayView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthViewMulti)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        // Private methods

        private void InitializeNotifyIcon()
        { 
            // The icon is read from an embedded resource named TSIcon.ico, found relative to this
            // form's type and namespace.
            notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            notifyIcon.Icon            = new System.Drawing.Icon(this.GetType(), "TSIcon.ico");
            notifyIcon.Visible         = true;
            notifyIcon.Text            = "IxChariot Test Scheduler";

            // Add menu to tray icon
            MenuItem mi1 = new MenuItem();
                mi1.Text = "Show Test Scheduler";
                // Both the default menu item and a double-click on the tray icon route to
                // ShowMainWindowHandler. The Exit item shares ExitHandler with File > Exit.
                mi1.Click += new EventHandler(ShowMainWindowHandler);
                mi1.DefaultItem = true;
            MenuItem mi2 = new MenuItem();
                mi2.Text = "Exit";
                mi2.Click += new EventHandler(ExitHandler);

            notifyIcon.ContextMenu = new ContextMenu();
            notifyIcon.ContextMenu.MenuItems.Add(mi1);
            notifyIcon.ContextMenu.MenuItems.Add(mi2);

            // add event handler for default item
            notifyIcon.DoubleClick += new EventHandler(ShowMainWindowHandler);
        }

        /// <summary>
        /// Adjusts the shared calendar and the views after InitializeComponent has created them.
        /// Recurring appointments must stay allowed, because the filters only decorate occurrences
        /// that have a recurring root.
        /// </summary>
        private void InitializeInfraCalendar ()
        {
            // hide All Days button column in the bottom of the Day view
            calendarInfo.AllowAllDayEvents = false;
            calendarInfo.AllowRecurringAppointments = true;
            // Filters are installed on dayView only; the week and month views draw appointments
            // with default appearance.
            dayView.DrawFilter = this;
            dayView.CreationFilter = this;
            // The window opens on the Day tab, showing one day at a time.
            this.mainTab.SelectedIndex = 2;
            dayView.MaximumVisibleDays = 1;
            // One context menu serves all three views. Its Popup handler works out which view was
            // clicked from the selected tab.
            dayView.ContextMenu = contextMenu;
            weekView.ContextMenu = contextMenu;
            monthViewSingle.ContextMenu = contextMenu;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The handle exists only from here on, so it is passed to the engine after the base
            // call. Where the shared memory cannot be made (no Win32 file mappings, as under Mono)
            // the handle stays unpublished, the case a later copy already handles in Main by
            // abandoning activation.
            try
            {
                TestSchedulerEngine.GetInstance().PublishWindowHandle(this.Handle);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The flag is raised before base processing, so it is already set if handling the message
        /// leads to OnClosing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION) {
                endSessionPending = true;
            }
            base.WndProc(ref m);
        }

        // Cancel the closing of the test scheduler window
        // Instead, Hide it so it can be shown again when needed
        protected override void  OnClosing(CancelEventArgs e)
        {
            // The state is saved and the form minimised on every close attempt, including ones
            // that are allowed to finish.
            winState = WindowState;
            WindowState = FormWindowState.Minimized;

            // During a session end the engine's exit work runs, as in ExitHandler, and the close
            // goes ahead; after ExitHandler it goes ahead as well. Otherwise the close is
            // cancelled and the window goes to the tray.
            if (endSessionPending) {
                // A session end does not pass through ExitHandler, so the engine's exit work is
                // run here instead.
                TestSchedulerEngine.GetInstance().BeforeExiting();
                e.Cancel = false;
            }
            else if (exitPending) {
                e.Cancel = false;
            }
            else {
                e.Cancel = true;
                Hide();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Show alone leaves the window minimised, because OnClosing minimised it before hiding.
        /// Restoring winState and activating brings it back as it was.
        /// </summary>
        protected void ShowMainWindowHandler(System.Object sender, System.EventArgs e)
        {
            Show();
            WindowState = winState;
            Activate();
        }

        /// <summary>
        /// exitPending must be set before Application.Exit, because Exit raises the closing that
        /// OnClosing would otherwise cancel and turn into a hide.
        /// </summary>
        private void ExitHandler(System.Object sender, System.EventArgs e)
        {
            TestSchedulerEngine.GetInstance().BeforeExiting();
            exitPending = true;
            Application.Exit();
        }

        /// <summary>
        /// Runs when the calendar is about to show its built-in appointment dialog, for either an
        /// existing appointment or an empty slot.
        /// </summary>
        private void BeforeDisplayAppointmentDialogHandler (System.Object sender, DisplayAppointmentDialogEventArgs e)
        {
            // Cancelling here means the library dialog never appears, on every path, including the
            // early returns below.
            e.Cancel = true;
            TestSchedulingDialog tsDialog = null;
            Infragistics.Win.UltraWinSchedule.TimeSlot   tsTimeSlot;

            Infragistics.Win.UltraWinSchedule.Appointment  appointment = null;
            // The appointment is found from the current mouse position in whichever view's tab is
            // selected. A null result means the user hit an empty slot.
            switch (mainTab.SelectedIndex)
            {
                case MONTH_VIEW:
                    appointment = monthViewSingle.GetAppointmentFromPoint (monthViewSingle.PointToClient (Control.MousePosition));
                    break;
                case WEEK_VIEW:
                    appointment = weekView.GetAppointmentFromPoint (weekView.PointToClient (Control.MousePosition));
                    break;
                case DAY_VIEW:
                    appointment = dayView.GetAppointmentFromPoint (dayView.PointToClient (Control.MousePosition));
                    break;
            }
            IxTestScheduling testScheduling;
            if (appointment != null)
            {
                // For a recurring series, the clicked occurrence is swapped for the series root,
                // since only the root is a TestSchedulingAppt carrying the scheduling.
                if (appointment.RecurringAppointmentRoot != null) {
                    appointment = appointment.RecurringAppointmentRoot;
                }
                // Appointments of any other type are left alone, with no dialog and no view
                // change.
                if ((appointment is TestSchedulingAppt) == false) {
                    return;
                }
                TestSchedulingAppt tsAppointment = (TestSchedulingAppt)appointment;
                testScheduling = tsAppointment.testScheduling;
                tsDialog = new TestSchedulingDialog(testScheduling);
                tsDialog.ShowDialog(this);
                // On OK, the existing scheduling has been edited in place; it is already in the
                // calendar, so nothing is added.
                if (tsDialog.DialogResult != DialogResult.OK) {
                    return;
                }
            }
            else {
                // No appointment was hit, so a new scheduling is built on the active day and given
                // default times.
                testScheduling = new IxTestScheduling();

                // Check if creating from day view only
                if (mainTab.SelectedIndex == DAY_VIEW)
                {
                    // Trace, taking a slot of 09:00:00 to 09:30:00 on the active day: the start
                    // becomes 09:00:01, and the duration is 09:31:00 minus 09:00:01, which is 30
                    // min 59 s. The test therefore ends at 09:31:00.
                    tsTimeSlot = dayView.GetTimeSlotFromPoint (dayView.PointToClient (Control.MousePosition));

                    // Round down
                    testScheduling.StartDateTime = new DateTime (calendarInfo.ActiveDay.Date.Year, calendarInfo.ActiveDay.Date.Month, calendarInfo.ActiveDay.Date.Day, tsTimeSlot.StartTime.Hour, tsTimeSlot.StartTime.Minute,tsTimeSlot.StartTime.Second + 1, tsTimeSlot.StartTime.Millisecond);

                    // Round up
                    testScheduling.Duration       =
                                                    (tsTimeSlot.EndTime.AddMinutes(1)) - (tsTimeSlot.StartTime.AddSeconds(1));
                }
                else
                {
                    // Outside the day view, the start is the current hour and minute plus one
                    // second. For example, at 14:37 it is 14:37:01, and with 14 min 59 s it ends
                    // at 14:52:00.
                    testScheduling.StartDateTime = new DateTime(calendarInfo.ActiveDay.Date.Year, calendarInfo.ActiveDay.Date.Month, calendarInfo.ActiveDay.Date.Day, DateTime.Now.Hour, DateTime.Now.Minute, 1, 0);
                    testScheduling.Duration      = new TimeSpan(0, 14, 59);
                }
                tsDialog = new TestSchedulingDialog(testScheduling);
                tsDialog.ShowDialog(this);
                if (tsDialog.DialogResult != DialogResult.OK) {
                    return;
                }

                // Add it to the scheduler calendar
                calendarInfo.Appointments.Add(testScheduling.tsAppointment);
            }

            // Whether edited or newly created, the scheduling is then shown in the day view on its
            // appointment's day. The side calendar is repainted so its highlighted day follows.
            mainTab.SelectedIndex = 2; // Day view
            // Clearing the selection first means setting ActiveDay leaves only that day in view.
            calendarInfo.SelectedDateRanges.Clear();
            calendarInfo.ActiveDay = testScheduling.tsAppointment.Day;
            monthViewMulti.Invalidate(true);

            // The view scrolls to an hour before the start, so the slot above is visible too. For
            // starts before 01:00, that would reach into the previous day, so the start itself is
            // used.
            if (testScheduling.StartDateTime.TimeOfDay.Hours < 1)
                dayView.EnsureTimeSlotVisible (testScheduling.StartDateTime, true);
            else
                dayView.EnsureTimeSlotVisible (testScheduling.StartDateTime - new TimeSpan (1,0,0), true);
        }

        #region IUIElementDrawFilter Members

        /// <summary>
        /// Only day-view appointment elements are filtered, and only in the phase before the
        /// element is drawn.
        /// </summary>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element is Infragistics.Win.UltraWinSchedule.DayView.AppointmentUIElement)
                return DrawPhase.BeforeDrawElement;
            else
                return DrawPhase.None;
        }

        /// <summary>
        /// Changes the appearance used for this paint and returns false, so the library still draws
        /// the element with the changed colours.
        /// </summary>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element is Infragistics.Win.UltraWinSchedule.DayView.AppointmentUIElement == false)
                return false;
            Infragistics.Win.UltraWinSchedule.Appointment appt = ((Infragistics.Win.UltraWinSchedule.DayView.AppointmentUIElement)drawParams.Element).GetContext (typeof (Infragistics.Win.UltraWinSchedule.Appointment)) as Infragistics.Win.UltraWinSchedule.Appointment;
            // Only occurrences of a recurring series are coloured; plain appointments keep the
            // default look.
            if (appt == null || appt.RecurringAppointmentRoot == null) {
                return false;
            }
            Infragistics.Win.UltraWinSchedule.Appointment tsParentAppt = appt.RecurringAppointmentRoot;
            if ((tsParentAppt is TestSchedulingAppt) == false) {
                return false;
            }
            TestSchedulingAppt tsAppointment   = (TestSchedulingAppt)tsParentAppt;
            // The state is looked up for this occurrence's own start time, together with the
            // duration taken from the series root.
            TestSchedulingState state      = tsAppointment.testScheduling.GetLastState(appt.StartDateTime, tsAppointment.TSGetDuration());
            switch (state) {
        
                case TestSchedulingState.TS_OVERDUE:
                    drawParams.AppearanceData.BackGradientStyle = GradientStyle.Vertical;
                    drawParams.AppearanceData.BackColor  = TestSchedulerEngine.OverdueBackColor;
                    drawParams.AppearanceData.BackColor2 = TestSchedulerEngine.OverdueBackColor2;
                    drawParams.AppearanceData.ForeColor  = TestSchedulerEngine.OverdueForeColor;
                    break;
                 case TestSchedulingState.TS_ARMED: 
                    drawParams.AppearanceData.BackGradientStyle = GradientStyle.Vertical;
                    drawParams.AppearanceData.BackColor  = TestSchedulerEngine.ArmedBackColor;
                    drawParams.AppearanceData.BackColor2 = TestSchedulerEngine.ArmedBackColor2;
                    drawParams.AppearanceData.ForeColor  = TestSchedulerEngine.ArmedForeColor;
                    break;
                case TestSchedulingState.TS_ERROR:
                    drawParams.AppearanceData.BackGradientStyle = GradientStyle.Vertical;
                    drawParams.AppearanceData.BackColor  = TestSchedulerEngine.HasErrorsBackColor;
                    drawParams.AppearanceData.BackColor2 = TestSchedulerEngine.HasErrorsBackColor2;
                    drawParams.AppearanceData.ForeColor  = TestSchedulerEngine.HasErrorsForeColor;
                    break;
                case TestSchedulingState.TS_WAITING: 
                    drawParams.AppearanceData.BackGradientStyle = GradientStyle.Vertical;
                    drawParams.AppearanceData.BackColor  = TestSchedulerEngine.WaitingBackColor;
                    drawParams.AppearanceData.BackColor2 = TestSchedulerEngine.WaitingBackColor2;
                    drawParams.AppearanceData.ForeColor  = TestSchedulerEngine.WaitingForeColor;
                    break;
                case TestSchedulingState.TS_RUNNING: 
                    drawParams.AppearanceData.BackGradientStyle = GradientStyle.Vertical;
                    drawParams.AppearanceData.BackColor  = TestSchedulerEngine.RunningBackColor;
                    drawParams.AppearanceData.BackColor2 = TestSchedulerEngine.RunningBackColor2;
                    drawParams.AppearanceData.ForeColor  = TestSchedulerEngine.RunningForeColor;
                   break;
                 case TestSchedulingState.TS_STOPPED:
                    drawParams.AppearanceData.BackGradientStyle = GradientStyle.Vertical;
                    drawParams.AppearanceData.BackColor  = TestSchedulerEngine.StoppedBackColor;
                    drawParams.AppearanceData.BackColor2 = TestSchedulerEngine.StoppedBackColor2;
                    drawParams.AppearanceData.ForeColor  = TestSchedulerEngine.StoppedForeColor;
                    break;
                 case TestSchedulingState.TS_SUCCESS: 
                    // Unlike the other cases, this one writes to the appointment's own Appearance
                    // object rather than to the draw parameters for this paint.
                    appt.Appearance.BackGradientStyle = GradientStyle.Vertical;
                    appt.Appearance.BackColor  = TestSchedulerEngine.SuccessBackColor;
                    appt.Appearance.BackColor2 = TestSchedulerEngine.SuccessBackColor2;
                    appt.Appearance.ForeColor  = TestSchedulerEngine.SuccessForeColor;
                   break;
            }
            return false;
        }

        #endregion

        #region IUIElementCreationFilter Members

        /// <summary>
        /// Returning false keeps the library's normal child elements; extra elements are added
        /// afterwards.
        /// </summary>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            return false;
        }

        /// <summary>
        /// Adds a state icon inside each day-view occurrence of a recurring test, and moves the
        /// text editor to the right to make room.
        /// </summary>
        public void AfterCreateChildElements(UIElement parent)
        {
            if (parent is Infragistics.Win.UltraWinSchedule.DayView.AppointmentUIElement == false)
                return;
            Infragistics.Win.UltraWinSchedule.Appointment appt = parent.GetContext (typeof (Infragistics.Win.UltraWinSchedule.Appointment)) as Infragistics.Win.UltraWinSchedule.Appointment;
            // The filtering matches DrawElement, so an icon is added only to elements that are
            // also coloured.
            if (appt == null || appt.RecurringAppointmentRoot == null) {
                return;
            }
            Infragistics.Win.UltraWinSchedule.Appointment tsParentAppt = appt.RecurringAppointmentRoot;
            if ((tsParentAppt is TestSchedulingAppt) == false) {
                return;
            }
            TestSchedulingAppt tsAppointment   = (TestSchedulingAppt)tsParentAppt;

            Image image = null;
            TestSchedulingState state      = tsAppointment.testScheduling.GetLastState(appt.StartDateTime, tsAppointment.TSGetDuration());
            switch (state) {
                
                case TestSchedulingState.TS_OVERDUE:
                    // The image is fetched through the engine's form reference, which is this same
                    // form when the engine holds it.
                    image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[6];
                    break;
                case TestSchedulingState.TS_ARMED: 
                    image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[2];
                    break;
                case TestSchedulingState.TS_ERROR:
                    image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[0];
                    break;
                case TestSchedulingState.TS_WAITING: 
                    image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[3];
                    break;
                case TestSchedulingState.TS_RUNNING: 
                    image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[4];
                   break;
                 case TestSchedulingState.TS_STOPPED:
                    image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[1];
                    break;
                 case TestSchedulingState.TS_SUCCESS: 
                    image = TestSchedulerEngine.GetInstance().tsForm.imageList.Images[5];
                   break;
            }
            // Trace, with a 16×16 symbol element and an element 60 px tall: 60 < 55+16, so the
            // icon goes beside the symbol at Left+10+20. At 80 px tall it goes under the symbol at
            // Top+1+20 instead.
            bool bExpandIcon = (parent.RectInsideBorders.Height < 55);
            int  leftIcon    = parent.RectInsideBorders.Left + 10;
            int  topIcon     = parent.RectInsideBorders.Top + 1;
            Infragistics.Win.UltraWinSchedule.SymbolCharactersUIElement pauseSymElem = parent.GetDescendant (typeof (Infragistics.Win.UltraWinSchedule.SymbolCharactersUIElement))
                                                                                           as Infragistics.Win.UltraWinSchedule.SymbolCharactersUIElement;
            if (pauseSymElem != null)
            {
                bExpandIcon = (parent.RectInsideBorders.Height < (55 + pauseSymElem.Rect.Height));
                if (bExpandIcon)
                {
                    leftIcon += pauseSymElem.Rect.Width + 4;
                }
                else
                {
                    topIcon += pauseSymElem.Rect.Height + 4;
                }
            }
            
            // The icon is drawn at its natural size at the position worked out above.
            Infragistics.Win.ImageUIElement imageElem = new Infragistics.Win.ImageUIElement(parent, image);
            imageElem.Rect = new Rectangle (leftIcon, topIcon, image.Width, image.Height);
            parent.ChildElements.Add(imageElem);

            Infragistics.Win.EditorWithTextUIElement editor = parent.GetDescendant (typeof (Infragistics.Win.EditorWithTextUIElement))
                                                                    as Infragistics.Win.EditorWithTextUIElement;
            // The editor is shifted right, and narrowed by the same amount, equal to the image
            // width plus 10. For a 16-px image that is 26 px, so the text does not overlap the
            // icon.
            if (editor != null)
            {
                editor.Rect = new Rectangle (editor.Rect.Left + image.Width + 10,
                                             editor.Rect.Top,
                                             editor.Rect.Width - image.Width - 10,
                                             editor.Rect.Height);
            }
        }

        #endregion

        /// <summary>
        /// The menu is rebuilt on every popup. If the click is not on a test appointment it stays
        /// empty, and tsApptPopper keeps whatever value it already had.
        /// </summary>
        private void contextMenu_Popup(System.Object sender, System.EventArgs e)
        {
            contextMenu.MenuItems.Clear();
            Infragistics.Win.UltraWinSchedule.Appointment  appointment = null;
            switch (mainTab.SelectedIndex)
            {
                case MONTH_VIEW:
                    appointment = monthViewSingle.GetAppointmentFromPoint (monthViewSingle.PointToClient (Control.MousePosition));
                    break;
                case WEEK_VIEW:
                    appointment = weekView.GetAppointmentFromPoint (weekView.PointToClient (Control.MousePosition));
                    break;
                case DAY_VIEW:
                    appointment = dayView.GetAppointmentFromPoint (dayView.PointToClient (Control.MousePosition));
                    break;
            }
            if (appointment == null) {
                return;
            }
            // The date is taken from the clicked occurrence before the appointment is replaced by
            // its series root. This keeps the day that was right-clicked.
            popUpDay = appointment.Day.Date;
            if (appointment.RecurringAppointmentRoot != null) {
                appointment = appointment.RecurringAppointmentRoot;
            }
            if ((appointment is TestSchedulingAppt) == false) {
                return;
            }
            // Stored for the item handlers, which run after the popup has closed and can no longer
            // rely on the mouse position.
            tsApptPopper = (TestSchedulingAppt)appointment;
            MenuItem stopItem         = new MenuItem("Stop", new EventHandler(StopHandler));
            MenuItem deleteItem       = new MenuItem("Delete", new EventHandler(DeleteHandler));
            MenuItem viewMessagesItem = new MenuItem("View messages", new EventHandler(ViewMessagesHandler));

            // runningTest and waitingQueue are shared with the engine, so they are read under its
            // mutex. Stop is enabled only when this scheduling is running now or is queued.
            TestSchedulerEngine.GetInstance().mutex.WaitOne();
            // Stop should be disabled if this TestScheduling is not running and not waiting to run
            stopItem.Enabled = ((TestSchedulerEngine.GetInstance().runningTest == tsApptPopper.testScheduling)
                                || (TestSchedulerEngine.GetInstance().waitingQueue.IndexOf(tsApptPopper.testScheduling) != -1));
            TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();

            contextMenu.MenuItems.Add(stopItem);
            contextMenu.MenuItems.Add(deleteItem);
            contextMenu.MenuItems.Add(viewMessagesItem);
        }

        /// <summary>
        /// Each path below releases the engine mutex exactly once.
        /// </summary>
        private void StopHandler(System.Object sender, System.EventArgs e)
        {
            if (tsApptPopper == null) {
                return;
            }
            // The check and the stop action happen under one lock, so the running test cannot
            // change in between.
            TestSchedulerEngine.GetInstance().mutex.WaitOne();
            if (TestSchedulerEngine.GetInstance().runningTest == tsApptPopper.testScheduling) {
                // Case 1: Scheduling contained Test currently running
                if (tsApptPopper.testScheduling.externalApp != null) {
                    // If an external process is running the test, it is killed; otherwise
                    // stopRequested is raised.
                    tsApptPopper.testScheduling.externalApp.Kill();
                }
                else {
                    tsApptPopper.testScheduling.stopRequested = true;
                }
                TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
            }
            else {
                // Case 2: Scheduling is in the waiting queue
                int pos = TestSchedulerEngine.GetInstance().waitingQueue.IndexOf(tsApptPopper.testScheduling);
                // The scheduling is neither running nor queued, so nothing is changed apart from
                // releasing the lock.
                if (pos == -1) {
                    TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
                }
                else {
                    // Removing the scheduling from the queue under the lock keeps the engine from
                    // starting it in the meantime.
                    TestSchedulerEngine.GetInstance().waitingQueue.RemoveAt(pos);
                    TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
                    // Stop the Test Scheduling
                    tsApptPopper.testScheduling.deleteRequested = false;
                    tsApptPopper.testScheduling.stopRequested   = true;
                    // The flags are written before the event is set, so anything waiting on
                    // waitRunningTestToStop sees stopRequested true and deleteRequested false when
                    // it resumes.
                    tsApptPopper.testScheduling.waitRunningTestToStop.Set();
                }
            }
            // Clearing these state fields makes a second click without a fresh popup do nothing.
            tsApptPopper = null;
            popUpDay = DateTime.MinValue;
        }

        private void DeleteHandler(System.Object sender, System.EventArgs e)
        {
            if (tsApptPopper == null) {
                return;
            }
            // The removal itself is done by the engine's DeleteTestScheduling.
            TestSchedulerEngine.GetInstance().DeleteTestScheduling(tsApptPopper.testScheduling);
            tsApptPopper = null;
        }

        private void ViewMessagesHandler(System.Object sender, System.EventArgs e)
        {
            if (tsApptPopper == null) {
                return;
            }
            // Messages are taken for the right-clicked day, together with the series root's
            // EndDateTime.
            MessageDialog mDlg = new MessageDialog(tsApptPopper.testScheduling.GetMessagesForDay (popUpDay, tsApptPopper.EndDateTime));
            mDlg.ShowDialog(this);
            tsApptPopper = null;
            popUpDay = DateTime.MinValue;
        }

        // Show the Help contents
        private void miHelpContents_Click(object sender, System.EventArgs e)
        {
            // The help file is looked for in a Help folder under the startup directory, and opens
            // on the scheduler topic. The hidden helpForm is used as the parent window.
            Help.ShowHelp(helpForm, Application.StartupPath + @"\Help\IxChariotHelp.chm", "TS_TestScheduler.htm");
        }

        // Show the "About" dialog box
        private void miHelpAbout_Click(object sender, System.EventArgs e)
        {
            // The About box is shown modally, owned by this form.
            AboutDialog ad = new AboutDialog();
            ad.ShowDialog(this);
        }
    }
}
