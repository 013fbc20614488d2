/*
 * Holds the filter settings for one port as a transaction-bound object. The settings are a
 * reset-or-merge choice, four pass-through switches, and five semicolon-separated lists: allowed
 * IP protocol numbers, TCP ports, UDP ports, MAC types and ICMP types. Callers get instances from
 * the two static factories, which hand construction to an ITransactionContext. The constructor
 * then runs init, which builds one typed property object per setting, named by the k_ constants.
 * Every public accessor calls _Prefetch before it touches its property object. The XML in
 * _Metaschema, returned by _Schema, describes the same ten settings, so the constants, init and
 * the XML must stay in step.
 */
using System;
using System.IO;

namespace valdelin.clcs {
    /** 
    * Base class for FilterPlugin
    * FilterPlugin configures filter settings on a port.
    */
    public class FilterPlugin: GlobalPlugin {
        /// <summary>
        /// Gets a brand-new instance from the context instead of calling new, because the
        /// constructor is protected. The type passed as typeof(FilterPlugin) tells the context what
        /// to build. The cast means a returned object of another type raises InvalidCastException,
        /// while a null result passes through as null.
        /// </summary>
        public static FilterPlugin _Create(ITransactionContext i_context) {
            return (FilterPlugin) i_context.CreateNewObject(typeof(FilterPlugin));
        }
        /// <summary>
        /// Asks the context for the object with i_objectId, passing this type so the context can
        /// build one if it must. The context decides whether an existing object comes back or a new
        /// one is made. The cast behaves as in the other overload: an object of a different type
        /// throws, and null stays null.
        /// </summary>
        public static FilterPlugin _Create(ITransactionContext i_context, long i_objectId) {
            return (FilterPlugin) i_context.CreateOrGetObject(typeof(FilterPlugin), i_objectId);
        }
        /// <summary>
        /// Protected, so code outside the class hierarchy reaches it only through the factories.
        /// The base constructor runs first with the same context and id. Only after that does init
        /// swap the null field initialisers for live property objects. Any accessor reached before
        /// init has run would dereference a null backing field.
        /// </summary>
        protected FilterPlugin(ITransactionContext i_context, long i_objectId): base(i_context, i_objectId) { init(); }
        /// <summary>
        /// XML description of this node type. The root carries nodeType FilterPlugin and baseType
        /// GlobalPlugin, matching the class and its base. It lists ten properties: initialAction
        /// with choices reset and merge, the booleans all, pppoecontrol, pppoenetwork and isis, and
        /// the strings ip, tcp, udp, mac and icmp, each with a choice list. The descriptions give
        /// ranges: ip and icmp 0-255, tcp and udp 0-65535, mac hex up to 0xFFFF, with several
        /// values joined by ';'. For example, picking TCP and UDP from the ip choices gives "6;17".
        /// The literal pieces are all constants, so the compiler joins them into one string.
        /// </summary>
        public const string _Metaschema =
			    "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"+
			    "<Node nodeType=\"FilterPlugin\" baseType=\"GlobalPlugin\">\n"+
			    "  <help>FilterPlugin configures filter settings on a port.</help>\n"+
			    "  <PropertyString>\n"+
			    "    <name>initialAction</name>\n"+
			    "    <description>Select merge to apply settings on top of existing ones. Select reset to apply settings on top of default configuration</description>\n"+
			    "    <default>reset</default>\n"+
			    "    <choices>\n"+
			    "      <choice value=\"reset\" name=\"reset\" />\n"+
			    "      <choice value=\"merge\" name=\"merge\" />\n"+
			    "    </choices>\n"+
			    "  </PropertyString>\n"+
			    "  <PropertyBoolean>\n"+
			    "    <name>all</name>\n"+
			    "    <default>true</default>\n"+
			    "    <description>Select to allow all packets to pass</description>\n"+
			    "  </PropertyBoolean>\n"+
			    "  <PropertyBoolean>\n"+
			    "    <name>pppoecontrol</name>\n"+
			    "    <default>false</default>\n"+
			    "    <description>Select to allow PPPoE control packets to pass</description>\n"+
			    "  </PropertyBoolean>\n"+
			    "  <PropertyBoolean>\n"+
			    "    <name>pppoenetwork</name>\n"+
			    "    <default>false</default>\n"+
			    "    <description>Select to allow PPPoE network packets to pass</description>\n"+
			    "  </PropertyBoolean>\n"+
			    "  <PropertyBoolean>\n"+
			    "    <name>isis</name>\n"+
			    "    <default>false</default>\n"+
			    "    <description>Select to allow ISIS packets to pass</description>\n"+
			    "  </PropertyBoolean>\n"+
			    "  <PropertyString>\n"+
			    "    <name>ip</name>\n"+
			    "    <default>\n"+
			    "    </default>\n"+
			    "    <choices>\n"+
			    "      <choice value=\"0\" name=\"HOPOPT\" description=\"IPv6 Hop-by-Hop Option [RFC1883]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1\" name=\"ICMP\" description=\"Internet Control Message Protocol \">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"2\" name=\"IGMP\" description=\"Internet Group Management [RFC1112]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"3\" name=\"GGP\" description=\"Gateway-to-Gateway [RFC823]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"4\" name=\"IP\" description=\"IP in IP (encapsulation) [RFC2003]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"5\" name=\"ST\" description=\"Stream [RFC1190,RFC1819]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"6\" name=\"TCP\" description=\"Transmission Control [RFC793]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"7\" name=\"CBT\" description=\"CBT [Ballardie]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"9\" name=\"IGP\" description=\"any private interior gateway (used by Cisco for their IGRP) [IANA]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"10\" name=\"BBN-RCC-MON\" description=\"BBN RCC Monitoring [SGC]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"11\" name=\"NVP-II\" description=\"Network Voice Protocol [RFC741,SC3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"12\" name=\"PUP\" description=\"PUP [PUP,XEROX]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"13\" name=\"ARGUS\" description=\"ARGUS [RWS4]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"14\" name=\"EMCON\" description=\"EMCON [BN7]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"15\" name=\"XNET\" description=\"Cross Net Debugger [IEN158,JFH2]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"16\" name=\"CHAOS\" description=\"Chaos [NC3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"17\" name=\"UDP\" description=\"User Datagram [RFC768,JBP]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"18\" name=\"MUX\" description=\"Multiplexing [IEN90,JBP]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"19\" name=\"DCN-MEAS\" description=\"DCN Measurement Subsystems [DLM1]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"20\" name=\"HMP\" description=\"Host Monitoring [RFC869,RH6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"21\" name=\"PRM\" description=\"Packet Radio Measurement [ZSU]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"22\" name=\"XNS-IDP\" description=\"XEROX NS IDP [ETHERNET,XEROX]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"23\" name=\"TRUNK-1\" description=\"Trunk-1 [BWB6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"24\" name=\"TRUNK-2\" description=\"Trunk-2 [BWB6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"25\" name=\"LEAF-1\" description=\"Leaf-1 [BWB6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"26\" name=\"LEAF-2\" description=\"Leaf-2 [BWB6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"27\" name=\"RDP\" description=\"Reliable Data Protocol [RFC908,RH6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"28\" name=\"IRTP\" description=\"Internet Reliable Transaction [RFC938,TXM]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"29\" name=\"ISO-TP4\" description=\"ISO Transport Protocol Class 4 [RFC905,RC77]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"30\" name=\"NETBLT\" description=\"Bulk Data Transfer Protocol [RFC969,DDC1]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"31\" name=\"MFE-NSP\" description=\"MFE Network Services Protocol [MFENET,BCH2]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"32\" name=\"MERIT-INP\" description=\"MERIT Internodal Protocol [HWB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"33\" name=\"SEP\" description=\"Sequential Exchange Protocol [JC120]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"34\" name=\"3PC\" description=\"Third Party Connect Protocol [SAF3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"35\" name=\"IDPR\" description=\"Inter-Domain Policy Routing Protocol [MXS1]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"36\" name=\"XTP\" description=\"XTP [GXC]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"37\" name=\"DDP\" description=\"Datagram Delivery Protocol [WXC]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"38\" name=\"IDPR-CMTP\" description=\"IDPR Control Message Transport Proto [MXS1]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"39\" name=\"TP++\" description=\"TP++ Transport Protocol [DXF]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"40\" name=\"IL\" description=\"IL Transport Protocol [Presotto]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"41\" name=\"IPv6\" description=\"IPv6 over IPv4\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"42\" name=\"SDRP\" description=\"Source Demand Routing Protocol [DXE1]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"43\" name=\"IPv6-Route\" description=\"Routing Header for IPv6 [Deering]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"44\" name=\"IPv6-Frag\" description=\"Fragment Header for IPv6 [Deering]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"45\" name=\"IDRP\" description=\"Inter-Domain Routing Protocol [Sue Hares]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"46\" name=\"RSVP\" description=\"Reservation Protocol [Bob Braden]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"47\" name=\"GRE\" description=\"General Routing Encapsulation [Tony Li]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"48\" name=\"MHRP\" description=\"Mobile Host Routing Protocol[David Johnson]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"49\" name=\"BNA\" description=\"BNA [Gary Salamon]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"50\" name=\"ESP\" description=\"Encap Security Payload for IPv6 [RFC2406]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"51\" name=\"AH\" description=\"Authentication Header for IPv6 [RFC2402]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"52\" name=\"I-NLSP\" description=\"Integrated Net Layer Security\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"53\" name=\"SWIPE\" description=\"IP with Encryption [JI6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"54\" name=\"NARP\" description=\"NBMA Address Resolution Protocol [RFC1735]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"55\" name=\"MOBILE\" description=\"IP Mobility [Perkins]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"56\" name=\"TLSP\" description=\"Transport Layer Security Protocol using Kryptonet key management [Oberg]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"57\" name=\"SKIP\" description=\"SKIP [Markson]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"58\" name=\"IPv6-ICMP\" description=\"ICMP for IPv6 [RFC1883]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"59\" name=\"IPv6-NoNxt\" description=\"No Next Header for IPv6 [RFC1883]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"60\" name=\"IPv6-Opts\" description=\"Destination Options for IPv6 [RFC1883]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"62\" name=\"CFTP\" description=\"CFTP [CFTP,HCF2]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"64\" name=\"SAT-EXPAK\" description=\"SATNET and Backroom EXPAK [SHB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"65\" name=\"KRYPTOLAN\" description=\"Kryptolan [PXL1]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"66\" name=\"RVD\" description=\"MIT Remote Virtual Disk Protocol [MBG]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"67\" name=\"IPPC\" description=\"Internet Pluribus Packet Core [SHB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"69\" name=\"SAT-MON\" description=\"SATNET Monitoring [SHB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"70\" name=\"VISA\" description=\"VISA Protocol [GXT1]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"71\" name=\"IPCV\" description=\"Internet Packet Core Utility [SHB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"72\" name=\"CPNX\" description=\"Computer Protocol Network Executive [DXM2]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"73\" name=\"CPHB\" description=\"Computer Protocol Heart Beat [DXM2]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"74\" name=\"WSN\" description=\"Wang Span Network [VXD]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"75\" name=\"PVP\" description=\"Packet Video Protocol [SC3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"76\" name=\"BR-SAT-MON\" description=\"Backroom SATNET Monitoring [SHB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"77\" name=\"SUN-ND\" description=\"SUN ND PROTOCOL-Temporary [WM3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"78\" name=\"WB-MON\" description=\"WIDEBAND Monitoring [SHB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"79\" name=\"WB-EXPAK\" description=\"WIDEBAND EXPAK [SHB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"80\" name=\"ISO-IP\" description=\"ISO Internet Protocol [MTR]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"81\" name=\"VMTP\" description=\"VMTP [DRC3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"82\" name=\"SECURE-VMTP\" description=\"SECURE-VMTP [DRC3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"83\" name=\"VINES\" description=\"VINES [BXH]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"84\" name=\"TTP\" description=\"TTP [JXS]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"85\" name=\"NSFNET-IGP\" description=\"NSFNET-IGP [HWB]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"86\" name=\"DGP\" description=\"Dissimilar Gateway Protocol [DGP,ML109]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"87\" name=\"TCF\" description=\"TCF [GAL5]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"88\" name=\"EIGRP\" description=\"EIGRP [CISCO,GXS]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"89\" name=\"OSPFIGP\" description=\"OSPFIGP [RFC1583,JTM4]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"90\" name=\"Sprite-RPC\" description=\"Sprite RPC Protocol [SPRITE,BXW]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"91\" name=\"LARP\" description=\"Locus Address Resolution Protocol [BXH]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"92\" name=\"MTP\" description=\"Multicast Transport Protocol [SXA]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"93\" name=\"AX.25\" description=\"AX.25 Frames [BK29]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"94\" name=\"IPIP\" description=\"IP-within-IP Encapsulation Protocol [JI6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"95\" name=\"MICP\" description=\"Mobile Internetworking Control Pro. [JI6]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"96\" name=\"SCC-SP\" description=\"Semaphore Communications Sec. Pro. [HXH]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"97\" name=\"ETHERIP\" description=\"Ethernet-within-IP Encapsulation [RFC3378]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"98\" name=\"ENCAP\" description=\"Encapsulation Header [RFC1241,RXB3]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"100\" name=\"GMTP\" description=\"GMTP [RXB5]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"101\" name=\"IFMP\" description=\"Ipsilon Flow Management Protocol [Hinden]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"102\" name=\"PNNI\" description=\"PNNI over IP [Callon]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"103\" name=\"PIM\" description=\"Protocol Independent Multicast [Farinacci]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"104\" name=\"ARIS\" description=\"ARIS [Feldman]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"105\" name=\"SCPS\" description=\"SCPS [Durst]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"106\" name=\"QNX\" description=\"QNX [Hunter]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"107\" name=\"A/N\" description=\"Active Networks [Braden]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"108\" name=\"IPComp\" description=\"IP Payload Compression Protocol [RFC2393]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"109\" name=\"SNP\" description=\"Sitara Networks Protocol [Sridhar]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"110\" name=\"Compaq-Peer\" description=\"Compaq Peer Protocol [Volpe]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"111\" name=\"IPX-in-IP\" description=\"IPX in IP [Lee]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"112\" name=\"VRRP\" description=\"Virtual Router Redundancy Protocol [Hinden]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"113\" name=\"PGM\" description=\"PGM Reliable Transport Protocol [Speakman]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"115\" name=\"L2TP\" description=\"Layer Two Tunneling Protocol [Aboba]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"116\" name=\"DDX\" description=\"D-II Data Exchange (DDX) [Worley]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"117\" name=\"IATP\" description=\"Interactive Agent Transfer Protocol [Murphy]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"118\" name=\"STP\" description=\"Schedule Transfer Protocol [JMP]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"119\" name=\"SRP\" description=\"SpectraLink Radio Protocol [Hamilton]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"120\" name=\"UTI\" description=\"UTI [Lothberg]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"121\" name=\"SMP\" description=\"Simple Message Protocol [Ekblad]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"122\" name=\"SM\" description=\"SM [Crowcroft]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"123\" name=\"PTP\" description=\"Performance Transparency Protocol [Welzl]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"124\" name=\"ISIS-IPv4\" description=\"ISIS over IPv4 [Przygienda]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"125\" name=\"FIRE\" description=\"FIRE [Partridge]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"126\" name=\"CRTP\" description=\"Combat Radio Transport Protocol [Sautter]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"127\" name=\"CRUDP\" description=\"Combat Radio User Datagram [Sautter]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"128\" name=\"SSCOPMCE\" description=\"SSCOPMCE [Waber]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"129\" name=\"IPLT\" description=\"IPLT [Hollbach]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"130\" name=\"SPS\" description=\"Secure Packet Shield [McIntosh]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"131\" name=\"PIPE\" description=\"Private IP Encapsulation within IP [Petri]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"132\" name=\"SCTP\" description=\"Stream Control Transmission Protocol [Stewart]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"133\" name=\"FC\" description=\"Fibre Channel [Rajagopal]\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"134\" name=\"RSVP-E2E-IGNORE\" description=\"RSVP-E2E-IGNORE [RFC3175]\">\n"+
			    "      </choice>\n"+
			    "    </choices>\n"+
			    "    <description>Specify integral values in the range 0-255, which represent IP protocol types that are allowed. Multiple values can be specified by separating them with a \';\'</description>\n"+
			    "  </PropertyString>\n"+
			    "  <PropertyString>\n"+
			    "    <name>tcp</name>\n"+
			    "    <default>\n"+
			    "    </default>\n"+
			    "    <choices>\n"+
			    "      <choice value=\"7\" name=\"echo\" description=\"ECHO over TCP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"9\" name=\"discard\" description=\"sink null\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"11\" name=\"systat\" description=\"Active users\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"13\" name=\"daytime\" description=\"DAYTIME over TCP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"17\" name=\"qotd\" description=\"Quote of the day\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"19\" name=\"chargen\" description=\"Character generator\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"20\" name=\"ftp-data\" description=\"FTP, data\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"21\" name=\"ftp\" description=\"FTP. control\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"23\" name=\"telnet\" description=\"TELNET over TCP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"25\" name=\"smtp\" description=\"Simple Mail Transfer Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"37\" name=\"time\" description=\"timserver\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"42\" name=\"nameserver\" description=\"Host Name Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"43\" name=\"nicname\" description=\"whois\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"53\" name=\"domain\" description=\"Domain Name Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"70\" name=\"gopher\" description=\"GOPHER over TCP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"79\" name=\"finger\" description=\"FINGER over TCP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"80\" name=\"http\" description=\"World Wide Web\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"88\" name=\"kerberos\" description=\"Kerberos\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"101\" name=\"hostname\" description=\"NIC Host Name Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"102\" name=\"iso-tsap\" description=\"ISO-TSAP Class 0\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"107\" name=\"rtelnet\" description=\"Remote Telnet Service\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"109\" name=\"pop2\" description=\"Post Office Protocol - Version 2\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"110\" name=\"pop3\" description=\"Post Office Protocol - Version 3\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"111\" name=\"sunrpc\" description=\"SUN Remote Procedure Call\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"113\" name=\"auth\" description=\"Identification Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"117\" name=\"uucp-path\" description=\"UUCP-PATH over TCP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"119\" name=\"nntp\" description=\"Network News Transfer Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"135\" name=\"epmap\" description=\"DCE endpoint resolution\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"137\" name=\"netbios-ns\" description=\"NETBIOS Name Service\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"139\" name=\"netbios-ssn\" description=\"NETBIOS Session Service\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"143\" name=\"imap\" description=\"Internet Message Access Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"158\" name=\"pcmail-srv\" description=\"PCMail Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"170\" name=\"print-srv\" description=\"Network PostScript\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"179\" name=\"bgp\" description=\"Border Gateway Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"194\" name=\"irc\" description=\"Internet Relay Chat Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"389\" name=\"ldap\" description=\"Lightweight Directory Access Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"443\" name=\"https\" description=\"MCom\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"445\" name=\"microsoft-ds\" description=\"MICROSOFT-DS over TCP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"464\" name=\"kpasswd\" description=\"Kerberos (v5)\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"512\" name=\"exec\" description=\"Remote Process Execution\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"513\" name=\"login\" description=\"Remote Login\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"514\" name=\"cmd\" description=\"shell\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"515\" name=\"printer\" description=\"spooler\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"520\" name=\"efs\" description=\"Extended File Name Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"526\" name=\"tempo\" description=\"newdate\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"530\" name=\"courier\" description=\"rpc\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"531\" name=\"conference\" description=\"chat\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"532\" name=\"netnews\" description=\"readnews\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"540\" name=\"uucp\" description=\"uucpd\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"543\" name=\"klogin\" description=\"Kerberos login\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"544\" name=\"kshell\" description=\"Kerberos remote shell\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"556\" name=\"remotefs\" description=\"rfs rfs_server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"636\" name=\"ldaps\" description=\"LDAP over TLS/SSL\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"666\" name=\"doom\" description=\"Doom Id Software\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"749\" name=\"kerberos-adm\" description=\"Kerberos administration\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1109\" name=\"kpop\" description=\"Kerberos POP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1433\" name=\"ms-sql-s\" description=\"Microsoft-SQL-Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1434\" name=\"ms-sql-m\" description=\"Microsoft-SQL-Monitor\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1512\" name=\"wins\" description=\"Microsoft Windows Internet Name Service\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1524\" name=\"ingreslock\" description=\"ingres\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1723\" name=\"pptp\" description=\"Point-to-point tunnelling protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"2053\" name=\"knetd\" description=\"Kerberos de-multiplexor\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"9535\" name=\"man\" description=\"Remote Man Server\">\n"+
			    "      </choice>\n"+
			    "    </choices>\n"+
			    "    <description>Specify port number 0-65535, which are allowed. Multiple values can be specified by separating them with a \';\'</description>\n"+
			    "  </PropertyString>\n"+
			    "  <PropertyString>\n"+
			    "    <name>udp</name>\n"+
			    "    <default>\n"+
			    "    </default>\n"+
			    "    <choices>\n"+
			    "      <choice value=\"7\" name=\"echo\" description=\"ECHO over UDP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"9\" name=\"discard\" description=\"sink null\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"13\" name=\"daytime\" description=\"DAYTIME over UDP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"17\" name=\"qotd\" description=\"Quote of the day\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"19\" name=\"chargen\" description=\"Character generator\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"37\" name=\"time\" description=\"timserver\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"39\" name=\"rlp\" description=\"Resource Location Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"42\" name=\"nameserver\" description=\"Host Name Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"53\" name=\"domain\" description=\"Domain Name Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"67\" name=\"bootps\" description=\"Bootstrap Protocol Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"68\" name=\"bootpc\" description=\"Bootstrap Protocol Client\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"69\" name=\"tftp\" description=\"Trivial File Transfer\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"88\" name=\"kerberos\" description=\"Kerberos\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"111\" name=\"sunrpc\" description=\"SUN Remote Procedure Call\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"123\" name=\"ntp\" description=\"Network Time Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"135\" name=\"epmap\" description=\"DCE endpoint resolution\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"137\" name=\"netbios-ns\" description=\"NETBIOS Name Service\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"138\" name=\"netbios-dgm\" description=\"NETBIOS Datagram Service\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"161\" name=\"snmp\" description=\"SNMP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"162\" name=\"snmptrap\" description=\"SNMP trap\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"213\" name=\"ipx\" description=\"IPX over IP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"443\" name=\"https\" description=\"MCom\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"445\" name=\"microsoft-ds\" description=\"MICROSOFT-DS over UDP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"464\" name=\"kpasswd\" description=\"Kerberos (v5)\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"500\" name=\"isakmp\" description=\"Internet Key Exchange\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"512\" name=\"biff\" description=\"comsat\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"513\" name=\"who\" description=\"whod\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"514\" name=\"syslog\" description=\"SYSLOG over UDP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"517\" name=\"talk\" description=\"TALK over UDP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"518\" name=\"ntalk\" description=\"NTALK over UDP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"520\" name=\"router\" description=\"route routed\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"525\" name=\"timed\" description=\"timeserver\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"533\" name=\"netwall\" description=\"For emergency broadcasts\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"550\" name=\"new-rwho\" description=\"new-who\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"560\" name=\"rmonitor\" description=\"rmonitord\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"561\" name=\"monitor\" description=\"MONITOR over UDP\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"666\" name=\"doom\" description=\"Doom Id Software\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"749\" name=\"kerberos-adm\" description=\"Kerberos administration\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"750\" name=\"kerberos-iv\" description=\"Kerberos version IV\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1167\" name=\"phone\" description=\"Conference calling\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1433\" name=\"ms-sql-s\" description=\"Microsoft-SQL-Server\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1434\" name=\"ms-sql-m\" description=\"Microsoft-SQL-Monitor\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1512\" name=\"wins\" description=\"Microsoft Windows Internet Name Service\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1701\" name=\"l2tp\" description=\"Layer Two Tunneling Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1812\" name=\"radius\" description=\"RADIUS authentication protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"1813\" name=\"radacct\" description=\"RADIUS accounting protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"2049\" name=\"nfsd\" description=\"NFS server\">\n"+
			    "      </choice>\n"+
			    "    </choices>\n"+
			    "    <description>Specify port number 0-65535, which are allowed. Multiple values can be specified by separating them with a \';\' </description>\n"+
			    "  </PropertyString>\n"+
			    "  <PropertyString>\n"+
			    "    <name>mac</name>\n"+
			    "    <default>\n"+
			    "    </default>\n"+
			    "    <choices>\n"+
			    "      <choice value=\"0x0800\" name=\"IP\" description=\"Internet Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"0x0806\" name=\"ARP\" description=\"Address Resolution Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"0x0800\" name=\"IPv4\" description=\"Internet Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"0x8035\" name=\"RARP\" description=\"Reverse Address Resolution Protocol\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"0x8100\" name=\"VLAN\" description=\"802.1Q VLAN Extended Header\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"0x8863\" name=\"PPPoE Disc\" description=\"PPPoE Discovery Message\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"0x8864\" name=\"PPPoE Sess\" description=\"PPPoE Session Message\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"0x86DD\" name=\"IPv6\" description=\"Internet Protocol Version 6\">\n"+
			    "      </choice>\n"+
			    "    </choices>\n"+
			    "    <description>Specify hexadecimal values upto 0xFFFF, that represent MAC types that are allowed. Multiple values can be specified by separating them with a \';\'</description>\n"+
			    "  </PropertyString>\n"+
			    "  <PropertyString>\n"+
			    "    <name>icmp</name>\n"+
			    "    <default>\n"+
			    "    </default>\n"+
			    "    <choices>\n"+
			    "      <choice value=\"0\" name=\"Echo Reply\" description=\"RFC 792\">\n"+
			    "      </choice>\n"+
			    "      <choice value=\"8\" name=\"Echo\" description=\"RFC 792\">\n"+
			    "      </choice>\n"+
			    "    </choices>\n"+
			    "    <description>Specify integral values in the range 0-255, which represent the ICMP message types that are allowed. Multiple values can be specified by separating them with a \';\'</description>\n"+
			    "  </PropertyString>\n"+
			    "</Node>\n"
        ;
        /// <summary>
        /// Key constants, one per setting. Each literal equals a name element in _Metaschema and is
        /// passed to the matching property constructor in init. Renaming a constant without
        /// changing the XML, or the reverse, would leave a property whose name no longer appears in
        /// the schema.
        /// </summary>
        public const string k_initialAction = "initialAction";
        /// <summary>
        /// Key for the switch that the schema describes as letting every packet pass.
        /// </summary>
        public const string k_all = "all";
        /// <summary>
        /// Keys for the two PPPoE switches, control and network, which are separate settings with
        /// separate defaults.
        /// </summary>
        public const string k_pppoecontrol = "pppoecontrol";
        public const string k_pppoenetwork = "pppoenetwork";
        /// <summary>
        /// Key for the ISIS pass-through switch.
        /// </summary>
        public const string k_isis = "isis";
        /// <summary>
        /// Keys for the five list-valued settings. Their values are free-form strings that the
        /// schema describes as ';'-separated numbers or hex codes.
        /// </summary>
        public const string k_ip = "ip";
        public const string k_tcp = "tcp";
        public const string k_udp = "udp";
        public const string k_mac = "mac";
        public const string k_icmp = "icmp";
        /// <summary>
        /// Backing objects for the ten settings. They stay null until init runs from the
        /// constructor. They are internal, so other code in the assembly can reach a property
        /// object directly, and such code skips the _Prefetch call that the public accessors make
        /// first.
        /// </summary>
        internal PropertyString m_initialAction = null;
        /// <summary>
        /// Backing object for all, created with default true.
        /// </summary>
        internal PropertyBool m_all = null;
        /// <summary>
        /// Backing objects for the PPPoE control and network switches, both created with default
        /// false.
        /// </summary>
        internal PropertyBool m_pppoecontrol = null;
        internal PropertyBool m_pppoenetwork = null;
        /// <summary>
        /// Backing object for the ISIS switch, created with default false.
        /// </summary>
        internal PropertyBool m_isis = null;
        /// <summary>
        /// Backing objects for the five list settings. They hold the raw string as given; this
        /// class never splits, parses or range-checks it.
        /// </summary>
        internal PropertyString m_ip = null;
        internal PropertyString m_tcp = null;
        internal PropertyString m_udp = null;
        internal PropertyString m_mac = null;
        internal PropertyString m_icmp = null;
        /// <summary>
        /// Builds all ten property objects in a fixed order, each given its k_ name, this object as
        /// owner and the same final false argument. The four defaults passed here match the schema:
        /// initialAction "reset", all true, and the other three booleans false. The five list
        /// settings use the constructor overload without a default value; their schema default
        /// elements hold only whitespace. It is private, and the constructor is the caller shown.
        /// </summary>
        private void init() {
            // Starts at "reset". The schema describes merge as applying settings on top of
            // existing ones and reset as applying them on top of the default configuration.
            // Nothing here stops other strings being stored later.
            m_initialAction = new PropertyString("reset", k_initialAction, this, false);
            // Starts true, so a fresh object has the allow-all switch on. This matches the schema
            // default; the list settings below start empty.
            m_all = new PropertyBool(true, k_all, this, false);
            // PPPoE control and network packets are separate switches, both off by default as in
            // the schema.
            m_pppoecontrol = new PropertyBool(false, k_pppoecontrol, this, false);
            m_pppoenetwork = new PropertyBool(false, k_pppoenetwork, this, false);
            // ISIS pass-through starts off.
            m_isis = new PropertyBool(false, k_isis, this, false);
            // List settings are created without a default, so they start with whatever the
            // two-argument PropertyString constructor gives. Every accessor below reads through
            // these objects.
            m_ip = new PropertyString(k_ip, this, false);
            m_tcp = new PropertyString(k_tcp, this, false);
            m_udp = new PropertyString(k_udp, this, false);
            // The MAC list takes hexadecimal strings such as "0x0800", so its value is kept as
            // text, not as a number.
            m_mac = new PropertyString(k_mac, this, false);
            m_icmp = new PropertyString(k_icmp, this, false);
        }
        /// <summary>
        /// Reset-or-merge choice, read and written through m_initialAction. The setter passes the
        /// string on unchanged; this class does not check it against the schema choices reset and
        /// merge.
        /// </summary>
        public String initialAction {
            get {
                // _Prefetch comes before the field access in every getter and setter of this
                // class. The same ordering must be kept in any new accessor added alongside these.
                _Prefetch();
                // Returns the property object's current Value, which is "reset" if nothing has
                // been set since init.
                return m_initialAction.Value;
            }
            set {
                _Prefetch();
                // Assigns straight to the property object. Any check or change tracking lives in
                // PropertyString, not here.
                m_initialAction.Value = value;
            }
        }
        
        /// <summary>
        /// Allow-all switch backed by m_all. It is true after construction, matching the schema
        /// default.
        /// </summary>
        public bool all {
            get {
                _Prefetch();
                // Reads the bool held by m_all after the _Prefetch call.
                return m_all.Value;
            }
            set {
                _Prefetch();
                // Stores the new flag on m_all. Setting it false does not clear or change any of
                // the list settings.
                m_all.Value = value;
            }
        }
        
        /// <summary>
        /// PPPoE control-packet switch backed by m_pppoecontrol. It starts false and is independent
        /// of pppoenetwork.
        /// </summary>
        public bool pppoecontrol {
            get {
                _Prefetch();
                // Returns the stored flag, false unless set since construction.
                return m_pppoecontrol.Value;
            }
            set {
                _Prefetch();
                // Writes through to the property object after _Prefetch.
                m_pppoecontrol.Value = value;
            }
        }
        
        /// <summary>
        /// PPPoE network-packet switch backed by m_pppoenetwork, also starting false.
        /// </summary>
        public bool pppoenetwork {
            get {
                _Prefetch();
                return m_pppoenetwork.Value;
            }
            set {
                _Prefetch();
                // Changing this flag leaves pppoecontrol as it was; the two are stored in separate
                // property objects.
                m_pppoenetwork.Value = value;
            }
        }
        
        /// <summary>
        /// ISIS pass-through switch backed by m_isis, starting false.
        /// </summary>
        public bool isis {
            get {
                _Prefetch();
                return m_isis.Value;
            }
            set {
                _Prefetch();
                // Stores the flag after _Prefetch, in the same pattern as the other switches.
                m_isis.Value = value;
            }
        }
        
        /// <summary>
        /// Allowed IP protocol numbers as one ';'-separated string, for example "6;17" for TCP and
        /// UDP from the schema choices. The schema gives a range of 0-255, but this accessor stores
        /// the text as is, with no range check.
        /// </summary>
        public String ip {
            get {
                _Prefetch();
                // Returns the raw list text; callers needing numbers must split on ';' themselves.
                return m_ip.Value;
            }
            set {
                _Prefetch();
                // Duplicate or out-of-range numbers are not filtered here; the string goes to m_ip
                // unchanged.
                m_ip.Value = value;
            }
        }
        
        /// <summary>
        /// Allowed TCP ports as a ';'-separated string. For example, choosing http and https from
        /// the schema yields "80;443". The schema range is 0-65535.
        /// </summary>
        public String tcp {
            get {
                _Prefetch();
                // Returns the stored port list text after _Prefetch.
                return m_tcp.Value;
            }
            set {
                _Prefetch();
                // Writes the whole list at once. Adding one port means reading the current string,
                // appending ";" and the number, then setting it back.
                m_tcp.Value = value;
            }
        }
        
        /// <summary>
        /// Allowed UDP ports, in the same format as tcp but with its own choice list. For example,
        /// domain and ntp give "53;123".
        /// </summary>
        public String udp {
            get {
                _Prefetch();
                // Returns the UDP list text, which is separate from the TCP list even where the
                // same port number appears in both.
                return m_udp.Value;
            }
            set {
                _Prefetch();
                // Stores the string on m_udp without parsing.
                m_udp.Value = value;
            }
        }
        
        /// <summary>
        /// Allowed MAC types as ';'-separated hexadecimal strings. For example, IPv4 and IPv6 from
        /// the schema give "0x0800;0x86DD". The schema limit is 0xFFFF.
        /// </summary>
        public String mac {
            get {
                _Prefetch();
                // Returns the text with its "0x" prefixes intact, since the value is never
                // converted to a number here.
                return m_mac.Value;
            }
            set {
                _Prefetch();
                // Stores the hex list unchanged; case and prefix are kept exactly as given.
                m_mac.Value = value;
            }
        }
        
        /// <summary>
        /// Allowed ICMP message types as a ';'-separated string in the range 0-255. The schema
        /// offers 0 for Echo Reply and 8 for Echo, so allowing both gives "0;8".
        /// </summary>
        public String icmp {
            get {
                _Prefetch();
                // Returns the ICMP list text after _Prefetch.
                return m_icmp.Value;
            }
            set {
                _Prefetch();
                // Writes the list through to m_icmp; an empty string is stored like any other
                // value.
                m_icmp.Value = value;
            }
        }
        
        /// <summary>
        /// Overrides the inherited member, so a caller holding a GlobalPlugin reference gets this
        /// type's XML. It returns the same constant string for every instance.
        /// </summary>
        public override string _Schema
        {
            get { return _Metaschema; }
        }
        
        /// <summary>
        /// Static and internal, so one value is shared by every instance and any code in the
        /// assembly can change it, since it is neither const nor readonly. It starts false.
        /// </summary>
        internal static bool ms_serverInstantiate = false;
        /// <summary>
        /// Shared static version number, starting at 1. Like the flag above, code elsewhere in the
        /// assembly can overwrite it.
        /// </summary>
        internal static int ms_serverClassVersion = 1;
    }
}
