/*
 * NUnit tests drive the engine singleton and its scheduling objects directly, with no window
 * shown. They check save and reload of appointments, next-run periods, timer re-arming, completed
 * and failed runs with their follow-up scripts, and a second run queued behind a running one. Each
 * test runs inside its own temporary directory, which SetUp makes the working directory. SetUp
 * also clears the singleton's appointment list so tests don't see each other's schedulings.
 * Scripts from WriteApp echo their arguments into a file so a test can check what a run passed to
 * them; they rely on /bin/sh and chmod.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace TestScheduler.ut
{
    /// <summary>
    /// The scheduler's jobs without its window: the scheduling file, the next-run rules, runs and
    /// the waiting queue through the test engine API (the stand-in stubs/ChrApi, libChrApi.so
    /// beside the program).
    /// </summary>
    [TestFixture]
    public class TestFixture_TestScheduler
    {
        /// <summary>
        /// Per-test temporary directory, which is the working directory while the test runs.
        /// </summary>
        string dir;
        /// <summary>
        /// Working directory from before SetUp, put back by TearDown.
        /// </summary>
        string savedDir;

        [SetUp]
        public void SetUp()
        {
            // A GUID in the name keeps separate runs from sharing a directory.
            dir = Path.Combine(Path.GetTempPath(), "ts_ut_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            savedDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            // The engine is a singleton shared by every test, so appointments left by an earlier
            // test are removed here.
            TestSchedulerEngine.GetInstance().tsForm.calendarInfo.Appointments.Clear();
        }

        [TearDown]
        public void TearDown()
        {
            // Restored before the delete so the directory is no longer the working directory when
            // it and its contents are removed.
            Environment.CurrentDirectory = savedDir;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A one-off scheduling with a 30-second duration, described by the test file's name
        /// without its extension; tests set recurrence and end rules on the result.
        /// </summary>
        static IxTestScheduling NewScheduling(string testFile, DateTime start)
        {
            IxTestScheduling ts = new IxTestScheduling();
            ts.TestFileName = testFile;
            ts.Description = Path.GetFileNameWithoutExtension(testFile);
            ts.StartDateTime = start;
            ts.Duration = new TimeSpan(0, 0, 30);
            return ts;
        }

        /// <summary>
        /// A script that writes its arguments to the given file.
        /// </summary>
        string WriteApp(string name, string outFile)
        {
            string path = Path.Combine(dir, name);
            // echo ends its output with a newline, which is why tests expect their argument
            // followed by \n in the output file.
            File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > " + outFile + "\n");
            // Waited for so the script is executable before any test starts it.
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        [Test]
        public void SaveAndLoadKeepSchedulings()
        {
            TestSchedulerEngine engine = TestSchedulerEngine.GetInstance();
            DateTime start = new DateTime(2020, 3, 2, 9, 0, 0);
            IxTestScheduling daily = NewScheduling("/tmp/daily.tst", start);
            daily.RecurrencePattern = RecurrencePattern.Daily;
            daily.DaysInterval = 2;
            daily.EndOfRecurrence = EndOfRecurrence.EndAfterFixedCompletions;
            daily.NoCompletionsToEnd = 3;
            daily.CopyTestFileDir = "/tmp/copies";
            daily.successAppPath = "/bin/true";
            daily.successAppArgs = "";
            // Gives the scheduling one message with code 206 so the reload can be checked to keep
            // messages.
            daily.ReportMessageAndDrawState(206, TestSchedulerEngine.SUCCESS);
            IxTestScheduling weekly = NewScheduling("/tmp/weekly.tst", start);
            weekly.RecurrencePattern = RecurrencePattern.Weekly;
            weekly.OccurWednesday = true;
            weekly.EndOfRecurrence = EndOfRecurrence.EndOnFixedDate;
            weekly.EndDateTime = new DateTime(2020, 4, 1);
            // Added in this order and read back by position, so Load must keep the order.
            engine.tsForm.calendarInfo.Appointments.Add(daily.tsAppointment);
            engine.tsForm.calendarInfo.Appointments.Add(weekly.tsAppointment);

            engine.Save();
            // Cleared between Save and Load so the asserted appointments can only come from what
            // was saved.
            engine.tsForm.calendarInfo.Appointments.Clear();
            engine.Load();

            Assert.AreEqual(2, engine.tsForm.calendarInfo.Appointments.Count);
            IxTestScheduling d = ((TestSchedulingAppt)engine.tsForm.calendarInfo.Appointments[0]).testScheduling;
            Assert.AreEqual("/tmp/daily.tst", d.TestFileName);
            Assert.AreEqual(start, d.StartDateTime);
            Assert.AreEqual(new TimeSpan(0, 0, 30), d.Duration);
            Assert.AreEqual(RecurrencePattern.Daily, d.RecurrencePattern);
            Assert.AreEqual(2, d.DaysInterval);
            Assert.AreEqual(3, d.NoCompletionsToEnd);
            Assert.AreEqual("/tmp/copies", d.CopyTestFileDir);
            Assert.AreEqual("/bin/true", d.successAppPath);
            Assert.AreEqual(1, d.messages.Count);
            Assert.AreEqual(206, ((MessageReport)d.messages[0]).Code);
            IxTestScheduling w = ((TestSchedulingAppt)engine.tsForm.calendarInfo.Appointments[1]).testScheduling;
            Assert.AreEqual(RecurrencePattern.Weekly, w.RecurrencePattern);
            Assert.IsTrue(w.OccurWednesday);
            // A day that was never set must stay unset after reload.
            Assert.IsFalse(w.OccurMonday);
            Assert.AreEqual(EndOfRecurrence.EndOnFixedDate, w.EndOfRecurrence);
            Assert.AreEqual(new DateTime(2020, 4, 1), w.EndDateTime);
        }

        [Test]
        public void SaveAndLoadKeepADurationOfADayOrMore()
        {
            TestSchedulerEngine engine = TestSchedulerEngine.GetInstance();
            IxTestScheduling ts = NewScheduling("/tmp/long.tst", new DateTime(2020, 3, 2, 9, 0, 0));
            // 26 hours is one day and two hours, so this checks that the day part survives.
            ts.Duration = new TimeSpan(26, 0, 30);
            engine.tsForm.calendarInfo.Appointments.Add(ts.tsAppointment);

            engine.Save();
            engine.tsForm.calendarInfo.Appointments.Clear();
            engine.Load();

            Assert.AreEqual(new TimeSpan(26, 0, 30), ((TestSchedulingAppt)engine.tsForm.calendarInfo.Appointments[0]).testScheduling.Duration);
        }

        [Test]
        public void TriggerPeriodFollowsRecurrenceRules()
        {
            // Monday 09:00, every 3 days: from Thursday 10:00 the next run is start + 6 days, from
            // Wednesday 08:00 start + 3 days.
            DateTime start = new DateTime(2020, 3, 2, 9, 0, 0);
            IxTestScheduling daily = NewScheduling("/tmp/a.tst", start);
            daily.RecurrencePattern = RecurrencePattern.Daily;
            daily.DaysInterval = 3;
            daily.EndOfRecurrence = EndOfRecurrence.RecurrenceDoesntEnd;
            // From start+3d+1h the next run is start+6d, a period of 71 hours; from start+2d-1h it
            // is start+3d, a period of 25 hours.
            Assert.AreEqual(start.AddDays(6) - start.AddDays(3).AddHours(1), daily.GetTriggerPeriod(start.AddDays(3).AddHours(1)));
            Assert.AreEqual(start.AddDays(3) - start.AddDays(2).AddHours(-1), daily.GetTriggerPeriod(start.AddDays(2).AddHours(-1)));

            daily.EndOfRecurrence = EndOfRecurrence.EndAfterFixedCompletions;
            daily.NoCompletionsToEnd = 3;
            // Completions already equal the limit, so no run remains.
            daily.noCompletions = 3;
            Assert.AreEqual(IxTestScheduling.NEVER_PERIOD, daily.GetTriggerPeriod(start.AddDays(1)));

            // Every second week on Monday and Friday: from Saturday after the start the next run is
            // Monday two weeks after the start.
            IxTestScheduling weekly = NewScheduling("/tmp/b.tst", start);
            weekly.RecurrencePattern = RecurrencePattern.Weekly;
            weekly.WeeksInterval = 2;
            weekly.OccurMonday = true;
            weekly.OccurFriday = true;
            weekly.EndOfRecurrence = EndOfRecurrence.EndOnFixedDate;
            weekly.EndDateTime = start.AddDays(30);
            DateTime saturday = start.AddDays(5);
            // Saturday is start+5d, and the next run, the Monday two weeks after the start, is 9
            // days away.
            Assert.AreEqual(start.AddDays(14) - saturday, weekly.GetTriggerPeriod(saturday));
            // From start+29d the next Friday run would be start+32d, past the end at start+30d.
            Assert.AreEqual(IxTestScheduling.NEVER_PERIOD, weekly.GetTriggerPeriod(start.AddDays(29)));

            IxTestScheduling once = NewScheduling("/tmp/c.tst", start);
            // With no recurrence set, a time after the start has no next run.
            Assert.AreEqual(IxTestScheduling.NEVER_PERIOD, once.GetTriggerPeriod(start.AddSeconds(1)));
        }

        [Test]
        public void WeeklyWithNoDaySelectedRunsOnMonday()
        {
            // Monday is the day the calendar shows for it: from the Saturday after a Monday start,
            // the next run is the next Monday.
            DateTime start = new DateTime(2020, 3, 2, 9, 0, 0);
            IxTestScheduling weekly = NewScheduling("/tmp/b.tst", start);
            weekly.RecurrencePattern = RecurrencePattern.Weekly;
            weekly.EndOfRecurrence = EndOfRecurrence.RecurrenceDoesntEnd;
            DateTime saturday = start.AddDays(5);
            // The next Monday is start+7d, two days after that Saturday.
            Assert.AreEqual(start.AddDays(7) - saturday, weekly.GetTriggerPeriod(saturday));
        }

        [Test]
        public void EarlyWakeUpOfALaterTestOnlyRearmsIt()
        {
            // A start beyond the timer's range wakes the timer early; the test must not run then.
            string testFile = Path.Combine(dir, "later.tst");
            File.WriteAllText(testFile, "duration=1\n");
            // Sixty days ahead is far enough that Schedule sets TimerOutOfRange, as the assert
            // checks.
            IxTestScheduling ts = NewScheduling(testFile, DateTime.Now.AddDays(60));
            ts.Schedule();
            Assert.IsTrue(ts.TimerOutOfRange);

            // Called directly to act as the timer's early wake-up.
            new ActionThread(ts).Action();

            // No message means no run started; the timer is expected to be armed again.
            Assert.AreEqual(0, ts.messages.Count);
            Assert.IsNotNull(ts.timer);
            // Unscheduled so the re-armed timer does not outlive the test.
            ts.Unschedule();
        }

        [Test]
        public void RunSavesResultsAndStartsSuccessApp()
        {
            string testFile = Path.Combine(dir, "run.tst");
            File.WriteAllText(testFile, "duration=1\n");
            string copies = Directory.CreateDirectory(Path.Combine(dir, "copies")).FullName;
            // A start one minute in the past makes the scheduling due at once.
            IxTestScheduling ts = NewScheduling(testFile, DateTime.Now.AddMinutes(-1));
            ts.CopyTestFileDir = copies;
            ts.successAppPath = WriteApp("success.sh", Path.Combine(dir, "success.out"));
            ts.successAppArgs = "passed";
            // Waiting for the success script means its output file exists by the time it is read
            // below.
            ts.waitSuccessApp = true;

            IxChariotInterfacer.RunTestAndArmNext(ts);

            Assert.AreEqual(206, ((MessageReport)ts.messages[ts.messages.Count - 1]).Code);
            // Exactly one copy, named after the test file plus an underscore, is expected for a
            // single run.
            string[] saved = Directory.GetFiles(copies, "run_*.tst");
            Assert.AreEqual(1, saved.Length);
            StringAssert.Contains("result.how_ended=normal", File.ReadAllText(saved[0]));
            Assert.AreEqual("passed\n", File.ReadAllText(Path.Combine(dir, "success.out")));
            // One completed run counts as one completion.
            Assert.AreEqual(1, ts.noCompletions);
        }

        [Test]
        public void QueuedTestStartsWhenRunningTestEnds()
        {
            string alphaFile = Path.Combine(dir, "alpha.tst");
            // Alpha's file asks for a longer run than beta's.
            File.WriteAllText(alphaFile, "duration=2\nend=fixed\n");
            string betaFile = Path.Combine(dir, "beta.tst");
            File.WriteAllText(betaFile, "duration=1\n");
            IxTestScheduling alpha = NewScheduling(alphaFile, DateTime.Now.AddMinutes(-1));
            IxTestScheduling beta = NewScheduling(betaFile, DateTime.Now.AddMinutes(-1));
            System.Threading.Thread alphaThread = new System.Threading.Thread(new ActionThread(alpha).Action);
            alphaThread.Start();
            // Polls until alpha has reported its first message, so beta starts only once alpha's
            // run is under way.
            while (alpha.messages.Count == 0)
            {
                System.Threading.Thread.Sleep(50);
            }

            System.Threading.Thread betaThread = new System.Threading.Thread(new ActionThread(beta).Action);
            betaThread.Start();
            // Each thread gets up to ten seconds, so a hang fails the test instead of blocking it.
            Assert.IsTrue(alphaThread.Join(10000) && betaThread.Join(10000));

            // Beta must report exactly these three codes in this order.
            Assert.AreEqual(new int[] { 203, 204, 206 }, Array.ConvertAll(beta.messages.ToArray(), m => ((MessageReport)m).Code));
            MessageReport alphaEnd = (MessageReport)alpha.messages[1];
            Assert.AreEqual(206, alphaEnd.Code);
            // Beta's second message comes no earlier than alpha's final one, showing that beta's
            // run waited for alpha to end.
            Assert.GreaterOrEqual(((MessageReport)beta.messages[1]).ReportTime, alphaEnd.ReportTime);
            // Once both runs end, no test is left marked as running.
            Assert.IsNull(TestSchedulerEngine.GetInstance().runningTest);
        }

        [Test]
        public void MissingTestFileTakesFailurePath()
        {
            // The file is never written, so the run cannot read it.
            IxTestScheduling ts = NewScheduling(Path.Combine(dir, "missing.tst"), DateTime.Now.AddMinutes(-1));
            ts.failureAppPath = WriteApp("failure.sh", Path.Combine(dir, "failure.out"));
            ts.failureAppArgs = "failed";
            ts.waitFailureApp = true;

            IxChariotInterfacer.RunTestAndArmNext(ts);

            MessageReport last = (MessageReport)ts.messages[ts.messages.Count - 1];
            // The failure is reported with the API's no-test-file return code.
            Assert.AreEqual((int)IxChariotTypes.CHR_RETURN_CODES.CHR_NO_TEST_FILE, last.Code);
            StringAssert.Contains("missing.tst could not be read", last.Message);
            // The failure script received the arguments, proving the failure path ran.
            Assert.AreEqual("failed\n", File.ReadAllText(Path.Combine(dir, "failure.out")));
        }
    }
}
