using System;


namespace valdelin.clcs { 
/// <summary>
/// Plugin to configure an emulated router
/// </summary>
/// <remarks>
/// <para>
/// Member of: <see cref="">valdelin.clcs</see>
/// </para>
/// <para>
/// Game Plugin object
/// </para>
/// <para>
/// See <a href="/rpc/explorer.py/platform/ut/meta/EmulatedRouter/EmulatedRouterPlugin">EmulatedRouterPlugin</a>
/// for information on the properties, actions and subnodes supported by every instance of this
/// object.
/// </para>
/// </remarks>
public class EmulatedRouterPlugin : StackElementPlugin
{
	/// <summary>
	/// XML Metaschema for EmulatedRouterPlugin
	/// </summary>
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""EmulatedRouterPlugin"" baseType=""StackElementPlugin"">
  <description>Plugin to configure an emulated router</description>
  <help>EmulatedRouterPlugin plugin configures a single connected interface on the Port CPU
    routing traffic from all the unconnected interfaces available on the port CPU,
    emulating the function of a router.
    </help>
  <PropertyString>
    <obsolete>IpV4V6Range list must be used instead. Represents ipType of the first element in IpV4V6Range list</obsolete>
    <name>ipType</name>
    <default>IPv4</default>
    <description>IP Type of the router</description>
    <choices>
      <choice value=""IPv4"" name=""IPv4"" />
      <choice value=""IPv6"" name=""IPv6"" />
    </choices>
  </PropertyString>
  <PropertyString>
    <obsolete>IpV4V6Range list must be used instead. Represents ipAddress of the first element in IpV4V6Range list</obsolete>
    <name>ipAddress</name>
    <default>10.10.10.2</default>
    <description>IP address of the router or the connected interface.</description>
  </PropertyString>
  <PropertyString>
    <obsolete>IpV4V6Range list must be used instead. Represents incrementBy of the first element in IpV4V6Range list</obsolete>
    <name>incrementBy</name>
    <default>0.0.0.1</default>
    <description>Increment to determine the IP address of the router when the port group has more than one port.</description>
  </PropertyString>
  <PropertyString>
    <obsolete>IpV4V6Range list must be used instead. Represents gatewayAddress of the first element in IpV4V6Range list</obsolete>
    <name>gatewayAddress</name>
    <default>10.10.10.1</default>
    <description>Gateway address of the router</description>
  </PropertyString>
  <PropertyInt>
    <obsolete>IpV4V6Range list must be used instead. Represents prefix of the first element in IpV4V6Range list</obsolete>
    <name>prefix</name>
    <default>24</default>
    <description>The subnet mask of the router.</description>
  </PropertyInt>
  <PropertyNode nodeType=""Vlan"">
    <obsolete>IpV4V6Range list must be used instead. Represents vlan of the first element in IpV4V6Range list</obsolete>
    <name>vlan</name>
    <help>Vlan information for the emulated router.</help>
  </PropertyNode>
  <PropertyNodeList nodeType=""IpV4V6Range"" type=""sync"">
    <name>rangeList</name>
    <help>List of IpV4V6Range. See IpV4V6Range for more details.</help>
  </PropertyNodeList>
</Node>
";

	// Constructor and identification
	
	/// <summary>
	/// Create new EmulatedRouterPlugin "on the fly"
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create a EmulatedRouterPlugin object.  Will create a buffered object that will be
	/// created on the server upon first commit on containing tree.  Also, see
	/// <see cref="_Create(ITransactionContext i_context, long i_objectId)"> if you need to reference
	/// an already existing EmulatedRouterPlugin </see>
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <returns>
	/// New EmulatedRouterPlugin object that will be created upon commit
	/// </returns>
	/// <include file='doc/EmulatedRouterPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EmulatedRouterPlugin _Create(ITransactionContext i_context)
	{
		// The router is buffered on the client and created on the server at the first commit of
		// its tree.
		return (EmulatedRouterPlugin)i_context.CreateNewObject(typeof(EmulatedRouterPlugin));
	}

	/// <summary>
	/// Create EmulatedRouterPlugin object reference.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create reference of EmulatedRouterPlugin to communicate with. An object contains
	/// sufficient information to identify itself, so C# programmers can generally
	/// use _Create(FinderRef) method instead, where an object id is not needed.
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of already existing EmulatedRouterPlugin in tree.
	/// </param>
	/// <returns>
	/// EmulatedRouterPlugin object mapping to existing object in tree.  Object is not prefetched.
	/// </returns>
	/// <include file='doc/EmulatedRouterPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EmulatedRouterPlugin _Create(ITransactionContext i_context, long i_objectId)
	{
		// Maps to an existing router by id; its range list is filled only when rangeList is first
		// read.
		return (EmulatedRouterPlugin)i_context.CreateOrGetObject(typeof(EmulatedRouterPlugin), i_objectId);
	}


	/// <summary>
	/// The only router member bound on the client; the obsolete single-address properties in the
	/// schema have no field here and are reachable only through the first element of this list.
	/// </summary>
	public const string k_rangeList = "rangeList";

	// private attribute declarations

	internal EmulatedRouterPlugin.IpV4V6Range_List m_rangeList = null;

	// PROTECTED

	/// <summary>
	/// Constructor, called by _Create only.
	/// </summary>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of EmulatedRouterPlugin.
	/// </param>
	/// <returns>
	/// 
	/// </returns>
	protected EmulatedRouterPlugin(ITransactionContext i_context, long i_objectId)
		: base(i_context, i_objectId)
    {
		init();
	}

	/// <summary>
	/// Construct object state
	/// </summary>
	private void init()
	{
		// The list is created empty here and its contents come from the server on prefetch, so
		// rangeList never returns null.
		m_rangeList = new EmulatedRouterPlugin.IpV4V6Range_List(k_rangeList, this);
	}

	// PROPERTIES


	// SUBNODES

	/// <summary>
	/// Subnode collection
	/// </summary>
	/// <remarks>
	/// <para>
	/// Collection class defined below.  Use ToArray() to get a C# array object
	/// to iterate through, or use foreach() iterator construct.
	/// </para>
	/// </remarks>
	public EmulatedRouterPlugin.IpV4V6Range_List rangeList { get { _Prefetch(); return m_rangeList; } }

	// ACTIONS

	public override string _Schema { get { return _Metaschema; } }

	/// <summary>
	/// Subnode type collection definition IpV4V6Range
	/// </summary>
	/// <remarks>
	/// <para>
	/// IpV4V6Range_List provides array and enumerator constructs to iterate through
	/// child IpV4V6Range objects.
	/// </para>
	/// </remarks>
	public class IpV4V6Range_List : PropertySubNodeList
	{
		/// <summary>
		/// The two flags passed to the base fix how the list behaves; the schema marks it type
		/// "sync".
		/// </summary>
		public IpV4V6Range_List(string i_name, ClientObjectBase i_container)
			: base(i_name, i_container, typeof(IpV4V6Range), false, true)
		{
		}
		/// <summary>
		/// Accessor by index overloaded
		/// </summary>
		public new IpV4V6Range this[int i_index]
		{
			// Casts the base element, so an element of another type would throw
			// InvalidCastException here.
			get
			{
				// An index out of range fails in the base indexer, not here.
				return (IpV4V6Range) base[i_index];
			}
			// The setter is typed, so only an IpV4V6Range can be stored through it.
			set
			{
				// Replaces the element in place, and the base list records the change for the next
				// commit.
				base[i_index] = value;
			}
		}

		/// <summary>
		/// Use array in C# to iterate through contents.
		/// </summary>
		/// <returns> C# Array of child IpV4V6Range objects </returns>
		public new IpV4V6Range[] ToArray()
		{
			// The base builds the array for the given element type, which makes this cast valid.
			return (IpV4V6Range[])base.ToArray(typeof(IpV4V6Range));
		}

		/// <summary>
		/// Insert IpV4V6Range at index
		/// </summary>
		public void Insert(int i_index, IpV4V6Range i_value)
		{
			// Insertion order matters: the first element stands in for the obsolete router
			// properties.
			base.Insert(i_index, i_value);
		}

		/// <summary>
		/// Add IpV4V6Range to list
		/// </summary>
		public int Add(IpV4V6Range i_value)
		{
			// Returns the index the base list assigned to the new range.
			return base.Add(i_value);
		}

		/// <summary>
		/// contained in collection
		/// </summary>
		public bool Contains(IpV4V6Range i_value)
		{
			// Checks membership in the client-side list only.
			return base.Contains(i_value);
		}

		/// <summary>
		/// Index of IpV4V6Range in list, -1 if not in list
		/// </summary>
		public int IndexOf(IpV4V6Range i_value)
		{
			// Returns -1 if the range is absent, so callers must check before using the result as
			// an index.
			return base.IndexOf(i_value);
		}

		/// <summary>
		/// Remove IpV4V6Range from list
		/// </summary>
		public void Remove(IpV4V6Range i_value)
		{
			// Removing element 0 changes which range the obsolete first-element properties
			// represent.
			base.Remove(i_value);
		}

		/// <summary>
		/// Subnode accessor by index
		/// </summary>
		public IpV4V6Range Get(int i_index)
		{
			// Uses the typed indexer, so the same cast and range rules apply.
			return this[i_index];
		}
	}

	/// <summary>
	/// Shared by all EmulatedRouterPlugin instances.
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	/// <summary>
	/// Version 1 pairs with the schema text above.
	/// </summary>
	internal static int  ms_serverClassVersion = 1;
}
}
