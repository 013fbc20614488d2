using System;


namespace valdelin.clcs { 
/// <summary>
/// Configures Ethernet interfaces on Ethernet ports.
/// </summary>
/// <remarks>
/// <para>
/// Member of: <see cref="">valdelin.clcs</see>
/// </para>
/// <para>
/// Game Plugin object
/// </para>
/// <para>
/// See <a href="/rpc/explorer.py/platform/ut/meta/ethernet/EthernetPlugin">EthernetPlugin</a>
/// for information on the properties, actions and subnodes supported by every instance of this
/// object.
/// </para>
/// </remarks>
public class EthernetPlugin : HardwarePlugin
{
	/// <summary>
	/// XML Metaschema for EthernetPlugin
	/// </summary>
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""EthernetPlugin"" baseType=""HardwarePlugin"">
  <help>Configures Ethernet interfaces on Ethernet ports.</help>
  <PropertyString>
    <obsolete>MacRange list must be used instead. Represents mac for the first element in MacRange list</obsolete>
    <name>mac</name>
    <default>aa:bb:cc:00:00:00</default>
    <description>base value used when the plugin creates a mac addresses.
        </description>
    <help>
        When a range of multiple macs are created with this plugin, this value
        is the base value used to create the addresses in the range,
        this property is used in conjunction with 'incrementBy' as an incrementor.
        </help>
  </PropertyString>
  <PropertyString>
    <obsolete>MacRange list must be used instead. Represents incrementBy for the first element in MacRange list</obsolete>
    <name>incrementBy</name>
    <default>00:00:00:00:00:01</default>
    <description>Incrementor used when the plugin creates a range of macs.
        </description>
    <help>
        When a range of multiple macs are created with this plugin, this value
        is the incrementor used to create the addresses in the range,
        this property is used in conjunction with 'mac' as a base value.
        </help>
  </PropertyString>
  <PropertyNodeList nodeType=""MacRange"" type=""sync"">
    <name>macRangeList</name>
    <help>The list of MAC ranges. See MacRange for more details.</help>
  </PropertyNodeList>
  <PropertyNodeList nodeType=""VlanIdRange"" type=""sync"">
    <name>vlanRangeList</name>
    <help>The list of vlan ranges. See VlanIdRange for more details.</help>
  </PropertyNodeList>
  <PropertyBoolean>
    <name>enabled</name>
    <default>true</default>
    <description>True enables the plugin, false disables the plugin.
        </description>
  </PropertyBoolean>
  <!--
    <PropertyInt>
        <name>mtu</name>
        <default>1500</default>
        <min>1500</min>
        <max>1000</max>
    </PropertyInt>
-->
  <PropertyBoolean>
    <name>autoNegotiate</name>
    <default>1</default>
    <help>If is set then autonegotiation is activated.
        The purpose of autonegotiation is to find a way for two NICs that share a link to communicate with each other,
        regardless of whether they both implemented the same Ethernet version or option set.</help>
  </PropertyBoolean>
  <PropertyString>
    <name>speed</name>
    <default>k100FD</default>
    <choices>
      <choice value=""k10FD"" name=""10Mbit Full Duplex"" />
      <choice value=""k10HD"" name=""10Mbit Half Duplex"" />
      <choice value=""k100FD"" name=""100Mbit Full Duplex"" />
      <choice value=""k100HD"" name=""100Mbit Half Duplex"" />
      <choice value=""k1000"" name=""1000Mbit"" />
      <choice value=""k10000"" name=""10Gbit"" />
    </choices>
    <help>The communication speed at witch the physical layer will be set.</help>
  </PropertyString>
  <PropertyBoolean>
    <name>advertise10Half</name>
    <default>1</default>
  </PropertyBoolean>
  <PropertyBoolean>
    <name>advertise10Full</name>
    <default>1</default>
  </PropertyBoolean>
  <PropertyBoolean>
    <name>advertise100Half</name>
    <default>1</default>
  </PropertyBoolean>
  <PropertyBoolean>
    <name>advertise100Full</name>
    <default>1</default>
  </PropertyBoolean>
  <PropertyBoolean>
    <name>advertise1000Full</name>
    <default>1</default>
  </PropertyBoolean>
</Node>
";

	// Constructor and identification
	
	/// <summary>
	/// Create new EthernetPlugin "on the fly"
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create a EthernetPlugin object.  Will create a buffered object that will be
	/// created on the server upon first commit on containing tree.  Also, see
	/// <see cref="_Create(ITransactionContext i_context, long i_objectId)"> if you need to reference
	/// an already existing EthernetPlugin </see>
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <returns>
	/// New EthernetPlugin object that will be created upon commit
	/// </returns>
	/// <include file='doc/EthernetPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EthernetPlugin _Create(ITransactionContext i_context)
	{
		// A buffered object; its ranges and settings reach the server at the first commit.
		return (EthernetPlugin)i_context.CreateNewObject(typeof(EthernetPlugin));
	}

	/// <summary>
	/// Create EthernetPlugin object reference.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create reference of EthernetPlugin to communicate with. An object contains
	/// sufficient information to identify itself, so C# programmers can generally
	/// use _Create(FinderRef) method instead, where an object id is not needed.
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of already existing EthernetPlugin in tree.
	/// </param>
	/// <returns>
	/// EthernetPlugin object mapping to existing object in tree.  Object is not prefetched.
	/// </returns>
	/// <include file='doc/EthernetPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EthernetPlugin _Create(ITransactionContext i_context, long i_objectId)
	{
		// A reference only; state loads on the first access through _Prefetch.
		return (EthernetPlugin)i_context.CreateOrGetObject(typeof(EthernetPlugin), i_objectId);
	}


	/// <summary>
	/// These keys must equal the schema names; the obsolete mac and incrementBy entries have no key
	/// or field here.
	/// </summary>
	public const string k_macRangeList = "macRangeList";
	/// <summary>
	/// Both range lists are schema type "sync" collections of subnodes.
	/// </summary>
	public const string k_vlanRangeList = "vlanRangeList";
	/// <summary>
	/// Default true in the schema and in init.
	/// </summary>
	public const string k_enabled = "enabled";
	/// <summary>
	/// The schema writes this default as 1, and init sets it to true.
	/// </summary>
	public const string k_autoNegotiate = "autoNegotiate";
	/// <summary>
	/// The schema limits speed to the listed k-prefixed choices; the string is passed through
	/// unchecked.
	/// </summary>
	public const string k_speed = "speed";
	/// <summary>
	/// The five advertise keys each default to 1 in the schema and to true in init.
	/// </summary>
	public const string k_advertise10Half = "advertise10Half";
	public const string k_advertise10Full = "advertise10Full";
	public const string k_advertise100Half = "advertise100Half";
	public const string k_advertise100Full = "advertise100Full";
	public const string k_advertise1000Full = "advertise1000Full";

	// private attribute declarations

	internal EthernetPlugin.MacRange_List m_macRangeList = null;
	/// <summary>
	/// Vlan ranges are held in their own list, separate from the MAC ranges.
	/// </summary>
	internal EthernetPlugin.VlanIdRange_List m_vlanRangeList = null;
	/// <summary>
	/// The property fields below are filled by init with the schema defaults.
	/// </summary>
	internal PropertyBool m_enabled = null;
	/// <summary>
	/// True by default, as the schema's 1.
	/// </summary>
	internal PropertyBool m_autoNegotiate = null;
	/// <summary>
	/// Default "k100FD" repeats the schema default.
	/// </summary>
	internal PropertyString m_speed = null;
	/// <summary>
	/// Each advertise flag is a separate boolean and none depends on another in this code.
	/// </summary>
	internal PropertyBool m_advertise10Half = null;
	/// <summary>
	/// Default true.
	/// </summary>
	internal PropertyBool m_advertise10Full = null;
	/// <summary>
	/// Default true.
	/// </summary>
	internal PropertyBool m_advertise100Half = null;
	/// <summary>
	/// Default true.
	/// </summary>
	internal PropertyBool m_advertise100Full = null;
	/// <summary>
	/// Default true.
	/// </summary>
	internal PropertyBool m_advertise1000Full = null;

	// PROTECTED

	/// <summary>
	/// Constructor, called by _Create only.
	/// </summary>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of EthernetPlugin.
	/// </param>
	/// <returns>
	/// 
	/// </returns>
	protected EthernetPlugin(ITransactionContext i_context, long i_objectId)
		: base(i_context, i_objectId)
    {
		// Builds every property and both lists before the object can be used.
		init();
	}

	/// <summary>
	/// Construct object state
	/// </summary>
	private void init()
	{
		// The lists start empty here and take their contents from the server on prefetch.
		m_macRangeList = new EthernetPlugin.MacRange_List(k_macRangeList, this);
		// Built the same way as the MAC list, with the same base flags.
		m_vlanRangeList = new EthernetPlugin.VlanIdRange_List(k_vlanRangeList, this);
		// Each default below must stay in step with the schema text, since the two are written
		// separately.
		m_enabled = new PropertyBool(true, k_enabled, this, false);
		// The schema default of 1 is written as true here.
		m_autoNegotiate = new PropertyBool(true, k_autoNegotiate, this, false);
		// The default must be one of the schema choices.
		m_speed = new PropertyString("k100FD", k_speed, this, false);
		// All five advertise flags start true, matching the schema's 1.
		m_advertise10Half = new PropertyBool(true, k_advertise10Half, this, false);
		// Default true.
		m_advertise10Full = new PropertyBool(true, k_advertise10Full, this, false);
		// Default true.
		m_advertise100Half = new PropertyBool(true, k_advertise100Half, this, false);
		// Default true.
		m_advertise100Full = new PropertyBool(true, k_advertise100Full, this, false);
		// Default true.
		m_advertise1000Full = new PropertyBool(true, k_advertise1000Full, this, false);
	}

	// PROPERTIES


	public bool enabled { get { _Prefetch(); return m_enabled.Value; } set { _Prefetch(); m_enabled.Value = value; } }
	/// <summary>
	/// Every getter and setter prefetches first, so a write never happens on state that has not
	/// been loaded.
	/// </summary>
	public bool autoNegotiate { get { _Prefetch(); return m_autoNegotiate.Value; } set { _Prefetch(); m_autoNegotiate.Value = value; } }
	/// <summary>
	/// The communication speed at witch the physical layer will be set.
	/// </summary>
	public string speed { get { _Prefetch(); return m_speed.Value; } set { _Prefetch(); m_speed.Value = value; } }
	/// <summary>
	/// There is no advertise1000Half flag; the schema lists only the five shown.
	/// </summary>
	public bool advertise10Half { get { _Prefetch(); return m_advertise10Half.Value; } set { _Prefetch(); m_advertise10Half.Value = value; } }
	/// <summary>
	/// Same prefetch rule as the other properties.
	/// </summary>
	public bool advertise10Full { get { _Prefetch(); return m_advertise10Full.Value; } set { _Prefetch(); m_advertise10Full.Value = value; } }
	/// <summary>
	/// Same prefetch rule.
	/// </summary>
	public bool advertise100Half { get { _Prefetch(); return m_advertise100Half.Value; } set { _Prefetch(); m_advertise100Half.Value = value; } }
	/// <summary>
	/// Same prefetch rule.
	/// </summary>
	public bool advertise100Full { get { _Prefetch(); return m_advertise100Full.Value; } set { _Prefetch(); m_advertise100Full.Value = value; } }
	/// <summary>
	/// Same prefetch rule.
	/// </summary>
	public bool advertise1000Full { get { _Prefetch(); return m_advertise1000Full.Value; } set { _Prefetch(); m_advertise1000Full.Value = value; } }

	// SUBNODES

	/// <summary>
	/// Collection of macRangeList
	/// </summary>
	public EthernetPlugin.MacRange_List macRangeList { get { _Prefetch(); return m_macRangeList; } }
	/// <summary>
	/// Collection of vlanRangeList
	/// </summary>
	public EthernetPlugin.VlanIdRange_List vlanRangeList { get { _Prefetch(); return m_vlanRangeList; } }

	// ACTIONS

	public override string _Schema { get { return _Metaschema; } }

	/// <summary>
	/// Subnode type collection definition MacRange
	/// </summary>
	/// <remarks>
	/// <para>
	/// MacRange_List provides array and enumerator constructs to iterate through
	/// child MacRange objects.
	/// </para>
	/// </remarks>
	public class MacRange_List : PropertySubNodeList
	{
		/// <summary>
		/// Typed wrapper; the base call fixes the element type as MacRange.
		/// </summary>
		public MacRange_List(string i_name, ClientObjectBase i_container)
			: base(i_name, i_container, typeof(MacRange), false, true)
		{
		}
		/// <summary>
		/// Accessor by index overloaded
		/// </summary>
		public new MacRange this[int i_index]
		{
			// Casts the base element; an out-of-range index fails in the base indexer.
			get
			{
				// Would throw InvalidCastException if a non-MacRange element were present.
				return (MacRange) base[i_index];
			}
			// The typed parameter keeps other node types out through this path.
			set
			{
				// Changes the element in place for the next commit.
				base[i_index] = value;
			}
		}

		/// <summary>
		/// Use array in C# to iterate through contents.
		/// </summary>
		/// <returns> C# Array of child MacRange objects </returns>
		public new MacRange[] ToArray()
		{
			// The base builds a MacRange array, which makes this cast valid.
			return (MacRange[])base.ToArray(typeof(MacRange));
		}

		/// <summary>
		/// Insert MacRange at index
		/// </summary>
		public void Insert(int i_index, MacRange i_value)
		{
			// Position matters: element 0 stands in for the obsolete mac and incrementBy
			// properties.
			base.Insert(i_index, i_value);
		}

		/// <summary>
		/// Add MacRange to list
		/// </summary>
		public int Add(MacRange i_value)
		{
			// Returns the index of the appended range.
			return base.Add(i_value);
		}

		/// <summary>
		/// contained in collection
		/// </summary>
		public bool Contains(MacRange i_value)
		{
			// Checks the client-side list only.
			return base.Contains(i_value);
		}

		/// <summary>
		/// Index of MacRange in list, -1 if not in list
		/// </summary>
		public int IndexOf(MacRange i_value)
		{
			// Returns -1 when the range is absent.
			return base.IndexOf(i_value);
		}

		/// <summary>
		/// Remove MacRange from list
		/// </summary>
		public void Remove(MacRange i_value)
		{
			// Removing element 0 changes which range the obsolete mac property represents.
			base.Remove(i_value);
		}

		/// <summary>
		/// Subnode accessor by index
		/// </summary>
		public MacRange Get(int i_index)
		{
			// Uses the typed indexer, so the same cast and range rules apply.
			return this[i_index];
		}
	}
	

	/// <summary>
	/// Subnode type collection definition VlanIdRange
	/// </summary>
	/// <remarks>
	/// <para>
	/// VlanIdRange_List provides array and enumerator constructs to iterate through
	/// child VlanIdRange objects.
	/// </para>
	/// </remarks>
	public class VlanIdRange_List : PropertySubNodeList
	{
		/// <summary>
		/// Typed wrapper; the base call fixes the element type as VlanIdRange.
		/// </summary>
		public VlanIdRange_List(string i_name, ClientObjectBase i_container)
			: base(i_name, i_container, typeof(VlanIdRange), false, true)
		{
		}
		/// <summary>
		/// Accessor by index overloaded
		/// </summary>
		public new VlanIdRange this[int i_index]
		{
			// An out-of-range index fails in the base indexer.
			get
			{
				// Would throw InvalidCastException if a foreign element were present.
				return (VlanIdRange) base[i_index];
			}
			// Only a VlanIdRange can be stored through this setter.
			set
			{
				// Changes the element in place for the next commit.
				base[i_index] = value;
			}
		}

		/// <summary>
		/// Use array in C# to iterate through contents.
		/// </summary>
		/// <returns> C# Array of child VlanIdRange objects </returns>
		public new VlanIdRange[] ToArray()
		{
			// The base builds a VlanIdRange array, which makes this cast valid.
			return (VlanIdRange[])base.ToArray(typeof(VlanIdRange));
		}

		/// <summary>
		/// Insert VlanIdRange at index
		/// </summary>
		public void Insert(int i_index, VlanIdRange i_value)
		{
			// Inserts at the given index; the base handles range checks.
			base.Insert(i_index, i_value);
		}

		/// <summary>
		/// Add VlanIdRange to list
		/// </summary>
		public int Add(VlanIdRange i_value)
		{
			// Returns the index of the appended range.
			return base.Add(i_value);
		}

		/// <summary>
		/// contained in collection
		/// </summary>
		public bool Contains(VlanIdRange i_value)
		{
			// Checks the client-side list only.
			return base.Contains(i_value);
		}

		/// <summary>
		/// Index of VlanIdRange in list, -1 if not in list
		/// </summary>
		public int IndexOf(VlanIdRange i_value)
		{
			// Returns -1 when the range is absent.
			return base.IndexOf(i_value);
		}

		/// <summary>
		/// Remove VlanIdRange from list
		/// </summary>
		public void Remove(VlanIdRange i_value)
		{
			// Removing a range that is not in the list is handled by the base.
			base.Remove(i_value);
		}

		/// <summary>
		/// Subnode accessor by index
		/// </summary>
		public VlanIdRange Get(int i_index)
		{
			// Uses the typed indexer, so the same cast and range rules apply.
			return this[i_index];
		}
	}

	/// <summary>
	/// Shared by all EthernetPlugin instances.
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	/// <summary>
	/// Version 1 pairs with the schema text above.
	/// </summary>
	internal static int  ms_serverClassVersion = 1;
}
}
