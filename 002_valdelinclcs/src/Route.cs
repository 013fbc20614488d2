using System;

namespace valdelin.clcs
{
/// <summary>
/// Route class represents a route
/// </summary>
public class Route : XProtocolObject
{
	public const string k_protocol = "protocol";
	public const string k_targetType = "targetType";
	public const string k_destinationIp = "destinationIp";
	public const string k_gateway = "gateway";
	public const string k_prefixLength = "prefixLength";
		
	/// <summary>
	/// The schema still lists an obsolete mask property that has no field or accessor here, so
	/// prefixLength is the only way to set the route's mask.
	/// </summary>
	public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"Route\" baseType=\"\">\n  <help>Route class represents a route</help>\n  <PropertyString>\n    <name>protocol</name>\n    <default>IPv4</default>\n    <choices>\n      <choice value=\"IPv4\" name=\"IPv4\" />\n      <choice value=\"IPv6\" name=\"IPv6\" />\n    </choices>\n    <description>Protocol family for which the route is configured.</description>\n  </PropertyString>\n  <PropertyString>\n    <name>targetType</name>\n    <default>net</default>\n    <choices>\n      <choice value=\"net\" name=\"net\" />\n      <choice value=\"host\" name=\"host\" />\n    </choices>\n    <description>net: the target is a network; host: the target is a host.</description>\n  </PropertyString>\n  <PropertyString>\n    <name>destinationIp</name>\n    <default>10.10.0.0</default>\n    <regexDescription>It is not a correct IP address.</regexDescription>\n    <description>The destination network or host.</description>\n    <help><![CDATA[The destination network or host.\n        User can provide IP addresses in dotted decimal or host/network names.]]></help>\n  </PropertyString>\n  <PropertyString>\n    <name>gateway</name>\n    <default>10.10.10.1</default>\n    <regexDescription>It is not a correct IP address.</regexDescription>\n    <description>Route packets via a gateway.</description>\n    <help><![CDATA[Route packets via a gateway.  NOTE: The specified gateway must be reachable first. This usually means that you have to set up a static route\n        to the gateway beforehand. If you specify the address of one of your local interfaces, it will be used to  decide  about  the  interface  to\n        which the packets should be routed to. This is a BSDism compatibility hack.]]></help>\n  </PropertyString>\n  <PropertyString>\n    <name>mask</name>\n    <default>255.255.255.0</default>\n    <regex>\\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\b</regex>\n    <regexDescription>It is not a correct IP mask.</regexDescription>\n    <description>When adding a network route, the netmask to be used.</description>\n    <obsolete>Please use prefix instead.</obsolete>\n  </PropertyString>\n  <PropertyInt>\n    <name>prefixLength</name>\n    <default>24</default>\n    <min>1</min>\n    <max>128</max>\n    <description>This is the network prefix length when the target is a network.</description>\n  </PropertyInt>\n</Node>\n";
	/// <summary>
	/// Makes a new Route through the context, so the context owns the object and assigns its id.
	/// </summary>
	public static Route _Create(ITransactionContext i_context)
	{
		return (Route)(i_context.CreateNewObject(typeof(Route)));
	}
	/// <summary>
	/// Uses the existing object with this id if the context already holds it, and creates one
	/// otherwise.
	/// </summary>
	public static Route _Create(ITransactionContext i_context, long i_objectId)
	{
		return (Route)(i_context.CreateOrGetObject(typeof(Route), i_objectId));
	}

	internal PropertyString m_protocol = null;
	internal PropertyString m_targetType = null;
	internal PropertyString m_destinationIp = null;
	internal PropertyString m_gateway = null;
	internal PropertyInt m_prefixLength = null;
	/// <summary>
	/// The constructor is protected, so instances come only from _Create and are always registered
	/// with a context.
	/// </summary>
	protected Route(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
		init();
	}
	private void init()
		{
			m_protocol = new PropertyString("IPv4", k_protocol, this, false);
			m_targetType = new PropertyString("net", k_targetType, this, false);
			m_destinationIp = new PropertyString("10.10.0.0", k_destinationIp, this, false);
			m_gateway = new PropertyString("10.10.10.1", k_gateway, this, false);
			// These defaults must match the schema defaults, for example 24 for prefixLength, so
			// that a new object and its schema describe the same route.
			m_prefixLength = new PropertyInt(24L, k_prefixLength, this, false);
		}
	/// <summary>
	/// Protocol family for which the route is configured.
	/// </summary>
	public string protocol
		{
			get {
				// Prefetch runs before every read and write, so the property objects hold current
				// data before they are used.
				_Prefetch();
				return m_protocol.Value;
			}
			set {
				_Prefetch();
				m_protocol.Value = value;
			}
		}
	/// <summary>
	/// net: the target is a network; host: the target is a host.
	/// </summary>
	public string targetType
		{
			get {
				_Prefetch();
				return m_targetType.Value;
			}
			set {
				_Prefetch();
				m_targetType.Value = value;
			}
		}
	/// <summary>
	/// The destination network or host.
        ///  User can provide IP addresses in dotted decimal or host/network names.
	/// </summary>
	public string destinationIp
		{
			get {
				_Prefetch();
				return m_destinationIp.Value;
			}
			set {
				_Prefetch();
				m_destinationIp.Value = value;
			}
		}
	/// <summary>
	/// Route packets via a gateway.  NOTE: The specified gateway must be reachable first. This usually means that you have to set up a static route
        ///  to the gateway beforehand. If you specify the address of one of your local interfaces, it will be used to  decide  about  the  interface  to
        ///  which the packets should be routed to. This is a BSDism compatibility hack.
	/// </summary>
	public string gateway
		{
			get {
				_Prefetch();
				return m_gateway.Value;
			}
			set {
				_Prefetch();
				m_gateway.Value = value;
			}
		}
	/// <summary>
	/// This is the network prefix length when the target is a network.
	/// </summary>
	public Int64 prefixLength
		{
			get {
				_Prefetch();
				return m_prefixLength.Value;
			}
			set {
				_Prefetch();
				m_prefixLength.Value = value;
			}
		}
	

	/// <summary>
	/// The schema returned here is the same constant that describes this class's properties,
	/// defaults and allowed values.
	/// </summary>
	public override string _Schema { get {
		return _Metaschema;
	}}
	/// <summary>
	/// These static values are class metadata shared by every instance and are not stored per
	/// object.
	/// </summary>
	internal static Boolean ms_serverInstantiate = false;
	internal static int ms_serverClassVersion = 1;
	
}
}
