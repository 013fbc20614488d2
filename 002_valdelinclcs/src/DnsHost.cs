
/*
 * Defines a hosts-file entry with an address, a host name and two aliases. All four are strings
 * declared in _Metaschema, each with a regex and a message, and backed by property objects built
 * in init. Instances come from the _Create methods; the protected constructor runs init, and each
 * accessor calls _Prefetch before using the backing object's Value. The regex rules exist only in
 * the schema text, and the setters pass values through unchanged.
 */
namespace valdelin.clcs
{
/// <summary>Describes a host as to be defined in hosts file</summary>
public class DnsHost : XProtocolObject
{
  // name constants
  public const string k_hostIP = "hostIP";
  /// <summary>
  /// Spelled like the &lt;name&gt; elements in _Metaschema and passed to the property objects in
  /// init, so a rename has to cover both.
  /// </summary>
  public const string k_hostName = "hostName";
  public const string k_alias1 = "alias1";
  public const string k_alias2 = "alias2";

  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"DnsHost\" baseType=\"\">\n" +
                                    "  <help>Describes a host as to be defined in hosts file</help>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>hostIP</name>\n" +
                                    "    <default>127.0.0.1</default>\n" +
                                    "    <regex>\\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\b</regex>\n" +
                                    "    <regexDescription>It is not a correct Ip address.</regexDescription>\n" +
                                    "    <description>The IP associated with the host name</description>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>hostName</name>\n" +
                                    "    <default>localhost</default>\n" +
                                    "    <regex>((([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])\\.?)*([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9]))</regex>\n" +
                                    "    <regexDescription>Must contain letters, numbers, '-' and '.' only. May not be empty. Does not conform to RFC1035 definition.</regexDescription>\n" +
                                    "    <description>The host name</description>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>alias1</name>\n" +
                                    "    <default>\n    </default>\n" +
                                    "    <regex>((([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])\\.?)*([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9]))*</regex>\n" +
                                    "    <regexDescription>Must contain letters, numbers, '-' and '.' only. Does not conform to RFC1035 definition.</regexDescription>\n" +
                                    "    <description>Alias for name</description>\n" +
                                    "    <help><![CDATA[Aliases provide for name changes, alternate spellings, shorter hostnames, or  generic  hostnames\n" +
                                    "       (for example, localhost)]]></help>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>alias2</name>\n" +
                                    "    <default>\n    </default>\n" +
                                    "    <regex>((([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])\\.?)*([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9]))*</regex>\n" +
                                    "    <regexDescription>Must contain letters, numbers, '-' and '.' only. Does not conform to RFC1035 definition.</regexDescription>\n" +
                                    "    <description>Second alias for name</description>\n" +
                                    "    <help><![CDATA[Aliases provide for name changes, alternate spellings, shorter hostnames, or  generic  hostnames\n" +
                                    "       (for example, localhost)]]></help>\n" +
                                    "  </PropertyString>\n" +
                                    "</Node>\n";

  public static DnsHost _Create(ITransactionContext i_context)
      {
        return (DnsHost) i_context.CreateNewObject(typeof(DnsHost));
      }

  public static DnsHost _Create(ITransactionContext i_context, long i_objectId)
      {
        return (DnsHost) i_context.CreateOrGetObject(typeof(DnsHost), i_objectId);
      }

  // declare
  internal PropertyString m_hostIP = null;
  internal PropertyString m_hostName = null;
  internal PropertyString m_alias1 = null;
  internal PropertyString m_alias2 = null;

  /// <summary>
  /// Protected, so callers go through _Create; init runs after the base constructor.
  /// </summary>
  protected DnsHost(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  private void init()
      {
        m_hostIP = new PropertyString("127.0.0.1", k_hostIP, this, false);
        // The host-name pattern needs at least one label that starts with a letter and ends with a
        // letter or digit, so a single label is at least two characters long: "localhost" and
        // "host-1.lan" match, but a lone "a" does not.
        m_hostName = new PropertyString("localhost", k_hostName, this, false);
        // The alias patterns end in *, so they also match an empty string; this fits the
        // whitespace-only schema default and the overload used here, which takes no default value.
        m_alias1 = new PropertyString(k_alias1, this, false);
        m_alias2 = new PropertyString(k_alias2, this, false);
      }

  /// <summary>
  /// Each string accessor calls _Prefetch, then reads or writes Value with no validation of its
  /// own.
  /// </summary>
  public string hostIP
      {
        get
            {
              _Prefetch();

              return m_hostIP.Value;
            }

        set
            {
              _Prefetch();

              m_hostIP.Value = value;
            }
      }

  public string hostName
      {
        get
            {
              _Prefetch();

              return m_hostName.Value;
            }

        set
            {
              _Prefetch();

              m_hostName.Value = value;
            }
      }

  public string alias1
      {
        get
            {
              _Prefetch();

              return m_alias1.Value;
            }

        set
            {
              _Prefetch();

              m_alias1.Value = value;
            }
      }

  public string alias2
      {
        get
            {
              _Prefetch();

              return m_alias2.Value;
            }

        set
            {
              _Prefetch();

              m_alias2.Value = value;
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
  /// Statics, so one copy is shared by all DnsHost instances.
  /// </summary>
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
}
}
