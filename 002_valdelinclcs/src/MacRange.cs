using System;
using valdelin.clcs;

#pragma warning disable 1591	// warning CS1591: Missing XML comment for publicly visible type or member ''

namespace valdelin.clcs
{
	/// <summary>
	/// Range of multiple MAC addresses for fine grained configuration
	/// </summary>
	public class MacRange : XProtocolObject
	{
		// prop strings
		public const string k_name = "name";
		public const string k_mac = "mac";
		public const string k_incrementBy = "incrementBy";
		// prop int
		public const string k_mtu = "mtu";

		#region factory methods
		public static MacRange _Create(ITransactionContext i_context)
		{
			return (MacRange)i_context.CreateNewObject(typeof(MacRange));
		}

		public static MacRange _Create(ITransactionContext i_context, long i_objectId)
		{
			return (MacRange)i_context.CreateOrGetObject(typeof(MacRange), i_objectId);
		}
		#endregion

		#region constructor
		internal PropertyString m_name = null;
		internal PropertyString m_mac = null;
		internal PropertyString m_incrementBy = null;
		// prop int
		internal PropertyInt m_mtu = null;

		// hidden constructor.
		protected MacRange(ITransactionContext i_context, long i_objectId)
			: base(i_context, i_objectId)
		{
			init();
		}

		private void init()
		{
			// These defaults mirror the schema. Base aa:bb:cc:00:00:00 with increment
			// 00:00:00:00:00:01 makes the second address aa:bb:cc:00:00:01.
			m_name = new PropertyString("mac-", k_name, this, false);
			m_mac = new PropertyString("aa:bb:cc:00:00:00", k_mac, this, false);
			m_incrementBy = new PropertyString("00:00:00:00:00:01", k_incrementBy, this, false);
			// The schema allows 500 to 9500. A default of 1500 matches standard Ethernet.
			m_mtu = new PropertyInt(1500, k_mtu, this, false);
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
        /// When a range of multiple MACs are created with this plugin, this value
        /// is the base value used to create the addresses in the range,
        /// this property is used in conjunction with 'incrementBy' as an incrementor.
        /// </remarks>
		public string mac
		{
			get
			{
				_Prefetch();
				return m_mac.Value;
			}
			set
			{
				_Prefetch();
				m_mac.Value = value;
			}
		}

		///<summary> get reference to the property.</summary>
		///<remarks>
        /// When a range of multiple macs are created with this plugin, this value
        /// is the incrementor used to create the addresses in the range,
        /// this property is used in conjunction with 'mac' as a base value.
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
        /// Maximum Transmission Unit.
        /// The largest packet that a given network medium can carry.
        /// Ethernet, for example, has a fixed MTU of 1500 bytes, ATM has a fixed MTU of 48 bytes,
        /// and PPP has a negotiated MTU that is usually between 500 and 2000 bytes.
        /// </remarks>
		public long mtu
		{
			get
			{
				_Prefetch();
				return m_mtu.Value;
			}
			// No range check is made on set. The schema's 500 to 9500 is the only stated limit.
			set
			{
				_Prefetch();
				m_mtu.Value = value;
			}
		}
		#endregion

		#region class overrides
		/// <summary>
		/// The XML below must be kept in step with init and the accessors whenever a property
		/// changes.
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
			"<Node nodeType=\"MacRange\" baseType=\"\">\n"+
			"  <help>Range of multiple MAC addresses for fine grained configuration</help>\n"+
			"  <PropertyString>\n"+
			"    <name>name</name>\n"+
			"    <default>mac-</default>\n"+
			"    <description>Unique name of the range.</description>\n"+
			"    <help>Unique name of the range.</help>\n"+
			"  </PropertyString>\n"+
			"  <!-- Ethernet Range info  -->\n"+
			"  <PropertyString>\n"+
			"    <name>mac</name>\n"+
			"    <default>aa:bb:cc:00:00:00</default>\n"+
			"    <description>base value used when the plugin creates a mac addresses.</description>\n"+
			"    <help>\n"+
			"        When a range of multiple MACs are created with this plugin, this value\n"+
			"        is the base value used to create the addresses in the range,\n"+
			"        this property is used in conjunction with 'incrementBy' as an incrementor.\n"+
			"        </help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyString>\n"+
			"    <name>incrementBy</name>\n"+
			"    <default>00:00:00:00:00:01</default>\n"+
			"    <description>Incrementor used when the plugin creates a range of MACs.</description>\n"+
			"    <help>\n"+
			"        When a range of multiple macs are created with this plugin, this value\n"+
			"        is the incrementor used to create the addresses in the range,\n"+
			"        this property is used in conjunction with 'mac' as a base value.\n"+
			"        </help>\n"+
			"  </PropertyString>\n"+
			"  <PropertyInt>\n"+
			"    <name>mtu</name>\n"+
			"    <default>1500</default>\n"+
			"    <min>500</min>\n"+
			"    <max>9500</max>\n"+
			"    <help>Maximum Transmission Unit.\n"+
			"        The largest packet that a given network medium can carry.\n"+
			"        Ethernet, for example, has a fixed MTU of 1500 bytes, ATM has a fixed MTU of 48 bytes,\n"+
			"        and PPP has a negotiated MTU that is usually between 500 and 2000 bytes.</help>\n"+
			"  </PropertyInt>\n"+
			"</Node>\n"+
			"";

		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;

		#endregion
	} // class
} // namespace
