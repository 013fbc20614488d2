
/*
 * Defines a settings node with three properties: a server address string, a timeout and an ia-type
 * choice. Each is declared in _Metaschema and backed by a property object that init builds with
 * the same default. Instances come from the _Create methods, and the protected constructor calls
 * init so the backing fields exist before any accessor runs. Each accessor calls _Prefetch and
 * then reads or writes the backing object's Value; rules such as the address pattern and the
 * allowed choices live only in the schema text.
 */
namespace valdelin.clcs
{
/// <summary>Node to represent dhcp settings</summary>
public class DhcpSettings : XProtocolObject
{
  // name constants
  public const string k_dhcpServerIp = "dhcpServerIp";
  /// <summary>
  /// These names are spelled like the &lt;name&gt; elements in _Metaschema and init passes them to
  /// the property objects, so a rename has to cover both.
  /// </summary>
  public const string k_timeOut = "timeOut";
  public const string k_iaType = "iaType";

  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"DhcpSettings\" baseType=\"\">\n" +
                                    "  <help>Node to represent dhcp settings</help>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>dhcpServerIp</name>\n" +
                                    "    <default>0.0.0.0</default>\n" +
                                    "    <regex>^\\s*(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\s*$</regex>\n" +
                                    "    <regexDescription>This is not a valid IP address.</regexDescription>\n" +
                                    "    <description>Server identifier from which DHCP responses should be honored.</description>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyInt>\n" +
                                    "    <name>timeOut</name>\n" +
                                    "    <default>10</default>\n" +
                                    "    <min>1</min>\n" +
                                    "    <help>Time out value per range</help>\n" +
                                    "  </PropertyInt>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>iaType</name>\n" +
                                    "    <default>IANA</default>\n" +
                                    "    <choices>\n" +
                                    "      <choice value=\"IANA\" name=\"Permanent\" description=\"Permanent\">\n" +
                                    "      </choice>\n" +
                                    "      <choice value=\"IATA\" name=\"Temporary\" description=\"Temporary\">\n" +
                                    "      </choice>\n" +
                                    "      <choice value=\"IAPD\" name=\"Prefix Delegation\" description=\"Prefix Delegation\">\n" +
                                    "      </choice>\n" +
                                    "    </choices>\n" +
                                    "    <description>Specify the ia-type which is only valid for DHCPv6</description>\n" +
                                    "  </PropertyString>\n" +
                                    "</Node>\n";

  public static DhcpSettings _Create(ITransactionContext i_context)
      {
        return (DhcpSettings) i_context.CreateNewObject(typeof(DhcpSettings));
      }

  public static DhcpSettings _Create(ITransactionContext i_context, long i_objectId)
      {
        return (DhcpSettings) i_context.CreateOrGetObject(typeof(DhcpSettings), i_objectId);
      }

  // declare
  internal PropertyString m_dhcpServerIp = null;
  internal PropertyInt m_timeOut = null;
  internal PropertyString m_iaType = null;

  protected DhcpSettings(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  private void init()
      {
        m_dhcpServerIp = new PropertyString("0.0.0.0", k_dhcpServerIp, this, false);
        // The schema sets a minimum of 1 and no maximum for timeOut; the setter checks neither.
        m_timeOut = new PropertyInt(10, k_timeOut, this, false);
        // "IANA" is one of the three choice values in the schema, alongside "IATA" and "IAPD"; the
        // setter accepts any string.
        m_iaType = new PropertyString("IANA", k_iaType, this, false);
      }

  public string dhcpServerIp
      {
        get
            {
              _Prefetch();

              return m_dhcpServerIp.Value;
            }

        set
            {
              _Prefetch();

              m_dhcpServerIp.Value = value;
            }
      }

  /// <summary>
  /// Exposed as long, like every PropertyInt-backed accessor in these classes.
  /// </summary>
  public long timeOut
      {
        get
            {
              _Prefetch();

              return m_timeOut.Value;
            }

        set
            {
              _Prefetch();

              m_timeOut.Value = value;
            }
      }

  public string iaType
      {
        get
            {
              _Prefetch();

              return m_iaType.Value;
            }

        set
            {
              _Prefetch();

              m_iaType.Value = value;
            }
      }

  /// <summary>
  /// Returns the same constant for every instance.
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
