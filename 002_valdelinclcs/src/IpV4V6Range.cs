using System;
using valdelin;
using valdelin.clcs;

#pragma warning disable 1591	// warning CS1591: Missing XML comment for publicly visible type or member ''

namespace valdelin.clcs
{
	/// <summary>
	/// Manages a range of IP addresses within a IpV4V6 stack element plugin.
	/// </summary>
	public class IpV4V6Range : XProtocolObject
	{
		// prop strings
		public const string k_name = "name";
		// prop vals
		public const string k_macRange = "macRange";
		public const string k_vlanRange = "vlanRange";
		public const string k_atmRange = "atmRange";
		public const string k_pvcRange = "pvcRange";
		public const string k_generateStatistics = "generateStatistics";
		public const string k_enabled = "enabled";
		public const string k_ipType = "ipType";
		public const string k_ipAddress = "ipAddress";
		public const string k_incrementBy = "incrementBy";
		public const string k_gatewayAddress = "gatewayAddress";
		public const string k_prefix = "prefix";
		public const string k_count = "count";
		public const string k_mss = "mss";
		public const string k_dhcpSettings = "dhcpSettings";
		public const string k_addressAllocationMechanism = "addressAllocationMechanism";
		// prop bool
		public const string k_autoMacGeneration = "autoMacGeneration";

		#region factory methods
		/// <summary>
		/// Factory method. The constructor is protected, so instances come only from the
		/// transaction context.
		/// </summary>
		public static IpV4V6Range _Create(ITransactionContext i_context)
		{
			return (IpV4V6Range)i_context.CreateNewObject(typeof(IpV4V6Range));
		}

		public static IpV4V6Range _Create(ITransactionContext i_context, long i_objectId)
		{
			return (IpV4V6Range)i_context.CreateOrGetObject(typeof(IpV4V6Range), i_objectId);
		}
		#endregion

		#region constructor
		internal PropertyString m_name = null;
		internal PropertySubNode m_macRange = null;
		internal PropertySubNode m_vlanRange = null;
		internal PropertySubNode m_atmRange = null;
		internal PropertySubNode m_pvcRange = null;
		internal PropertyBool m_generateStatistics = null;
		internal PropertyBool m_enabled = null;
		internal PropertyString m_ipType = null;
		internal PropertyString m_ipAddress = null;
		internal PropertyString m_incrementBy = null;
		internal PropertyString m_gatewayAddress = null;
		internal PropertyInt m_prefix = null;
		internal PropertyInt m_count = null;
		internal PropertyInt m_mss = null;
		internal PropertySubNode m_dhcpSettings = null;
		internal PropertyString m_addressAllocationMechanism = null;
		// prop bool
		internal PropertyBool m_autoMacGeneration = null;

		// hidden constructor.
		protected IpV4V6Range(ITransactionContext i_context, long i_objectId)
			: base(i_context, i_objectId)
		{
			init();
		}

		private void init()
		{
			m_name = new PropertyString("ip-", k_name, this, false);
			m_macRange = new PropertySubNode(k_macRange, this, typeof(MacRange), true, false);
			m_vlanRange = new PropertySubNode(k_vlanRange, this, typeof(VlanIdRange), true, false);
			m_atmRange = new PropertySubNode(k_atmRange, this, typeof(AtmRange), true, false);
			m_pvcRange = new PropertySubNode(k_pvcRange, this, typeof(PvcRange), true, false);
			m_generateStatistics = new PropertyBool(false, k_generateStatistics, this, false);
			m_enabled = new PropertyBool(true, k_enabled, this, false);
			m_ipType = new PropertyString("IPv4", k_ipType, this, false);
			m_ipAddress = new PropertyString("10.10.10.2", k_ipAddress, this, false);
			m_incrementBy = new PropertyString("0.0.0.1", k_incrementBy, this, false);
			m_gatewayAddress = new PropertyString("10.10.10.1", k_gatewayAddress, this, false);
			// A prefix of 24 is the IPv4 mask 255.255.255.0. The schema allows 0 to 128 so that
			// IPv6 prefixes fit, but this class never checks the range.
			m_prefix = new PropertyInt(24, k_prefix, this, false);
			// The schema sets a minimum of 1. No check is made on set here, so 0 or a negative
			// count reaches the server as given.
			m_count = new PropertyInt(1, k_count, this, false);
			// 1460 is the Ethernet 1500-byte MTU minus 40 bytes of TCP and IP headers. The schema
			// range is 0 to 65495.
			m_mss = new PropertyInt(1460, k_mss, this, false);
			m_dhcpSettings = new PropertySubNode(k_dhcpSettings, this, typeof(DhcpSettings), true, false);
			// Only this string property is created with true, which matches its "sync" type in the
			// schema. Its choices are "static" and "dhcp".
			m_addressAllocationMechanism = new PropertyString("static", k_addressAllocationMechanism, this, true);
			m_autoMacGeneration = new PropertyBool(false, k_autoMacGeneration, this, false);
		}
		#endregion

		#region value accessors
		///<summary> get reference to the property.</summary>
		///<remarks>
        /// Unique name of the range.
        /// </remarks>
		public string name
		{
			get
			{
				_Prefetch();
				return m_name.Value;
			}
			set
			{
				_Prefetch();
				m_name.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// The MAC range from the Ethernet plugin used to associate the interfaces from.
        /// See MacRange for more details.
        /// </remarks>
		public MacRange macRange
		{
			get
			{
				_Prefetch();
				return (MacRange)m_macRange.Value;
			}
			set
			{
				_Prefetch();
				m_macRange.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// The VlanId range from the Ethernet plugin used to associate the Vlan info from.
        /// See VlanIdRange for more details.
        /// </remarks>
		public VlanIdRange vlanRange
		{
			get
			{
				_Prefetch();
				return (VlanIdRange)m_vlanRange.Value;
			}
			set
			{
				_Prefetch();
				m_vlanRange.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// The ATM range from the ATM plugin used to associate the ATM info from.
        /// See AtmRange for more details.
        /// </remarks>
		public AtmRange atmRange
		{
			get
			{
				_Prefetch();
				return (AtmRange)m_atmRange.Value;
			}
			set
			{
				_Prefetch();
				m_atmRange.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// The PVC range from the ATM plugin used to associate the PVC info from.
        /// See PvcRange for more details.
        /// </remarks>
		public PvcRange pvcRange
		{
			get
			{
				_Prefetch();
				return (PvcRange)m_pvcRange.Value;
			}
			set
			{
				_Prefetch();
				m_pvcRange.Value = value;
			}
		}

		///<summary>asynchronous call of method AutoGenerateMacRange</summary>
		///<remarks>
        /// Generate or remove a MAC range on demand.
        /// </remarks>
		public void AutoGenerateMacRange(bool i_generate, bool o_success, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			// The request must be built between BeginRequest and EndRequest, with the method name
			// first and then the arguments in the schema's order: generate, then success.
			request.BeginRequest();
			request.AddMethod("AutoGenerateMacRange");
			request.AddBoolArg(i_generate, eArgumentDirection.kIn);
			request.AddBoolArg(o_success, eArgumentDirection.kOut);
			request.EndRequest();

			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		///<summary>synchronous call of method AutoGenerateMacRange</summary>
		///<remarks>
        /// Generate or remove a MAC range on demand.
        /// </remarks>
		public void AutoGenerateMacRange(bool i_generate, ref bool o_success)
		{
			// This blocks the calling thread until the callback fires. It then reads the out value
			// from slot 0, so the cast fails if the reply carries no bool there.
			GenericCallback callback = new GenericCallback();
			AutoGenerateMacRange(i_generate, o_success, callback.Callback);
			callback.WaitOne();
			o_success = (bool)callback[0];
		}

		///<summary>asynchronous call of method AutoGenerateMacRange</summary>
		///<remarks>
        /// Generate or remove a MAC range on demand.
        /// </remarks>
		public void AutoGenerateMacRange(out GenericCallback o_sync, bool i_generate, bool o_success)
		{
			// Starts the call without blocking. Pass the returned o_sync to the WaitOne overload
			// later to collect the result.
			o_sync = new GenericCallback();
			AutoGenerateMacRange(i_generate, o_success, o_sync.Callback);
		}

		///<summary>WaitOne for method AutoGenerateMacRange</summary>
		///<remarks>
        /// Generate or remove a MAC range on demand.
        /// </remarks>
		public void AutoGenerateMacRange(GenericCallback i_sync, ref bool o_success)
		{
			// Waits on a callback from the non-blocking overload. Calling it with any other
			// GenericCallback waits for an unrelated reply.
			i_sync.WaitOne();
			o_success = (bool)i_sync[0];
		}
		///<summary>asynchronous call of method AutoGenerateAtmRange</summary>
		///<remarks>
        /// Generate or remove an ATM range on demand.
        /// </remarks>
		public void AutoGenerateAtmRange(bool o_success, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
			request.AddMethod("AutoGenerateAtmRange");
			request.AddBoolArg(o_success, eArgumentDirection.kOut);
			request.EndRequest();

			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		///<summary>synchronous call of method AutoGenerateAtmRange</summary>
		///<remarks>
        /// Generate or remove an ATM range on demand.
        /// </remarks>
		public void AutoGenerateAtmRange(ref bool o_success)
		{
			// This is the same blocking pattern: wait, then read the out bool from slot 0.
			GenericCallback callback = new GenericCallback();
			AutoGenerateAtmRange(o_success, callback.Callback);
			callback.WaitOne();
			o_success = (bool)callback[0];
		}

		///<summary>asynchronous call of method AutoGenerateAtmRange</summary>
		///<remarks>
        /// Generate or remove an ATM range on demand.
        /// </remarks>
		public void AutoGenerateAtmRange(out GenericCallback o_sync, bool o_success)
		{
			o_sync = new GenericCallback();
			AutoGenerateAtmRange(o_success, o_sync.Callback);
		}

		///<summary>WaitOne for method AutoGenerateAtmRange</summary>
		///<remarks>
        /// Generate or remove an ATM range on demand.
        /// </remarks>
		public void AutoGenerateAtmRange(GenericCallback i_sync, ref bool o_success)
		{
			i_sync.WaitOne();
			o_success = (bool)i_sync[0];
		}
		///<summary>asynchronous call of method AutoGeneratePvcRange</summary>
		///<remarks>
        /// Generate or remove a PVC range on demand.
        /// </remarks>
		public void AutoGeneratePvcRange(bool o_success, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
			request.AddMethod("AutoGeneratePvcRange");
			request.AddBoolArg(o_success, eArgumentDirection.kOut);
			request.EndRequest();

			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		///<summary>synchronous call of method AutoGeneratePvcRange</summary>
		///<remarks>
        /// Generate or remove a PVC range on demand.
        /// </remarks>
		public void AutoGeneratePvcRange(ref bool o_success)
		{
			// This blocks until the reply arrives and takes success from slot 0.
			GenericCallback callback = new GenericCallback();
			AutoGeneratePvcRange(o_success, callback.Callback);
			callback.WaitOne();
			o_success = (bool)callback[0];
		}

		///<summary>asynchronous call of method AutoGeneratePvcRange</summary>
		///<remarks>
        /// Generate or remove a PVC range on demand.
        /// </remarks>
		public void AutoGeneratePvcRange(out GenericCallback o_sync, bool o_success)
		{
			o_sync = new GenericCallback();
			AutoGeneratePvcRange(o_success, o_sync.Callback);
		}

		///<summary>WaitOne for method AutoGeneratePvcRange</summary>
		///<remarks>
        /// Generate or remove a PVC range on demand.
        /// </remarks>
		public void AutoGeneratePvcRange(GenericCallback i_sync, ref bool o_success)
		{
			i_sync.WaitOne();
			o_success = (bool)i_sync[0];
		}
		///<summary> get reference to the property.</summary>
		///<remarks>
        /// If this value is true, statistics will be generated for this range.
        /// </remarks>
		public bool generateStatistics
		{
			get
			{
				_Prefetch();
				return m_generateStatistics.Value;
			}
			set
			{
				_Prefetch();
				m_generateStatistics.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// If this value is false, the range is not included in the
        /// configuration.
        /// </remarks>
		public bool enabled
		{
			get
			{
				_Prefetch();
				return m_enabled.Value;
			}
			set
			{
				_Prefetch();
				m_enabled.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// Defines the version of IP address style to be
        /// used for describing the range.
        /// </remarks>
		public string ipType
		{
			get
			{
				_Prefetch();
				return m_ipType.Value;
			}
			set
			{
				_Prefetch();
				m_ipType.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// Defines the base address to be used for enumerating all the addresses
        /// in the range.
        /// </remarks>
		public string ipAddress
		{
			get
			{
				_Prefetch();
				return m_ipAddress.Value;
			}
			set
			{
				_Prefetch();
				m_ipAddress.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// Defines the increment to be used for enumerating all the addresses
        /// in the range.
        /// </remarks>
		public string incrementBy
		{
			get
			{
				_Prefetch();
				return m_incrementBy.Value;
			}
			set
			{
				_Prefetch();
				m_incrementBy.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// Defines the gateway to be associated with all the addresses
        /// created in the range.
        /// </remarks>
		public string gatewayAddress
		{
			get
			{
				_Prefetch();
				return m_gatewayAddress.Value;
			}
			set
			{
				_Prefetch();
				m_gatewayAddress.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// Defines the length (in bits) of the mask to be used
        /// in conjunction with all the addresses created in the range.
        /// e.g., a prefix of 24 = 255.255.255.0 for IPv4.
        /// </remarks>
		public long prefix
		{
			get
			{
				_Prefetch();
				return m_prefix.Value;
			}
			set
			{
				_Prefetch();
				m_prefix.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// The total number of addresses to be created for the range.
        /// </remarks>
		public long count
		{
			get
			{
				_Prefetch();
				return m_count.Value;
			}
			// Values are not validated here. The schema minimum of 1 is the only stated bound.
			set
			{
				_Prefetch();
				m_count.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// The Maximum Segment Size, defines the maximum length of the data.
        /// TCP MSS = MTU - TCP header size - IP header size.
        /// Theoretically, this value can be as large as 65495, but such a large value is never used
        /// For Ethernet the maximum value for MSS is 1460 = 1500-40.
        /// </remarks>
		public long mss
		{
			get
			{
				_Prefetch();
				return m_mss.Value;
			}
			// The schema bounds of 0 to 65495 are not enforced by this setter.
			set
			{
				_Prefetch();
				m_mss.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// Object representing properties used by DHCP.
        /// </remarks>
		public DhcpSettings dhcpSettings
		{
			get
			{
				_Prefetch();
				return (DhcpSettings)m_dhcpSettings.Value;
			}
			set
			{
				_Prefetch();
				m_dhcpSettings.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// How the addresses are assigned.
        /// </remarks>
		public string addressAllocationMechanism
		{
			get
			{
				_Prefetch();
				return m_addressAllocationMechanism.Value;
			}
			// The schema lists "static" and "dhcp" as choices. Any other string is stored as it
			// is.
			set
			{
				_Prefetch();
				m_addressAllocationMechanism.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// If set, MAC addresses will be auto-generated based on IP
        /// </remarks>
		public bool autoMacGeneration
		{
			get
			{
				_Prefetch();
				return m_autoMacGeneration.Value;
			}
			set
			{
				_Prefetch();
				m_autoMacGeneration.Value = value;
			}
		}
		#endregion

		#region class overrides
		/// <summary>
		/// The metaschema also declares an obsolete "vlan" node, which has no field or accessor in
		/// this class.
		/// </summary>
		public override String _Schema
		{
			get
			{
				return _Metaschema;
			}
		}
		
		// The metaschema for this class.
		public const string _Metaschema =
			"<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"+
			"<Node nodeType=\"IpV4V6Range\" baseType=\"\">\n"+
			"  <help>\n"+
			"    Manages a range of IP addresses within a IpV4V6 stack element plugin.\n"+
			"    </help>\n"+
			"  <PropertyString>\n"+
			"    <name>name</name>\n"+
			"    <default>ip-</default>\n"+
			"    <description>Unique name of the range.</description>\n"+
			"    <help>Unique name of the range.</help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyNode nodeType=\"Vlan\">\n"+
			"    <obsolete>use ethernet instead</obsolete>\n"+
			"    <name>vlan</name>\n"+
			"    <help>not implemented</help>\n"+
			"  </PropertyNode>\n"+
			"  <PropertyNode nodeType=\"MacRange\" polymorphic=\"1\">\n"+
			"    <help>The MAC range from the Ethernet plugin used to associate the interfaces from.\n"+
			"        See MacRange for more details.</help>\n"+
			"    <name>macRange</name>\n"+
			"  </PropertyNode>\n"+
			"  <PropertyNode nodeType=\"VlanIdRange\" polymorphic=\"1\">\n"+
			"    <help>The VlanId range from the Ethernet plugin used to associate the Vlan info from.\n"+
			"        See VlanIdRange for more details.</help>\n"+
			"    <name>vlanRange</name>\n"+
			"  </PropertyNode>\n"+
			"  <PropertyNode nodeType=\"AtmRange\" polymorphic=\"1\">\n"+
			"    <help>The ATM range from the ATM plugin used to associate the ATM info from.\n"+
			"        See AtmRange for more details.</help>\n"+
			"    <name>atmRange</name>\n"+
			"  </PropertyNode>\n"+
			"  <PropertyNode nodeType=\"PvcRange\" polymorphic=\"1\">\n"+
			"    <help>The PVC range from the ATM plugin used to associate the PVC info from.\n"+
			"        See PvcRange for more details.</help>\n"+
			"    <name>pvcRange</name>\n"+
			"  </PropertyNode>\n"+
			"  <Method2 name=\"AutoGenerateMacRange\">\n"+
			"    <help>Generate or remove a MAC range on demand.</help>\n"+
			"    <Argument name=\"generate\" direction=\"in\" type=\"bool\">\n"+
			"      <help>\n"+
			"            If this field is true generate a new mac range. If the value is set to false\n"+
			"            the mac range associated is deleted.</help>\n"+
			"    </Argument>\n"+
			"    <Argument name=\"success\" direction=\"out\" type=\"bool\">\n"+
			"      <help>Return value is true if the range was generated.</help>\n"+
			"    </Argument>\n"+
			"  </Method2>\n"+
			"  <Method2 name=\"AutoGenerateAtmRange\">\n"+
			"    <help>Generate or remove an ATM range on demand.</help>\n"+
			"    <Argument name=\"success\" direction=\"out\" type=\"bool\">\n"+
			"      <help>Return value is true if the range was generated.</help>\n"+
			"    </Argument>\n"+
			"  </Method2>\n"+
			"  <Method2 name=\"AutoGeneratePvcRange\">\n"+
			"    <help>Generate or remove a PVC range on demand.</help>\n"+
			"    <Argument name=\"success\" direction=\"out\" type=\"bool\">\n"+
			"      <help>Return value is true if the range was generated.</help>\n"+
			"    </Argument>\n"+
			"  </Method2>\n"+
			"  <PropertyBoolean>\n"+
			"    <name>generateStatistics</name>\n"+
			"    <default>false</default>\n"+
			"    <help>\n"+
			"        If this value is true, statistics will be generated for this range.\n"+
			"        </help>\n"+
			"  </PropertyBoolean>\n"+
			"  <PropertyBoolean>\n"+
			"    <name>enabled</name>\n"+
			"    <default>true</default>\n"+
			"    <help>\n"+
			"        If this value is false, the range is not included in the\n"+
			"        configuration.\n"+
			"        </help>\n"+
			"  </PropertyBoolean>\n"+
			"  <PropertyString>\n"+
			"    <name>ipType</name>\n"+
			"    <default>IPv4</default>\n"+
			"    <choices>\n"+
			"      <choice value=\"IPv4\" name=\"IPv4\" />\n"+
			"      <choice value=\"IPv6\" name=\"IPv6\" />\n"+
			"    </choices>\n"+
			"    <help>\n"+
			"        Defines the version of IP address style to be\n"+
			"        used for describing the range.\n"+
			"        </help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyString>\n"+
			"    <name>ipAddress</name>\n"+
			"    <default>10.10.10.2</default>\n"+
			"    <help>\n"+
			"        Defines the base address to be used for enumerating all the addresses\n"+
			"        in the range.\n"+
			"        </help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyString>\n"+
			"    <name>incrementBy</name>\n"+
			"    <default>0.0.0.1</default>\n"+
			"    <help>\n"+
			"        Defines the increment to be used for enumerating all the addresses\n"+
			"        in the range.\n"+
			"        </help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyString>\n"+
			"    <name>gatewayAddress</name>\n"+
			"    <default>10.10.10.1</default>\n"+
			"    <help>\n"+
			"        Defines the gateway to be associated with all the addresses\n"+
			"        created in the range.\n"+
			"        </help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyInt>\n"+
			"    <name>prefix</name>\n"+
			"    <default>24</default>\n"+
			"    <min>0</min>\n"+
			"    <max>128</max>\n"+
			"    <help>\n"+
			"        Defines the length (in bits) of the mask to be used\n"+
			"        in conjunction with all the addresses created in the range.\n"+
			"        e.g., a prefix of 24 = 255.255.255.0 for IPv4.\n"+
			"        </help>\n"+
			"  </PropertyInt>\n"+
			"  <PropertyInt>\n"+
			"    <name>count</name>\n"+
			"    <default>1</default>\n"+
			"    <min>1</min>\n"+
			"    <help>\n"+
			"        The total number of addresses to be created for the range.\n"+
			"        </help>\n"+
			"  </PropertyInt>\n"+
			"  <PropertyInt>\n"+
			"    <name>mss</name>\n"+
			"    <default>1460</default>\n"+
			"    <min>0</min>\n"+
			"    <max>65495</max>\n"+
			"    <help>\n"+
			"        The Maximum Segment Size, defines the maximum length of the data.\n"+
			"        TCP MSS = MTU - TCP header size - IP header size.\n"+
			"        Theoretically, this value can be as large as 65495, but such a large value is never used\n"+
			"        For Ethernet the maximum value for MSS is 1460 = 1500-40.\n"+
			"        </help>\n"+
			"  </PropertyInt>\n"+
			"  <PropertyNode nodeType=\"DhcpSettings\" polymorphic=\"1\">\n"+
			"    <name>dhcpSettings</name>\n"+
			"    <help>\n"+
			"        Object representing properties used by DHCP.\n"+
			"        </help>\n"+
			"  </PropertyNode>\n"+
			"  <PropertyString type=\"sync\">\n"+
			"    <name>addressAllocationMechanism</name>\n"+
			"    <default>static</default>\n"+
			"    <choices>\n"+
			"      <choice value=\"static\" name=\"static\" />\n"+
			"      <choice value=\"dhcp\" name=\"dhcp\" />\n"+
			"    </choices>\n"+
			"    <help>\n"+
			"        How the addresses are assigned.\n"+
			"        </help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyBoolean>\n"+
			"    <name>autoMacGeneration</name>\n"+
			"    <default>0</default>\n"+
			"    <description>If set, MAC addresses will be auto-generated based on IP</description>\n"+
			"  </PropertyBoolean>\n"+
			"</Node>\n"+
			"";

		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;

		#endregion
	} // class
} // namespace
