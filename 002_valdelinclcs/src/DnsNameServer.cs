
namespace valdelin.clcs
{
/// <summary>Describes a nameserver item as to be defined in resolv.conf</summary>
public class DnsNameServer : XProtocolObject
{
  // name constants
  public const string k_nameServer = "nameServer";

  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"DnsNameServer\" baseType=\"\">\n" +
                                    "  <help>Describes a nameserver item as to be defined in resolv.conf</help>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>nameServer</name>\n" +
                                    "    <default>127.0.0.1</default>\n" +
                                    "    <description>Name server IP address</description>\n" +
                                    "    <regex>\\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\b</regex>\n" +
                                    "    <regexDescription>It is not a correct Ip address.</regexDescription>\n" +
                                    "    <help><![CDATA[Name server IP address\n" +
                                    "Internet address (in dot notation) of a name server that the resolver should query.  Up to MAXNS (currently 3, see <resolv.h>) name  servers\n" +
                                    "may  be  listed,  one  per keyword.  If there are multiple servers, the resolver library queries them in the order listed.  If no nameserver\n" +
                                    "entries are present, the default is to use the name server on the local machine.  (The algorithm used is to try a name server,  and  if  the\n" +
                                    "query  times  out,  try  the  next, until out of name servers, then repeat trying all the name servers until a maximum number of retries are\n" +
                                    "made.)\n" +
                                    "]]></help>\n" +
                                    "  </PropertyString>\n" +
                                    "</Node>\n";

  /// <summary>
  /// Asks the context for a new object by type and casts it; an object of another type makes the
  /// cast throw.
  /// </summary>
  public static DnsNameServer _Create(ITransactionContext i_context)
      {
        return (DnsNameServer) i_context.CreateNewObject(typeof(DnsNameServer));
      }

  /// <summary>
  /// Passes i_objectId so the context can return the object held under that id or make one.
  /// </summary>
  public static DnsNameServer _Create(ITransactionContext i_context, long i_objectId)
      {
        return (DnsNameServer) i_context.CreateOrGetObject(typeof(DnsNameServer), i_objectId);
      }

  // declare
  internal PropertyString m_nameServer = null;

  protected DnsNameServer(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  private void init()
      {
        m_nameServer = new PropertyString("127.0.0.1", k_nameServer, this, false);
      }

  /// <summary>
  /// The setter passes the value on unchecked; the address pattern appears only in the schema.
  /// </summary>
  public string nameServer
      {
        get
            {
              _Prefetch();

              return m_nameServer.Value;
            }

        set
            {
              _Prefetch();

              m_nameServer.Value = value;
            }
      }

  public override string _Schema
      {
        get
            {
              return _Metaschema;
            }
      }

  /// <summary>
  /// Statics, so one copy exists per type rather than per instance.
  /// </summary>
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
}
}
