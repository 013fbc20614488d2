/*
 * Resolves object ids to live server objects and dispatches protocol requests to them. Objects are
 * registered with the current channel, or with every channel when there is none. They are also
 * held in a process-wide table of weak references, which alone does not keep them alive; id 1
 * lives in its own static field. Process finds or creates the target, then runs an instance method
 * under the object's lock, queues a static method on the thread pool, or passes an event request
 * to the object's matcher. Except for id 1, lookup and registration read
 * ExecContext.CurrentContext and need a context on the calling thread.
 */
using System;
using System.Collections;

namespace valdelin.ct
{
  public class ServerObjectBroker 
  {
    static ServerObjectBase m_testServer = null;
    /// <summary>
    /// A synchronized wrapper, so writes from request threads and pool workers do not corrupt the
    /// table. Values are WeakReference objects keyed by object id.
    /// </summary>
    static Hashtable m_liveObjects = Hashtable.Synchronized(new Hashtable());

    private ServerObjectBroker()
    {
    }

    public static ServerObjectBase GetObject(long i_id)
    {
      // Zero and negative ids are rejected before any lookup.
      if(i_id <= 0)
      {
        const string kMsg = "Invalid Object Id";
        throw new ArgumentException(kMsg);
      }

      // Id 1 is answered without the context or channels, so it works without an ExecContext; it
      // stays null until an object with id 1 registers.
      if(i_id == 1)
      {
        return m_testServer;
      }

      // Lookup order is the current channel, then the weak table, then every channel. A hit in a
      // later step is registered with the current channel, so the next lookup there ends at the
      // first step.
      ExecContext l_context = ExecContext.CurrentContext;

      XPChannel l_channel = l_context.Channel;
      if(l_channel != null)
      {
        ServerObjectBase l_target = l_channel.GetObject(i_id);
        if(l_target != null)
          return l_target;
      }

      WeakReference l_weakRef = m_liveObjects[i_id] as WeakReference;
      if(l_weakRef != null)
      {
        ServerObjectBase l_target = l_weakRef.Target as ServerObjectBase;
        // A collected target leaves its WeakReference in the table, and the search falls through
        // to the channels.
        if(l_target != null)
        {
          if(l_channel != null)
          {
            l_channel.RegisterObject(l_target);
          }
          return l_target;
        }
      }

      XPChannel[] l_channels = XPChannel.GetChannels();
      foreach(XPChannel l_otherChannel in l_channels)
      {
        ServerObjectBase l_target = l_otherChannel.GetObject(i_id);
        if(l_target != null)
        {
          if(l_channel != null)
          {
            l_channel.RegisterObject(l_target);
          }
          return l_target;
        }
      }

      return null;
    }

    /// <summary>
    /// The object must already carry its new id: the table stores it under i_object.objectId after
    /// dropping the old key.
    /// </summary>
    public static void ChangeObjectId(long i_oldId,ServerObjectBase i_object)
    {
      XPChannel[] l_channels = XPChannel.GetChannels();
      foreach(XPChannel l_channel in l_channels)
      {
        l_channel.ChangeObjectId(i_oldId,i_object);
      }

      m_liveObjects.Remove(i_oldId);
      m_liveObjects[i_object.objectId] = new WeakReference(i_object);
    }

    public static void RegisterObject(ServerObjectBase i_object)
    {
      // Registering id 1 only sets the static field; neither the channels nor the table see it.
      if(i_object.objectId == 1)
      {
        m_testServer = i_object;
        return;
      }

      ExecContext l_context = ExecContext.CurrentContext;
      
      XPChannel l_channel = l_context.Channel;
      // With a channel, only that channel gets the object; otherwise every existing channel does.
      if(l_channel != null)
      {
        l_channel.RegisterObject(i_object);
      }
      else
      {
        XPChannel[] l_channels = XPChannel.GetChannels();
        foreach(XPChannel l_otherChannel in l_channels)
        {
          l_otherChannel.RegisterObject(i_object);
        }
      }

      m_liveObjects[i_object.objectId] = new WeakReference(i_object);
    }

    public static void UnregisterObject(ServerObjectBase i_object)
    {
      XPChannel[] l_channels = XPChannel.GetChannels();
      foreach(XPChannel l_channel in l_channels)
      {
        l_channel.UnregisterObject(i_object);
      }

      m_liveObjects.Remove(i_object.objectId);
    }

    class AsyncCallData
    {
      public readonly XmlRequestContext Context;
      public readonly ServerObjectBase Object;
      public readonly XRemoteMethod Method;
      /// <summary>
      /// Signalled on the worker thread just before the method is invoked.
      /// </summary>
      public readonly System.Threading.AutoResetEvent Start = new System.Threading.AutoResetEvent(false);

      public AsyncCallData(XmlRequestContext i_context, ServerObjectBase i_object,
        XRemoteMethod i_method)
      {
        Context = i_context;
        Object = i_object;
        Method = i_method;
      }
    }

    static void processAsync(object stateInfo)
    {
      AsyncCallData l_data = (AsyncCallData)stateInfo;
      try
      {
        // A pool thread has no context of its own, so one is opened for the request's channel and
        // flushed when the call ends.
        using(new ExecContext(l_data.Context.Channel))
        {
          if(l_data.Method.Type == XRemoteMethod.eMethodType.kStatic)
          {
            l_data.Start.Set();
            l_data.Method.Method.Invoke(l_data.Object, l_data.Context);
          }
          else
          {
            using(new Lock(l_data.Object))
            {
              l_data.Start.Set();
              l_data.Method.Method.Invoke(l_data.Object, l_data.Context);
            }
          }
        }
      }
      catch(ServerException e)
      {
        // Exceptions cannot reach the original caller from the worker, so each is sent back
        // through the request. ServerExceptions go as they are, reflection wrappers are unwrapped
        // to their inner exception, and anything else is wrapped.
        l_data.Context.SendError(e);
      }
      catch(System.Reflection.TargetInvocationException e)
      {
        l_data.Context.SendError(ServerException.WrapSystemException(e.InnerException));
      }
      catch(Exception e)
      {
        l_data.Context.SendError(ServerException.WrapSystemException(e));
      }
    }
    
    public static void Process(XmlRequestContext i_context)
    {
      // For ids other than 1, this throws InvalidOperationException when the thread has no
      // ExecContext.
      ServerObjectBase l_object = GetObject(i_context.objectId);
      
      if(l_object == null)
      {
        // An unknown id is an error only when the request names no type; otherwise the object is
        // created with the requested id.
        if(i_context.objectType.Length == 0)
        {
          string l_msg = "Valdelin.XProtocol.ObjectNotFound";
          object[] l_args = new object[2];
          l_args[0] = i_context.objectId;
          l_args[1] = i_context.fingerprint;
          throw new ServerException(l_msg, l_args);
        }

        // ChannelWriteLock stays set through creation and the Flush, so the changes made during
        // creation are owned by the requesting channel and the broadcast skips it.
        ExecContext.CurrentContext.ChannelWriteLock = true;
        l_object = PackageManager.CreateObject(i_context.objectType);
        l_object.SetObjectId(i_context.objectId);
        ExecContext.CurrentContext.Flush();
        ExecContext.CurrentContext.ChannelWriteLock = false;
      }
    
      if(i_context.requestType == XmlRequestContext.eRequestType.kMethod)
      {
        XRemoteMethod l_method = l_object.GetRemoteMethod(i_context.fingerprint);
        if(l_method == null)
        {
          string l_msg = "Valdelin.XProtocol.NoMatchingMethod";
          object[] l_args = new object[1];
          l_args[0] = i_context.fingerprint;
          throw new ServerException(l_msg, l_args);
        }

        if(l_method.Type != XRemoteMethod.eMethodType.kStatic)
        {
          // The object's Lock is held for the call and released by the using block, even when the
          // method throws.
          using(Lock l_lock = new Lock(l_object))
          {
            try
            {
              l_method.Method.Invoke(l_object, i_context);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
              // A schema ValidationException is turned into PropertyValidationError with the type
              // name, id and message. Any other exception is rethrown with throw, which keeps the
              // stack.
              if(e.InnerException is valdelin.scs.Schema.ValidationException)
              {
                string l_msg = "Valdelin.TestServer.PropertyValidationError";
                object[] args = new object[3];
                args[0] = l_object.typeName;
                args[1] = l_object.objectId;
                args[2] = e.InnerException.Message;
                throw new ValidationException(l_msg, args);
              }

              throw;
            }
          }
        }
        else
        {
          // Process returns at once; the static method's results and errors go back through the
          // request context, not to this caller.
          AsyncCallData l_data = new AsyncCallData(i_context, l_object, l_method);
          System.Threading.ThreadPool.QueueUserWorkItem(
            new System.Threading.WaitCallback(processAsync),
            l_data);

          return;
        }
      }
      else if(!l_object.EventMatcher(i_context))
      {
        // Reached for a request that is not a method call when EventMatcher rejects it.
        string l_msg = "Valdelin.XProtocol.NoMatchingMethod";
        object[] l_args = new object[1];
        l_args[0] = i_context.fingerprint;
        throw new ServerException(l_msg, l_args);
      }
    }
  }
}
