
/*
 * Defines a DHCP node type that adds no properties: its metaschema holds only help text, init
 * builds nothing, and _Schema returns that fixed string. Instances come from the two _Create
 * methods, which ask the transaction context for a new object or for one with a given id.
 */
namespace valdelin.clcs
{
/// <summary>DHCP object which handles configure, deconfigure and IP address retrieval</summary>
public class Dhcp : XProtocolObject
{
  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"Dhcp\" baseType=\"\">\n" +
                                    "  <help>DHCP object which handles configure, deconfigure and IP address retrieval</help>\n" +
                                    "</Node>\n";

  public static Dhcp _Create(ITransactionContext i_context)
      {
        return (Dhcp) i_context.CreateNewObject(typeof(Dhcp));
      }

  public static Dhcp _Create(ITransactionContext i_context, long i_objectId)
      {
        return (Dhcp) i_context.CreateOrGetObject(typeof(Dhcp), i_objectId);
      }

  protected Dhcp(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  /// <summary>
  /// Empty because the schema declares no properties that need backing objects.
  /// </summary>
  private void init()
      {
      }

  public override string _Schema
      {
        get
            {
              return _Metaschema;
            }
      }

  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
}
}
