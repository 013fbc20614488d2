using System;


namespace valdelin.clcs { 
/// <summary>
/// Ethernet type card plugin base class
/// </summary>
/// <remarks>
/// <para>
/// Member of: <see cref="">valdelin.clcs</see>
/// </para>
/// <para>
/// Game Plugin object
/// </para>
/// <para>
/// See <a href="/rpc/explorer.py/platform/ut/meta/ethernetcard/EthernetCardPlugin">EthernetCardPlugin</a>
/// for information on the properties, actions and subnodes supported by every instance of this
/// object.
/// </para>
/// </remarks>
public class EthernetCardPlugin : CardPlugin
{
	/// <summary>
	/// XML Metaschema for EthernetCardPlugin
	/// </summary>
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""EthernetCardPlugin"" baseType=""CardPlugin"">
  <description>Ethernet type card plugin base class</description>
</Node>
";

	// Constructor and identification
	
	/// <summary>
	/// Create new EthernetCardPlugin "on the fly"
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create a EthernetCardPlugin object.  Will create a buffered object that will be
	/// created on the server upon first commit on containing tree.  Also, see
	/// <see cref="_Create(ITransactionContext i_context, long i_objectId)"> if you need to reference
	/// an already existing EthernetCardPlugin </see>
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <returns>
	/// New EthernetCardPlugin object that will be created upon commit
	/// </returns>
	/// <include file='doc/EthernetCardPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EthernetCardPlugin _Create(ITransactionContext i_context)
	{
		// A buffered card object, created on the server only at commit.
		return (EthernetCardPlugin)i_context.CreateNewObject(typeof(EthernetCardPlugin));
	}

	/// <summary>
	/// Create EthernetCardPlugin object reference.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create reference of EthernetCardPlugin to communicate with. An object contains
	/// sufficient information to identify itself, so C# programmers can generally
	/// use _Create(FinderRef) method instead, where an object id is not needed.
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of already existing EthernetCardPlugin in tree.
	/// </param>
	/// <returns>
	/// EthernetCardPlugin object mapping to existing object in tree.  Object is not prefetched.
	/// </returns>
	/// <include file='doc/EthernetCardPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static EthernetCardPlugin _Create(ITransactionContext i_context, long i_objectId)
	{
		// Referenced by id and not prefetched until a member is read.
		return (EthernetCardPlugin)i_context.CreateOrGetObject(typeof(EthernetCardPlugin), i_objectId);
	}

	// PROTECTED

	/// <summary>
	/// Constructor, called by _Create only.
	/// </summary>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of EthernetCardPlugin.
	/// </param>
	/// <returns>
	/// 
	/// </returns>
	protected EthernetCardPlugin(ITransactionContext i_context, long i_objectId)
		: base(i_context, i_objectId)
    {
		// Kept for the same construction order as the derived card classes, even though init adds
		// no state.
		init();
	}

	/// <summary>
	/// Construct object state
	/// </summary>
	private void init()
	{
	}

	// PROPERTIES

	// SUBNODES

	// ACTIONS

	public override string _Schema { get { return _Metaschema; } }

	/// <summary>
	/// The card declares no members beyond CardPlugin, so these flags are its only class-level
	/// state.
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	/// <summary>
	/// Matches the minimal schema above.
	/// </summary>
	internal static int  ms_serverClassVersion = 1;
}
}
