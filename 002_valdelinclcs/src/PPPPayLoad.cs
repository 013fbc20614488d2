/*
 * Holds PPP link and network-control settings as one persistent object derived from POSPayLoad.
 * Each setting exists three times, and the three must stay in step: a key string, an XML schema
 * entry giving its kind, default and limits, and a typed property object that init creates with
 * the same default. Instances come from a transaction context through _Create, and the constructor
 * runs init to build every property object. Each public accessor calls _Prefetch before it reads
 * or writes the backing property, and _Schema returns the schema text for the object's type.
 */
using System;using System.Collections;using System.Text;
namespace valdelin.clcs {
/// <summary>
/// Settings are grouped by layer: link control (transmit and receive unit, retries, retry timeout,
/// magic number, ACCM, link quality monitoring), then IP, then IPv6 interface identifiers and
/// negotiation modes, then OSI alignment, then MPLS.
/// </summary>
public class PPPPayLoad : POSPayLoad {
  
  /// <summary>
  /// Describes every setting with its name, kind, default and, for integers, min and max. For
  /// example, transmitUnit and receiveUnit both default to 65535 within 26 to 65535, and
  /// configurationRetries, terminationRetries and retryTimeout are each limited to 2 through 10.
  /// String settings with choices list the accepted codes, such as kLocalMay, kLocalMust and
  /// kPeerMust for localNegotiationMode. Nothing in this class checks values against these limits,
  /// because the setters pass values straight to the property objects.
  /// </summary>
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"PPPPayLoad\" baseType=\"POSPayLoad\">\n  <PropertyBoolean>\n    <name>enablePPP</name>\n    <default>false</default>\n    <description>Enable the PPP Protocol.</description>\n  </PropertyBoolean>\n  <PropertyInt>\n    <name>transmitUnit</name>\n    <description>The value of the desired maximum transmit unit to be used for link control protocol.</description>\n    <default>65535</default>\n    <min>26</min>\n    <max>65535</max>\n  </PropertyInt>\n  <PropertyInt>\n    <name>receiveUnit</name>\n    <description>The value of the desired maximum receive unit to be used for link control protocol.</description>\n    <default>65535</default>\n    <min>26</min>\n    <max>65535</max>\n  </PropertyInt>\n  <PropertyInt>\n    <name>configurationRetries</name>\n    <description>The number of retries for configuration.</description>\n    <default>9</default>\n    <min>2</min>\n    <max>10</max>\n  </PropertyInt>\n  <PropertyInt>\n    <name>terminationRetries</name>\n    <description>The number of retires for termination.</description>\n    <default>8</default>\n    <min>2</min>\n    <max>10</max>\n  </PropertyInt>\n  <PropertyInt>\n    <name>retryTimeout</name>\n    <description>Value of time out in seconds for retry.</description>\n    <default>8</default>\n    <min>2</min>\n    <max>10</max>\n  </PropertyInt>\n  <PropertyBoolean>\n    <name>useMagicNumber</name>\n    <default>false</default>\n    <description>enable use of the magic number.</description>\n  </PropertyBoolean>\n  <PropertyBoolean>\n    <name>enableACCM</name>\n    <default>false</default>\n    <description>enable ACCM.</description>\n  </PropertyBoolean>\n  <PropertyBoolean>\n    <name>linkQualityMonitoring</name>\n    <default>false</default>\n    <description>Enable link quality monitoring.</description>\n  </PropertyBoolean>\n  <PropertyInt>\n    <name>lqmReceiveInterval</name>\n    <description>Receive internval for link quality monitoring.</description>\n    <default>10</default>\n    <min>0</min>\n    <max>86400</max>\n  </PropertyInt>\n  <PropertyBoolean>\n    <name>ip</name>\n    <default>false</default>\n    <description>Enable the ip network control protocol.</description>\n  </PropertyBoolean>\n  <PropertyString>\n    <name>localIPAddress</name>\n    <default>0.0.0.1</default>\n    <description>Local IP address</description>\n  </PropertyString>\n  <PropertyBoolean>\n    <name>ipv6</name>\n    <description>Enable the ipv6 network control protocol.</description>\n    <default>false</default>\n  </PropertyBoolean>\n  <PropertyString>\n    <name>localNegotiationMode</name>\n    <description>Mode to be used for local negotiation.</description>\n    <default>kLocalMay</default>\n    <choices>\n      <choice value=\"kLocalMay\" name=\"Local May\" />\n      <choice value=\"kLocalMust\" name=\"Local Must\" />\n      <choice value=\"kPeerMust\" name=\"Peer Must\" />\n    </choices>\n  </PropertyString>\n  <PropertyString>\n    <name>localIdType</name>\n    <default>kRandom</default>\n    <choices>\n      <choice value=\"kLastNegotiated\" name=\"Last Negotiated\" />\n      <choice value=\"kMACBased\" name=\"MAC Based\" />\n      <choice value=\"kIPv6\" name=\"IPv6\" />\n      <choice value=\"kRandom\" name=\"Random\" />\n    </choices>\n    <description>Type of the local ID to negotiate.</description>\n  </PropertyString>\n  <PropertyString>\n    <name>localMACInterfaceId</name>\n    <default>00 00 00 00 00 00</default>\n    <description>Id of the local MAC interface</description>\n  </PropertyString>\n  <PropertyString>\n    <name>localIPv6InterfaceId</name>\n    <default>00 00 00 00 00 00 00 00</default>\n    <description>ID of the local Ipv6 interface.</description>\n  </PropertyString>\n  <PropertyString>\n    <name>peerNegotiationMode</name>\n    <default>kPeerMay</default>\n    <choices>\n      <choice value=\"kPeerMay\" name=\"Peer May\" />\n      <choice value=\"kPeerMust\" name=\"Peer Must\" />\n      <choice value=\"kLocalMust\" name=\"Local Must\" />\n    </choices>\n    <description>Mode for the Peer negotiation.</description>\n  </PropertyString>\n  <PropertyString>\n    <name>peerIdType</name>\n    <default>kRandom</default>\n    <choices>\n      <choice value=\"kLastNegotiated\" name=\"Last Negotiated\" />\n      <choice value=\"kMACBased\" name=\"MAC Based\" />\n      <choice value=\"kIPv6\" name=\"IPv6\" />\n      <choice value=\"kRandom\" name=\"Random\" />\n    </choices>\n    <description>Type of the peer ID.</description>\n  </PropertyString>\n  <PropertyString>\n    <name>peerMACInterfaceId</name>\n    <default>00 00 00 00 00 00</default>\n    <description>ID of the peer mac interface.</description>\n  </PropertyString>\n  <PropertyString>\n    <name>peerIPv6InterfaceId</name>\n    <default>00 00 00 00 00 00 00 00</default>\n    <description>Id of the peer IPV6 interface.</description>\n  </PropertyString>\n  <description>\n  </description>\n  <PropertyBoolean>\n    <name>osi</name>\n    <default>false</default>\n    <description>Enable osi network control protocol.</description>\n  </PropertyBoolean>\n  <PropertyInt>\n    <name>transmitAlignment</name>\n    <description>Value of the desired transmit alignment to be used for OSI.</description>\n    <default>0</default>\n    <min>0</min>\n    <max>255</max>\n  </PropertyInt>\n  <PropertyInt>\n    <name>receiveAlignment</name>\n    <description>Value of the desired receive alignment to be used for OSI.</description>\n    <default>0</default>\n    <min>0</min>\n    <max>255</max>\n  </PropertyInt>\n  <PropertyBoolean>\n    <name>mpls</name>\n    <default>false</default>\n    <description>Enable mpls network control protocol</description>\n  </PropertyBoolean>\n</Node>\n";
  
  /// <summary>
  /// Each key equals the name element of its schema entry and is passed to the matching property
  /// constructor in init. Renaming a key without changing the schema, or the other way round,
  /// leaves the property and its schema entry out of step.
  /// </summary>
  public const string k_enablePPP = "enablePPP";
  public const string k_transmitUnit = "transmitUnit";
  public const string k_receiveUnit = "receiveUnit";
  public const string k_configurationRetries = "configurationRetries";
  public const string k_terminationRetries = "terminationRetries";
  public const string k_retryTimeout = "retryTimeout";
  public const string k_useMagicNumber = "useMagicNumber";
  public const string k_enableACCM = "enableACCM";
  public const string k_linkQualityMonitoring = "linkQualityMonitoring";
  public const string k_lqmReceiveInterval = "lqmReceiveInterval";
  public const string k_ip = "ip";
  public const string k_localIPAddress = "localIPAddress";
  public const string k_ipv6 = "ipv6";
  public const string k_localNegotiationMode = "localNegotiationMode";
  public const string k_localIdType = "localIdType";
  public const string k_localMACInterfaceId = "localMACInterfaceId";
  public const string k_localIPv6InterfaceId = "localIPv6InterfaceId";
  public const string k_peerNegotiationMode = "peerNegotiationMode";
  public const string k_peerIdType = "peerIdType";
  public const string k_peerMACInterfaceId = "peerMACInterfaceId";
  public const string k_peerIPv6InterfaceId = "peerIPv6InterfaceId";
  public const string k_osi = "osi";
  public const string k_transmitAlignment = "transmitAlignment";
  public const string k_receiveAlignment = "receiveAlignment";
  public const string k_mpls = "mpls";
  
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
  
  /// <summary>
  /// Asks the context for a fresh object of this type and casts the result. The explicit cast
  /// throws InvalidCastException if the context returns an object of any other type.
  /// </summary>
  public static PPPPayLoad _Create(ITransactionContext i_context) {
     return (PPPPayLoad)i_context.CreateNewObject(typeof(PPPPayLoad));
  }
  /// <summary>
  /// Passes the given id to the context's CreateOrGetObject, so this overload is the one to use
  /// when the caller already holds an object id.
  /// </summary>
  public static PPPPayLoad _Create(ITransactionContext i_context, long i_objectId) {
     return (PPPPayLoad)i_context.CreateOrGetObject(typeof(PPPPayLoad),i_objectId);
  }
  
  /// <summary>
  /// Backing property objects, one per schema entry. All of them start as null and are filled by
  /// init during construction, so the accessors depend on the constructor having finished.
  /// </summary>
  internal PropertyBool  m_enablePPP = null;
  internal PropertyInt  m_transmitUnit = null;
  internal PropertyInt  m_receiveUnit = null;
  internal PropertyInt  m_configurationRetries = null;
  internal PropertyInt  m_terminationRetries = null;
  internal PropertyInt  m_retryTimeout = null;
  internal PropertyBool  m_useMagicNumber = null;
  internal PropertyBool  m_enableACCM = null;
  internal PropertyBool  m_linkQualityMonitoring = null;
  internal PropertyInt  m_lqmReceiveInterval = null;
  internal PropertyBool  m_ip = null;
  internal PropertyString  m_localIPAddress = null;
  internal PropertyBool  m_ipv6 = null;
  internal PropertyString  m_localNegotiationMode = null;
  internal PropertyString  m_localIdType = null;
  internal PropertyString  m_localMACInterfaceId = null;
  internal PropertyString  m_localIPv6InterfaceId = null;
  internal PropertyString  m_peerNegotiationMode = null;
  internal PropertyString  m_peerIdType = null;
  internal PropertyString  m_peerMACInterfaceId = null;
  internal PropertyString  m_peerIPv6InterfaceId = null;
  internal PropertyBool  m_osi = null;
  internal PropertyInt  m_transmitAlignment = null;
  internal PropertyInt  m_receiveAlignment = null;
  internal PropertyBool  m_mpls = null;
  
  
  /// <summary>
  /// Protected, so code outside the type hierarchy gets instances through _Create instead. init
  /// runs after the base constructor returns, and it passes this as the owner of every property it
  /// builds.
  /// </summary>
  protected PPPPayLoad(ITransactionContext i_context, long i_objectId) : base(i_context,i_objectId) {
     init();
  }
  /// <summary>
  /// Each default here repeats the schema default one for one, for example 9 configuration retries,
  /// 8 termination retries, an 8 second retry timeout and an LQM receive interval of 10. If only
  /// one place is edited, a new object and its schema will disagree about the default.
  /// </summary>
  private void init() {
     m_enablePPP =  new PropertyBool(false, k_enablePPP, this, false);
     // 65535L is both the default and the schema maximum for transmitUnit and receiveUnit, so a
     // new object starts at the top of the allowed range 26 to 65535.
     m_transmitUnit =  new PropertyInt(65535L, k_transmitUnit, this, false);
     m_receiveUnit =  new PropertyInt(65535L, k_receiveUnit, this, false);
     m_configurationRetries =  new PropertyInt(9L, k_configurationRetries, this, false);
     m_terminationRetries =  new PropertyInt(8L, k_terminationRetries, this, false);
     m_retryTimeout =  new PropertyInt(8L, k_retryTimeout, this, false);
     m_useMagicNumber =  new PropertyBool(false, k_useMagicNumber, this, false);
     m_enableACCM =  new PropertyBool(false, k_enableACCM, this, false);
     m_linkQualityMonitoring =  new PropertyBool(false, k_linkQualityMonitoring, this, false);
     m_lqmReceiveInterval =  new PropertyInt(10L, k_lqmReceiveInterval, this, false);
     m_ip =  new PropertyBool(false, k_ip, this, false);
     // The IP address and interface identifiers are stored as plain strings and are not parsed
     // here. The MAC identifier default is six space-separated two-digit groups and the IPv6
     // identifier default is eight.
     m_localIPAddress =  new PropertyString("0.0.0.1", k_localIPAddress, this, false);
     m_ipv6 =  new PropertyBool(false, k_ipv6, this, false);
     // Negotiation modes and id types are held as the code strings listed in the schema choices,
     // such as kLocalMay and kRandom, rather than as an enumeration. Any string can therefore be
     // assigned through the setters.
     m_localNegotiationMode =  new PropertyString("kLocalMay", k_localNegotiationMode, this, false);
     m_localIdType =  new PropertyString("kRandom", k_localIdType, this, false);
     m_localMACInterfaceId =  new PropertyString("00 00 00 00 00 00", k_localMACInterfaceId, this, false);
     m_localIPv6InterfaceId =  new PropertyString("00 00 00 00 00 00 00 00", k_localIPv6InterfaceId, this, false);
     m_peerNegotiationMode =  new PropertyString("kPeerMay", k_peerNegotiationMode, this, false);
     m_peerIdType =  new PropertyString("kRandom", k_peerIdType, this, false);
     m_peerMACInterfaceId =  new PropertyString("00 00 00 00 00 00", k_peerMACInterfaceId, this, false);
     m_peerIPv6InterfaceId =  new PropertyString("00 00 00 00 00 00 00 00", k_peerIPv6InterfaceId, this, false);
     m_osi =  new PropertyBool(false, k_osi, this, false);
     // OSI transmit and receive alignment both default to 0, which is the lower end of the schema
     // range 0 to 255.
     m_transmitAlignment =  new PropertyInt(0L, k_transmitAlignment, this, false);
     m_receiveAlignment =  new PropertyInt(0L, k_receiveAlignment, this, false);
     m_mpls =  new PropertyBool(false, k_mpls, this, false);
  }
  
  /// <summary>
  /// Every accessor, getter and setter alike, first calls _Prefetch and then reads or writes the
  /// backing property's Value. The exposed bool, long and string types correspond to PropertyBool,
  /// PropertyInt and PropertyString.
  /// </summary>
  public bool enablePPP {
     get {
           _Prefetch();
           return m_enablePPP.Value;
     } set {
           _Prefetch();
           m_enablePPP.Value = value;
     }
  }
  /// <summary>
  /// Integer settings are exposed as long, matching the long defaults that init passes to
  /// PropertyInt. A value such as 70000 is handed to the property unchanged even though it lies
  /// above the schema maximum of 65535.
  /// </summary>
  public long transmitUnit {
     get {
           _Prefetch();
           return m_transmitUnit.Value;
     } set {
           _Prefetch();
           m_transmitUnit.Value = value;
     }
  }
  public long receiveUnit {
     get {
           _Prefetch();
           return m_receiveUnit.Value;
     } set {
           _Prefetch();
           m_receiveUnit.Value = value;
     }
  }
  /// <summary>
  /// The schema limits both retry counts to 2 through 10, and this setter forwards the value
  /// without comparing it to those limits.
  /// </summary>
  public long configurationRetries {
     get {
           _Prefetch();
           return m_configurationRetries.Value;
     } set {
           _Prefetch();
           m_configurationRetries.Value = value;
     }
  }
  public long terminationRetries {
     get {
           _Prefetch();
           return m_terminationRetries.Value;
     } set {
           _Prefetch();
           m_terminationRetries.Value = value;
     }
  }
  /// <summary>
  /// The schema gives this timeout in seconds, with the range 2 to 10 and a default of 8.
  /// </summary>
  public long retryTimeout {
     get {
           _Prefetch();
           return m_retryTimeout.Value;
     } set {
           _Prefetch();
           m_retryTimeout.Value = value;
     }
  }
  public bool useMagicNumber {
     get {
           _Prefetch();
           return m_useMagicNumber.Value;
     } set {
           _Prefetch();
           m_useMagicNumber.Value = value;
     }
  }
  public bool enableACCM {
     get {
           _Prefetch();
           return m_enableACCM.Value;
     } set {
           _Prefetch();
           m_enableACCM.Value = value;
     }
  }
  public bool linkQualityMonitoring {
     get {
           _Prefetch();
           return m_linkQualityMonitoring.Value;
     } set {
           _Prefetch();
           m_linkQualityMonitoring.Value = value;
     }
  }
  /// <summary>
  /// The schema allows 0 through 86400 here, a much wider range than the retry settings allow.
  /// </summary>
  public long lqmReceiveInterval {
     get {
           _Prefetch();
           return m_lqmReceiveInterval.Value;
     } set {
           _Prefetch();
           m_lqmReceiveInterval.Value = value;
     }
  }
  /// <summary>
  /// The ip, ipv6, osi and mpls flags each enable one network control protocol in the schema, and
  /// all four default to false.
  /// </summary>
  public bool ip {
     get {
           _Prefetch();
           return m_ip.Value;
     } set {
           _Prefetch();
           m_ip.Value = value;
     }
  }
  /// <summary>
  /// This accessor does not validate the string as an address. The default is 0.0.0.1.
  /// </summary>
  public string localIPAddress {
     get {
           _Prefetch();
           return m_localIPAddress.Value;
     } set {
           _Prefetch();
           m_localIPAddress.Value = value;
     }
  }
  public bool ipv6 {
     get {
           _Prefetch();
           return m_ipv6.Value;
     } set {
           _Prefetch();
           m_ipv6.Value = value;
     }
  }
  /// <summary>
  /// The schema choices for localNegotiationMode are kLocalMay, kLocalMust and kPeerMust, with
  /// kLocalMay as the default.
  /// </summary>
  public string localNegotiationMode {
     get {
           _Prefetch();
           return m_localNegotiationMode.Value;
     } set {
           _Prefetch();
           m_localNegotiationMode.Value = value;
     }
  }
  /// <summary>
  /// The local and peer sides offer the same four id types: kLastNegotiated, kMACBased, kIPv6 and
  /// kRandom. Both default to kRandom.
  /// </summary>
  public string localIdType {
     get {
           _Prefetch();
           return m_localIdType.Value;
     } set {
           _Prefetch();
           m_localIdType.Value = value;
     }
  }
  public string localMACInterfaceId {
     get {
           _Prefetch();
           return m_localMACInterfaceId.Value;
     } set {
           _Prefetch();
           m_localMACInterfaceId.Value = value;
     }
  }
  public string localIPv6InterfaceId {
     get {
           _Prefetch();
           return m_localIPv6InterfaceId.Value;
     } set {
           _Prefetch();
           m_localIPv6InterfaceId.Value = value;
     }
  }
  /// <summary>
  /// The peer choices differ from the local ones: kPeerMay takes the place of kLocalMay as the
  /// default, while kPeerMust and kLocalMust appear in both lists.
  /// </summary>
  public string peerNegotiationMode {
     get {
           _Prefetch();
           return m_peerNegotiationMode.Value;
     } set {
           _Prefetch();
           m_peerNegotiationMode.Value = value;
     }
  }
  public string peerIdType {
     get {
           _Prefetch();
           return m_peerIdType.Value;
     } set {
           _Prefetch();
           m_peerIdType.Value = value;
     }
  }
  public string peerMACInterfaceId {
     get {
           _Prefetch();
           return m_peerMACInterfaceId.Value;
     } set {
           _Prefetch();
           m_peerMACInterfaceId.Value = value;
     }
  }
  public string peerIPv6InterfaceId {
     get {
           _Prefetch();
           return m_peerIPv6InterfaceId.Value;
     } set {
           _Prefetch();
           m_peerIPv6InterfaceId.Value = value;
     }
  }
  public bool osi {
     get {
           _Prefetch();
           return m_osi.Value;
     } set {
           _Prefetch();
           m_osi.Value = value;
     }
  }
  public long transmitAlignment {
     get {
           _Prefetch();
           return m_transmitAlignment.Value;
     } set {
           _Prefetch();
           m_transmitAlignment.Value = value;
     }
  }
  public long receiveAlignment {
     get {
           _Prefetch();
           return m_receiveAlignment.Value;
     } set {
           _Prefetch();
           m_receiveAlignment.Value = value;
     }
  }
  public bool mpls {
     get {
           _Prefetch();
           return m_mpls.Value;
     } set {
           _Prefetch();
           m_mpls.Value = value;
     }
  }
  
  /// <summary>
  /// Returns the constant schema text, which is the same for every instance of this type.
  /// </summary>
  public override string _Schema {
     get {
     	 return _Metaschema;
     }
  }
}
}
