using System;
using System.Text;
using TestScheduler;

namespace TestScheduler
{
	public class IxChariotInterfacer
	{
        private static bool initedAPI = false;

		public IxChariotInterfacer()
        {
        }

        public static string GetErrorDescription(IxChariotTypes.CHR_RETURN_CODES errCode)
        {
            StringBuilder rmsg = new StringBuilder(0x100);
            UInt32 rlen = 0;
            IxChariotTypes.CHR_RETURN_CODES rc = IxChariotTypes.CHR_RETURN_CODES.CHR_RC_BASE;
            // The buffer holds 0x100 = 256 characters, which matches CHR_MAX_RETURN_MSG passed as
            // the maximum length.
            rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_api_get_return_msg(
                (Int32)errCode,
                rmsg,
                (UInt32)IxChariotTypes.STRING_BUFF_MAX_SIZES.CHR_MAX_RETURN_MSG,
                ref rlen);
            if (rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
            {
                return "Unable to get message for return code " + ((Int32)errCode).ToString() + " (" + errCode.ToString() + ")";
            }

            return rmsg.ToString();

        }

        /*
         *  Func: GetTestDurationFromFile
         *
         *  Notes: Loads a test file into a scratch test object and reads how the
         *  test ends and how long it runs. A fixed-duration test gives its duration;
         *  on any engine error the description of the return code is handed back.
         */
        public static bool GetTestDurationFromFile(string testFileName, ref bool isFixedDuration, ref TimeSpan testDuration, ref string errDesc)
        {
            InitializeChariotAPI();

            UInt32 testHandle = 0;
            UInt32 runoptsHandle = 0;
            UInt32 duration = 0;
            IxChariotTypes.CHR_TEST_END testEnd = IxChariotTypes.CHR_TEST_END.WHEN_ALL_COMPLETE;

            IxChariotTypes.CHR_RETURN_CODES rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_new(ref testHandle);
            if (rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
            {
                errDesc = GetErrorDescription(rc);
                return false;
            }

            rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_load(testHandle, testFileName, (UInt32)testFileName.Length);
            if (rc == IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_get_runopts(testHandle, ref runoptsHandle);
            if (rc == IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_runopts_get_test_end(runoptsHandle, ref testEnd);
            if (rc == IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_runopts_get_test_duration(runoptsHandle, ref duration);

            IxChariotAPIWrapper.CHR_test_delete(testHandle);

            if (rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
            {
                errDesc = GetErrorDescription(rc);
                return false;
            }

            isFixedDuration = (testEnd == IxChariotTypes.CHR_TEST_END.AFTER_FIXED_DURATION);
            testDuration = new TimeSpan(0, 0, (int)duration);
            return true;
        }

        /*
         *  Func: InitializeChariotAPI
         * 
         *  Notes: Initializes the IxChariot API.  
         *  
         *  This function calls to the IxChariot engine to initialize the
         *  object.  This must be called before any of the other API functions
         *  can be called.
         *  
         *  NOTE: To handle debug GUI rendering of IxChariot messages, set
         *  the CHR_DETAIL_LEVEL to "all".
         * 
         */
        public static void InitializeChariotAPI()
        {
            // The engine is initialized once per process; every run calls this first, so later
            // calls return at once.
            if (initedAPI)
            {
                return;
            }
            // Set before the attempt, so a failed initialization is never retried; failure ends
            // the process anyway.
            initedAPI = true;

            string message  = string.Empty;
            string title    = string.Empty;
            StringBuilder errorInfo = new StringBuilder((int)IxChariotTypes.STRING_BUFF_MAX_SIZES.CHR_MAX_ERROR_INFO);
            UInt32 errorInfoLength = 0;

            IxChariotTypes.CHR_RETURN_CODES returnCode = IxChariotTypes.CHR_RETURN_CODES.CHR_OK;
            returnCode = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_api_initialize(
                (UInt32)IxChariotTypes.CHR_DETAIL_LEVEL.CHR_DETAIL_LEVEL_ALL,
                errorInfo,
                (UInt32)IxChariotTypes.STRING_BUFF_MAX_SIZES.CHR_MAX_ERROR_INFO,
                ref errorInfoLength );
            // Max out the output
            if ( IxChariotTypes.CHR_RETURN_CODES.CHR_OK == returnCode )
            {
                returnCode = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_use_profile_opts(
                    System.Convert.ToChar(1));
            }  

            //If we failed to initialize the Ix API let the user know, and do the
            //necessary cleanup...
            if (IxChariotTypes.CHR_RETURN_CODES.CHR_OK != returnCode)
            {
                message =
                    "The IxChariot engine failed to initialize and the application can not continue.\n" +
                    "Reinstalling IxChariot may fix this problem...";
                // The engine's error text becomes the dialog title, trimmed of any padding in the
                // fixed-size buffer.
                title = errorInfo.ToString().Trim();

                ErrorDialog errDialog = new ErrorDialog(message, title);
                errDialog.ShowDialog(null);

                // Cleanup the TestScheduler Engine and exit.
                TestSchedulerEngine.GetInstance().BeforeExiting();
                // The process is killed rather than exited normally, so BeforeExiting must come
                // first to persist scheduler state.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /*
         * 
         *  Func: RunTestAndArmNext
         *  
         *  Notes: This is the workhorse function for invoking the
         *  Test runner.  When this function is invoked, the scheduler
         *  starts running the test immediately.  After the scheduler kicks
         *  this function off, it then goes into a monitor function which 
         *  gathers the status of the test to save to the scheduler messages 
         *  and update the UI.
         */
        public static void RunTestAndArmNext(IxTestScheduling testScheduling)
        {
            // Each scheduled run calls this first, so the first run initializes the engine on
            // demand.
            InitializeChariotAPI();

            // Cleared before the run so a stop request from an earlier run cannot end this one at
            // once.
            testScheduling.stopRequested = false;

            IxChariotTypes.CHR_RETURN_CODES rc = IxChariotTypes.CHR_RETURN_CODES.CHR_RC_BASE;
            UInt32 testHandle = 0;
            rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_new(
                ref testHandle );

            //if the test couldn't be created, we cannot run the test...
            if( rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
            {
                testScheduling.ReportMessageAndDrawState((int)rc, "A test object could not be created...");
                testScheduling.LaunchFailureApp();
            }
            else
            {
                // load the test file
                rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_load(
                    testHandle,
                    testScheduling.TestFileName,
                    (UInt32)testScheduling.TestFileName.Length );

                //if the test file couldn't be loaded, we cannot run the test...
                if( rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                {
                    testScheduling.ReportMessageAndDrawState((int)rc, "The IxChariot test file " + testScheduling.TestFileName + " could not be read...");
                    testScheduling.LaunchFailureApp();
                }
                else
                {
                    // Kick off the test
                    if (rc == IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                    {
                        rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_start(testHandle);
                    }

                    // Wait for it to finish
                    if (rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                    {
                        testScheduling.ReportMessageAndDrawState((int)rc, "The IxChariot test could not be started...");
                        testScheduling.LaunchFailureApp();
                    }
                    else
                    {
                        Char howEnded;
                        // Codes 204 to 207 are this scheduler's own status values, kept above the
                        // engine return codes so they stay distinct in the message log.
                        testScheduling.ReportMessageAndDrawState(204, "STARTED");

                        while(true)
                        {
                            if(testScheduling.stopRequested)
                            {
                                // The description is restored after the stop completes, so
                                // "Stopping..." is shown only while the engine winds down.
                                String tempDescription = testScheduling.Description;
                                testScheduling.Description = "Stopping...";
                                rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_stop(testHandle);
                                if (rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                                {
                                    // A failed stop is followed by one abandon call, whose result
                                    // is ignored.
                                    IxChariotAPIWrapper.CHR_test_abandon(testHandle);
                                }
                                // Loop until we really stop or we timeout
                                while (true)
                                {
                                    howEnded = '\0';
                                    rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_get_how_ended(
                                        testHandle,
                                        ref howEnded);
                                    if (rc == IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        System.Threading.Thread.Sleep(500);
                                    }
                                }
                                testScheduling.ReportMessageAndDrawState(205,
                                    "The test was forced to stop...");
                                testScheduling.Description = tempDescription;
                                break; // Halt if thats what we said to do
                            } //if(testScheduling.stopRequested)
                            else
                            {
                                howEnded = '\0';
                                rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_get_how_ended(
                                    testHandle,
                                    ref howEnded);
                                if (rc == IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                                {
                                    switch((IxChariotTypes.CHR_TEST_HOW_ENDED)howEnded)
									{
                                        case IxChariotTypes.CHR_TEST_HOW_ENDED.CHR_TEST_HOW_ENDED_NORMAL:
                                            testScheduling.ReportMessageAndDrawState(206,
                                                "The test ran successfully");
                                            //If we need additional copies of the test, we save those out here...
                                            if (testScheduling.IsTestCopied)
                                            {
                                                String copyFileName = System.IO.Path.GetFileNameWithoutExtension(testScheduling.TestFileName);
                                                DateTime now = System.DateTime.Now;

                                                // Fields are not zero-padded, so a run at 9:05:07 on
                                                // 3 April 2024 produces "name_4_3_2024_9_5_7.tst";
                                                // two saves in the same second get the same name.
                                                copyFileName += "_" + now.Month + "_" + now.Day + "_" + now.Year;
                                                copyFileName += "_" + now.Hour + "_" + now.Minute + "_" + now.Second;
                                                copyFileName += ".tst";

                                                String newPathName = System.IO.Path.Combine(testScheduling.CopyTestFileDir, copyFileName);

                                                rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_set_filename(
                                                    testHandle,
                                                    newPathName,
                                                    (UInt32)(newPathName.Length));

                                                //If we cannot set the file name, there is a bug, an abort is needed
                                                if (rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                                                {
                                                    testScheduling.ReportMessageAndDrawState((int)rc, "The '" + newPathName + "' filename cannot be set for the IxChariot test ...");
                                                    testScheduling.LaunchFailureApp();
                                                    // This break leaves the switch only; the break after
                                                    // the switch then ends the polling loop, and the
                                                    // save is skipped.
                                                    break; //exit the While(true)...
                                                }
                                            }

                                            //Save the file...
                                            rc = (IxChariotTypes.CHR_RETURN_CODES)IxChariotAPIWrapper.CHR_test_save(testHandle);
                                            //If we cannot save the file, report a failure...
                                            if (rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                                            {
                                                testScheduling.ReportMessageAndDrawState((int)rc,
                                                    "The test results could not be saved...");
                                                testScheduling.LaunchFailureApp();
                                                break; //exit the While(TRUE)...
                                            }

                                            //If we got here, then all seems to have completed normally...
                                            testScheduling.LaunchSuccessApp();
                                            break;
                                        case IxChariotTypes.CHR_TEST_HOW_ENDED.CHR_TEST_HOW_ENDED_ERROR:
                                            testScheduling.ReportMessageAndDrawState(207,
                                                "The IxChariot test encountered an error...");
                                            testScheduling.LaunchFailureApp();
                                            break;
                                        case IxChariotTypes.CHR_TEST_HOW_ENDED.CHR_TEST_HOW_ENDED_USER_STOPPED:
                                            testScheduling.ReportMessageAndDrawState(205,
                                                "The test was forced to stop...");
                                            break;
                                        default:
                                            // An unrecognized end code means the test has not
                                            // finished; continue skips the sleep below and polls
                                            // again at once.
                                            continue;
                                    } //switch(howEnded)
                                    // Reached only after a recognized end state; the default case
                                    // continues instead, so the outer loop keeps polling until one
                                    // arrives.
                                    break; //always make sure we halt after the test ended...
                                } //if(rc == IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                            } //else
                            System.Threading.Thread.Sleep(1000);
                        } //while(true)
                    } //else...from: if( rc != IxChariotTypes.CHR_RETURN_CODES.CHR_OK)
                }

                // Reached on every path after the test object was created, so the handle is
                // released whether the run succeeded, failed or was stopped.
                IxChariotAPIWrapper.CHR_test_delete(testHandle);

                //If needbe, clean the Test, we are done...
                if (testScheduling.deleteRequested)
                {
                    // A deleted schedule returns before the completion count and timer are
                    // updated, so it is never re-armed.
                    TestSchedulerEngine.GetInstance().tsForm.calendarInfo.Appointments.Remove(testScheduling.tsAppointment);
                    return;
                }
            }

            // Counts every attempt, including failures to create, load or start the test, before
            // computing the next trigger.
            testScheduling.noCompletions++;
            TimeSpan trigger = testScheduling.GetTriggerPeriod(System.DateTime.Now);
            if (trigger == IxTestScheduling.NEVER_PERIOD)
            {
                testScheduling.Unschedule();
            }
            else
            {
                // The period is NEVER_PERIOD so the timer fires once; each run re-arms the next
                // one itself.
                testScheduling.timer.Change(
                    trigger,
                    IxTestScheduling.NEVER_PERIOD);
            }
        
        }
	}
}
