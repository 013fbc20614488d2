/*
 * Base for socket event handlers run by a Notifier. Construction makes the socket non-blocking and
 * registers the handler in the notifier's ioList and selectSet under the notifier's lock. Setting
 * mask changes which event bits are watched. invoke runs the subclass's processIoEvent unless
 * cancel has already unregistered the handler.
 */
using System.Net.Sockets;

namespace valdelin.ct.EventSystem
{
public abstract class IoHandler : LockableBase
{
    public abstract void processIoEvent();

    public Socket handle
    {
        get { return ioDescriptor; }
    }

    public int readyMask
    {
        get { return m_readyMask; }
    }

    public int mask
    {
        get { return m_mask; }
        set 
        { 
            // The select-set entry and m_mask are changed together while the notifier's lock is
            // held.
            using (new Lock(notifier))
            {
                notifier.selectSet.ResetItem(value, ioDescriptor);
                m_mask = value;
            }
        }
    }

    public IoHandler(Notifier i_notifier, int i_mask, Socket i_ioDescriptor)
    {
        m_mask = i_mask;
        m_readyMask = 0;
        notifier = i_notifier;
        isCancelled = false;
        ioDescriptor = i_ioDescriptor;
        ioDescriptor.Blocking = false;

        using (new Lock(notifier))
        {
            notifier.ioList.Add(this);
            notifier.selectSet.AddItem(i_mask, i_ioDescriptor);

            // On any thread other than the notifier's primary thread, threads waiting on the
            // notifier's monitor are woken after registration. PulseAll requires the caller to own
            // that monitor.
            if (System.Threading.Thread.CurrentThread != notifier.primaryThread)
            {
                System.Threading.Monitor.PulseAll(notifier);
            }
        }
    }

    public void cancel()
    {
        int i;
        
        using (new Lock(this))
        {
            // Repeated calls return here, so the handler is unregistered only once.
            if (isCancelled) return;
            isCancelled = true;

            // First find list in timer queue
            using (new Lock(notifier))
            {
                // Both lists are walked backward so RemoveAt does not shift entries not yet
                // visited, and every occurrence of this handler is removed.
                for (i= notifier.timerList.Count-1; i>=0; i--) 
                {
                    if (notifier.timerList[i] == this)
                    {
                        notifier.timerList.RemoveAt(i);
                    }
                }
                
                for (i = notifier.ioList.Count-1; i>=0; i--) 
                {
                    if (notifier.ioList[i] == this)
                    {
                        notifier.ioList.RemoveAt(i);
                    }
                }
                
                // The current mask is the value last given to the select set, because the mask
                // setter updates both together.
                notifier.selectSet.RemoveItem(mask, ioDescriptor);
            }
        }
    }

    internal int invoke()
    {
        // Returns 1 when processIoEvent ran and 0 when the handler was cancelled. Holding this
        // handler's lock keeps cancel from running in the middle of an event.
        using (new Lock(this))
        {
            if (!isCancelled) 
            {
                processIoEvent();
                return 1;
            }

            return 0;
        }
    }

    internal Notifier notifier;
    internal bool isCancelled;
    internal Socket ioDescriptor;
    internal int m_readyMask;
    internal int m_mask;
};

}   // namespace valdelin.ct.EventSystem
