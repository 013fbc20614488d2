/*
 * Defines a client-side protocol object with no properties of its own: its schema string declares
 * only a help node, and init sets nothing up. New instances come from the transaction context
 * through the two _Create factories rather than the protected constructor.
 */
using System;

namespace valdelin.clcs
{
/// <summary>
/// Service Extension class (currently empty)
/// </summary>
public class ServiceExtension : XProtocolObject
{
		
	public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"ServiceExtension\" baseType=\"\">\n  <help>Service Extension class (currently empty)</help>\n</Node>\n";
	public static ServiceExtension _Create(ITransactionContext i_context)
	{
		return (ServiceExtension)(i_context.CreateNewObject(typeof(ServiceExtension)));
	}
	/// <summary>
	/// Given an existing id, this asks the context to create or return the object for that id,
	/// where the other overload always asks for a new one.
	/// </summary>
	public static ServiceExtension _Create(ITransactionContext i_context, long i_objectId)
	{
		return (ServiceExtension)(i_context.CreateOrGetObject(typeof(ServiceExtension), i_objectId));
	}

	protected ServiceExtension(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
		init();
	}
	private void init()
		{
		}
	

	public override string _Schema { get {
		return _Metaschema;
	}}
	internal static Boolean ms_serverInstantiate = false;
	internal static int ms_serverClassVersion = 1;
	
}
}
