namespace valdelin.clcs {
using System;


/// <summary>
/// Used for Port State Watches
/// </summary>
public class PortWatch : XProtocolObject
{
         public const string k_portList = "portList";
         public const string k_needInitialValues = "needInitialValues";
//Schema for this node.
        public const string _Metaschema =
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n" + 
        "<Node nodeType=\"PortWatch\" baseType=\"\" serverInstantiate=\"1\">\n" + 
        "  <help>Used for Port State Watches</help>\n" + 
        "  <Enum name=\"eEventType\">\n" + 
        "    <help>The type of event. This can be used for creating an event mask</help>\n" + 
        "    <Choices>\n" + 
        "      <Choice symbol=\"kLink\" value=\"1\" />\n" + 
        "      <Choice symbol=\"kTransmit\" value=\"2\" />\n" + 
        "      <Choice symbol=\"kCapture\" value=\"4\" />\n" + 
        "      <Choice symbol=\"kOwnership\" value=\"8\" />\n" + 
        "      <Choice symbol=\"kPortCpuStatus\" value=\"16\" />\n" + 
        "      <Choice symbol=\"kPortCpuDodStatus\" value=\"32\" />\n" + 
        "    </Choices>\n" + 
        "  </Enum>\n" + 
        "  <List name=\"EventList\" type=\"PortWatch.eEventType\">\n" + 
        "    <help>List of events types for notification</help>\n" + 
        "  </List>\n" + 
        "  <PropertyStringList>\n" + 
        "    <name>portList</name>\n" + 
        "    <description>List of port ids to be watched</description>\n" + 
        "  </PropertyStringList>\n" + 
        "  <PropertyBoolean>\n" + 
        "    <help>If true, first values for the notifying states will be sent as an event, otherwise the events will be sent only on transition</help>\n" + 
        "    <name>needInitialValues</name>\n" + 
        "    <default>false</default>\n" + 
        "  </PropertyBoolean>\n" + 
        "  <Method2 name=\"SetEvents\">\n" + 
        "    <help>Sets the port states to be watched</help>\n" + 
        "    <Argument name=\"eventList\" direction=\"in\" type=\"PortWatch.EventList\">\n" + 
        "      <help>Describes for what events the user needs notifications</help>\n" + 
        "    </Argument>\n" + 
        "  </Method2>\n" + 
        "  <Method2 name=\"Apply\">\n" + 
        "    <help>Sends the current configuration to the chassis</help>\n" + 
        "  </Method2>\n" + 
        "  <Method2 name=\"Destroy\">\n" + 
        "    <help>Unregisters from HwManager and destroys this object</help>\n" + 
        "  </Method2>\n" + 
        "  <Event name=\"StateChanged\">\n" + 
        "    <help>event rised because a port changed its state</help>\n" + 
        "    <Argument name=\"port\" type=\"PortGroup.Port\">\n" + 
        "      <help>The port descriptor</help>\n" + 
        "    </Argument>\n" + 
        "    <Argument name=\"eventType\" type=\"PortWatch.eEventType\">\n" + 
        "      <help>Specifies what port state has changed</help>\n" + 
        "    </Argument>\n" + 
        "    <Argument name=\"oldValue\" type=\"string\">\n" + 
        "      <help>State value before this state change</help>\n" + 
        "    </Argument>\n" + 
        "    <Argument name=\"currentValue\" type=\"string\">\n" + 
        "      <help>State value after this state change.</help>\n" + 
        "    </Argument>\n" + 
        "  </Event>\n" + 
        "</Node>\n" + 
        "";

    public static PortWatch _Create(ITransactionContext i_context)
    {
       return (PortWatch)i_context.CreateNewObject(typeof(PortWatch));
    }
    public static PortWatch _Create(ITransactionContext i_context, long i_objectId)
    {
       return (PortWatch)i_context.CreateOrGetObject(typeof(PortWatch), i_objectId);
    }

	/// <summary>
	/// Not set to true anywhere in this class, even though the schema declares
	/// serverInstantiate="1".
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	internal static int ms_serverClassVersion = 1;
    internal PropertyStringList m_portList = null;
    internal PropertyBool m_needInitialValues = null;
    private StateChangedHandler m_StateChanged = null;

    /// <summary>
    /// Protected constructor
    /// </summary>
    /// <param name="i_context">The context object</param>
    /// <param name="i_objectId">The object id</param>
    protected PortWatch(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
        init();
    }

    void init()
    {
            m_portList = new PropertyStringList(k_portList, this,false);
            m_needInitialValues = new PropertyBool(false,k_needInitialValues, this, false);
    }

   /// <summary>
   /// Gets the portList value after pre-fetching it from the Resource Manager
   /// </summary>
    public PropertyStringList portList
    {
       get {
          _Prefetch();
          return m_portList;
          }
    }

   /// <summary>
   /// Gets/Sets the needInitialValues value after pre-fetching it from the Resource Manager
   /// </summary>
    public bool needInitialValues
    {
       get {
          _Prefetch();
          return m_needInitialValues.Value;
          }
       set {
          _Prefetch();
          m_needInitialValues.Value = value;
          }
    }
    ///<summary>
    ///Sets the port states to be watched
    /// <param name="i_eventList">Describes for what events the user needs notifications (0..1)</param>
    /// </summary>
    public void SetEvents(PortWatch.EventList i_eventList, ArgumentsCallback i_callBack) 
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this); 
        request.Callback = i_callBack;
        request.BeginRequest();
        request.AddMethod("SetEvents");
        request.AddArg(i_eventList, typeof(PortWatch.EventList), eArgumentDirection.kIn);
        request.EndRequest();
        // The second argument requests a reply only when a callback was given; with a null
        // callback the request is queued and nothing reports completion or failure.
        _Context.QueueRequest(request, i_callBack != null, false);
    }

    ///<summary>
    ///Sets the port states to be watched
    /// <param name="i_eventList">Describes for what events the user needs notifications (0..1)</param>
    /// </summary>
    public void SetEvents(PortWatch.EventList i_eventList)
    {
         // Blocks the calling thread until the server answers, so this must not run on the thread
         // that delivers callbacks or it can wait forever.
         GenericCallback sync = new GenericCallback();
         SetEvents(i_eventList, sync.Callback);
         sync.WaitOne();
    }

   /// <summary>
   /// Generated async version of the method SetEvents
   /// </summary>
   /// <param name="i_eventList">Describes for what events the user needs notifications</param>
   /// <param name="o_sync">Wait on this object to determine if the method call has completed</param>
    public void SetEvents(out GenericCallback o_sync, PortWatch.EventList i_eventList)
    {
        // o_sync is created and handed over before the request is queued, so the caller can wait
        // on it even if the reply arrives first.
        o_sync = new GenericCallback();
        SetEvents(i_eventList, o_sync.Callback);
    }
   /// <summary>
   /// Wait on the GenericCallback object until the SetEvents method call returns
   /// </summary>
   /// <param name="i_sync">The sync object generated in the async version</param>
    public void SetEvents(GenericCallback i_sync)
    {
        // Waits only on a sync object from the out-parameter overload; waiting on one no request
        // was tied to never returns.
        i_sync.WaitOne();
    }

   ///<summary>
   ///Sends the current configuration to the chassis
   /// </summary>
    public void Apply(ArgumentsCallback i_callBack) 
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this); 
        request.Callback = i_callBack;
        request.BeginRequest();
        request.AddMethod("Apply");
        request.EndRequest();
        _Context.QueueRequest(request, i_callBack != null, false);
    }

    ///<summary>
    ///Sends the current configuration to the chassis
    /// </summary>
    public void Apply()
    {
         GenericCallback sync = new GenericCallback();
         Apply(sync.Callback);
         sync.WaitOne();
    }

   /// <summary>
   /// Generated async version of the method Apply
   /// </summary>
   /// <param name="o_sync">Wait on this object to determine if the method call has completed</param>
    public void Apply(out GenericCallback o_sync)
    {
        o_sync = new GenericCallback();
        Apply(o_sync.Callback);
    }
   /// <summary>
   /// Wait on the GenericCallback object until the Apply method call returns
   /// </summary>
   /// <param name="i_sync">The sync object generated in the async version</param>
    public void Apply(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }

   ///<summary>
   ///Unregisters from HwManager and destroys this object
   /// </summary>
    public void Destroy(ArgumentsCallback i_callBack) 
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this); 
        request.Callback = i_callBack;
        request.BeginRequest();
        request.AddMethod("Destroy");
        request.EndRequest();
        _Context.QueueRequest(request, i_callBack != null, false);
    }

    ///<summary>
    ///Unregisters from HwManager and destroys this object
    /// </summary>
    public void Destroy()
    {
         GenericCallback sync = new GenericCallback();
         Destroy(sync.Callback);
         sync.WaitOne();
    }

   /// <summary>
   /// Generated async version of the method Destroy
   /// </summary>
   /// <param name="o_sync">Wait on this object to determine if the method call has completed</param>
    public void Destroy(out GenericCallback o_sync)
    {
        o_sync = new GenericCallback();
        Destroy(o_sync.Callback);
    }
   /// <summary>
   /// Wait on the GenericCallback object until the Destroy method call returns
   /// </summary>
   /// <param name="i_sync">The sync object generated in the async version</param>
    public void Destroy(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }

    /// <summary>
    /// Server event callback; argument order matches the four AddEventArg calls in
    /// RegisterStateChanged: port, event type, old value, current value.
    /// </summary>
    private void _StateChangedInvoker(object[] i_args, ClientException i_exception)
    {
        // The handler is copied under the lock and called outside it, so a handler that
        // re-registers cannot deadlock and a concurrent unregister cannot null it mid-call.
        StateChangedHandler handler = null;
        lock(this)
        {
             handler = m_StateChanged;
        }
        if (handler != null) {
            // The casts rely on the server sending the arguments in registration order; a
            // reordered or missing argument throws here.
            handler((PortGroup.Port)i_args[0], (PortWatch.eEventType)i_args[1], (string)i_args[2], (string)i_args[3], i_exception);
        }
    }
       /// <summary>
       /// Client side definition of event StateChanged
       /// </summary>
       public delegate void StateChangedHandler(PortGroup.Port i_port, PortWatch.eEventType i_eventType, string i_oldValue, string i_currentValue, ClientException i_exception);

       /// <summary>
       /// Register a method to handle StateChanged events
       /// </summary>
       /// <param name="i_handler">A method to handle the event</param>
       public void RegisterStateChanged(StateChangedHandler i_handler)
       {
          // Only one handler is kept: registering replaces the previous one, and passing null
          // unregisters.
          bool firstHandler = false;
          bool lastHandler = false;
          lock(this)
          {
             // The server subscription is tied to the transitions between no handler and some
             // handler, so replacing one non-null handler with another sends nothing to the
             // server.
             firstHandler = (m_StateChanged == null && i_handler != null);
             lastHandler = (m_StateChanged != null && i_handler == null);
             // The field is swapped inside the lock, but the server request is queued after
             // leaving it, so the network call is never made while holding the lock.
             m_StateChanged = i_handler;
          }
          if (firstHandler) {
             IXProtocolRequest request = m_context.CreateProtocolRequest(this);
             request.BeginEventRegistrationRequest();
             request.AddEvent("StateChanged");
             // The event argument types must match the schema's StateChanged arguments in order:
             // Port, eEventType, string, string.
             request.AddEventArg(typeof(PortGroup.Port));
             request.AddEventArg(typeof(PortWatch.eEventType));
             request.AddEventArg(typeof(string));
             request.AddEventArg(typeof(string));
             request.EndRequest();
             // The callback is set after EndRequest, unlike the method calls that set it before
             // BeginRequest.
             request.Callback = new ArgumentsCallback(this._StateChangedInvoker);
             m_context.QueueEventRequest(request);
          } else if (lastHandler) {
             // Unregistering with null when no handler was set sends nothing.
             IXProtocolRequest request = m_context.CreateProtocolRequest(this);
             request.BeginEventDeregistrationRequest();
             request.AddEvent("StateChanged");
             request.EndRequest();
             m_context.QueueEventCancel(request);
          }
       }

   public override string _Schema
   {
       get
       {
            return _Metaschema;
       }
   }
    /// <summary>
    /// Client side definition of Enum PortWatch.eEventType
    /// </summary>
    public enum eEventType
    {
        /// <summary>
        /// The values are single bits (1, 2, 4, ...) so they can be ORed into a mask, for example
        /// kLink|kCapture = 5. They must stay equal to the Choice values in _Metaschema.
        /// </summary>
        kLink = 1,
        kTransmit = 2,
        kCapture = 4,
        kOwnership = 8,
        kPortCpuStatus = 16,
        kPortCpuDodStatus = 32,
    }

   /// <summary>
   /// List of PortWatch.eEventType
   /// </summary>
   public class EventList : UdtList 
   {
      public EventList()
      {
      }
      /// <summary>
      /// No bounds check of its own; an index outside 0..Count-1 throws from the inner list.
      /// </summary>
      public PortWatch.eEventType this[int i_index]
	  {
		 get
		 {
		   return (PortWatch.eEventType)InnerList[i_index];
		 }
		 set
		 {
		   InnerList[i_index] = value;
		 }
	  }
      /// <summary>
      /// Hides the untyped Add so only eEventType values go into the list; casting to the base type
      /// still reaches the untyped Add.
      /// </summary>
      public new int Add(PortWatch.eEventType i_value)
	  {
          return InnerList.Add(i_value);
      }
      public new void Insert(int i_index, PortWatch.eEventType i_value)
	  {
          InnerList.Insert(i_index, i_value);
      }
      public PortWatch.eEventType Get(int i_index)
      {
          return (PortWatch.eEventType)InnerList[i_index];
      }
      public PortWatch.eEventType[] ToArray()
      {
          // Throws if the inner list holds an element that is not an eEventType, for example one
          // added through a base-class reference.
          return (PortWatch.eEventType[])InnerList.ToArray(typeof(PortWatch.eEventType));
      }
      public void CopyTo(PortWatch.eEventType[] i_array)
      {
          InnerList.CopyTo(i_array);
      }
      public void CopyTo(PortWatch.eEventType[] i_array, int i_start)
      {
          InnerList.CopyTo(i_array, i_start);
      }
      public void CopyTo(int i_from, PortWatch.eEventType[] i_array, int i_start, int i_count)
      {
          InnerList.CopyTo(i_from, i_array, i_start, i_count);
      }
      public void AddRange(PortWatch.eEventType[] i_array)
      {
          InnerList.AddRange(i_array);
      }
      public void InsertRange(int i_index, PortWatch.eEventType[] i_array)
      {
          InnerList.InsertRange(i_index, i_array);
      }
      /// <summary>
      /// Tells the serializer what each element is; it must agree with the schema's List type
      /// PortWatch.eEventType.
      /// </summary>
      public override Type ElementType
	  {
         get { return typeof(PortWatch.eEventType); }
      }
   };

}//End class definition

}//end namespace
