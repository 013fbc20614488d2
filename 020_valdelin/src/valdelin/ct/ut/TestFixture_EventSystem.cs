/*
 * Tests the event notifier bound to the current thread. With nothing registered, each doOneEvent
 * call reports zero events. With a timer handler registered, each call is expected to report one.
 * The handler subclass records its creation time and the time its callback ran, and both are
 * logged before and after the call.
 */
using System;

using NUnit.Framework;

using valdelin.ct;
using valdelin.ct.EventSystem;

namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_EventSystem
	{

    /// <summary>
    /// m_EventTime keeps default(DateTime) until processTimerEvent runs, so the logs show whether
    /// the callback fired.
    /// </summary>
    public class myTimerHandler : EventSystem.TimerHandler
    {
      public DateTime  m_EventTime;
      public DateTime  m_CreateTime;

      public myTimerHandler(Notifier i_notifier, int i_milliseconds)
      : base(i_notifier,i_milliseconds)
      {
        m_CreateTime = DateTime.Now;
      }

      public override void processTimerEvent()
      {
        m_EventTime = DateTime.Now;
      }
    }

    [NUnit.Framework.Test()]
    public void Test_BasicNotifierCreate()
    {
      Notifier n = new Notifier(System.Threading.Thread.CurrentThread);
      string   message = "doOneEvent should have returned 0 (no events processed)";
      int      expected = 0;
      for (int i = 0; i < 50; i++)
      {
        // Fifty calls on a notifier with no handlers, each expected to return 0.
        int actual = n.doOneEvent(2, -1);
        NUnit.Framework.Assert.AreEqual(expected, actual, message);
      }
    }

    [NUnit.Framework.Test()]
    public void Test_BasicNotifierWTimers() 
    {
      Notifier n = new Notifier(System.Threading.Thread.CurrentThread);
      String   message = "doOneEvent should have returned 0 (no events processed)";
      for (int i = 0; i < 50; i++)
      {
      int milliseconds = 500;
      myTimerHandler th = new myTimerHandler(n, milliseconds);
      LUnit.VerboseF("Before doOneEvent Creation={0}, Event={1}",
        th.m_CreateTime.ToLongTimeString(),
        th.m_EventTime.ToLongTimeString());
      // A new 500 ms timer is created on each pass, and this call is expected to return 1, the one
      // event for that timer.
      int actual = n.doOneEvent(0, -1);
      int expected = 1;
      NUnit.Framework.Assert.AreEqual(expected, actual, message);
      LUnit.VerboseF("After doOneEvent Creation={0}, Event={1}",
        th.m_CreateTime.ToLongTimeString(),
        th.m_EventTime.ToLongTimeString());
      }
    }
  }

}
