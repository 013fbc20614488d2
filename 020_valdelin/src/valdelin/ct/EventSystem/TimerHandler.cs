using System;

namespace valdelin.ct.EventSystem
{
/// <summary>
/// A one-shot timer: processTimerEvent runs on the notifier's thread, in doOneEvent, once the
/// given time has passed.
/// </summary>
public abstract class TimerHandler : NotifierEvent
{
    public abstract void processTimerEvent();

    public TimerHandler(Notifier i_notifier, int i_milliseconds)
    {
        notifier = i_notifier;
        isCancelled = false;
        dueTime = DateTime.Now.AddMilliseconds(i_milliseconds);

        using (new Lock(notifier))
        {
            notifier.timerList.Add(this);

            // Wakes the notifier's thread so a wait in progress is shortened to this timer.
            if (System.Threading.Thread.CurrentThread != notifier.primaryThread)
            {
                System.Threading.Monitor.PulseAll(notifier);
            }
        }
    }

    public void cancel()
    {
        using (new Lock(this))
        {
            if (isCancelled) return;
            isCancelled = true;

            using (new Lock(notifier))
            {
                notifier.timerList.Remove(this);
            }
        }
    }

    internal override int invoke()
    {
        using (new Lock(this))
        {
            if (!isCancelled)
            {
                isCancelled = true;
                processTimerEvent();
                return 1;
            }

            return 0;
        }
    }

    internal Notifier notifier;
    internal bool isCancelled;
    internal DateTime dueTime;
};

}   // namespace valdelin.ct.EventSystem
