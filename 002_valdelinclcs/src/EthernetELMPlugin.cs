using System;


namespace valdelin.clcs { 
/// <summary>
/// Plugin to set Ethernet ELM specific settings in
/// Ethernet ELM type ports.
/// </summary>
/// <remarks>
/// <para>
/// Member of: <see cref="">valdelin.clcs</see>
/// </para>
/// <para>
/// Game Plugin object
/// </para>
/// <para>
/// See <a href="/rpc/explorer.py/platform/ut/meta/ethernetelm/EthernetELMPlugin">EthernetELMPlugin</a>
/// for information on the properties, actions and subnodes supported by every instance of this
/// object.
/// </para>
/// </remarks>
public class EthernetELMPlugin : CardPlugin
{
	/// <summary>
	/// XML Metaschema for EthernetELMPlugin
	/// </summary>
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""EthernetELMPlugin"" baseType=""CardPlugin"">
  <PropertyBoolean>
    <name>negotiateMasterSlave</name>
    <description>Enable the negotiation if true, disable if false.</description>
  </PropertyBoolean>
  <PropertyString>
    <name>negotiationType</name>
    <description>Type of negotiation.</description>
    <default>master</default>
    <choices>
      <choice value=""master"" name=""Master"" />
      <choice value=""slave"" name=""Slave"" />
    </choices>
  </PropertyString>
  <help>Plugin to set Ethernet ELM specific settings in Ethernet ELM type ports.</help>
</Node>
";

	// Constructor and identification
	
	/// <summary>
	/// Create new EthernetELMPlugin "on the fly"
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create a EthernetELMPlugin object.  Will create a buffered object that will be
	/// created on the server upon first commit on containing tree.  Also, see
	/// <see cref="_Create(ITransactionContext i_context, long i_objectId)"> if you need to reference
	/// an already existing EthernetELMPlugin </see>
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <returns>
	/// New EthernetELMPlugin object that will be created upon commit
	/// </returns>
	/// <include file='doc/EthernetELMPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EthernetELMPlugin _Create(ITransactionContext i_context)
	{
		// A buffered object, sent to the server with the first commit of its tree.
		return (EthernetELMPlugin)i_context.CreateNewObject(typeof(EthernetELMPlugin));
	}

	/// <summary>
	/// Create EthernetELMPlugin object reference.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create reference of EthernetELMPlugin to communicate with. An object contains
	/// sufficient information to identify itself, so C# programmers can generally
	/// use _Create(FinderRef) method instead, where an object id is not needed.
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of already existing EthernetELMPlugin in tree.
	/// </param>
	/// <returns>
	/// EthernetELMPlugin object mapping to existing object in tree.  Object is not prefetched.
	/// </returns>
	/// <include file='doc/EthernetELMPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EthernetELMPlugin _Create(ITransactionContext i_context, long i_objectId)
	{
		// Fetches nothing at creation; the first property read or write does.
		return (EthernetELMPlugin)i_context.CreateOrGetObject(typeof(EthernetELMPlugin), i_objectId);
	}


	/// <summary>
	/// This key string and the one below must equal the schema names, since binding is by name.
	/// </summary>
	public const string k_negotiateMasterSlave = "negotiateMasterSlave";
	public const string k_negotiationType = "negotiationType";

	// private attribute declarations

	internal PropertyBool m_negotiateMasterSlave = null;
	/// <summary>
	/// Holds only the declared choices "master" and "slave" by schema; the setter does not check
	/// the value.
	/// </summary>
	internal PropertyString m_negotiationType = null;

	// PROTECTED

	/// <summary>
	/// Constructor, called by _Create only.
	/// </summary>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of EthernetELMPlugin.
	/// </param>
	/// <returns>
	/// 
	/// </returns>
	protected EthernetELMPlugin(ITransactionContext i_context, long i_objectId)
		: base(i_context, i_objectId)
    {
		// Both properties are built here, so they are never null after construction.
		init();
	}

	/// <summary>
	/// Construct object state
	/// </summary>
	private void init()
	{
		// Built without a default value, unlike negotiationType, which matches the schema that
		// gives negotiateMasterSlave no default.
		m_negotiateMasterSlave = new PropertyBool(k_negotiateMasterSlave, this, false);
		// Default "master" follows the schema default.
		m_negotiationType = new PropertyString("master", k_negotiationType, this, false);
	}

	// PROPERTIES


	/// <summary>
	/// Enable the negotiation if true, disable if false.
	/// </summary>
	public bool negotiateMasterSlave { get { _Prefetch(); return m_negotiateMasterSlave.Value; } set { _Prefetch(); m_negotiateMasterSlave.Value = value; } }
	/// <summary>
	/// Type of negotiation.
	/// </summary>
	public string negotiationType { get { _Prefetch(); return m_negotiationType.Value; } set { _Prefetch(); m_negotiationType.Value = value; } }

	// SUBNODES

	// ACTIONS

	public override string _Schema { get { return _Metaschema; } }

	/// <summary>
	/// Shared by every EthernetELMPlugin instance.
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	/// <summary>
	/// Version 1 pairs with the two-property schema above.
	/// </summary>
	internal static int  ms_serverClassVersion = 1;
}
}
