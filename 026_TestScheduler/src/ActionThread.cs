/*
 * Runs a scheduled test so that only one test runs at a time across the engine. The test comes
 * from State. Action either starts it at once or queues it behind the running test and blocks
 * until it is handed the slot. Engine fields runningTest and waitingQueue are read and changed
 * only while the engine mutex is held. After a run, the finishing thread either clears runningTest
 * or hands the slot to the head of the queue in arrival order.
 */
namespace TestScheduler
{
    using System;

    public class ActionThread
    {
        public object State
        {
            get { return state;  }
            set { state = value;  }
        }

        public ActionThread(object newState)
        {
            State = newState;
        }

        /// <summary>
        /// State must hold an IxTestScheduling, or the cast throws. When TimerOutOfRange is true,
        /// the test is only rescheduled and never run.
        /// </summary>
        public void Action()
        {
           IxTestScheduling ts = (IxTestScheduling)State;
           if (ts.TimerOutOfRange == true)
           {
                ts.Schedule();
                return;
           }

           
           // Both flags are reset before the test can be queued, so only stop or delete requests
           // made while it waits are seen after it wakes.
           ts.deleteRequested = false;
           ts.stopRequested = false;

           TestSchedulerEngine.GetInstance().mutex.WaitOne();
           if (TestSchedulerEngine.GetInstance().runningTest == null)
           {
               TestSchedulerEngine.GetInstance().runningTest = ts;
               // Make sure the waiting queue is clear
               TestSchedulerEngine.GetInstance().waitingQueue.Clear();
               // The mutex is released before the run so other tests can join the queue while this
               // one executes.
               TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
        
               IxChariotInterfacer.RunTestAndArmNext(ts);

               TestSchedulerEngine.GetInstance().mutex.WaitOne();
               if (TestSchedulerEngine.GetInstance().waitingQueue.Count == 0)
               {
                   TestSchedulerEngine.GetInstance().runningTest = null;
                   TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
                   
                   return;
               }
               else
               {
                   // runningTest is left non-null during the handoff, so new arrivals keep queuing
                   // until the woken thread sets itself as runningTest.
                   IxTestScheduling nts = (IxTestScheduling)TestSchedulerEngine.GetInstance().waitingQueue[0];
                   TestSchedulerEngine.GetInstance().waitingQueue.RemoveAt(0);
                   nts.waitRunningTestToStop.Set();
                   TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
                   return;   
               }
           }
           else
           {
               ts.ReportMessageAndDrawState(203, "WAITING");

               TestSchedulerEngine.GetInstance().waitingQueue.Add(ts);
               TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
               
               // Waits with no timeout; the event also wakes the thread when a stop was requested,
               // which the flags below tell apart.
               ts.waitRunningTestToStop.WaitOne();
               TimeSpan period;
               if (ts.stopRequested == true)
               {
                   if (ts.deleteRequested == true)
                   {
                       // A deleted test leaves without running or rearming its timer.
                       ts = null;
                       return;
                   }
                   else 
                   {
                       ts.stopRequested = false;
                       ts.deleteRequested = false;
                       ts.ReportMessageAndDrawState(205, "The test was forced to stop...");
                       // After a forced stop the test is not run; it is rearmed for its next
                       // trigger, or unscheduled when no trigger remains.
                       period = ts.GetTriggerPeriod(DateTime.Now);
                       if (period == IxTestScheduling.NEVER_PERIOD)
                       {
                           ts.Unschedule();
                           return;
                       }
                       else
                       {
                           ts.timer.Change(period, IxTestScheduling.NEVER_PERIOD);
                           return;
                       }
                   }
               }
               else
               {
                   TestSchedulerEngine.GetInstance().mutex.WaitOne();
                   TestSchedulerEngine.GetInstance().runningTest = ts;
                   TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
                   
                   IxChariotInterfacer.RunTestAndArmNext(ts);
                   TestSchedulerEngine.GetInstance().mutex.WaitOne();
                    if (TestSchedulerEngine.GetInstance().waitingQueue.Count == 0)
                    {
                        TestSchedulerEngine.GetInstance().runningTest = null;
                        TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
                        return;
                    }
                    else
                    {
                        IxTestScheduling nts = (IxTestScheduling)TestSchedulerEngine.GetInstance().waitingQueue[0];
                        TestSchedulerEngine.GetInstance().waitingQueue.RemoveAt(0);
                        nts.waitRunningTestToStop.Set();
                        TestSchedulerEngine.GetInstance().mutex.ReleaseMutex();
                        return;   
                    }
               }
           }           
        }

        private object state;
    }
}
