using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;

namespace valdelin.ct.EventSystem
{
/// <summary>
/// Select-style event loop of one thread: IoHandlers register their sockets in selectSet and
/// ioList, TimerHandlers in timerList, and each doOneEvent call waits for the first of them and
/// runs it.
/// </summary>
public class Notifier : LockableBase
{
    /// <summary>
    /// Flag of doOneEvent: only run what is ready now, never wait.
    /// </summary>
    public const int DONT_WAIT = 2;

    private static Hashtable ms_threadNotifiers = new Hashtable();

    public Notifier(Thread i_primaryThread)
    {
        primaryThread = i_primaryThread;
    }

    /// <summary>
    /// The notifier bound to the thread, created on first use.
    /// </summary>
    public static Notifier getNotifierForThread(Thread i_thread)
    {
        lock (ms_threadNotifiers.SyncRoot)
        {
            Notifier notifier = (Notifier)ms_threadNotifiers[i_thread];
            if (notifier == null)
            {
                notifier = new Notifier(i_thread);
                ms_threadNotifiers[i_thread] = notifier;
            }
            return notifier;
        }
    }

    public static bool IoConditionsIntersect(int i_readyMask, int i_conditions)
    {
        return (i_readyMask & i_conditions) != 0;
    }

    /// <summary>
    /// Waits up to i_timeoutMs (-1: no limit) for a due timer or a ready socket and runs one
    /// handler: a due timer first, else the first ready IoHandler in registration order. Returns
    /// the number of handlers run: 0 when nothing is registered, or nothing became ready in time.
    /// With DONT_WAIT in i_flags it does not wait.
    /// </summary>
    public int doOneEvent(int i_flags, int i_timeoutMs)
    {
        ArrayList readList;
        ArrayList writeList;
        ArrayList errorList;
        TimerHandler nextTimer = null;

        using (new Lock(this))
        {
            foreach (TimerHandler timer in timerList)
            {
                if (nextTimer == null || timer.dueTime < nextTimer.dueTime)
                {
                    nextTimer = timer;
                }
            }
            readList = (ArrayList)selectSet.readList.Clone();
            writeList = (ArrayList)selectSet.writeList.Clone();
            errorList = (ArrayList)selectSet.errorList.Clone();
        }

        bool waitForIo = (readList.Count + writeList.Count + errorList.Count) > 0;
        if (!waitForIo && nextTimer == null)
        {
            return 0;
        }

        int waitMs = i_timeoutMs;
        if (nextTimer != null)
        {
            int untilTimer = (int)Math.Ceiling(Math.Max(0, (nextTimer.dueTime - DateTime.Now).TotalMilliseconds));
            if (waitMs < 0 || untilTimer < waitMs)
            {
                waitMs = untilTimer;
            }
        }
        if ((i_flags & DONT_WAIT) != 0)
        {
            waitMs = 0;
        }

        // A wait that runs out counts as having reached its end, so a timer it waited for is due
        // even if the clock reads a little earlier.
        DateTime waitEnd = DateTime.MinValue;
        DateTime waitStart = DateTime.Now;
        if (waitForIo)
        {
            // Select keeps only the ready sockets in the lists.
            Socket.Select(readList, writeList, errorList, (waitMs < 0) ? -1 : waitMs * 1000);
            if (waitMs >= 0 && (readList.Count + writeList.Count + errorList.Count) == 0)
            {
                waitEnd = waitStart.AddMilliseconds(waitMs);
            }
        }
        else if (waitMs > 0)
        {
            // A handler or timer registered from another thread pulses the notifier.
            bool pulsed;
            lock (this)
            {
                pulsed = Monitor.Wait(this, waitMs);
            }
            if (!pulsed)
            {
                waitEnd = waitStart.AddMilliseconds(waitMs);
            }
        }

        TimerHandler dueTimer = null;
        ArrayList handlers;
        using (new Lock(this))
        {
            DateTime now = (DateTime.Now < waitEnd) ? waitEnd : DateTime.Now;
            foreach (TimerHandler timer in timerList)
            {
                if (timer.dueTime <= now && (dueTimer == null || timer.dueTime < dueTimer.dueTime))
                {
                    dueTimer = timer;
                }
            }
            if (dueTimer != null)
            {
                timerList.Remove(dueTimer);
            }
            handlers = (ArrayList)ioList.Clone();
        }

        if (dueTimer != null)
        {
            return dueTimer.invoke();
        }

        foreach (IoHandler handler in handlers)
        {
            int ready = 0;
            if (readList.Contains(handler.handle)) ready |= (int)mode_t.ONINPUT;
            if (writeList.Contains(handler.handle)) ready |= (int)mode_t.ONOUTPUT;
            if (errorList.Contains(handler.handle)) ready |= (int)mode_t.ONERROR;
            if (ready != 0)
            {
                handler.m_readyMask = ready;
                return handler.invoke();
            }
        }

        return 0;
    }

    internal ArrayList ioList = new ArrayList();
    internal ArrayList timerList = new ArrayList();
    internal SelectSet selectSet = new SelectSet();
    internal Thread primaryThread;
};

}   // namespace valdelin.ct.EventSystem
