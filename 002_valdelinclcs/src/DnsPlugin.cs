/*
 * Defines a plugin node that holds resolver and hosts settings: a domain string, a timeout, and
 * three child lists of DnsNameServer, DnsSearch and DnsHost nodes. Each is declared in _Metaschema
 * and backed by an object that init builds, the scalars as property objects and the lists as
 * nested typed wrappers over PropertySubNodeList. Instances come from the _Create methods; the
 * protected constructor runs init, and every accessor calls _Prefetch before returning or changing
 * its backing object. The list accessors are read-only, so entries are added or removed through
 * the returned list.
 */
using System;

namespace valdelin.clcs
{
/// <summary>Contains the settings from resolv.conf and hosts</summary>
public class DnsPlugin : GlobalPlugin
{
  // name constants
  public const string k_domain = "domain";
  /// <summary>
  /// Spelled like the &lt;name&gt; elements in _Metaschema and passed to the backing objects in
  /// init, so renames have to cover both.
  /// </summary>
  public const string k_timeout = "timeout";
  public const string k_nameServerList = "nameServerList";
  public const string k_searchList = "searchList";
  public const string k_hostList = "hostList";

  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"DnsPlugin\" baseType=\"GlobalPlugin\">\n" +
                                    "  <help>Contains the settings from resolv.conf and hosts</help>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>domain</name>\n" +
                                    "    <default>\n    </default>\n" +
                                    "    <regex>((([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])\\.?)*([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9]))*</regex>\n" +
                                    "    <regexDescription>Must contain letters, numbers, '-' and '.' only. Does not conform to RFC1035 definition.</regexDescription>\n" +
                                    "    <description>Local domain name</description>\n" +
                                    "    <help><![CDATA[Local domain name.\n" +
                                    "Most queries for names within this domain can use short names relative to the local domain.  If no domain entry is present,  the  domain  is\n" +
                                    "determined  from  the local host name returned by gethostname(); the domain part is taken to be everything after the first `.'.  Finally, if\n" +
                                    "the host name does not contain a domain part, the root domain is assumed.]]></help>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyInt>\n" +
                                    "    <name>timeout</name>\n" +
                                    "    <min>0</min>\n" +
                                    "    <default>5</default>\n" +
                                    "    <description>Timeout that resolver will wait for a response from a remote name server, before retrying from another </description>\n" +
                                    "    <help><![CDATA[Timeout that resolver will wait for a response from a remote name server, before retrying the query via a different name server.]]></help>\n" +
                                    "  </PropertyInt>\n" +
                                    "  <PropertyNodeList nodeType=\"DnsNameServer\">\n" +
                                    "    <name>nameServerList</name>\n" +
                                    "    <description>The list of name servers</description>\n" +
                                    "  </PropertyNodeList>\n" +
                                    "  <PropertyNodeList nodeType=\"DnsSearch\">\n" +
                                    "    <name>searchList</name>\n" +
                                    "    <description>The search list for host-name lookup</description>\n" +
                                    "  </PropertyNodeList>\n" +
                                    "  <PropertyNodeList nodeType=\"DnsHost\">\n" +
                                    "    <name>hostList</name>\n" +
                                    "    <description>The list of hosts</description>\n" +
                                    "  </PropertyNodeList>\n" +
                                    "</Node>\n";
  /// <summary>
  /// Casts what the context creates; an object of another type makes the cast throw.
  /// </summary>
  public static DnsPlugin _Create(ITransactionContext i_context)
      {
        return (DnsPlugin) i_context.CreateNewObject(typeof(DnsPlugin));
      }

  public static DnsPlugin _Create(ITransactionContext i_context, long i_objectId)
      {
        return (DnsPlugin) i_context.CreateOrGetObject(typeof(DnsPlugin), i_objectId);
      }

  // declare
  internal PropertyString m_domain = null;
  internal PropertyInt m_timeout = null;
  internal DnsNameServer_List m_nameServerList = null;
  internal DnsSearch_List m_searchList = null;
  internal DnsHost_List m_hostList = null;

  /// <summary>
  /// Protected: the base constructor runs first, then init builds the backing objects.
  /// </summary>
  protected DnsPlugin(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  private void init()
      {
        // domain takes the overload without a default, matching the whitespace-only schema
        // default; the schema's domain pattern ends in * and so also matches an empty string.
        m_domain = new PropertyString(k_domain, this, false);
        // The schema sets 5 as the default and 0 as the minimum, with no maximum; the setter
        // checks neither.
        m_timeout = new PropertyInt(5, k_timeout, this, false);
        // Each list receives its name and this container; the node type each one holds is fixed in
        // its nested class.
        m_nameServerList = new DnsNameServer_List(k_nameServerList, this);
        m_searchList = new DnsSearch_List(k_searchList, this);
        m_hostList = new DnsHost_List(k_hostList, this);
      }

  public string domain
      {
        get
            {
              _Prefetch();

              return m_domain.Value;
            }

        set
            {
              _Prefetch();

              m_domain.Value = value;
            }
      }

  /// <summary>
  /// Exposed as long like the other PropertyInt-backed accessors; the schema minimum of 0 is not
  /// applied here.
  /// </summary>
  public long timeout
      {
        get
            {
              _Prefetch();

              return m_timeout.Value;
            }

        set
            {
              _Prefetch();

              m_timeout.Value = value;
            }
      }

  /// <summary>
  /// Read-only: the list object stays the one built in init, and callers change its entries.
  /// </summary>
  public DnsNameServer_List nameServerList
      {
        get
            {
              _Prefetch();

              return m_nameServerList;
            }
      }

  public DnsSearch_List searchList
      {
        get
            {
              _Prefetch();

              return m_searchList;
            }
      }

  public DnsHost_List hostList
      {
        get
            {
              _Prefetch();

              return m_hostList;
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
  /// Statics, so one copy is shared by all DnsPlugin instances.
  /// </summary>
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;

  /// <summary>
  /// Typed view of the name-server list. Members marked new hide the base members instead of
  /// overriding them, so the typed versions run only through a DnsNameServer_List reference; a
  /// PropertySubNodeList reference reaches the base members.
  /// </summary>
  public class DnsNameServer_List : PropertySubNodeList
  {
    public DnsNameServer_List(
      string i_name,
      ClientObjectBase i_container)
      :
        base(i_name,
          i_container,
          typeof(DnsNameServer),
          false,
          false)
          {
          }

    /// <summary>
    /// The getter casts the base element, so an element of another type makes the read throw.
    /// </summary>
    public new DnsNameServer this[int i_index]
        {
          get
              {
                return (DnsNameServer) base[i_index];
              }

          set
              {
                base[i_index] = value;
              }
        }

    /// <summary>
    /// The cast to DnsNameServer[] succeeds only if the base returns an array whose runtime type
    /// fits it.
    /// </summary>
    public new DnsNameServer[] ToArray()
        {
          return (DnsNameServer[]) base.ToArray(typeof(DnsNameServer));
        }

    public new void Insert(
    int i_index,
    DnsNameServer i_value)
        {
          base.Insert(i_index, i_value);
        }

    /// <summary>
    /// Add and the other typed members only narrow the parameter and forward to the base; Add
    /// returns the base's index.
    /// </summary>
    public new int Add(DnsNameServer i_value)
        {
          return base.Add(i_value);
        }

    public new bool Contains(DnsNameServer i_value)
        {
          return base.Contains(i_value);
        }

    public new int IndexOf(DnsNameServer i_value)
        {
          return base.IndexOf(i_value);
        }

    public new void Remove(DnsNameServer i_value)
        {
          base.Remove(i_value);
        }

    /// <summary>
    /// Gives the same result as the indexer getter.
    /// </summary>
    public DnsNameServer Get(int i_index)
        {
          return this[i_index];
        }
  }


  /// <summary>
  /// Same typed wrapper as DnsNameServer_List, here for DnsSearch entries; the same hiding rule
  /// applies.
  /// </summary>
  public class DnsSearch_List : PropertySubNodeList
  {
    public DnsSearch_List(
      string i_name,
      ClientObjectBase i_container)
      :
        base(i_name,
          i_container,
          typeof(DnsSearch),
          false,
          false)
          {
          }

    /// <summary>
    /// The cast throws if the base holds something other than a DnsSearch at i_index.
    /// </summary>
    public new DnsSearch this[int i_index]
        {
          get
              {
                return (DnsSearch) base[i_index];
              }

          set
              {
                base[i_index] = value;
              }
        }

    /// <summary>
    /// Succeeds only when the base array's runtime type fits DnsSearch[].
    /// </summary>
    public new DnsSearch[] ToArray()
        {
          return (DnsSearch[]) base.ToArray(typeof(DnsSearch));
        }

    public new void Insert(
    int i_index,
    DnsSearch i_value)
        {
          base.Insert(i_index, i_value);
        }

    public new int Add(DnsSearch i_value)
        {
          return base.Add(i_value);
        }

    public new bool Contains(DnsSearch i_value)
        {
          return base.Contains(i_value);
        }

    public new int IndexOf(DnsSearch i_value)
        {
          return base.IndexOf(i_value);
        }

    public new void Remove(DnsSearch i_value)
        {
          base.Remove(i_value);
        }

    public DnsSearch Get(int i_index)
        {
          return this[i_index];
        }
  }


  /// <summary>
  /// The same typed wrapper again, this time for DnsHost entries.
  /// </summary>
  public class DnsHost_List : PropertySubNodeList
  {
    public DnsHost_List(
      string i_name,
      ClientObjectBase i_container)
      :
        base(i_name,
          i_container,
          typeof(DnsHost),
          false,
          false)
          {
          }

    /// <summary>
    /// The cast throws when the element at i_index is not a DnsHost.
    /// </summary>
    public new DnsHost this[int i_index]
        {
          get
              {
                return (DnsHost) base[i_index];
              }

          set
              {
                base[i_index] = value;
              }
        }

    /// <summary>
    /// Succeeds only when the base array's runtime type fits DnsHost[].
    /// </summary>
    public new DnsHost[] ToArray()
        {
          return (DnsHost[]) base.ToArray(typeof(DnsHost));
        }

    public new void Insert(
    int i_index,
    DnsHost i_value)
        {
          base.Insert(i_index, i_value);
        }

    public new int Add(DnsHost i_value)
        {
          return base.Add(i_value);
        }

    public new bool Contains(DnsHost i_value)
        {
          return base.Contains(i_value);
        }

    public new int IndexOf(DnsHost i_value)
        {
          return base.IndexOf(i_value);
        }

    public new void Remove(DnsHost i_value)
        {
          base.Remove(i_value);
        }

    /// <summary>
    /// Forwards to the indexer, cast included.
    /// </summary>
    public DnsHost Get(int i_index)
        {
          return this[i_index];
        }
  }
}
}
