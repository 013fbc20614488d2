
/*
 * Defines a plugin base node with no properties of its own: its metaschema names
 * StackElementPlugin as the base type and carries a namespace attribute, init builds nothing, and
 * _Schema returns the fixed text. DnsPlugin derives from it, and the _Create methods get instances
 * from the transaction context as the other node types do.
 */
namespace valdelin.clcs
{
/// <summary>This is a abstract object that serves a base for global
/// stack element plugins. The FilterPlugin is one example of a plugin
/// based on GlobalPlugin.
/// </summary>
public class GlobalPlugin : StackElementPlugin
{
  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"GlobalPlugin\" baseType=\"StackElementPlugin\" namespace=\"valdelin.ct\">\n" +
                                    "  <help>This is a abstract object that serves a base for global\n" +
                                    "    stack element plugins. The FilterPlugin is one example of a plugin\n" +
                                    "    based on GlobalPlugin.\n    </help>\n" +
                                    "</Node>\n";

  public static GlobalPlugin _Create(ITransactionContext i_context)
      {
        return (GlobalPlugin) i_context.CreateNewObject(typeof(GlobalPlugin));
      }

  public static GlobalPlugin _Create(ITransactionContext i_context, long i_objectId)
      {
        return (GlobalPlugin) i_context.CreateOrGetObject(typeof(GlobalPlugin), i_objectId);
      }

  protected GlobalPlugin(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  /// <summary>
  /// Empty because the schema declares no properties to back.
  /// </summary>
  private void init()
      {
      }

  /// <summary>
  /// Derived types such as DnsPlugin override this again with their own metaschema.
  /// </summary>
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
