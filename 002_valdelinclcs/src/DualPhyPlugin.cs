using System;


namespace valdelin.clcs { 
/// <summary>
/// DualPhy Ethernet card
/// </summary>
/// <remarks>
/// <para>
/// Member of: <see cref="">valdelin.clcs</see>
/// </para>
/// <para>
/// Game Plugin object
/// </para>
/// <para>
/// See <a href="/rpc/explorer.py/platform/ut/meta/DualPhy/DualPhyPlugin">DualPhyPlugin</a>
/// for information on the properties, actions and subnodes supported by every instance of this
/// object.
/// </para>
/// </remarks>
public class DualPhyPlugin : CardPlugin
{
	/// <summary>
	/// XML Metaschema for DualPhyPlugin
	/// </summary>
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""DualPhyPlugin"" baseType=""CardPlugin"">
  <description>DualPhy Ethernet card</description>
  <PropertyString>
    <name>medium</name>
    <default>copper</default>
    <choices>
      <choice value=""copper"" name=""Copper mode"" />
      <choice value=""fiber"" name=""Fiber mode"" />
      <choice value=""auto"" name=""Auto mode"" />
    </choices>
    <description>Medium</description>
    <help>Card's physical medium can be copper or fiber that can be configured by the user.</help>
  </PropertyString>
</Node>
";

	// Constructor and identification
	
	/// <summary>
	/// Create new DualPhyPlugin "on the fly"
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create a DualPhyPlugin object.  Will create a buffered object that will be
	/// created on the server upon first commit on containing tree.  Also, see
	/// <see cref="_Create(ITransactionContext i_context, long i_objectId)"> if you need to reference
	/// an already existing DualPhyPlugin </see>
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <returns>
	/// New DualPhyPlugin object that will be created upon commit
	/// </returns>
	/// <include file='doc/DualPhyPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static DualPhyPlugin _Create(ITransactionContext i_context)
	{
		// The new card is held locally and reaches the server only on the first commit of its
		// tree.
		return (DualPhyPlugin)i_context.CreateNewObject(typeof(DualPhyPlugin));
	}

	/// <summary>
	/// Create DualPhyPlugin object reference.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create reference of DualPhyPlugin to communicate with. An object contains
	/// sufficient information to identify itself, so C# programmers can generally
	/// use _Create(FinderRef) method instead, where an object id is not needed.
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of already existing DualPhyPlugin in tree.
	/// </param>
	/// <returns>
	/// DualPhyPlugin object mapping to existing object in tree.  Object is not prefetched.
	/// </returns>
	/// <include file='doc/DualPhyPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static DualPhyPlugin _Create(ITransactionContext i_context, long i_objectId)
	{
		// No prefetch happens here; reading medium afterwards fetches the state first.
		return (DualPhyPlugin)i_context.CreateOrGetObject(typeof(DualPhyPlugin), i_objectId);
	}


	/// <summary>
	/// Must match the name element in the schema, since the property is bound to the server by this
	/// string.
	/// </summary>
	public const string k_medium = "medium";

	// private attribute declarations

	internal PropertyString m_medium = null;

	// PROTECTED

	/// <summary>
	/// Constructor, called by _Create only.
	/// </summary>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of DualPhyPlugin.
	/// </param>
	/// <returns>
	/// 
	/// </returns>
	protected DualPhyPlugin(ITransactionContext i_context, long i_objectId)
		: base(i_context, i_objectId)
    {
		// The medium property is built here, so it is never null once the constructor returns.
		init();
	}

	/// <summary>
	/// Construct object state
	/// </summary>
	private void init()
	{
		// The default "copper" mirrors the schema default; the schema also allows "fiber" and
		// "auto", but this line does not check the value.
		m_medium = new PropertyString("copper", k_medium, this, false);
	}

	// PROPERTIES


	public string medium { get { _Prefetch(); return m_medium.Value; } set { _Prefetch(); m_medium.Value = value; } }

	// SUBNODES

	// ACTIONS

	public override string _Schema { get { return _Metaschema; } }

	/// <summary>
	/// Shared by all DualPhyPlugin instances, not per object.
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	/// <summary>
	/// Tracks the schema above, which declares only the medium property.
	/// </summary>
	internal static int  ms_serverClassVersion = 1;
}
}
