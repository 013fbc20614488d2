
/*
 * Defines one search-list entry: a single string declared in _Metaschema with a domain-name
 * pattern and the default "Untitled", backed by a property object built in init. Instances come
 * from the _Create methods; the protected constructor runs init, and the accessor calls _Prefetch
 * before reading or writing the backing object's Value.
 */
namespace valdelin.clcs
{
/// <summary>Describes a search item as to be defined in resolv.conf</summary>
public class DnsSearch : XProtocolObject
{
  // name constants
  public const string k_search = "search";

  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"DnsSearch\" baseType=\"\">\n" +
                                    "  <help>Describes a search item as to be defined in resolv.conf</help>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>search</name>\n" +
                                    "    <default>Untitled</default>\n" +
                                    "    <description>Search list for host-name lookup</description>\n" +
                                    "    <regex>((([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])\\.?)*([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9]))</regex>\n" +
                                    "    <regexDescription>Must contain letters, numbers, '-' and '.' only. May not be empty. Does not conform to RFC1035 definition.</regexDescription>\n" +
                                    "    <help><![CDATA[Search list for host-name lookup.\n" +
                                    "The search list is normally determined from the local domain name; by default, it contains only the local domain name.  This may be  changed\n" +
                                    "by  listing  the  desired domain search path following the search keyword with spaces or tabs separating the names.  Resolver queries having\n" +
                                    "fewer than ndots dots (default is 1) in them will be attempted using each component of the search path in turn until a match is found.   For\n" +
                                    "environments  with  multiple subdomains please read options ndots:n below to avoid man-in-the-middle attacks and unnecessary traffic for the\n" +
                                    "root-dns-servers.  Note that this process may be slow and will generate a lot of network traffic if the servers for the listed  domains  are\n" +
                                    "not local, and that queries will time out if no server is available for one of the domains.\n" +
                                    "The search list is currently limited to six domains with a total of 256 characters.]]></help>\n" +
                                    "  </PropertyString>\n" +
                                    "</Node>\n";

  /// <summary>
  /// Casts the newly created object; an object of another type makes the cast throw.
  /// </summary>
  public static DnsSearch _Create(ITransactionContext i_context)
      {
        return (DnsSearch) i_context.CreateNewObject(typeof(DnsSearch));
      }

  /// <summary>
  /// Passes i_objectId so the context can return the object held under that id or create one.
  /// </summary>
  public static DnsSearch _Create(ITransactionContext i_context, long i_objectId)
      {
        return (DnsSearch) i_context.CreateOrGetObject(typeof(DnsSearch), i_objectId);
      }

  // declare
  internal PropertyString m_search = null;

  protected DnsSearch(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  private void init()
      {
        // "Untitled" matches the schema pattern, which needs a label that starts with a letter and
        // ends with a letter or digit. Because the pattern lacks a trailing *, it does not match
        // an empty string. The default here and the one in the schema are the same value.
        m_search = new PropertyString("Untitled", k_search, this, false);
      }

  /// <summary>
  /// The setter passes the value on unchecked; the pattern and the limits in the help text live
  /// only in the schema.
  /// </summary>
  public string search
      {
        get
            {
              _Prefetch();

              return m_search.Value;
            }

        set
            {
              _Prefetch();

              m_search.Value = value;
            }
      }

  /// <summary>
  /// Returns the shared constant, identical for every instance.
  /// </summary>
  public override string _Schema
      {
        get
            {
              return _Metaschema;
            }
      }

  /// <summary>
  /// Statics, so one copy exists per type.
  /// </summary>
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
}
}
