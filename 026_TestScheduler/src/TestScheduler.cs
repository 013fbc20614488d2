/*
 * Runs a single-instance test scheduler. The first copy loads saved schedulings from an XML file
 * checked against an embedded schema, then shows the main form and publishes the form's window
 * handle in named shared memory. A later copy reads that handle and brings the first copy's window
 * to the front. TestSchedulingAppt is the calendar appointment tied to one IxTestScheduling; its
 * TS setters raise internalPropChange before they change a property. TestSchedulerEngine is a
 * lazily created singleton that holds the form, the running test and the queue of waiting tests,
 * and the time-change handler, deletion and shutdown take its mutex. On exit it stops queued and
 * running tests, polls until runningTest is null, then writes every scheduling appointment back to
 * the XML file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using Infragistics.Win.UltraWinSchedule;
using System.Xml.Schema;
using System.Reflection;
namespace TestScheduler
{
    public class TestSchedulingAppt : Infragistics.Win.UltraWinSchedule.Appointment
    {
        /// <summary>
        /// Set to true by each TS setter just before it assigns a property, so the flag is already
        /// raised when that assignment reaches the PropChanged handler; nothing in this class sets
        /// it back to false.
        /// </summary>
        internal bool internalPropChange = false;
        public IxTestScheduling testScheduling;
        /// <summary>
        /// Shortest length TSSetEndDateTime lets an appointment have.
        /// </summary>
        readonly TimeSpan ONE_MINUTE = new TimeSpan(0, 1, 0);

        /// <summary>
        /// Builds the appointment of a scheduling from its fields. A rebuilt appointment (see
        /// IxTestScheduling.StartDateTime) takes over the series of the one it replaces, which the
        /// scheduling still holds while this runs.
        /// </summary>
        public TestSchedulingAppt(IxTestScheduling testScheduling)
            : base(testScheduling.StartDateTime, testScheduling.StartDateTime + testScheduling.Duration)
        {
            // Null description or file name become empty strings, which the TS setters depend on
            // because they call Subject.Equals and Description.Equals.
            this.testScheduling = testScheduling;
            Subject = testScheduling.Description ?? String.Empty;
            Description = testScheduling.TestFileName ?? String.Empty;
            // On a first build tsAppointment is still null, so the appointment starts with no
            // recurrence and the default lock state.
            if (testScheduling.tsAppointment != null)
            {
                Recurrence = testScheduling.tsAppointment.Recurrence;
                Locked = testScheduling.tsAppointment.Locked;
            }
            // The handler is attached after the fields above are set, so those assignments do not
            // reach it.
            PropChanged += new Infragistics.Shared.PropChangeEventHandler(testScheduling.AppointmentDataChangedEventHandler);
        }

        public void TSSetSubject(String newSubject)
        {
            // An equal value returns before the flag is touched, so a no-op call leaves
            // internalPropChange as it was.
            if (Subject.Equals(newSubject))
                return;

            internalPropChange = true;
            Subject = newSubject;
        }

        public void TSSetDescription(String newDescription)
        {
            if (Description.Equals(newDescription))
                return;

            internalPropChange = true;
            Description = newDescription;
        }

        public void TSSetStartDateTime(DateTime newStartDateTime)
        {
            DateTime oldStartDateTime = StartDateTime;
            // Equal start times return early without raising internalPropChange; the end time is
            // not moved along with the start.
            if (oldStartDateTime.Equals(newStartDateTime))
                return;

            internalPropChange = true;
            StartDateTime = newStartDateTime;

        }

        public void TSSetEndDateTime(DateTime newEndDateTime)
        {
            DateTime oldEndDateTime = EndDateTime;
            if (oldEndDateTime.Equals(newEndDateTime))
                return;

            internalPropChange = true;

            TimeSpan duration;
            duration = newEndDateTime - StartDateTime;
            // Example: start 10:00, requested end 10:00:30 gives a 30 second duration, below one
            // minute, so the end becomes 10:01; an end before the start gives a negative duration
            // and is clamped the same way.
            if (duration < ONE_MINUTE)
            {
                EndDateTime = StartDateTime + ONE_MINUTE;
            }
            else
            {
                EndDateTime = newEndDateTime;
            }
        }

        public TimeSpan TSGetDuration()
        {
            // Can be negative only if EndDateTime was set directly, since TSSetEndDateTime keeps
            // at least one minute.
            return (EndDateTime - StartDateTime);
        }
    }


    public class TestSchedulerEngine
    {
        #region Static data

        /// <summary>
        /// Written as the version attribute of the root element by Save.
        /// </summary>
        public const string version = "1.0";

        /// <summary>
        /// A relative path, so Save and Load resolve it against the process's current directory.
        /// </summary>
        const string xmlFileName = "TestScheduler.xml";

        const string XmlTestScheduler = "TestScheduler";
        const string XmlVersion = "version";
        const string XmlSchedulings = "Schedulings";

        public const string WAITING = "WAITING";
        public const string STARTED = "STARTED";
        public const string STOPPED = "The test was forced to stop...";
        public const string SUCCESS = "The test ran successfully";
        #endregion

        /// <summary>
        /// Created by the first GetInstance call and returned by every later one.
        /// </summary>
        static TestSchedulerEngine instance = null;

        #region Colors
        /// <summary>
        /// Each state has a bar, back, second back and fore colour; the second back colour equals
        /// the first for every state.
        /// </summary>
        public readonly static Color ArmedBarColor = Color.FromArgb(0, 0, 255);
        public readonly static Color ArmedBackColor = Color.FromArgb(0xe4, 0xf9, 0xfc);
        public readonly static Color ArmedBackColor2 = ArmedBackColor;
        public readonly static Color ArmedForeColor = Color.FromArgb(0, 0, 0);

        public readonly static Color OverdueBarColor = Color.Gray;
        public readonly static Color OverdueBackColor = Color.FromArgb(0xd2, 0xd2, 0xd2);
        public readonly static Color OverdueBackColor2 = OverdueBackColor;
        public readonly static Color OverdueForeColor = Color.FromArgb(0, 0, 0);

        public readonly static Color WaitingBarColor = Color.Yellow;
        public readonly static Color WaitingBackColor = Color.LightYellow;
        public readonly static Color WaitingBackColor2 = WaitingBackColor;
        public readonly static Color WaitingForeColor = Color.FromArgb(0, 0, 0);

        public readonly static Color RunningBarColor = Color.OrangeRed;
        public readonly static Color RunningBackColor = Color.FromArgb(255, 214, 193);
        public readonly static Color RunningBackColor2 = RunningBackColor;
        public readonly static Color RunningForeColor = Color.FromArgb(0, 0, 0);

        public readonly static Color StoppedBarColor = Color.Brown;
        public readonly static Color StoppedBackColor = Color.FromArgb(0xe6, 0xcc, 0xcc);
        public readonly static Color StoppedBackColor2 = StoppedBackColor;
        public readonly static Color StoppedForeColor = Color.FromArgb(0, 0, 0);

        public readonly static Color SuccessBarColor = Color.Green;
        public readonly static Color SuccessBackColor = Color.FromArgb(0xd9, 0xff, 0xd9);
        public readonly static Color SuccessBackColor2 = SuccessBackColor;
        public readonly static Color SuccessForeColor = Color.FromArgb(0, 0, 0);

        public readonly static Color HasErrorsBarColor = Color.Red;
        public readonly static Color HasErrorsBackColor = Color.FromArgb(255, 222, 222);
        public readonly static Color HasErrorsBackColor2 = HasErrorsBackColor;
        public readonly static Color HasErrorsForeColor = Color.FromArgb(0, 0, 0);
        #endregion

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
        static extern IntPtr OpenFileMapping(int dwDesiredAccess, [MarshalAs(UnmanagedType.Bool)] bool bInheritHandle, string lpName);
        const int SW_RESTORE = 9;
        const int SW_SHOW = 5;
        /// <summary>
        /// Page protection values for CreateFileMapping; ReadWrite is what PublishWindowHandle
        /// uses.
        /// </summary>
        enum MmfAccess
        {
            ReadOnly = 0x0002,
            ReadWrite = 0x0004
        }
        [DllImport("Kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
        static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        [DllImport("Kernel32.dll")]
        static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
        const int FILE_MAP_WRITE = 0x0002;
        const int FILE_MAP_READ = 0x0004;
        /// <summary>
        /// The Local prefix puts the name in the session namespace, so only copies in the same
        /// session find the published handle.
        /// </summary>
        const string MMF_NAME = "Local\\TestSchedulerMMF__";

        [DllImport("Kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
        static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
        static extern bool CloseHandle(uint hHandle);


        public TestSchedulerForm tsForm = null;
        /// <summary>
        /// The test currently running, or null; guarded by mutex together with waitingQueue.
        /// </summary>
        public IxTestScheduling runningTest = null;
        public ArrayList waitingQueue = null;
        public Mutex mutex = null;

        /// <summary>
        /// Cleared by either validation handler during Load and read by Load once the document is
        /// parsed.
        /// </summary>
        internal bool xmlIsValid;

        TestSchedulerEngine(TestSchedulerForm form)
        {
            tsForm = form;
            xmlIsValid = true;
            runningTest = null;
            waitingQueue = new ArrayList();
            mutex = new Mutex();
        }

        /// <summary>
        /// Builds the engine together with a new main form on the first call; Main calls it on its
        /// STA thread.
        /// </summary>
        public static TestSchedulerEngine GetInstance()
        {
            if (instance != null)
            {
                return instance;
            }

            instance = new TestSchedulerEngine(new TestSchedulerForm());

            return instance;
        }

        /// <summary>
        /// On a system clock change, every scheduling appointment recomputes its schedule under the
        /// mutex; appointments of other types fail the as-cast and are skipped.
        /// </summary>
        public static void HandleSysTimeChanged(object o, EventArgs args)
        {
            GetInstance().mutex.WaitOne();

            AppointmentsCollection appointments = GetInstance().tsForm.calendarInfo.Appointments;
            for (int i = 0; i < appointments.Count; ++i)
            {
                TestSchedulingAppt tsAppt = appointments[i] as TestSchedulingAppt;
                if (tsAppt != null)
                {
                    tsAppt.testScheduling.Schedule();
                }

            }

            GetInstance().mutex.ReleaseMutex();
        }

        [STAThread]
        static void Main()
        {
            bool firstInstance = false;
            // The named mutex is requested already owned; firstInstance is true only when this
            // call created it, so copies of the same assembly share it by name.
            Mutex m = new Mutex(true, Assembly.GetExecutingAssembly().GetName().Name + "IxTestScheduler__", out firstInstance);
            // Registered before the instance check, so it is attached in a later copy too.
            SystemEvents.TimeChanged += new EventHandler(HandleSysTimeChanged);

            if (firstInstance)
            {
                //To initialize the main form, which will be shown
                TestSchedulerEngine.GetInstance();
                // Load runs before the message loop so saved appointments are in the calendar when
                // the form first shows.
                instance.Load();
                System.Windows.Forms.Application.Run(instance.tsForm);

                // The mutex is released only after the form's message loop ends.
                m.ReleaseMutex();
            }
            else
            {
                //Read shared memory to get window handle of first instance and bring it to foreground
                IntPtr mmfRead = OpenFileMapping(FILE_MAP_READ, false, MMF_NAME);
                // The mapping exists only once the first copy has called PublishWindowHandle; a
                // copy started before that throws here.
                if (mmfRead == IntPtr.Zero)
                    throw new Exception("Opening the Shared Memory for Read failed.");

                const uint INT_SIZE = 8; //MMF will hold an IntPtr value (4 bytes on a 32-bit OS)
                IntPtr mappedAddress = MapViewOfFile(mmfRead, FILE_MAP_READ, 0, 0, INT_SIZE);
                if (mappedAddress == IntPtr.Zero)
                    throw new Exception("Creating a view of Shared Memory failed.");

                // ReadIntPtr reads a pointer-sized value, which fits within the 8 bytes mapped on
                // both 32 and 64-bit systems.
                IntPtr handle = System.Runtime.InteropServices.Marshal.ReadIntPtr(mappedAddress);
                // A zero value means the first copy has not yet written its handle.
                if (handle == IntPtr.Zero)
                    throw new Exception("Reading from the specified address in  Shared Memory failed.");

                UnmapViewOfFile(mappedAddress);
                CloseHandle((uint)mmfRead);

                // make sure it is not minimized
                if (IsIconic(handle)) 
                {
                    ShowWindowAsync(handle, SW_SHOW);
                    ShowWindowAsync(handle, SW_RESTORE);
                }
                // bring to foreground
                SetForegroundWindow(handle);
            }
        }

        /// This method is called by the first instance to share the handle for the main form, 
        /// so other instances can bring it to foreground.
        public void PublishWindowHandle(IntPtr hWnd)
        {
            const uint INT_SIZE = 8;
            // An invalid file handle (-1) backs the mapping with the paging file instead of a
            // disk file; the mapping name must match MMF_NAME used by later copies.
            IntPtr mmf = CreateFileMapping(new IntPtr(-1), IntPtr.Zero, (uint)MmfAccess.ReadWrite, 0, INT_SIZE, MMF_NAME);
            if (mmf == IntPtr.Zero)
                throw new Exception("Creating the Shared Memory failed.");
            
            IntPtr mappedAddress = MapViewOfFile(mmf, FILE_MAP_WRITE, 0, 0, INT_SIZE);
            if (mappedAddress == IntPtr.Zero)
                throw new Exception("Creating a view of Shared Memory failed.");

            // Written as a pointer-sized value, matching the ReadIntPtr in Main of later copies.
            System.Runtime.InteropServices.Marshal.WriteIntPtr(mappedAddress, hWnd);

            UnmapViewOfFile(mappedAddress);
            CloseHandle((uint)mappedAddress);
        }

        /// <summary>
        /// Overwrites the file: an existing one is truncated, otherwise it is created.
        /// </summary>
        public void Save()
        {
            FileStream f = null;
            if (File.Exists(xmlFileName))
            {
                f = new FileStream(xmlFileName, FileMode.Truncate, FileAccess.Write);
            }
            else
            {
                f = new FileStream(xmlFileName, FileMode.Create, FileAccess.Write);
            }

            XmlTextWriter writer = new XmlTextWriter( f, new UTF8Encoding() );
            writer.Formatting = Formatting.Indented;

            writer.WriteStartDocument();
            writer.WriteStartElement(XmlTestScheduler);
            // The root carries namespace and schemaLocation attributes naming the schema file, so
            // the saved file matches the schema Load validates against.
            writer.WriteAttributeString("xmlns", "http://testscheduler.example");
            writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            writer.WriteAttributeString("xsi", "schemaLocation", null, "http://testscheduler.example TestScheduler.xsd");

            writer.WriteAttributeString(XmlVersion, version);

            writer.WriteStartElement(XmlSchedulings);

            // Schedulings are written in calendar order; appointments that are not
            // TestSchedulingAppt are skipped.
            for (int i = 0; i < this.tsForm.calendarInfo.Appointments.Count; ++i)
            {
                TestSchedulingAppt tsAppt = this.tsForm.calendarInfo.Appointments[i] as TestSchedulingAppt;
                if ( tsAppt != null)
                {
                    //save this test scheduling info to xml
                    tsAppt.testScheduling.SaveToXml(writer);
                }

            }

            writer.WriteEndElement();

            writer.WriteEndElement();
            
            writer.Flush();
            // Closing the writer also closes the FileStream it wraps.
            writer.Close();
        }

        public void Load()
        {
            xmlIsValid = true;
            // A missing file leaves the calendar empty and xmlIsValid true.
            if (!File.Exists(xmlFileName))
                return;

            XmlDocument doc = new XmlDocument();

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // The schema comes from an embedded resource named after this class's namespace;
            // errors in the schema itself also clear xmlIsValid.
            Stream myStream = myAssembly.GetManifestResourceStream (this.GetType().Namespace+"."+"TestScheduler.xsd");
            XmlSchema xsd = XmlSchema.Read(myStream, new ValidationEventHandler(SchemaValidationEventHandler ));

            XmlTextReader xtr1 = new XmlTextReader(xmlFileName);
            XmlValidatingReader reader = new XmlValidatingReader( xtr1 );
            reader.ValidationType = ValidationType.Schema ;
            // The reader keeps its resolver: it fetches a schemaLocation only for a namespace it has
            // no schema for, so the embedded schema added below is the only one used (with a null
            // resolver the reader would not use the added schema either).

            reader.Schemas.Add( xsd );
            // With a handler attached, validation errors do not throw; they only clear xmlIsValid,
            // so parsing goes on and the result is judged afterwards.
            reader.ValidationEventHandler += new ValidationEventHandler( XmlValidationHandler );
            try
            {
                doc.Load(reader);

                // get the root element
                XmlElement root = doc.DocumentElement;
                string version = root.GetAttribute(XmlVersion);

                // get schedulings
                XmlNode schedulings = root.FirstChild;
                foreach (XmlNode scheduling in schedulings.ChildNodes)
                {
                    // Each child element becomes a scheduling whose appointment is added to the
                    // calendar.
                    IxTestScheduling testScheduling = new IxTestScheduling(scheduling);
                    tsForm.calendarInfo.Appointments.Add(testScheduling.tsAppointment);
                }
                
                // Checked after all appointments were added, so an invalid file ends with a
                // message and an empty calendar, the same as the exception path.
                if (!xmlIsValid)
                {
                    System.Windows.Forms.MessageBox.Show("Error reading scheduling file...");
                    tsForm.calendarInfo.Appointments.Clear();
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error reading scheduling file...");
                tsForm.calendarInfo.Appointments.Clear();
            }
            finally
            {
                // The validating reader is closed before the text reader it wraps.
                reader.Close();
                xtr1.Close();
            }

            
        }

        void XmlValidationHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            xmlIsValid = false;
        }
        private void SchemaValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            xmlIsValid = false;
        }


        /// <summary>
        /// Handles three cases under the mutex: the running test, a queued test, or one that is
        /// neither.
        /// </summary>
        public void DeleteTestScheduling(IxTestScheduling testScheduling)
        {
            mutex.WaitOne();

            System.Windows.Forms.DialogResult res = System.Windows.Forms.DialogResult.Yes;

            // Only recurring schedulings ask for confirmation; answering No releases the mutex and
            // changes nothing.
            if (testScheduling.RecurrencePattern != RecurrencePattern.OneTimeOnly)
            {
                res = System.Windows.Forms.MessageBox.Show( 
                    instance.tsForm, 
                    "This schedule is using a recurrence pattern. \n Are you sure you want to delete all the occurrences for this schedule?"
                    , "Delete Schedule ...", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question );

                if (res != System.Windows.Forms.DialogResult.Yes)
                {
                    mutex.ReleaseMutex();
                    return;
                }
            }

            // For the running test only flags are set and any external process is killed; the
            // appointment stays in the calendar here.
            if (runningTest == testScheduling)
            {
                if (runningTest.externalApp != null)
                {
                    // The flag is set before Kill, so it is already true when the process exits.
                    runningTest.deleteRequested = true;
                    runningTest.externalApp.Kill();
                }
                testScheduling.deleteRequested = true;
                testScheduling.stopRequested = true;
                mutex.ReleaseMutex();
            }
            else
            {
                int index = waitingQueue.IndexOf(testScheduling);
                // Neither running nor queued: the appointment is removed right away.
                if (index == -1)
                {
                    mutex.ReleaseMutex();
                    tsForm.calendarInfo.Appointments.Remove(testScheduling.tsAppointment);
                }
                else
                {
                    // A queued test is taken out of the queue, removed from the calendar, then
                    // given both flags before its wait handle is set, so whatever waits on it is
                    // released with the flags already true.
                    waitingQueue.RemoveAt(index);
                    mutex.ReleaseMutex();
                    tsForm.calendarInfo.Appointments.Remove(testScheduling.tsAppointment);
                    testScheduling.deleteRequested = true;
                    testScheduling.stopRequested = true;
                    testScheduling.waitRunningTestToStop.Set();
                }
            }
        }


        public void BeforeExiting()
        {
            mutex.WaitOne();

            // Queued tests get stopRequested and their wait handle set, but not deleteRequested,
            // so their appointments stay and are saved.
            for (int i = 0; i < waitingQueue.Count; ++i)
            {
                IxTestScheduling testScheduling = (IxTestScheduling)waitingQueue[i];
                testScheduling.stopRequested = true;
                testScheduling.waitRunningTestToStop.Set();
            }
            waitingQueue.Clear();

            // A running test with an external process is killed; otherwise it is only asked to
            // stop through stopRequested.
            if (runningTest != null)
            {
                if (runningTest.externalApp != null)
                {
                    runningTest.externalApp.Kill();
                }
                else
                {
                    runningTest.stopRequested = true;
                }
            }

            // Released before the wait loop, so the lock is not held while waiting.
            mutex.ReleaseMutex();

            //wait running test to stop
            while (runningTest != null)
            {
                System.Threading.Thread.Sleep(10);
            }

            // Saving comes after the running test has stopped, so the file reflects the stopped
            // state.
            Save();

            // Disposing the notify icon removes it from the notification area before the process
            // ends.
            if (tsForm.notifyIcon != null)
                tsForm.notifyIcon.Dispose();
        }
    }
}
