/*
 * Keeps one execution context per thread in a named thread-local slot, so code deep inside a
 * request can reach the session, session data and remote channel through CurrentContext without
 * passing them along. The constructor installs the context after disposing any context already on
 * the thread, and Dispose removes it at the end of the using block. While current, it collects
 * change notifications, changed objects and the write locks it took. Flush releases those locks,
 * runs queued handlers, then announces each changed object id to the other channels through the
 * shared static ChangeEvent.
 */
using System;
using System.Collections;
using System.Threading;

namespace valdelin.ct
{
  /// <summary>
  /// Used in Notifications to obtain Sessioncontext informations.
  /// </summary>
  public class ExecContext : IDisposable
  {
    private const string kTLSExecContextSlot = "TLSExecContextSlot";
    /// <summary>
    /// Allocated once by the static constructor and shared by all threads; each thread reads back
    /// only the value it stored itself.
    /// </summary>
    private static LocalDataStoreSlot ms_tslSlot;

    static ExecContext()
    {
      ms_changeEvent = null;
      ms_tslSlot = Thread.AllocateNamedDataSlot(kTLSExecContextSlot);
    }

    /// <summary>
    /// Get the context within the current thread; throws
    /// if the call is not wrapped in a '<c>using (new ExecContext())</c>'
    /// </summary>
    public static ExecContext CurrentContext
    {
      get
      {
        // GetData returns only what this thread stored, so a context created on another thread,
        // such as a thread-pool worker, is not visible here.
        ExecContext l_context = Thread.GetData(ms_tslSlot) as ExecContext;
        if(l_context == null)
        {
          const string kMsg = "Call must wrapped in the 'using (new ExecContext())'";
          throw new System.InvalidOperationException(kMsg);
        }
        return l_context;
      }
    }

    #region Server change events

    private bool m_disposed;
    private XPChannel m_remoteChannel;
    /// <summary>
    /// Maps each changed object to the write owner that changed it; repeated changes of one object
    /// keep a single entry, with the last owner recorded.
    /// </summary>
    private Hashtable m_changedObjects;
    /// <summary>
    /// ValueChange and ReferenceChange entries held while DelayEvents is true; EmitEvents runs them
    /// in arrival order.
    /// </summary>
    private ArrayList m_delayedchangeEvents;
    private bool m_delayEvents;
    /// <summary>
    /// When true, locks and recorded changes are attributed to the remote channel instead of the
    /// server instance.
    /// </summary>
    private bool m_channelWriteLock;
    /// <summary>
    /// Objects this context locked in CheckWritePermission; Flush releases them, so these locks
    /// last only until the next flush or disposal.
    /// </summary>
    private ArrayList m_tempWriteLocks;

    /// <summary>
    /// Shared by all contexts and threads; while null, PopulateChangedObjects sends nothing.
    /// </summary>
    private static XProtocolEvent ms_changeEvent;

    public static XProtocolEvent ChangeEvent
    {
      get { return ms_changeEvent; }
      set { ms_changeEvent = value; }
    }

    #endregion

    private SessionContext m_context = null;
    private ISession m_session = null;

    public ExecContext(ISession i_session)
    {
      m_context = null;
      m_disposed = false;
      m_remoteChannel = null;
      m_changedObjects = new Hashtable();
      m_delayedchangeEvents = new ArrayList();
      m_delayEvents = false;
      m_channelWriteLock = false;

      m_tempWriteLocks = new ArrayList();

      m_session = i_session;

      // The previous context must be disposed before SetData, because its Dispose clears the slot.
      // Disposing it also flushes its pending locks, events and changes, and marks it disposed, so
      // an outer using block's later Dispose does nothing. Once this inner context is disposed,
      // the thread has no context at all.
      ExecContext l_prevContext = Thread.GetData(ms_tslSlot) as ExecContext;
      if(l_prevContext != null)
      {
        l_prevContext.Dispose();
      }

      Thread.SetData(ms_tslSlot, this);
    }

    /// <summary>
    /// The chained constructor sets the thread slot using the channel's session; only then is the
    /// channel stored.
    /// </summary>
    public ExecContext(XPChannel lockContext)
      : this(lockContext.Session)
    {
      m_remoteChannel = lockContext;
    }

    public SessionContext SessionContext
    {
      get
      {
        // With a channel, session data is read from and written to the channel. Without one, this
        // context creates its own empty SessionContext on first read.
        if(m_remoteChannel != null)
        {
          return m_remoteChannel.SessionContext;
        }

        if(m_context == null)
        {
          m_context = new SessionContext();
        }

        return m_context;
      }

      set
      {
        if(m_remoteChannel != null)
        {
          m_remoteChannel.SessionContext = value;
          return;
        }

        m_context = value;
      }
    }

    public ISession Session
    {
      get
      {
        if(m_remoteChannel != null)
        {
          return m_remoteChannel.Session;
        }

        return m_session;
      }
    }

    /// <summary>
    /// Locks taken by this context are released first, then queued handlers run, then
    /// changed-object ids are broadcast.
    /// </summary>
    public void Flush()
    {
      foreach(ServerObjectBase l_obj in m_tempWriteLocks)
      {
        l_obj.ReleaseLock();
      }

      m_tempWriteLocks.Clear();

      this.EmitEvents();
      this.PopulateChangedObjects();
    }

    /// <summary>
    /// m_disposed is set before Flush, so a second call, even one reached while flushing, does
    /// nothing.
    /// </summary>
    public void Dispose()
    {
      if(!m_disposed)
      {
        m_disposed = true;

        this.Flush();

        Thread.SetData(ms_tslSlot, null);
        m_session = null;
      }
    }

    public XPChannel Channel
    {
      get { return m_remoteChannel; }
    }

    #region change events

    public bool DelayEvents
    {
      get { return m_delayEvents; }
      set { m_delayEvents = value; }
    }

    private bool m_disableEvents = false;
    public bool DisableEvents
    {
      get { return m_disableEvents; }
      set { m_disableEvents = value; }
    }

    public bool ChannelWriteLock
    {
      get { return m_channelWriteLock; }
      set { m_channelWriteLock = value; }
    }

    private interface IEmittable
    {
      void Emit();
    }

    private struct ValueChange : IEmittable
    {
      private ValueChangeHandler m_handler;
      private ServerObjectBase m_object;
      private ValueChangeEvent m_event;

      public ValueChange(ValueChangeHandler i_handler,
                         ServerObjectBase i_object, ValueChangeEvent i_event)
      {
        m_handler = i_handler;
        m_object = i_object;
        m_event = i_event;
      }

      public void Emit()
      {
        m_handler(m_object, m_event);
      }
    }

    private struct ReferenceChange : IEmittable
    {
      private ReferenceChangeHandler m_handler;
      private ServerObjectBase m_object;
      private ReferenceChangeEvent m_event;

      public ReferenceChange(ReferenceChangeHandler i_handler,
                             ServerObjectBase i_object, ReferenceChangeEvent i_event)
      {
        m_handler = i_handler;
        m_object = i_object;
        m_event = i_event;
      }

      public void Emit()
      {
        m_handler(m_object, m_event);
      }
    }

    public void ProcessEvent(ValueChangeHandler i_handler, ServerObjectBase i_object,
      ValueChangeEvent i_event)
    {
      // DisableEvents overrides DelayEvents: notifications are dropped rather than queued, and are
      // never delivered later.
      if(m_disableEvents)
        return;

      if(i_handler != null)
      {
        // The handler, object and event are captured together, so EmitEvents can make exactly the
        // call that would have happened now.
        if(m_delayEvents)
        {
          ValueChange l_change = new ValueChange(i_handler, i_object, i_event);
          m_delayedchangeEvents.Add(l_change);
        }
        else
        {
          i_handler(i_object, i_event);
        }
      }
    }

    public void ProcessEvent(ReferenceChangeHandler i_handler, ServerObjectBase i_object,
      ReferenceChangeEvent i_event)
    {
      if(m_disableEvents)
        return;
      
      if(i_handler != null)
      {
        if(m_delayEvents)
        {
          ReferenceChange l_change = new ReferenceChange(i_handler, i_object, i_event);
          m_delayedchangeEvents.Add(l_change);
        }
        else
        {
          i_handler(i_object, i_event);
        }
      }
    }

    public void EmitEvents()
    {
      // Each entry is removed before it is emitted. Entries queued by a handler are therefore
      // processed by this same loop, and an entry whose handler throws is not retried; the entries
      // after it stay queued.
      while(m_delayedchangeEvents.Count != 0)
      {
        IEmittable l_event = m_delayedchangeEvents[0] as IEmittable;
        m_delayedchangeEvents.RemoveAt(0);
        l_event.Emit();
      }
    }

    public void AddChangedObject(ServerObjectBase i_object)
    {
      IWriteOwner l_owner;
      // The owner recorded here is compared with each channel in PopulateChangedObjects, so the
      // channel that made the change is skipped.
      if(!m_channelWriteLock)
      {
        l_owner = XPServer.Instance;
      }
      else
      {
        l_owner = m_remoteChannel;
      }

      m_changedObjects[i_object] = l_owner;
    }

    public void PopulateChangedObjects()
    {
      // Nothing happens when ChangeEvent is null or nothing changed; with a null event, the
      // recorded objects stay for a later call.
      if(ms_changeEvent != null && m_changedObjects.Count > 0)
      {
        XPChannel[] l_channels = XPChannel.GetChannels();

        object[] l_param = new object[1];

        foreach(DictionaryEntry l_pair in m_changedObjects)
        {
          IWriteOwner l_owner = l_pair.Value as IWriteOwner;
          ServerObjectBase l_object = ((ServerObjectBase)l_pair.Key);

          // Disposed objects get no notification, but the Clear below still removes them.
          if(!l_object.Disposed)
          {
            if(l_object.objectId == 100039)
            {
              System.Console.WriteLine();
            }

            l_param[0] = l_object.objectId;

            // Each channel except the recorded owner receives one ChangeEvent carrying the object
            // id.
            foreach(XPChannel l_channel in l_channels)
            {
              if(l_owner != l_channel)
              {
                l_channel.EmitOneEvent(ms_changeEvent, l_param);
              }
            }
          }
        }

        m_changedObjects.Clear();
      }
    }

    #endregion

    public void CheckWritePermission(ServerObjectBase i_object)
    {
      IWriteOwner l_locker;
      // Chooses the owner the same way AddChangedObject does: the server instance normally, the
      // remote channel while ChannelWriteLock is set.
      if(!m_channelWriteLock)
      {
        l_locker = XPServer.Instance;
      }
      else
      {
        l_locker = m_remoteChannel;
      }

      IWriteOwner l_owner;
      // On kFailed, l_owner names the current holder and is used in the error text.
      WriteLockable.eLockResult l_result = i_object.Lock(l_locker,out l_owner,0);
      // kFailed throws with the type name, id and current holder's id. kObtained records the
      // object so Flush releases the lock. Any other result records nothing, so this context will
      // not release that lock.
      switch(l_result)
      {
        case WriteLockable.eLockResult.kFailed:
        {
          string l_msg = "Valdelin.TestServer.FailedToGetWriteLock";
          object[] l_args = new object[3];
          l_args[0] = i_object.typeName;
          l_args[1] = i_object.objectId;
          l_args[2] = l_owner.LockOwnerId;
          throw new ServerException(l_msg, l_args);
        }
        case WriteLockable.eLockResult.kObtained:
        {
          m_tempWriteLocks.Add(i_object);
          break;
        }
      }
    }

    public bool IsLicensed(string i_featureId)
    {
      // Reads the Session property, so with a channel the channel's session decides; without one,
      // a disposed context throws here because m_session is null.
      ISession l_session = this.Session;
      if(l_session == null)
        throw new InvalidOperationException("Session is undefined");

      return l_session.IsLicensed(i_featureId);
    }
  }
}
