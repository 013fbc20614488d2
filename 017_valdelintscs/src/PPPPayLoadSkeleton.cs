/*
 * Defines an abstract payload type whose settings are described by an embedded XML schema. That
 * schema is parsed once into a SchemaNode chained to the POSPayLoad schema. Each instance creates
 * one typed property holder per schema entry, seeding it with the same default the XML gives, and
 * exposes it through a public property. Every setter follows one sequence: return if the value is
 * unchanged, raise a Changing event directly unless the current ExecContext disables events, store
 * the value, then hand a Changed event to ExecContext.ProcessEvent. Remote method lookups use a
 * static table copied from the POSPayLoad skeleton during type initialization.
 */
namespace valdelin.tscs
{
	using System;
	using System.Collections;
	using valdelin.scs;
	using valdelin.ct;

	/*
	 * class PPPPayLoadSkeleton
	 */
	public abstract class PPPPayLoadSkeleton : POSPayLoad
	{
		// The following will be used if the Schema is created on the fly:
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""PPPPayLoad"" baseType=""POSPayLoad"">	
            	<PropertyBoolean>
                    <name>enablePPP</name>
                    <default>false</default>
                    <description>Enable the PPP Protocol.</description>
                </PropertyBoolean>
                <PropertyInt>
            		<name>transmitUnit</name>
            		<description>The value of the desired maximum transmit unit to be used for link control protocol.</description>
            		<default>65535</default>
            		<min>26</min>
            		<max>65535</max>
                </PropertyInt> 
                <PropertyInt>
            		<name>receiveUnit</name>
            		<description>The value of the desired maximum receive unit to be used for link control protocol.</description>
            		<default>65535</default>
            		<min>26</min>
            		<max>65535</max>
                </PropertyInt>
                <PropertyInt>
            		<name>configurationRetries</name>
            		<description>The number of retries for configuration.</description>
            		<default>9</default>
            		<min>2</min>
            		<max>10</max>
                </PropertyInt>
                <PropertyInt>
            		<name>terminationRetries</name>
            		<description>The number of retires for termination.</description>
            		<default>8</default>
            		<min>2</min>
            		<max>10</max>		
                </PropertyInt>
                <PropertyInt>
            		<name>retryTimeout</name>
            		<description>Value of time out in seconds for retry.</description>
            		<default>8</default>
            		<min>2</min>
            		<max>10</max>
                </PropertyInt>
                <PropertyBoolean>
            		<name>useMagicNumber</name>
            		<default>false</default>
            		<description>enable use of the magic number.</description>
                </PropertyBoolean>
                <PropertyBoolean>
            		<name>enableACCM</name>
            		<default>false</default>
            		<description>enable ACCM.</description>
                </PropertyBoolean>
                <PropertyBoolean>
            		<name>linkQualityMonitoring</name>
            		<default>false</default>
            		<description>Enable link quality monitoring.</description>
                </PropertyBoolean>
                <PropertyInt>
            		<name>lqmReceiveInterval</name>
            		<description>Receive internval for link quality monitoring.</description>
            		<default>10</default>
            		<min>0</min>
            		<max>86400</max>
                </PropertyInt>
                <PropertyBoolean>
            		<name>ip</name>
            		<default>false</default>
            		<description>Enable the ip network control protocol.</description>
                </PropertyBoolean>
                <PropertyString>
                    <name>localIPAddress</name>
                    <default>0.0.0.1</default>  
                    <description>Local IP address</description>      
                </PropertyString>
                <PropertyBoolean>
            		<name>ipv6</name>
            		<description>Enable the ipv6 network control protocol.</description>
            		<default>false</default>
                </PropertyBoolean>
                <PropertyString>
                    <name>localNegotiationMode</name>
                    <description>Mode to be used for local negotiation.</description>
                    <default>kLocalMay</default> 
                    <choices>
                        <choice value=""kLocalMay"" name=""Local May"" />
                        <choice value=""kLocalMust"" name=""Local Must"" />
                        <choice value=""kPeerMust"" name=""Peer Must"" />
                    </choices>       
                </PropertyString>
                <PropertyString>
                    <name>localIdType</name>
                    <default>kRandom</default> 
                    <choices>
                        <choice value=""kLastNegotiated"" name=""Last Negotiated"" />
                        <choice value=""kMACBased"" name=""MAC Based"" />
                        <choice value=""kIPv6"" name=""IPv6"" />
                        <choice value=""kRandom"" name=""Random"" />
                    </choices>  
                    <description>Type of the local ID to negotiate.</description>     
                </PropertyString>
                <PropertyString>
                    <name>localMACInterfaceId</name>
                    <default>00 00 00 00 00 00</default> 
                    <description>Id of the local MAC interface</description>       
                </PropertyString>
                <PropertyString>
                    <name>localIPv6InterfaceId</name>
                    <default>00 00 00 00 00 00 00 00</default> 
                    <description>ID of the local Ipv6 interface.</description>          
                </PropertyString>
                <PropertyString>
                    <name>peerNegotiationMode</name>
                    <default>kPeerMay</default>
                    <choices>
                        <choice value=""kPeerMay"" name=""Peer May"" />
                        <choice value=""kPeerMust"" name=""Peer Must"" />
                        <choice value=""kLocalMust"" name=""Local Must"" />
                    </choices> 
                    <description>Mode for the Peer negotiation.</description>       
                </PropertyString>
                <PropertyString>
                    <name>peerIdType</name>
                    <default>kRandom</default> 
                    <choices>
                        <choice value=""kLastNegotiated"" name=""Last Negotiated"" />
                        <choice value=""kMACBased"" name=""MAC Based"" />
                        <choice value=""kIPv6"" name=""IPv6"" />
                        <choice value=""kRandom"" name=""Random"" />
                    </choices> 
                    <description>Type of the peer ID.</description>       
                </PropertyString>
                <PropertyString>
                    <name>peerMACInterfaceId</name>
                    <default>00 00 00 00 00 00</default> 
                    <description>ID of the peer mac interface.</description>          
                </PropertyString>
                <PropertyString>
                    <name>peerIPv6InterfaceId</name>
                    <default>00 00 00 00 00 00 00 00</default>
                    <description>Id of the peer IPV6 interface.</description>           
                </PropertyString>
                <description></description>
                <PropertyBoolean>
            		<name>osi</name>
            		<default>false</default>
            		<description>Enable osi network control protocol.</description>
                </PropertyBoolean>
                <PropertyInt>
            		<name>transmitAlignment</name>
            		<description>Value of the desired transmit alignment to be used for OSI.</description>
            		<default>0</default>
            		<min>0</min>
            		<max>255</max>
                </PropertyInt>
                <PropertyInt>
            		<name>receiveAlignment</name>
            		<description>Value of the desired receive alignment to be used for OSI.</description>
            		<default>0</default>
            		<min>0</min>
            		<max>255</max>
                </PropertyInt>
                <PropertyBoolean>
            		<name>mpls</name>
            		<default>false</default>
            		<description>Enable mpls network control protocol</description>
                </PropertyBoolean>
            </Node>
            
        ";
	    
		/// <summary>
		/// Built once during type initialization from kMetaSchema and the POSPayLoadSkeleton
		/// schema, which is read at that moment, so that type's static fields are initialized
		/// first. The constructor finds each property's Schema by the &lt;name&gt; texts in
		/// kMetaSchema. Renaming an entry there therefore means renaming the matching lookup key. A
		/// key missing from the map yields null from the SortedList indexer rather than an
		/// exception at the lookup.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, POSPayLoadSkeleton.ms_metaSchema);

		/// <summary>
		/// Maps fingerprint strings to XRemoteMethod objects. Field initializers run before the
		/// static constructor body, so this null is then replaced by the copy made there.
		/// </summary>
		protected static readonly Hashtable ms_Methods = null;

		// NOTE: The following member is new with 2.7, but it will be
		// generated in all classes, hence it should exist in all
		// skeletons!
		// new in 2.11: = null (initialization) and assignment of the value
		// (this is just to make the development environment happier)
		//
		static PPPPayLoadSkeleton()
		{
			// Hashtable.Clone makes a shallow copy. Entries added to either table later do not
			// appear in the other, but both tables refer to the same XRemoteMethod objects. The
			// base table is copied as it stands when this type initializes, so anything added to
			// it afterwards is absent here.
			ms_Methods = (Hashtable)(valdelin.tscs.POSPayLoadSkeleton.ms_Methods.Clone());
		}
		


		/// <summary>
		/// One holder per schema property, all null until the constructor assigns them, each with
		/// its Schema entry and this object as owner. The getters, setters and Dispose dereference
		/// these fields without null checks, so no member may be used before construction has
		/// finished.
		/// </summary>
		protected PropertyBool m_enablePPP = null;
		protected PropertyInt m_transmitUnit = null;
		protected PropertyInt m_receiveUnit = null;
		protected PropertyInt m_configurationRetries = null;
		protected PropertyInt m_terminationRetries = null;
		protected PropertyInt m_retryTimeout = null;
		protected PropertyBool m_useMagicNumber = null;
		protected PropertyBool m_enableACCM = null;
		protected PropertyBool m_linkQualityMonitoring = null;
		protected PropertyInt m_lqmReceiveInterval = null;
		protected PropertyBool m_ip = null;
		protected PropertyString m_localIPAddress = null;
		protected PropertyBool m_ipv6 = null;
		protected PropertyString m_localNegotiationMode = null;
		protected PropertyString m_localIdType = null;
		protected PropertyString m_localMACInterfaceId = null;
		protected PropertyString m_localIPv6InterfaceId = null;
		protected PropertyString m_peerNegotiationMode = null;
		protected PropertyString m_peerIdType = null;
		protected PropertyString m_peerMACInterfaceId = null;
		protected PropertyString m_peerIPv6InterfaceId = null;
		protected PropertyBool m_osi = null;
		protected PropertyInt m_transmitAlignment = null;
		protected PropertyInt m_receiveAlignment = null;
		protected PropertyBool m_mpls = null;

		// presto.new: events
		public event ValueChangeHandler EventEnablePPPChanging;
		/// <summary>
		/// Each property has a pair of events. The Changing event runs synchronously inside the
		/// setter before the value is stored, so a handler still reads the old value from the
		/// property, and an exception it throws leaves the value unchanged. The Changed event is
		/// handed to ExecContext.ProcessEvent only after the store.
		/// </summary>
		public event ValueChangeHandler EventEnablePPPChanged;
		public event ValueChangeHandler EventTransmitUnitChanging;
		public event ValueChangeHandler EventTransmitUnitChanged;
		public event ValueChangeHandler EventReceiveUnitChanging;
		public event ValueChangeHandler EventReceiveUnitChanged;
		public event ValueChangeHandler EventConfigurationRetriesChanging;
		public event ValueChangeHandler EventConfigurationRetriesChanged;
		public event ValueChangeHandler EventTerminationRetriesChanging;
		public event ValueChangeHandler EventTerminationRetriesChanged;
		public event ValueChangeHandler EventRetryTimeoutChanging;
		public event ValueChangeHandler EventRetryTimeoutChanged;
		public event ValueChangeHandler EventUseMagicNumberChanging;
		public event ValueChangeHandler EventUseMagicNumberChanged;
		public event ValueChangeHandler EventEnableACCMChanging;
		public event ValueChangeHandler EventEnableACCMChanged;
		public event ValueChangeHandler EventLinkQualityMonitoringChanging;
		public event ValueChangeHandler EventLinkQualityMonitoringChanged;
		public event ValueChangeHandler EventLqmReceiveIntervalChanging;
		public event ValueChangeHandler EventLqmReceiveIntervalChanged;
		public event ValueChangeHandler EventIpChanging;
		public event ValueChangeHandler EventIpChanged;
		public event ValueChangeHandler EventLocalIPAddressChanging;
		public event ValueChangeHandler EventLocalIPAddressChanged;
		public event ValueChangeHandler EventIpv6Changing;
		public event ValueChangeHandler EventIpv6Changed;
		public event ValueChangeHandler EventLocalNegotiationModeChanging;
		public event ValueChangeHandler EventLocalNegotiationModeChanged;
		public event ValueChangeHandler EventLocalIdTypeChanging;
		public event ValueChangeHandler EventLocalIdTypeChanged;
		public event ValueChangeHandler EventLocalMACInterfaceIdChanging;
		public event ValueChangeHandler EventLocalMACInterfaceIdChanged;
		public event ValueChangeHandler EventLocalIPv6InterfaceIdChanging;
		public event ValueChangeHandler EventLocalIPv6InterfaceIdChanged;
		public event ValueChangeHandler EventPeerNegotiationModeChanging;
		public event ValueChangeHandler EventPeerNegotiationModeChanged;
		public event ValueChangeHandler EventPeerIdTypeChanging;
		public event ValueChangeHandler EventPeerIdTypeChanged;
		public event ValueChangeHandler EventPeerMACInterfaceIdChanging;
		public event ValueChangeHandler EventPeerMACInterfaceIdChanged;
		public event ValueChangeHandler EventPeerIPv6InterfaceIdChanging;
		public event ValueChangeHandler EventPeerIPv6InterfaceIdChanged;
		public event ValueChangeHandler EventOsiChanging;
		public event ValueChangeHandler EventOsiChanged;
		public event ValueChangeHandler EventTransmitAlignmentChanging;
		public event ValueChangeHandler EventTransmitAlignmentChanged;
		public event ValueChangeHandler EventReceiveAlignmentChanging;
		public event ValueChangeHandler EventReceiveAlignmentChanged;
		public event ValueChangeHandler EventMplsChanging;
		public event ValueChangeHandler EventMplsChanged;
		// end presto.new

		/* public PPPPayLoadSkeleton()
		 *
		 * Constructor
		 */
		public PPPPayLoadSkeleton()
			: base()
		{
			// Name-keyed map of this node's property schemas, fetched once and used for every
			// holder below.
			SortedList ht = ms_metaSchema.GetPropertyMap();
			
			// Each default literal here must equal the <default> given for the same name in
			// kMetaSchema, because this constructor passes its own literal and does not read the
			// schema default. For example, enablePPP starts false on both sides.
			m_enablePPP = new PropertyBool(false, (Schema)ht["enablePPP"], this);
			// Starts at 65535, the top of the schema range 26 to 65535; receiveUnit below uses the
			// same default and range.
			m_transmitUnit = new PropertyInt(65535, (Schema)ht["transmitUnit"], this);
			m_receiveUnit = new PropertyInt(65535, (Schema)ht["receiveUnit"], this);
			// Default 9 lies inside the schema range 2 to 10; terminationRetries and retryTimeout
			// below both start at 8 within that same range.
			m_configurationRetries = new PropertyInt(9, (Schema)ht["configurationRetries"], this);
			m_terminationRetries = new PropertyInt(8, (Schema)ht["terminationRetries"], this);
			m_retryTimeout = new PropertyInt(8, (Schema)ht["retryTimeout"], this);
			m_useMagicNumber = new PropertyBool(false, (Schema)ht["useMagicNumber"], this);
			m_enableACCM = new PropertyBool(false, (Schema)ht["enableACCM"], this);
			m_linkQualityMonitoring = new PropertyBool(false, (Schema)ht["linkQualityMonitoring"], this);
			// Default 10 lies inside the schema range 0 to 86400.
			m_lqmReceiveInterval = new PropertyInt(10, (Schema)ht["lqmReceiveInterval"], this);
			m_ip = new PropertyBool(false, (Schema)ht["ip"], this);
			// Kept as plain text; the schema entry is a PropertyString with no pattern, and
			// nothing shown here checks that the text is an address.
			m_localIPAddress = new PropertyString("0.0.0.1", (Schema)ht["localIPAddress"], this);
			m_ipv6 = new PropertyBool(false, (Schema)ht["ipv6"], this);
			// The default must be one of the schema's choices: kLocalMay here, and kPeerMay for
			// peerNegotiationMode below. The two choice lists differ: kLocalMay appears only in
			// the local list and kPeerMay only in the peer list, while kLocalMust and kPeerMust
			// appear in both.
			m_localNegotiationMode = new PropertyString("kLocalMay", (Schema)ht["localNegotiationMode"], this);
			// Both id types start as kRandom, one of the four choices that the local and peer
			// lists share.
			m_localIdType = new PropertyString("kRandom", (Schema)ht["localIdType"], this);
			m_localMACInterfaceId = new PropertyString("00 00 00 00 00 00", (Schema)ht["localMACInterfaceId"], this);
			m_localIPv6InterfaceId = new PropertyString("00 00 00 00 00 00 00 00", (Schema)ht["localIPv6InterfaceId"], this);
			m_peerNegotiationMode = new PropertyString("kPeerMay", (Schema)ht["peerNegotiationMode"], this);
			m_peerIdType = new PropertyString("kRandom", (Schema)ht["peerIdType"], this);
			m_peerMACInterfaceId = new PropertyString("00 00 00 00 00 00", (Schema)ht["peerMACInterfaceId"], this);
			m_peerIPv6InterfaceId = new PropertyString("00 00 00 00 00 00 00 00", (Schema)ht["peerIPv6InterfaceId"], this);
			m_osi = new PropertyBool(false, (Schema)ht["osi"], this);
			// Both alignments start at 0, the bottom of the schema range 0 to 255.
			m_transmitAlignment = new PropertyInt(0, (Schema)ht["transmitAlignment"], this);
			m_receiveAlignment = new PropertyInt(0, (Schema)ht["receiveAlignment"], this);
			m_mpls = new PropertyBool(false, (Schema)ht["mpls"], this);
		}
		
		/* public override void Dispose()
		 * 
		 * Calls the base class to free itself and then deletes all the
		 * child objects.
		 */
		public override void Dispose()
		{
			// When the inherited flag is already set, nothing below runs. This method never sets
			// the flag itself, so whether a second call is skipped depends on base.Dispose.
			if(!m_disposed)
			{
				base.Dispose();
				
				// Holders are released in declaration order and none is set back to null. A
				// property read or written after Dispose still goes to its disposed holder.
				m_enablePPP.Dispose();
				m_transmitUnit.Dispose();
				m_receiveUnit.Dispose();
				m_configurationRetries.Dispose();
				m_terminationRetries.Dispose();
				m_retryTimeout.Dispose();
				m_useMagicNumber.Dispose();
				m_enableACCM.Dispose();
				m_linkQualityMonitoring.Dispose();
				m_lqmReceiveInterval.Dispose();
				m_ip.Dispose();
				m_localIPAddress.Dispose();
				m_ipv6.Dispose();
				m_localNegotiationMode.Dispose();
				m_localIdType.Dispose();
				m_localMACInterfaceId.Dispose();
				m_localIPv6InterfaceId.Dispose();
				m_peerNegotiationMode.Dispose();
				m_peerIdType.Dispose();
				m_peerMACInterfaceId.Dispose();
				m_peerIPv6InterfaceId.Dispose();
				m_osi.Dispose();
				m_transmitAlignment.Dispose();
				m_receiveAlignment.Dispose();
				m_mpls.Dispose();
			}
		}

		/* override SchemaNode schema
		 *
		 * Returns the node's metaschema, given the compile-time constant above.
		 */
		override public SchemaNode schema
		{
			get
			{
				// Every instance returns the one static ms_metaSchema object, not a per-instance
				// copy.
				return ms_metaSchema;
			}
		}

		#region Get/Set for enablePPP

		[SerializableProperty]
		public bool enablePPP
		{
			// Reading only returns the holder's value; no event is raised and the ExecContext is
			// not consulted.
			get
			{
				return m_enablePPP.v;
			}
			set
			{
				// presto.new
				object oldValue = m_enablePPP.v;
				// Compares with object.Equals on the boxed old and new values. When they are
				// reported equal, the setter returns before either event, so assigning false to an
				// enablePPP that is already false does nothing at all.
				if(Equals(oldValue, value))
					return;
				// The Changing event needs both an attached handler and events enabled in the
				// current ExecContext. The Changed step below tests only for a handler and leaves
				// the rest to ProcessEvent, so a disabled context can still see a Changed request.
				if(EventEnablePPPChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventEnablePPPChanging(this, new ValueChangeEvent(m_enablePPP.Name, oldValue, value));
				// end presto.new

				m_enablePPP.v = value;

				// presto.new
				if(EventEnablePPPChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventEnablePPPChanged,
						this,
						new ValueChangeEvent(m_enablePPP.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for transmitUnit

		/// <summary>
		/// Mirrors the schema entry with minimum 26, maximum 65535 and default 65535. The setter
		/// itself compares the new value against neither bound.
		/// </summary>
		[SerializableProperty]
		public long transmitUnit
		{
			get
			{
				return m_transmitUnit.v;
			}
			set
			{
				// presto.new
				object oldValue = m_transmitUnit.v;
				// Trace: with transmitUnit at 65535, assigning 1500 captures 65535 as oldValue and
				// raises Changing with 65535 and 1500. It then stores 1500 and passes Changed with
				// the same pair to ProcessEvent. Assigning 1500 a second time stops here with no
				// events.
				if(Equals(oldValue, value))
					return;
				if(EventTransmitUnitChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventTransmitUnitChanging(this, new ValueChangeEvent(m_transmitUnit.Name, oldValue, value));
				// end presto.new

				m_transmitUnit.v = value;

				// presto.new
				if(EventTransmitUnitChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventTransmitUnitChanged,
						this,
						new ValueChangeEvent(m_transmitUnit.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for receiveUnit

		/// <summary>
		/// Schema range 26 to 65535, default 65535; the accessors follow the same sequence as
		/// transmitUnit.
		/// </summary>
		[SerializableProperty]
		public long receiveUnit
		{
			get
			{
				return m_receiveUnit.v;
			}
			set
			{
				// presto.new
				object oldValue = m_receiveUnit.v;
				if(Equals(oldValue, value))
					return;
				if(EventReceiveUnitChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventReceiveUnitChanging(this, new ValueChangeEvent(m_receiveUnit.Name, oldValue, value));
				// end presto.new

				m_receiveUnit.v = value;

				// presto.new
				if(EventReceiveUnitChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventReceiveUnitChanged,
						this,
						new ValueChangeEvent(m_receiveUnit.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for configurationRetries

		/// <summary>
		/// Schema range 2 to 10, default 9; no bound is tested in this setter.
		/// </summary>
		[SerializableProperty]
		public long configurationRetries
		{
			get
			{
				return m_configurationRetries.v;
			}
			set
			{
				// presto.new
				object oldValue = m_configurationRetries.v;
				if(Equals(oldValue, value))
					return;
				if(EventConfigurationRetriesChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventConfigurationRetriesChanging(this, new ValueChangeEvent(m_configurationRetries.Name, oldValue, value));
				// end presto.new

				m_configurationRetries.v = value;

				// presto.new
				if(EventConfigurationRetriesChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventConfigurationRetriesChanged,
						this,
						new ValueChangeEvent(m_configurationRetries.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for terminationRetries

		/// <summary>
		/// Schema range 2 to 10, default 8.
		/// </summary>
		[SerializableProperty]
		public long terminationRetries
		{
			get
			{
				return m_terminationRetries.v;
			}
			set
			{
				// presto.new
				object oldValue = m_terminationRetries.v;
				if(Equals(oldValue, value))
					return;
				if(EventTerminationRetriesChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventTerminationRetriesChanging(this, new ValueChangeEvent(m_terminationRetries.Name, oldValue, value));
				// end presto.new

				m_terminationRetries.v = value;

				// presto.new
				if(EventTerminationRetriesChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventTerminationRetriesChanged,
						this,
						new ValueChangeEvent(m_terminationRetries.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for retryTimeout

		/// <summary>
		/// The schema gives this value in seconds, with range 2 to 10 and default 8.
		/// </summary>
		[SerializableProperty]
		public long retryTimeout
		{
			get
			{
				return m_retryTimeout.v;
			}
			set
			{
				// presto.new
				object oldValue = m_retryTimeout.v;
				if(Equals(oldValue, value))
					return;
				if(EventRetryTimeoutChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventRetryTimeoutChanging(this, new ValueChangeEvent(m_retryTimeout.Name, oldValue, value));
				// end presto.new

				m_retryTimeout.v = value;

				// presto.new
				if(EventRetryTimeoutChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventRetryTimeoutChanged,
						this,
						new ValueChangeEvent(m_retryTimeout.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for useMagicNumber

		/// <summary>
		/// Boolean setting whose schema default is false, matching the constructor literal.
		/// </summary>
		[SerializableProperty]
		public bool useMagicNumber
		{
			get
			{
				return m_useMagicNumber.v;
			}
			set
			{
				// presto.new
				object oldValue = m_useMagicNumber.v;
				if(Equals(oldValue, value))
					return;
				if(EventUseMagicNumberChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventUseMagicNumberChanging(this, new ValueChangeEvent(m_useMagicNumber.Name, oldValue, value));
				// end presto.new

				m_useMagicNumber.v = value;

				// presto.new
				if(EventUseMagicNumberChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventUseMagicNumberChanged,
						this,
						new ValueChangeEvent(m_useMagicNumber.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for enableACCM

		/// <summary>
		/// With a bool, only an assignment that flips the stored value gets past the Equals test,
		/// so at most one Changing and one Changed request occur per actual toggle.
		/// </summary>
		[SerializableProperty]
		public bool enableACCM
		{
			get
			{
				return m_enableACCM.v;
			}
			set
			{
				// presto.new
				object oldValue = m_enableACCM.v;
				if(Equals(oldValue, value))
					return;
				if(EventEnableACCMChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventEnableACCMChanging(this, new ValueChangeEvent(m_enableACCM.Name, oldValue, value));
				// end presto.new

				m_enableACCM.v = value;

				// presto.new
				if(EventEnableACCMChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventEnableACCMChanged,
						this,
						new ValueChangeEvent(m_enableACCM.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for linkQualityMonitoring

		[SerializableProperty]
		public bool linkQualityMonitoring
		{
			get
			{
				return m_linkQualityMonitoring.v;
			}
			set
			{
				// presto.new
				object oldValue = m_linkQualityMonitoring.v;
				if(Equals(oldValue, value))
					return;
				// Each ValueChangeEvent carries the holder's Name together with the old and new
				// values, so one handler attached to several properties receives the name with
				// each change.
				if(EventLinkQualityMonitoringChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventLinkQualityMonitoringChanging(this, new ValueChangeEvent(m_linkQualityMonitoring.Name, oldValue, value));
				// end presto.new

				m_linkQualityMonitoring.v = value;

				// presto.new
				if(EventLinkQualityMonitoringChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventLinkQualityMonitoringChanged,
						this,
						new ValueChangeEvent(m_linkQualityMonitoring.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for lqmReceiveInterval

		/// <summary>
		/// Schema range 0 to 86400, default 10; the setter passes any long, including negatives,
		/// straight to the holder.
		/// </summary>
		[SerializableProperty]
		public long lqmReceiveInterval
		{
			get
			{
				return m_lqmReceiveInterval.v;
			}
			set
			{
				// presto.new
				object oldValue = m_lqmReceiveInterval.v;
				if(Equals(oldValue, value))
					return;
				if(EventLqmReceiveIntervalChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventLqmReceiveIntervalChanging(this, new ValueChangeEvent(m_lqmReceiveInterval.Name, oldValue, value));
				// end presto.new

				m_lqmReceiveInterval.v = value;

				// presto.new
				if(EventLqmReceiveIntervalChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventLqmReceiveIntervalChanged,
						this,
						new ValueChangeEvent(m_lqmReceiveInterval.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for ip

		[SerializableProperty]
		public bool ip
		{
			get
			{
				return m_ip.v;
			}
			set
			{
				// presto.new
				object oldValue = m_ip.v;
				if(Equals(oldValue, value))
					return;
				if(EventIpChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventIpChanging(this, new ValueChangeEvent(m_ip.Name, oldValue, value));
				// end presto.new

				m_ip.v = value;

				// presto.new
				if(EventIpChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventIpChanged,
						this,
						new ValueChangeEvent(m_ip.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for localIPAddress

		[SerializableProperty]
		public string localIPAddress
		{
			get
			{
				return m_localIPAddress.v;
			}
			set
			{
				// presto.new
				object oldValue = m_localIPAddress.v;
				// For strings, object.Equals falls through to string value equality. Assigning a
				// separate string with the same text raises no events, while assigning null over a
				// non-null value does raise them.
				if(Equals(oldValue, value))
					return;
				if(EventLocalIPAddressChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventLocalIPAddressChanging(this, new ValueChangeEvent(m_localIPAddress.Name, oldValue, value));
				// end presto.new

				m_localIPAddress.v = value;

				// presto.new
				if(EventLocalIPAddressChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventLocalIPAddressChanged,
						this,
						new ValueChangeEvent(m_localIPAddress.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for ipv6

		[SerializableProperty]
		public bool ipv6
		{
			get
			{
				return m_ipv6.v;
			}
			set
			{
				// presto.new
				object oldValue = m_ipv6.v;
				if(Equals(oldValue, value))
					return;
				if(EventIpv6Changing != null && ! ExecContext.CurrentContext.DisableEvents)
					EventIpv6Changing(this, new ValueChangeEvent(m_ipv6.Name, oldValue, value));
				// end presto.new

				m_ipv6.v = value;

				// presto.new
				if(EventIpv6Changed != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventIpv6Changed,
						this,
						new ValueChangeEvent(m_ipv6.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for localNegotiationMode

		/// <summary>
		/// The setter accepts any text; nothing here checks it against the schema choices
		/// kLocalMay, kLocalMust and kPeerMust.
		/// </summary>
		[SerializableProperty]
		public string localNegotiationMode
		{
			get
			{
				return m_localNegotiationMode.v;
			}
			set
			{
				// presto.new
				object oldValue = m_localNegotiationMode.v;
				if(Equals(oldValue, value))
					return;
				if(EventLocalNegotiationModeChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventLocalNegotiationModeChanging(this, new ValueChangeEvent(m_localNegotiationMode.Name, oldValue, value));
				// end presto.new

				m_localNegotiationMode.v = value;

				// presto.new
				if(EventLocalNegotiationModeChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventLocalNegotiationModeChanged,
						this,
						new ValueChangeEvent(m_localNegotiationMode.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for localIdType

		/// <summary>
		/// Schema choices are kLastNegotiated, kMACBased, kIPv6 and kRandom; this setter does not
		/// test membership.
		/// </summary>
		[SerializableProperty]
		public string localIdType
		{
			get
			{
				return m_localIdType.v;
			}
			set
			{
				// presto.new
				object oldValue = m_localIdType.v;
				if(Equals(oldValue, value))
					return;
				if(EventLocalIdTypeChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventLocalIdTypeChanging(this, new ValueChangeEvent(m_localIdType.Name, oldValue, value));
				// end presto.new

				m_localIdType.v = value;

				// presto.new
				if(EventLocalIdTypeChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventLocalIdTypeChanged,
						this,
						new ValueChangeEvent(m_localIdType.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for localMACInterfaceId

		/// <summary>
		/// Listed after localIdType in the schema, but this class links no two properties, so
		/// setting one never changes the other.
		/// </summary>
		[SerializableProperty]
		public string localMACInterfaceId
		{
			get
			{
				return m_localMACInterfaceId.v;
			}
			set
			{
				// presto.new
				object oldValue = m_localMACInterfaceId.v;
				if(Equals(oldValue, value))
					return;
				if(EventLocalMACInterfaceIdChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventLocalMACInterfaceIdChanging(this, new ValueChangeEvent(m_localMACInterfaceId.Name, oldValue, value));
				// end presto.new

				m_localMACInterfaceId.v = value;

				// presto.new
				if(EventLocalMACInterfaceIdChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventLocalMACInterfaceIdChanged,
						this,
						new ValueChangeEvent(m_localMACInterfaceId.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for localIPv6InterfaceId

		[SerializableProperty]
		public string localIPv6InterfaceId
		{
			get
			{
				return m_localIPv6InterfaceId.v;
			}
			set
			{
				// presto.new
				object oldValue = m_localIPv6InterfaceId.v;
				if(Equals(oldValue, value))
					return;
				if(EventLocalIPv6InterfaceIdChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventLocalIPv6InterfaceIdChanging(this, new ValueChangeEvent(m_localIPv6InterfaceId.Name, oldValue, value));
				// end presto.new

				m_localIPv6InterfaceId.v = value;

				// presto.new
				if(EventLocalIPv6InterfaceIdChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventLocalIPv6InterfaceIdChanged,
						this,
						new ValueChangeEvent(m_localIPv6InterfaceId.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for peerNegotiationMode

		/// <summary>
		/// Its choice list is kPeerMay, kPeerMust and kLocalMust, not the local list, so kLocalMay
		/// is not among its schema choices.
		/// </summary>
		[SerializableProperty]
		public string peerNegotiationMode
		{
			get
			{
				return m_peerNegotiationMode.v;
			}
			set
			{
				// presto.new
				object oldValue = m_peerNegotiationMode.v;
				if(Equals(oldValue, value))
					return;
				if(EventPeerNegotiationModeChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventPeerNegotiationModeChanging(this, new ValueChangeEvent(m_peerNegotiationMode.Name, oldValue, value));
				// end presto.new

				m_peerNegotiationMode.v = value;

				// presto.new
				if(EventPeerNegotiationModeChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventPeerNegotiationModeChanged,
						this,
						new ValueChangeEvent(m_peerNegotiationMode.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for peerIdType

		[SerializableProperty]
		public string peerIdType
		{
			get
			{
				return m_peerIdType.v;
			}
			set
			{
				// presto.new
				object oldValue = m_peerIdType.v;
				if(Equals(oldValue, value))
					return;
				if(EventPeerIdTypeChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventPeerIdTypeChanging(this, new ValueChangeEvent(m_peerIdType.Name, oldValue, value));
				// end presto.new

				m_peerIdType.v = value;

				// presto.new
				if(EventPeerIdTypeChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventPeerIdTypeChanged,
						this,
						new ValueChangeEvent(m_peerIdType.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for peerMACInterfaceId

		[SerializableProperty]
		public string peerMACInterfaceId
		{
			get
			{
				return m_peerMACInterfaceId.v;
			}
			set
			{
				// presto.new
				object oldValue = m_peerMACInterfaceId.v;
				if(Equals(oldValue, value))
					return;
				// oldValue is captured before the Changing handlers run. If a handler assigns this
				// property again, the outer setter still stores its own value afterwards and
				// reports the original old value in Changed.
				if(EventPeerMACInterfaceIdChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventPeerMACInterfaceIdChanging(this, new ValueChangeEvent(m_peerMACInterfaceId.Name, oldValue, value));
				// end presto.new

				m_peerMACInterfaceId.v = value;

				// presto.new
				if(EventPeerMACInterfaceIdChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventPeerMACInterfaceIdChanged,
						this,
						new ValueChangeEvent(m_peerMACInterfaceId.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for peerIPv6InterfaceId

		[SerializableProperty]
		public string peerIPv6InterfaceId
		{
			get
			{
				return m_peerIPv6InterfaceId.v;
			}
			set
			{
				// presto.new
				object oldValue = m_peerIPv6InterfaceId.v;
				if(Equals(oldValue, value))
					return;
				if(EventPeerIPv6InterfaceIdChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventPeerIPv6InterfaceIdChanging(this, new ValueChangeEvent(m_peerIPv6InterfaceId.Name, oldValue, value));
				// end presto.new

				m_peerIPv6InterfaceId.v = value;

				// presto.new
				if(EventPeerIPv6InterfaceIdChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventPeerIPv6InterfaceIdChanged,
						this,
						new ValueChangeEvent(m_peerIPv6InterfaceId.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for osi

		/// <summary>
		/// Boolean switch listed in the schema next to transmitAlignment and receiveAlignment; the
		/// code sets no dependency between them.
		/// </summary>
		[SerializableProperty]
		public bool osi
		{
			get
			{
				return m_osi.v;
			}
			set
			{
				// presto.new
				object oldValue = m_osi.v;
				if(Equals(oldValue, value))
					return;
				if(EventOsiChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventOsiChanging(this, new ValueChangeEvent(m_osi.Name, oldValue, value));
				// end presto.new

				m_osi.v = value;

				// presto.new
				if(EventOsiChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventOsiChanged,
						this,
						new ValueChangeEvent(m_osi.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for transmitAlignment

		/// <summary>
		/// Schema range 0 to 255, default 0.
		/// </summary>
		[SerializableProperty]
		public long transmitAlignment
		{
			get
			{
				return m_transmitAlignment.v;
			}
			set
			{
				// presto.new
				object oldValue = m_transmitAlignment.v;
				if(Equals(oldValue, value))
					return;
				if(EventTransmitAlignmentChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventTransmitAlignmentChanging(this, new ValueChangeEvent(m_transmitAlignment.Name, oldValue, value));
				// end presto.new

				m_transmitAlignment.v = value;

				// presto.new
				if(EventTransmitAlignmentChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventTransmitAlignmentChanged,
						this,
						new ValueChangeEvent(m_transmitAlignment.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for receiveAlignment

		/// <summary>
		/// Schema range 0 to 255, default 0, matching transmitAlignment.
		/// </summary>
		[SerializableProperty]
		public long receiveAlignment
		{
			get
			{
				return m_receiveAlignment.v;
			}
			set
			{
				// presto.new
				object oldValue = m_receiveAlignment.v;
				if(Equals(oldValue, value))
					return;
				if(EventReceiveAlignmentChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventReceiveAlignmentChanging(this, new ValueChangeEvent(m_receiveAlignment.Name, oldValue, value));
				// end presto.new

				m_receiveAlignment.v = value;

				// presto.new
				if(EventReceiveAlignmentChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventReceiveAlignmentChanged,
						this,
						new ValueChangeEvent(m_receiveAlignment.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion
		#region Get/Set for mpls

		/// <summary>
		/// Last schema entry; its accessors follow the enablePPP sequence with their own event
		/// pair.
		/// </summary>
		[SerializableProperty]
		public bool mpls
		{
			get
			{
				return m_mpls.v;
			}
			set
			{
				// presto.new
				object oldValue = m_mpls.v;
				if(Equals(oldValue, value))
					return;
				if(EventMplsChanging != null && ! ExecContext.CurrentContext.DisableEvents)
					EventMplsChanging(this, new ValueChangeEvent(m_mpls.Name, oldValue, value));
				// end presto.new

				m_mpls.v = value;

				// presto.new
				if(EventMplsChanged != null)
					ExecContext.CurrentContext.ProcessEvent(
						EventMplsChanged,
						this,
						new ValueChangeEvent(m_mpls.Name, oldValue, value));
				// end presto.new
			}
		}

		#endregion

		#region METHODS

		/* public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		 *
		 * Returns the XRemoteMethod class associated with the name of the remote
		 * method.
		 */
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			// Hashtable returns null for an unknown fingerprint, so the caller gets null rather
			// than an exception. A null fingerprint makes the Hashtable indexer throw
			// ArgumentNullException.
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}


		/* new in 2.7 */
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			// Reads this class's static table whatever the runtime type is, so a subclass that
			// keeps its own method table has to override this for that table to be consulted.
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}

		/* public override bool EventMatcher(XmlRequestContext i_context)
		 *
		 * Default event matcher implementation. Can be overriden.
		 * Defers to the base class.
		 *
		 * presto.new
		 *
		 * @see          EventMatcher
		 */
		public override bool EventMatcher(XmlRequestContext i_context)
		{
			// Returns the base result unchanged, adding no condition of its own.
			return base.EventMatcher(i_context);
		}

		#endregion

		/// <summary>
		/// The new modifier hides POSPayLoadSkeleton._classInfo. Which of the two a caller reaches
		/// depends on the type named in the call.
		/// </summary>
		public static new PackageManager.ClassInfo _classInfo
		{
			get
			{
				// A fresh list and ClassInfo are built on every read with nothing cached, so two
				// reads return different objects.
				ArrayList typeVersionList = new ArrayList();
				// The list holds a single version entry for the PPPPayLoad type name.
				typeVersionList.Add(new PackageManager.UserDefinedTypeVersion(@"PPPPayLoad", 1, false));
				// Chains to the POSPayLoadSkeleton class info and records the concrete PPPPayLoad
				// type rather than this abstract skeleton. It uses the same name and the same
				// numeric and boolean arguments as the version entry above.
				return new PackageManager.ClassInfo(POSPayLoadSkeleton._classInfo, typeof(valdelin.tscs.PPPPayLoad), @"PPPPayLoad", 1, false, typeVersionList, @"");
			}
		}

	} // end PPPPayLoadSkeleton
}
