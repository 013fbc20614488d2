using System;


namespace valdelin.clcs { 
/// <summary>
/// Class to help unit test the DOD functionality 
/// </summary>
/// <remarks>
/// <para>
/// Member of: <see cref="">valdelin.clcs</see>
/// </para>
/// <para>
/// Game Plugin object
/// </para>
/// <para>
/// See <a href="/rpc/explorer.py/platform/ut/meta/units_test/DodUnitTestPlugin">DodUnitTestPlugin</a>
/// for information on the properties, actions and subnodes supported by every instance of this
/// object.
/// </para>
/// </remarks>
public class DodUnitTestPlugin : StackElementPlugin
{
	/// <summary>
	/// XML Metaschema for DodUnitTestPlugin
	/// </summary>
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""DodUnitTestPlugin"" baseType=""StackElementPlugin"">
  <help>Class to help unit test the DOD functionality </help>
</Node>
";

	// Constructor and identification
	
	/// <summary>
	/// Create new DodUnitTestPlugin "on the fly"
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create a DodUnitTestPlugin object.  Will create a buffered object that will be
	/// created on the server upon first commit on containing tree.  Also, see
	/// <see cref="_Create(ITransactionContext i_context, long i_objectId)"> if you need to reference
	/// an already existing DodUnitTestPlugin </see>
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <returns>
	/// New DodUnitTestPlugin object that will be created upon commit
	/// </returns>
	/// <include file='doc/DodUnitTestPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static DodUnitTestPlugin _Create(ITransactionContext i_context)
	{
		// The cast relies on the context building an instance of the requested type; the object
		// exists only in the client buffer until the containing tree is committed.
		return (DodUnitTestPlugin)i_context.CreateNewObject(typeof(DodUnitTestPlugin));
	}

	/// <summary>
	/// Create DodUnitTestPlugin object reference.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Create reference of DodUnitTestPlugin to communicate with. An object contains
	/// sufficient information to identify itself, so C# programmers can generally
	/// use _Create(FinderRef) method instead, where an object id is not needed.
	/// </para>
	/// </remarks>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of already existing DodUnitTestPlugin in tree.
	/// </param>
	/// <returns>
	/// DodUnitTestPlugin object mapping to existing object in tree.  Object is not prefetched.
	/// </returns>
	/// <include file='doc/DodUnitTestPlugin.xml' path='doc/members/member[@name="create"]/*' />
	public static DodUnitTestPlugin _Create(ITransactionContext i_context, long i_objectId)
	{
		// Returns a reference without fetching state, so the first property access triggers the
		// server fetch through _Prefetch.
		return (DodUnitTestPlugin)i_context.CreateOrGetObject(typeof(DodUnitTestPlugin), i_objectId);
	}

	// PROTECTED

	/// <summary>
	/// Constructor, called by _Create only.
	/// </summary>
	/// <param name="context">
	/// Finder context to use in operation on this object.
	/// </param>
	/// <param name="objectId">
	/// objectId of DodUnitTestPlugin.
	/// </param>
	/// <returns>
	/// 
	/// </returns>
	protected DodUnitTestPlugin(ITransactionContext i_context, long i_objectId)
		: base(i_context, i_objectId)
    {
		// Runs after the base constructor, so the base state exists before this class adds its own
		// members.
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
	/// Class-level flags shared by every instance; they are internal and kept beside the schema
	/// they describe.
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	/// <summary>
	/// Version 1 pairs with the schema text above; a schema change should move both together.
	/// </summary>
	internal static int  ms_serverClassVersion = 1;
}
}
