/*
 * Declares the remotely visible PortWatch object: its XML meta schema, the eEventType bit values,
 * and a typed EventList. It registers XML-RPC handlers for SetEvents, Apply and Destroy. Each
 * handler locks the object, reads its arguments, calls the abstract _impl method that PortWatch
 * implements, and sends an empty response. It also owns the portList and needInitialValues
 * properties, raising change events on the latter. StateChanged events are emitted to the client
 * through StateChangedEvent.
 */
using System;
using System.Collections;

using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs
{
    /// <summary>
	/// Proxy class that forwards methods and events from server to client.
	/// </summary>
	public abstract class PortWatchSkeleton : XProtocolObject
    {

        /// <summary>
        /// Meta schema for XML-serialized PortWatch objects
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""PortWatch"" baseType="""" serverInstantiate=""1"">
            
            	<help>Used for Port State Watches</help>
            	<Enum name=""eEventType"">
            		<help>The type of event. This can be used for creating an event mask</help>
                    <Choices>
                        <Choice symbol=""kLink"" value=""1""/>
                        <Choice symbol=""kTransmit"" value=""2""/>
                        <Choice symbol=""kCapture"" value=""4""/>
                        <Choice symbol=""kOwnership"" value=""8""/>
                        <Choice symbol=""kPortCpuStatus"" value=""16""/>
                        <Choice symbol=""kPortCpuDodStatus"" value=""32""/>
                    </Choices>
                </Enum>
                
            	<List name=""EventList"" type=""PortWatch.eEventType"">
            		<help>List of events types for notification</help>
            	</List>
            	
            	<PropertyStringList>
                    <name>portList</name>
                    <description>List of port ids to be watched</description>
                </PropertyStringList>
                
                <PropertyBoolean>
            		<help>If true, first values for the notifying states will be sent as an event, otherwise the events will be sent only on transition</help>
                    <name>needInitialValues</name>
                    <default>false</default>
                </PropertyBoolean>
                
                <Method2 name=""SetEvents"">
                     <help>Sets the port states to be watched</help>
                     <Argument name=""eventList"" direction=""in"" type=""PortWatch.EventList"">
                        <help>Describes for what events the user needs notifications</help>
                     </Argument>
                </Method2>
                <Method2 name=""Apply"">
            		 <help>Sends the current configuration to the chassis</help>
                </Method2>
                
                <Method2 name=""Destroy"">
            		 <help>Unregisters from HwManager and destroys this object</help>
                </Method2>
            
                <Event name=""StateChanged"">
            		<help>event rised because a port changed its state</help>
            		<Argument name=""port"" type=""PortGroup.Port"">
            			<help>The port descriptor</help>
                    </Argument>
                    <Argument name=""eventType"" type=""PortWatch.eEventType"">
            			<help>Specifies what port state has changed</help>
                    </Argument>
                    <Argument name=""oldValue"" type=""string"">
            			<help>State value before this state change</help>
                    </Argument>
                    <Argument name=""currentValue"" type=""string"">
            			<help>State value after this state change.</help>
                    </Argument>
                </Event>
                
            </Node>
        ";

        /// <summary>
        /// Built once in the static constructor from kMetaSchema, chained to the base
        /// XProtocolObject schema. The instance constructor reads property definitions from it.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema;
        /// <summary>
        /// Maps a method fingerprint to its XRemoteMethod. It is a copy of the base table extended
        /// with this class's three methods, so adding entries does not touch the base table.
        /// </summary>
        protected static readonly Hashtable ms_Methods    = null;

        /// <summary>
        /// Each member is a distinct bit, so values can be OR-ed into a mask; the values 1, 2, 4,
        /// 8, 16 and 32 match the Choices in kMetaSchema. For example, kLink | kOwnership = 9.
        /// </summary>
        public enum eEventType { kLink = (1 << 0), kTransmit = (1 << 1), kCapture = (1 << 2), kOwnership = (1 << 3), kPortCpuStatus = (1 << 4), kPortCpuDodStatus = (1 << 5), }
        /// <summary>
        /// Typed view over the untyped m_list of Udt1List, casting each element to eEventType on
        /// read.
        /// </summary>
        public class EventList : Udt1List
        {
		    public override Type ElementType { get { return typeof(eEventType); } }
            public eEventType this [ int i_index ] { get { return (eEventType) m_list[ i_index ]; } set { m_list[ i_index ] = value; } }
			public void Insert( int i_index, eEventType i_value )  { m_list.Insert( i_index, i_value ); }
			public void Remove( eEventType i_value )               { m_list.Remove( i_value ); }
			public bool Contains( eEventType i_value )             { return m_list.Contains( i_value ); }
			public int IndexOf( eEventType i_value )               { return m_list.IndexOf( i_value ); }
            public int Add( eEventType i_value )                   { return m_list.Add( i_value ); }
        }



        #region Method Wrappers
		/// <summary>
		/// Implemented by PortWatch. The public methods there and the XML-RPC wrappers here call
		/// these while holding the object lock.
		/// </summary>
		protected abstract void SetEvents_impl( EventList i_eventList );
		protected abstract void Apply_impl(  );
		protected abstract void Destroy_impl(  );
        #endregion

        #region Property Change Delegates

        /// <summary>
        /// Raised around a change to needInitialValues: Changing before the new value is stored,
        /// Changed after.
        /// </summary>
        public event ValueChangeHandler EventNeedInitialValuesChanging;
        public event ValueChangeHandler EventNeedInitialValuesChanged;
        #endregion

        static PortWatchSkeleton()  
        {
			ms_metaSchema = new SchemaNode( kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema );

			// Cloning lets the entries added below extend the inherited method table without
			// modifying it.
			ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
			// The fingerprint encodes the method name and its in-argument type. A remote call must
			// send exactly this string for GetRemoteMethod to find the handler.
			ms_Methods.Add( "SetEvents/in_PortWatch.EventList", new XRemoteMethod( "SetEvents/in_PortWatch.EventList", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler( Xml_SetEvents_1 ) ) );
			ms_Methods.Add( "Apply", new XRemoteMethod( "Apply", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler( Xml_Apply_2 ) ) );
			ms_Methods.Add( "Destroy", new XRemoteMethod( "Destroy", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler( Xml_Destroy_3 ) ) );
        }
        protected PropertyStringList m_portList = null;
        protected PropertyBool       m_needInitialValues = null;

		public PortWatchSkeleton()  
		{
            // The keys "portList" and "needInitialValues" must match the property names declared
            // in kMetaSchema; a missing key would give the properties a null schema.
            SortedList pmap = ms_metaSchema.GetPropertyMap();
			m_portList = new PropertyStringList( (Schema) pmap["portList"], this );
			m_needInitialValues = new PropertyBool( /*default*/false, (Schema) pmap["needInitialValues"], this );
		}

        /// <summary>
        /// PortWatch raises this through Invoke; EventMatcher feeds incoming StateChanged messages
        /// to it through ProcessMessage.
        /// </summary>
        public PortWatchSkeleton.StateChangedEvent StateChanged = new PortWatchSkeleton.StateChangedEvent();

		public override void Dispose()  
        {
            // The m_disposed guard makes a repeated Dispose do nothing. The base object is
            // disposed before the two properties.
            if( !m_disposed )
            {
                base.Dispose();
        
			    m_portList.Dispose();
			    m_needInitialValues.Dispose();
            }
		}

		public override SchemaNode schema
		{
            get
            {   return ms_metaSchema;
            }
		}





        #region XML-serializable property accessors
        [ SerializableProperty ]
        public PropertyStringList portList
		{
			get
			{  return m_portList;
			}
		}
        [ SerializableProperty ]
        public bool needInitialValues
		{
			get	
			{   return m_needInitialValues.v;
			}
			set
			{	
                object oldValue = m_needInitialValues.v;
                // Setting the current value again returns early and raises neither event.
                if (object.Equals(oldValue, value))
                    return;
    
	            // The Changing notification is skipped when the current execution context disables
	            // events. The Changed notification below has no such check and is passed to
	            // ProcessEvent instead.
	            if (EventNeedInitialValuesChanging != null && !ExecContext.CurrentContext.DisableEvents)
	            {
                    ValueChangeEvent args = new ValueChangeEvent(m_needInitialValues.Name, oldValue, value);
	                EventNeedInitialValuesChanging(this, args);
                }

				// The new value is stored only after Changing handlers have run, so they still see
				// the old value.
				m_needInitialValues.v = value;

                if (EventNeedInitialValuesChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventNeedInitialValuesChanged, this, new ValueChangeEvent(m_needInitialValues.Name, oldValue, value));
                }
			}
		}
        #endregion

        /// <summary>
        /// Both lookups use the Hashtable indexer, so an unknown fingerprint returns null rather
        /// than failing.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic( string i_fingerprint )
        {
            return (XRemoteMethod) ms_Methods[ i_fingerprint ];
        }
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint  ) 
        {
            return (XRemoteMethod) ms_Methods[ i_fingerprint ];
        }

        #region XML-RPC Method wrappers
        static private void Xml_SetEvents_1( ServerObjectBase i_object, XmlRequestContext i_context )
		{
            EventList l_eventList;
            // The object lock covers argument reading, the call and the response. This serializes
            // the remote call with the public SetEvents, Apply and Destroy methods of PortWatch.
            using (new ct.Lock(i_object))
            {

		    l_eventList = (EventList) i_context.GetArg( typeof(EventList), 0 );
            // The argument is read before ReleaseArgs; after that point the request's arguments
            // are not read again.
            i_context.ReleaseArgs();

            ((PortWatchSkeleton) i_object).SetEvents_impl( l_eventList );

            i_context.BeginResponse();

            i_context.EndAndSendResponse();
            }
		}
        /// <summary>
        /// Apply takes no arguments, so it only releases them, runs Apply_impl and sends an empty
        /// response. An exception from Apply_impl leaves this method before any response is
        /// started.
        /// </summary>
        static private void Xml_Apply_2( ServerObjectBase i_object, XmlRequestContext i_context )
		{
            using (new ct.Lock(i_object))
            {
            i_context.ReleaseArgs();

            ((PortWatchSkeleton) i_object).Apply_impl(  );

            i_context.BeginResponse();

            i_context.EndAndSendResponse();
            }
		}
        /// <summary>
        /// Same pattern as Xml_Apply_2, calling Destroy_impl.
        /// </summary>
        static private void Xml_Destroy_3( ServerObjectBase i_object, XmlRequestContext i_context )
		{
            using (new ct.Lock(i_object))
            {
            i_context.ReleaseArgs();

            ((PortWatchSkeleton) i_object).Destroy_impl(  );

            i_context.BeginResponse();

            i_context.EndAndSendResponse();
            }
		}
        #endregion
        #region XML-RPC Event matcher
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            // Only the exact fingerprint "StateChanged" is handled here; every other message is
            // passed on to the base class matcher.
            if (i_context.fingerprint == "StateChanged")  // StateChanged( PortGroup.Port port,
                                                          //               PortWatch.eEventType eventType,
                                                          //               string oldValue,
                                                          //               string currentValue )
            {
                StateChanged.ProcessMessage(i_context);
                return true;
            }
            else
            {
                return base.EventMatcher(i_context);
            }
        }
        #endregion

        #region -PackageManager Integration-
        //	GLOBAL CLASS INFO
        static public PackageManager.ClassInfo _classInfo
		{
			get
			{
				// A new ClassInfo, with a dependency on version 1 of the PortWatch user-defined
				// type, is built on every read of this property.
				ArrayList depList = new ArrayList();
                depList.Add(new PackageManager.UserDefinedTypeVersion("PortWatch", 1, true));
				return new PackageManager.ClassInfo( XProtocolObjectSkeleton._classInfo, typeof(PortWatch), "PortWatch", 1, true, depList, "" );
			}
		}

		#endregion //-PackageManager Integration-

        #region StateChanged Event Class
        public class StateChangedEvent : XProtocolEvent
        {
		    public void Invoke(PortGroupSkeleton.Port i_port, PortWatchSkeleton.eEventType i_eventType, string i_oldValue, string i_currentValue )
            {
			     // The argument order must match the StateChanged event arguments declared in
			     // kMetaSchema: port, eventType, oldValue, currentValue.
			     object[] l_args = new object[] { i_port, i_eventType, i_oldValue, i_currentValue };
			     XPChannel.EmitEvent( this, l_args );
            }
        }
        #endregion
    }
}
