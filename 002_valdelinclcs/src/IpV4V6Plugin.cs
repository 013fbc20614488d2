/*
 * Defines a client-side node that holds a list of IP address range objects and one DHCP
 * sub-object, both built as property wrappers bound to this node. Instances come from a
 * transaction context through the two _Create factories. The protected constructor runs init to
 * create both wrappers before any accessor can reach them. Both accessors call _Prefetch before
 * reading. _Schema returns the constant metaschema, which describes the same two entries under the
 * names held in k_rangeList and k_dhcp.
 */
using System;
using valdelin.clcs;

#pragma warning disable 1591	// warning CS1591: Missing XML comment for publicly visible type or member ''
#pragma warning disable 1574	// warning CS1574: Comment contains malformed cref element (always pair being/end triogram characters in text as &lt; &gt;)

namespace valdelin.clcs
{
	/// <summary>
	/// Network stack element plugin that manages IP v4 and v6 addresses
    /// as a list of address blocks or 'ranges'.
    /// </summary>
	public class IpV4V6Plugin : StackElementPlugin
	{
		// sub node list: IpV4V6Range_List
		public const string k_rangeList = "rangeList";
		// prop val
		public const string k_dhcp = "dhcp";

		#region factory methods
		/// <summary>
		/// Asks the context for a fresh object; the cast throws InvalidCastException if the context
		/// returns anything that is not an IpV4V6Plugin.
		/// </summary>
		public static IpV4V6Plugin _Create(ITransactionContext i_context)
		{
			return (IpV4V6Plugin)i_context.CreateNewObject(typeof(IpV4V6Plugin));
		}

		/// <summary>
		/// Same cast rule as above, but the context is keyed on a caller-supplied object id.
		/// </summary>
		public static IpV4V6Plugin _Create(ITransactionContext i_context, long i_objectId)
		{
			return (IpV4V6Plugin)i_context.CreateOrGetObject(typeof(IpV4V6Plugin), i_objectId);
		}
		#endregion

		#region constructor
		internal IpV4V6Plugin.IpV4V6Range_List m_rangeList = null;
		internal PropertySubNode m_dhcp = null;

		// hidden constructor.
		protected IpV4V6Plugin(ITransactionContext i_context, long i_objectId)
			: base(i_context, i_objectId)
		{
			init();
		}

		private void init()
		{
			// Both wrappers receive this node as their container. There is no rangeList setter, so
			// callers change ranges by editing the list object created here in place rather than
			// replacing it.
			m_rangeList = new IpV4V6Plugin.IpV4V6Range_List(k_rangeList, this);
			m_dhcp = new PropertySubNode(k_dhcp, this, typeof(Dhcp), false, false);
		}
		#endregion

		#region value accessors
		///<summary> get reference to the property.</summary>
		///<remarks>
        /// The list of IP address ranges managed by this plugin. See IpV4V6Range for more details.
        /// </remarks>
		public IpV4V6Plugin.IpV4V6Range_List rangeList
		{
			get
			{
				_Prefetch();
				return m_rangeList;
			}
		}

		public Dhcp dhcp
		{
			get
			{
				_Prefetch();
				// A null Value casts to null; a value of any other type throws
				// InvalidCastException.
				return (Dhcp)m_dhcp.Value;
			}
		}
		#endregion

		#region sub node list IpV4V6Range_List implementation
		public class IpV4V6Range_List : PropertySubNodeList
		{
			public IpV4V6Range_List(string i_name, ClientObjectBase i_container)
				: base(i_name, i_container, typeof(IpV4V6Range), false, true)
			{
			}

			/// <summary>
			/// Hides the untyped base indexer; a stored element that is not an IpV4V6Range makes
			/// the getter's cast throw.
			/// </summary>
			public new IpV4V6Range this[int i_index]
			{
				get {return (IpV4V6Range) base[i_index]; }
				set {base[i_index] = value;}
			}

			public IpV4V6Range[] ToArray()
			{
				return (IpV4V6Range[])base.ToArray(typeof(IpV4V6Range));
			}

			/// <summary>
			/// These members only narrow the base list's parameter and return types to IpV4V6Range
			/// and forward unchanged.
			/// </summary>
			public void Insert(int i_index, IpV4V6Range i_value) {base.Insert(i_index, i_value);}
			public int Add(IpV4V6Range i_value) {return base.Add(i_value);}
			public bool Contains(IpV4V6Range i_value) {return base.Contains(i_value);}
			public int IndexOf(IpV4V6Range i_value) {return base.IndexOf(i_value);}
			public void Remove(IpV4V6Range i_value) {base.Remove(i_value);}
			public IpV4V6Range Get(int i_index) {return this[i_index];}
		}
		#endregion

		#region class overrides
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
			"<Node nodeType=\"IpV4V6Plugin\" baseType=\"StackElementPlugin\">\n"+
			"  <help>\n"+
			"    Network stack element plugin that manages IP v4 and v6 addresses\n"+
			"    as a list of address blocks or 'ranges'.\n"+
			"    </help>\n"+
			"  <PropertyNodeList nodeType=\"IpV4V6Range\" type=\"sync\">\n"+
			"    <name>rangeList</name>\n"+
			"    <help>\n"+
			"        The list of IP address ranges managed by this plugin. See IpV4V6Range for more details.\n"+
			"        </help>\n"+
			"  </PropertyNodeList>\n"+
			"  <PropertyNode nodeType=\"Dhcp\">\n"+
			"    <name>dhcp</name>\n"+
			"    <help>DHCP object for the IP plugin.</help>\n"+
			"  </PropertyNode>\n"+
			"</Node>\n"+
			"";

		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;

		#endregion
	} // class
} // namespace
