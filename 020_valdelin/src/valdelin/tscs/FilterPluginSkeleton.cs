/*
 * Defines the abstract base for a port filter plugin: ten settings, each held in a typed property
 * object, with getters and setters that raise change notifications. The static schema node is
 * built from the embedded XML together with the parent plugin's schema. The constructor looks up
 * each setting's schema by name in that node's property map, so the names in the XML and in the
 * constructor must match. Each setter compares the new value with the stored one, raises a
 * Changing event directly, stores the value, then passes a Changed event to the current execution
 * context. Remote method lookups use a copy of the parent's method table, and event matching is
 * left to the base class.
 */
namespace valdelin.tscs
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Threading;
    using valdelin.ct;
    using valdelin.scs;

    /************************************************************
     * This class contains skeleton code for the 
     * FilterPlugin class.
     */
    public abstract class FilterPluginSkeleton : valdelin.ct.GlobalPlugin
    {
        /// <summary>
        /// Raised synchronously by the initialAction setter before the new value is stored, so a
        /// handler that reads initialAction still gets the old value. It is skipped while the
        /// current execution context has DisableEvents set.
        /// </summary>
        public event ValueChangeHandler EventInitialActionChanging;
        /// <summary>
        /// Raised only after initialAction has been stored. The setter does not invoke it directly;
        /// it passes it to ExecContext.CurrentContext.ProcessEvent together with the old and new
        /// values.
        /// </summary>
        public event ValueChangeHandler EventInitialActionChanged;
        /// <summary>
        /// Every other pair below works the same way for its own property: the Changing event fires
        /// before the store, and the Changed event goes to the execution context after it.
        /// </summary>
        public event ValueChangeHandler EventAllChanging;
        public event ValueChangeHandler EventAllChanged;
        /// <summary>
        /// Neither event of a pair fires when a setter receives a value equal to the current one,
        /// so handlers never see assignments that change nothing.
        /// </summary>
        public event ValueChangeHandler EventPppoecontrolChanging;
        public event ValueChangeHandler EventPppoecontrolChanged;
        public event ValueChangeHandler EventPppoenetworkChanging;
        public event ValueChangeHandler EventPppoenetworkChanged;
        public event ValueChangeHandler EventIsisChanging;
        public event ValueChangeHandler EventIsisChanged;
        /// <summary>
        /// The ip, tcp, udp, mac and icmp events carry the whole list text as old and new values,
        /// not the individual entries that were added or removed.
        /// </summary>
        public event ValueChangeHandler EventIpChanging;
        public event ValueChangeHandler EventIpChanged;
        public event ValueChangeHandler EventTcpChanging;
        public event ValueChangeHandler EventTcpChanged;
        public event ValueChangeHandler EventUdpChanging;
        public event ValueChangeHandler EventUdpChanged;
        public event ValueChangeHandler EventMacChanging;
        public event ValueChangeHandler EventMacChanged;
        public event ValueChangeHandler EventIcmpChanging;
        public event ValueChangeHandler EventIcmpChanged;
        /// <summary>
        /// This is a verbatim string, so each doubled quote stands for one quote in the XML, while
        /// the choice attributes use single quotes and need no doubling. Each name element is the
        /// key the constructor uses to fetch that setting's schema from the property map. Each
        /// default element repeats the initial value the constructor passes, so a changed default
        /// must be edited in both places. For the five list settings, the choices offer ready-made
        /// values, while the description allows any ';'-separated list, for example tcp set to
        /// "80;443".
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8"" ?> 
            <Node nodeType=""FilterPlugin"" baseType=""GlobalPlugin"">
            <help>FilterPlugin configures filter settings on a port.</help>
            <PropertyString>
                <name>initialAction</name>
                <description>Select merge to apply settings on top of existing ones. Select reset to apply settings on top of default configuration</description>
                <default>reset</default>
                <choices>
                <choice value=""reset"" name=""reset"" />
                <choice value=""merge"" name=""merge"" />
                </choices>
            </PropertyString>
            <PropertyBoolean>
                <name>all</name>
                <default>true</default>
                <description>Select to allow all packets to pass</description>
            </PropertyBoolean>
            <PropertyBoolean>
                <name>pppoecontrol</name>
                <default>false</default>
                <description>Select to allow PPPoE control packets to pass</description>
            </PropertyBoolean>
            <PropertyBoolean>
                <name>pppoenetwork</name>
                <default>false</default>
                <description>Select to allow PPPoE network packets to pass</description>
            </PropertyBoolean>
            <PropertyBoolean>
                <name>isis</name>
                <default>false</default>
                <description>Select to allow ISIS packets to pass</description>
            </PropertyBoolean>
            <PropertyString>
                <name>ip</name>
                <default></default>
                <choices>
                    <choice value='0' name='HOPOPT' description='IPv6 Hop-by-Hop Option [RFC1883]'></choice>
                    <choice value='1' name='ICMP' description='Internet Control Message Protocol '></choice>
                    <choice value='2' name='IGMP' description='Internet Group Management [RFC1112]'></choice>
                    <choice value='3' name='GGP' description='Gateway-to-Gateway [RFC823]'></choice>
                    <choice value='4' name='IP' description='IP in IP (encapsulation) [RFC2003]'></choice>
                    <choice value='5' name='ST' description='Stream [RFC1190,RFC1819]'></choice>
                    <choice value='6' name='TCP' description='Transmission Control [RFC793]'></choice>
                    <choice value='7' name='CBT' description='CBT [Ballardie]'></choice>
                    <choice value='9' name='IGP' description='any private interior gateway (used by Cisco for their IGRP) [IANA]'></choice>
                    <choice value='10' name='BBN-RCC-MON' description='BBN RCC Monitoring [SGC]'></choice>
                    <choice value='11' name='NVP-II' description='Network Voice Protocol [RFC741,SC3]'></choice>
                    <choice value='12' name='PUP' description='PUP [PUP,XEROX]'></choice>
                    <choice value='13' name='ARGUS' description='ARGUS [RWS4]'></choice>
                    <choice value='14' name='EMCON' description='EMCON [BN7]'></choice>
                    <choice value='15' name='XNET' description='Cross Net Debugger [IEN158,JFH2]'></choice>
                    <choice value='16' name='CHAOS' description='Chaos [NC3]'></choice>
                    <choice value='17' name='UDP' description='User Datagram [RFC768,JBP]'></choice>
                    <choice value='18' name='MUX' description='Multiplexing [IEN90,JBP]'></choice>
                    <choice value='19' name='DCN-MEAS' description='DCN Measurement Subsystems [DLM1]'></choice>
                    <choice value='20' name='HMP' description='Host Monitoring [RFC869,RH6]'></choice>
                    <choice value='21' name='PRM' description='Packet Radio Measurement [ZSU]'></choice>
                    <choice value='22' name='XNS-IDP' description='XEROX NS IDP [ETHERNET,XEROX]'></choice>
                    <choice value='23' name='TRUNK-1' description='Trunk-1 [BWB6]'></choice>
                    <choice value='24' name='TRUNK-2' description='Trunk-2 [BWB6]'></choice>
                    <choice value='25' name='LEAF-1' description='Leaf-1 [BWB6]'></choice>
                    <choice value='26' name='LEAF-2' description='Leaf-2 [BWB6]'></choice>
                    <choice value='27' name='RDP' description='Reliable Data Protocol [RFC908,RH6]'></choice>
                    <choice value='28' name='IRTP' description='Internet Reliable Transaction [RFC938,TXM]'></choice>
                    <choice value='29' name='ISO-TP4' description='ISO Transport Protocol Class 4 [RFC905,RC77]'></choice>
                    <choice value='30' name='NETBLT' description='Bulk Data Transfer Protocol [RFC969,DDC1]'></choice>
                    <choice value='31' name='MFE-NSP' description='MFE Network Services Protocol [MFENET,BCH2]'></choice>
                    <choice value='32' name='MERIT-INP' description='MERIT Internodal Protocol [HWB]'></choice>
                    <choice value='33' name='SEP' description='Sequential Exchange Protocol [JC120]'></choice>
                    <choice value='34' name='3PC' description='Third Party Connect Protocol [SAF3]'></choice>
                    <choice value='35' name='IDPR' description='Inter-Domain Policy Routing Protocol [MXS1]'></choice>
                    <choice value='36' name='XTP' description='XTP [GXC]'></choice>
                    <choice value='37' name='DDP' description='Datagram Delivery Protocol [WXC]'></choice>
                    <choice value='38' name='IDPR-CMTP' description='IDPR Control Message Transport Proto [MXS1]'></choice>
                    <choice value='39' name='TP++' description='TP++ Transport Protocol [DXF]'></choice>
                    <choice value='40' name='IL' description='IL Transport Protocol [Presotto]'></choice>
                    <choice value='41' name='IPv6' description='IPv6 over IPv4'></choice>
                    <choice value='42' name='SDRP' description='Source Demand Routing Protocol [DXE1]'></choice>
                    <choice value='43' name='IPv6-Route' description='Routing Header for IPv6 [Deering]'></choice>
                    <choice value='44' name='IPv6-Frag' description='Fragment Header for IPv6 [Deering]'></choice>
                    <choice value='45' name='IDRP' description='Inter-Domain Routing Protocol [Sue Hares]'></choice>
                    <choice value='46' name='RSVP' description='Reservation Protocol [Bob Braden]'></choice>
                    <choice value='47' name='GRE' description='General Routing Encapsulation [Tony Li]'></choice>
                    <choice value='48' name='MHRP' description='Mobile Host Routing Protocol[David Johnson]'></choice>
                    <choice value='49' name='BNA' description='BNA [Gary Salamon]'></choice>
                    <choice value='50' name='ESP' description='Encap Security Payload for IPv6 [RFC2406]'></choice>
                    <choice value='51' name='AH' description='Authentication Header for IPv6 [RFC2402]'></choice>
                    <choice value='52' name='I-NLSP' description='Integrated Net Layer Security'></choice>
                    <choice value='53' name='SWIPE' description='IP with Encryption [JI6]'></choice>
                    <choice value='54' name='NARP' description='NBMA Address Resolution Protocol [RFC1735]'></choice>
                    <choice value='55' name='MOBILE' description='IP Mobility [Perkins]'></choice>
                    <choice value='56' name='TLSP' description='Transport Layer Security Protocol using Kryptonet key management [Oberg]'></choice>
                    <choice value='57' name='SKIP' description='SKIP [Markson]'></choice>
                    <choice value='58' name='IPv6-ICMP' description='ICMP for IPv6 [RFC1883]'></choice>
                    <choice value='59' name='IPv6-NoNxt' description='No Next Header for IPv6 [RFC1883]'></choice>
                    <choice value='60' name='IPv6-Opts' description='Destination Options for IPv6 [RFC1883]'></choice>
                    <choice value='62' name='CFTP' description='CFTP [CFTP,HCF2]'></choice>
                    <choice value='64' name='SAT-EXPAK' description='SATNET and Backroom EXPAK [SHB]'></choice>
                    <choice value='65' name='KRYPTOLAN' description='Kryptolan [PXL1]'></choice>
                    <choice value='66' name='RVD' description='MIT Remote Virtual Disk Protocol [MBG]'></choice>
                    <choice value='67' name='IPPC' description='Internet Pluribus Packet Core [SHB]'></choice>
                    <choice value='69' name='SAT-MON' description='SATNET Monitoring [SHB]'></choice>
                    <choice value='70' name='VISA' description='VISA Protocol [GXT1]'></choice>
                    <choice value='71' name='IPCV' description='Internet Packet Core Utility [SHB]'></choice>
                    <choice value='72' name='CPNX' description='Computer Protocol Network Executive [DXM2]'></choice>
                    <choice value='73' name='CPHB' description='Computer Protocol Heart Beat [DXM2]'></choice>
                    <choice value='74' name='WSN' description='Wang Span Network [VXD]'></choice>
                    <choice value='75' name='PVP' description='Packet Video Protocol [SC3]'></choice>
                    <choice value='76' name='BR-SAT-MON' description='Backroom SATNET Monitoring [SHB]'></choice>
                    <choice value='77' name='SUN-ND' description='SUN ND PROTOCOL-Temporary [WM3]'></choice>
                    <choice value='78' name='WB-MON' description='WIDEBAND Monitoring [SHB]'></choice>
                    <choice value='79' name='WB-EXPAK' description='WIDEBAND EXPAK [SHB]'></choice>
                    <choice value='80' name='ISO-IP' description='ISO Internet Protocol [MTR]'></choice>
                    <choice value='81' name='VMTP' description='VMTP [DRC3]'></choice>
                    <choice value='82' name='SECURE-VMTP' description='SECURE-VMTP [DRC3]'></choice>
                    <choice value='83' name='VINES' description='VINES [BXH]'></choice>
                    <choice value='84' name='TTP' description='TTP [JXS]'></choice>
                    <choice value='85' name='NSFNET-IGP' description='NSFNET-IGP [HWB]'></choice>
                    <choice value='86' name='DGP' description='Dissimilar Gateway Protocol [DGP,ML109]'></choice>
                    <choice value='87' name='TCF' description='TCF [GAL5]'></choice>
                    <choice value='88' name='EIGRP' description='EIGRP [CISCO,GXS]'></choice>
                    <choice value='89' name='OSPFIGP' description='OSPFIGP [RFC1583,JTM4]'></choice>
                    <choice value='90' name='Sprite-RPC' description='Sprite RPC Protocol [SPRITE,BXW]'></choice>
                    <choice value='91' name='LARP' description='Locus Address Resolution Protocol [BXH]'></choice>
                    <choice value='92' name='MTP' description='Multicast Transport Protocol [SXA]'></choice>
                    <choice value='93' name='AX.25' description='AX.25 Frames [BK29]'></choice>
                    <choice value='94' name='IPIP' description='IP-within-IP Encapsulation Protocol [JI6]'></choice>
                    <choice value='95' name='MICP' description='Mobile Internetworking Control Pro. [JI6]'></choice>
                    <choice value='96' name='SCC-SP' description='Semaphore Communications Sec. Pro. [HXH]'></choice>
                    <choice value='97' name='ETHERIP' description='Ethernet-within-IP Encapsulation [RFC3378]'></choice>
                    <choice value='98' name='ENCAP' description='Encapsulation Header [RFC1241,RXB3]'></choice>
                    <choice value='100' name='GMTP' description='GMTP [RXB5]'></choice>
                    <choice value='101' name='IFMP' description='Ipsilon Flow Management Protocol [Hinden]'></choice>
                    <choice value='102' name='PNNI' description='PNNI over IP [Callon]'></choice>
                    <choice value='103' name='PIM' description='Protocol Independent Multicast [Farinacci]'></choice>
                    <choice value='104' name='ARIS' description='ARIS [Feldman]'></choice>
                    <choice value='105' name='SCPS' description='SCPS [Durst]'></choice>
                    <choice value='106' name='QNX' description='QNX [Hunter]'></choice>
                    <choice value='107' name='A/N' description='Active Networks [Braden]'></choice>
                    <choice value='108' name='IPComp' description='IP Payload Compression Protocol [RFC2393]'></choice>
                    <choice value='109' name='SNP' description='Sitara Networks Protocol [Sridhar]'></choice>
                    <choice value='110' name='Compaq-Peer' description='Compaq Peer Protocol [Volpe]'></choice>
                    <choice value='111' name='IPX-in-IP' description='IPX in IP [Lee]'></choice>
                    <choice value='112' name='VRRP' description='Virtual Router Redundancy Protocol [Hinden]'></choice>
                    <choice value='113' name='PGM' description='PGM Reliable Transport Protocol [Speakman]'></choice>
                    <choice value='115' name='L2TP' description='Layer Two Tunneling Protocol [Aboba]'></choice>
                    <choice value='116' name='DDX' description='D-II Data Exchange (DDX) [Worley]'></choice>
                    <choice value='117' name='IATP' description='Interactive Agent Transfer Protocol [Murphy]'></choice>
                    <choice value='118' name='STP' description='Schedule Transfer Protocol [JMP]'></choice>
                    <choice value='119' name='SRP' description='SpectraLink Radio Protocol [Hamilton]'></choice>
                    <choice value='120' name='UTI' description='UTI [Lothberg]'></choice>
                    <choice value='121' name='SMP' description='Simple Message Protocol [Ekblad]'></choice>
                    <choice value='122' name='SM' description='SM [Crowcroft]'></choice>
                    <choice value='123' name='PTP' description='Performance Transparency Protocol [Welzl]'></choice>
                    <choice value='124' name='ISIS-IPv4' description='ISIS over IPv4 [Przygienda]'></choice>
                    <choice value='125' name='FIRE' description='FIRE [Partridge]'></choice>
                    <choice value='126' name='CRTP' description='Combat Radio Transport Protocol [Sautter]'></choice>
                    <choice value='127' name='CRUDP' description='Combat Radio User Datagram [Sautter]'></choice>
                    <choice value='128' name='SSCOPMCE' description='SSCOPMCE [Waber]'></choice>
                    <choice value='129' name='IPLT' description='IPLT [Hollbach]'></choice>
                    <choice value='130' name='SPS' description='Secure Packet Shield [McIntosh]'></choice>
                    <choice value='131' name='PIPE' description='Private IP Encapsulation within IP [Petri]'></choice>
                    <choice value='132' name='SCTP' description='Stream Control Transmission Protocol [Stewart]'></choice>
                    <choice value='133' name='FC' description='Fibre Channel [Rajagopal]'></choice>
                    <choice value='134' name='RSVP-E2E-IGNORE' description='RSVP-E2E-IGNORE [RFC3175]'></choice>
                </choices>
                <description>Specify integral values in the range 0-255, which represent IP protocol types that are allowed. Multiple values can be specified by separating them with a ';'</description>
            </PropertyString>
            <PropertyString>
                <name>tcp</name>
                <default></default>
                <choices>
                    <choice value='7' name='echo' description='ECHO over TCP'></choice>
                    <choice value='9' name='discard' description='sink null'></choice>
                    <choice value='11' name='systat' description='Active users'></choice>
                    <choice value='13' name='daytime' description='DAYTIME over TCP'></choice>
                    <choice value='17' name='qotd' description='Quote of the day'></choice>
                    <choice value='19' name='chargen' description='Character generator'></choice>
                    <choice value='20' name='ftp-data' description='FTP, data'></choice>
                    <choice value='21' name='ftp' description='FTP. control'></choice>
                    <choice value='23' name='telnet' description='TELNET over TCP'></choice>
                    <choice value='25' name='smtp' description='Simple Mail Transfer Protocol'></choice>
                    <choice value='37' name='time' description='timserver'></choice>
                    <choice value='42' name='nameserver' description='Host Name Server'></choice>
                    <choice value='43' name='nicname' description='whois'></choice>
                    <choice value='53' name='domain' description='Domain Name Server'></choice>
                    <choice value='70' name='gopher' description='GOPHER over TCP'></choice>
                    <choice value='79' name='finger' description='FINGER over TCP'></choice>
                    <choice value='80' name='http' description='World Wide Web'></choice>
                    <choice value='88' name='kerberos' description='Kerberos'></choice>
                    <choice value='101' name='hostname' description='NIC Host Name Server'></choice>
                    <choice value='102' name='iso-tsap' description='ISO-TSAP Class 0'></choice>
                    <choice value='107' name='rtelnet' description='Remote Telnet Service'></choice>
                    <choice value='109' name='pop2' description='Post Office Protocol - Version 2'></choice>
                    <choice value='110' name='pop3' description='Post Office Protocol - Version 3'></choice>
                    <choice value='111' name='sunrpc' description='SUN Remote Procedure Call'></choice>
                    <choice value='113' name='auth' description='Identification Protocol'></choice>
                    <choice value='117' name='uucp-path' description='UUCP-PATH over TCP'></choice>
                    <choice value='119' name='nntp' description='Network News Transfer Protocol'></choice>
                    <choice value='135' name='epmap' description='DCE endpoint resolution'></choice>
                    <choice value='137' name='netbios-ns' description='NETBIOS Name Service'></choice>
                    <choice value='139' name='netbios-ssn' description='NETBIOS Session Service'></choice>
                    <choice value='143' name='imap' description='Internet Message Access Protocol'></choice>
                    <choice value='158' name='pcmail-srv' description='PCMail Server'></choice>
                    <choice value='170' name='print-srv' description='Network PostScript'></choice>
                    <choice value='179' name='bgp' description='Border Gateway Protocol'></choice>
                    <choice value='194' name='irc' description='Internet Relay Chat Protocol'></choice>
                    <choice value='389' name='ldap' description='Lightweight Directory Access Protocol'></choice>
                    <choice value='443' name='https' description='MCom'></choice>
                    <choice value='445' name='microsoft-ds' description='MICROSOFT-DS over TCP'></choice>
                    <choice value='464' name='kpasswd' description='Kerberos (v5)'></choice>
                    <choice value='512' name='exec' description='Remote Process Execution'></choice>
                    <choice value='513' name='login' description='Remote Login'></choice>
                    <choice value='514' name='cmd' description='shell'></choice>
                    <choice value='515' name='printer' description='spooler'></choice>
                    <choice value='520' name='efs' description='Extended File Name Server'></choice>
                    <choice value='526' name='tempo' description='newdate'></choice>
                    <choice value='530' name='courier' description='rpc'></choice>
                    <choice value='531' name='conference' description='chat'></choice>
                    <choice value='532' name='netnews' description='readnews'></choice>
                    <choice value='540' name='uucp' description='uucpd'></choice>
                    <choice value='543' name='klogin' description='Kerberos login'></choice>
                    <choice value='544' name='kshell' description='Kerberos remote shell'></choice>
                    <choice value='556' name='remotefs' description='rfs rfs_server'></choice>
                    <choice value='636' name='ldaps' description='LDAP over TLS/SSL'></choice>
                    <choice value='666' name='doom' description='Doom Id Software'></choice>
                    <choice value='749' name='kerberos-adm' description='Kerberos administration'></choice>
                    <choice value='1109' name='kpop' description='Kerberos POP'></choice>
                    <choice value='1433' name='ms-sql-s' description='Microsoft-SQL-Server'></choice>
                    <choice value='1434' name='ms-sql-m' description='Microsoft-SQL-Monitor'></choice>
                    <choice value='1512' name='wins' description='Microsoft Windows Internet Name Service'></choice>
                    <choice value='1524' name='ingreslock' description='ingres'></choice>
                    <choice value='1723' name='pptp' description='Point-to-point tunnelling protocol'></choice>
                    <choice value='2053' name='knetd' description='Kerberos de-multiplexor'></choice>
                    <choice value='9535' name='man' description='Remote Man Server'></choice>
                </choices>
                <description>Specify port number 0-65535, which are allowed. Multiple values can be specified by separating them with a ';'</description>
            </PropertyString>
            <PropertyString>
                <name>udp</name>
                <default></default>
                <choices>
                    <choice value='7' name='echo' description='ECHO over UDP'></choice>
                    <choice value='9' name='discard' description='sink null'></choice>
                    <choice value='13' name='daytime' description='DAYTIME over UDP'></choice>
                    <choice value='17' name='qotd' description='Quote of the day'></choice>
                    <choice value='19' name='chargen' description='Character generator'></choice>
                    <choice value='37' name='time' description='timserver'></choice>
                    <choice value='39' name='rlp' description='Resource Location Protocol'></choice>
                    <choice value='42' name='nameserver' description='Host Name Server'></choice>
                    <choice value='53' name='domain' description='Domain Name Server'></choice>
                    <choice value='67' name='bootps' description='Bootstrap Protocol Server'></choice>
                    <choice value='68' name='bootpc' description='Bootstrap Protocol Client'></choice>
                    <choice value='69' name='tftp' description='Trivial File Transfer'></choice>
                    <choice value='88' name='kerberos' description='Kerberos'></choice>
                    <choice value='111' name='sunrpc' description='SUN Remote Procedure Call'></choice>
                    <choice value='123' name='ntp' description='Network Time Protocol'></choice>
                    <choice value='135' name='epmap' description='DCE endpoint resolution'></choice>
                    <choice value='137' name='netbios-ns' description='NETBIOS Name Service'></choice>
                    <choice value='138' name='netbios-dgm' description='NETBIOS Datagram Service'></choice>
                    <choice value='161' name='snmp' description='SNMP'></choice>
                    <choice value='162' name='snmptrap' description='SNMP trap'></choice>
                    <choice value='213' name='ipx' description='IPX over IP'></choice>
                    <choice value='443' name='https' description='MCom'></choice>
                    <choice value='445' name='microsoft-ds' description='MICROSOFT-DS over UDP'></choice>
                    <choice value='464' name='kpasswd' description='Kerberos (v5)'></choice>
                    <choice value='500' name='isakmp' description='Internet Key Exchange'></choice>
                    <choice value='512' name='biff' description='comsat'></choice>
                    <choice value='513' name='who' description='whod'></choice>
                    <choice value='514' name='syslog' description='SYSLOG over UDP'></choice>
                    <choice value='517' name='talk' description='TALK over UDP'></choice>
                    <choice value='518' name='ntalk' description='NTALK over UDP'></choice>
                    <choice value='520' name='router' description='route routed'></choice>
                    <choice value='525' name='timed' description='timeserver'></choice>
                    <choice value='533' name='netwall' description='For emergency broadcasts'></choice>
                    <choice value='550' name='new-rwho' description='new-who'></choice>
                    <choice value='560' name='rmonitor' description='rmonitord'></choice>
                    <choice value='561' name='monitor' description='MONITOR over UDP'></choice>
                    <choice value='666' name='doom' description='Doom Id Software'></choice>
                    <choice value='749' name='kerberos-adm' description='Kerberos administration'></choice>
                    <choice value='750' name='kerberos-iv' description='Kerberos version IV'></choice>
                    <choice value='1167' name='phone' description='Conference calling'></choice>
                    <choice value='1433' name='ms-sql-s' description='Microsoft-SQL-Server'></choice>
                    <choice value='1434' name='ms-sql-m' description='Microsoft-SQL-Monitor'></choice>
                    <choice value='1512' name='wins' description='Microsoft Windows Internet Name Service'></choice>
                    <choice value='1701' name='l2tp' description='Layer Two Tunneling Protocol'></choice>
                    <choice value='1812' name='radius' description='RADIUS authentication protocol'></choice>
                    <choice value='1813' name='radacct' description='RADIUS accounting protocol'></choice>
                    <choice value='2049' name='nfsd' description='NFS server'></choice>
                </choices>
                <description>Specify port number 0-65535, which are allowed. Multiple values can be specified by separating them with a ';' </description>
            </PropertyString>
            <PropertyString>
                <name>mac</name>
                <default></default>
                <choices>
                    <choice value='0x0800' name='IP' description='Internet Protocol'></choice>
                    <choice value='0x0806' name='ARP' description='Address Resolution Protocol'></choice>
                    <choice value='0x0800' name='IPv4' description='Internet Protocol'></choice>
                    <choice value='0x8035' name='RARP' description='Reverse Address Resolution Protocol'></choice>
                    <choice value='0x8100' name='VLAN' description='802.1Q VLAN Extended Header'></choice>
                    <choice value='0x8863' name='PPPoE Disc' description='PPPoE Discovery Message'></choice>
                    <choice value='0x8864' name='PPPoE Sess' description='PPPoE Session Message'></choice>
                    <choice value='0x86DD' name='IPv6' description='Internet Protocol Version 6'></choice>
                </choices>
                <description>Specify hexadecimal values upto 0xFFFF, that represent MAC types that are allowed. Multiple values can be specified by separating them with a ';'</description>
            </PropertyString>
            <PropertyString>
                <name>icmp</name>
                <default></default>
                <choices>
                    <choice value='0' name='Echo Reply' description='RFC 792'></choice>
                    <choice value='8' name='Echo' description='RFC 792'></choice>
                </choices>
                <description>Specify integral values in the range 0-255, which represent the ICMP message types that are allowed. Multiple values can be specified by separating them with a ';'</description>
            </PropertyString>
            </Node>
            
            
        ";

        /*
         * Static meta-data
         */
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(
            kMetaSchema,
            GlobalPluginSkeleton.ms_metaSchema);

        /*
         * Static array of remote method information
         */
        protected static readonly Hashtable ms_Methods;

        /// <summary>
        /// Runs once for the type, before its first use. By then the static field initializers
        /// above have already built ms_metaSchema, because C# runs them in textual order ahead of
        /// the static constructor body.
        /// </summary>
        static FilterPluginSkeleton()
        {
            ms_Methods=null;
            // Hashtable.Clone makes a shallow copy. This class gets its own table, so entries
            // added to it leave the parent's table untouched, while both tables share the same
            // method objects. Reading the parent's static field here forces the parent type to
            // initialize first; if that field were null, the Clone call would throw and type
            // initialization would fail.
            ms_Methods=(Hashtable)GlobalPluginSkeleton.ms_Methods.Clone();
        }

        /*
         * Actual members goes here! None are static.
         */
        protected PropertyString m_initialAction=null;
        /// <summary>
        /// Each holder field wraps one setting's value, its schema and this owning plugin. The
        /// property accessors read and write the value through its v member, and each
        /// ValueChangeEvent takes the setting's name from its Name member.
        /// </summary>
        protected PropertyBool m_all=null;
        protected PropertyBool m_pppoecontrol=null;
        protected PropertyBool m_pppoenetwork=null;
        protected PropertyBool m_isis=null;
        /// <summary>
        /// The ip, tcp, udp, mac and icmp holders keep their lists as a single string rather than
        /// as parsed numbers; splitting on ';' is not done anywhere in this class.
        /// </summary>
        protected PropertyString m_ip=null;
        protected PropertyString m_tcp=null;
        protected PropertyString m_udp=null;
        protected PropertyString m_mac=null;
        /// <summary>
        /// Every holder stays null until the instance constructor assigns it. The getters, setters
        /// and Dispose all dereference these fields without checking for null.
        /// </summary>
        protected PropertyString m_icmp=null;

        // Constructor
        public FilterPluginSkeleton()
            : base()
        {
            // Fetched from the shared static schema for every instance. A key missing from the map
            // makes the SortedList indexer return null, and the cast then hands a null schema to
            // the holder, so a misspelled name here does not fail at this step.
            SortedList propertyMap = ms_metaSchema.GetPropertyMap();

            // Starts as reset, which matches the schema default; the schema offers reset and merge
            // as its two choices.
            m_initialAction = new PropertyString(
                "reset",
                (Schema)propertyMap["initialAction"],
                this);

            // The all flag starts true, matching its schema default, while the three flags built
            // next start false.
            m_all = new PropertyBool(
                true,
                (Schema)propertyMap["all"],
                this);

            m_pppoecontrol = new PropertyBool(
                false,
                (Schema)propertyMap["pppoecontrol"],
                this);

            m_pppoenetwork = new PropertyBool(
                false,
                (Schema)propertyMap["pppoenetwork"],
                this);

            m_isis = new PropertyBool(
                false,
                (Schema)propertyMap["isis"],
                this);

            // An empty string is the initial text for each of the five list settings, matching the
            // empty default elements in the schema.
            m_ip = new PropertyString(
                "",
                (Schema)propertyMap["ip"],
                this);

            m_tcp = new PropertyString(
                "",
                (Schema)propertyMap["tcp"],
                this);

            m_udp = new PropertyString(
                "",
                (Schema)propertyMap["udp"],
                this);

            m_mac = new PropertyString(
                "",
                (Schema)propertyMap["mac"],
                this);

            // This is the last of the ten holders. The constructor assigns all of them before
            // returning, and the accessors and Dispose depend on that because they do not check
            // for null.
            m_icmp = new PropertyString(
                "",
                (Schema)propertyMap["icmp"],
                this);
        }

        /// <summary>
        /// Releases the base plugin first and then the ten holders in declaration order. The whole
        /// body is skipped while m_disposed is true; that flag is inherited, and this method only
        /// reads it.
        /// </summary>
        public override void Dispose()
        {
            // A second call reaches the holders again unless m_disposed has become true between
            // the calls; nothing in this method sets it.
            if(!m_disposed)
            {
                base.Dispose();
            // Any holder added to the class needs a matching Dispose call in this list, in the
            // same style as the ones here.
            m_initialAction.Dispose();
            m_all.Dispose();
            m_pppoecontrol.Dispose();
            m_pppoenetwork.Dispose();
            m_isis.Dispose();
            m_ip.Dispose();
            m_tcp.Dispose();
            m_udp.Dispose();
            m_mac.Dispose();
            m_icmp.Dispose();
            }
        }

        /// <summary>
        /// Every instance returns the same static ms_metaSchema, built once from kMetaSchema and
        /// the parent plugin's schema node. Callers therefore get this type's full schema rather
        /// than the parent's.
        /// </summary>
        public override SchemaNode schema
        {
            get { return (ms_metaSchema); }
        }

        /*
         * Accessors and mutators for properties, events, and fields
         */
        [SerializableProperty] public string initialAction
        {
            // Reads straight from the holder, so during an EventInitialActionChanging handler this
            // still returns the old value.
            get { return(m_initialAction.v); }
            set
            {
                // Captured before any event is raised, so both events can report the same old and
                // new pair.
                string oldValue=m_initialAction.v;
                // Static object.Equals compares strings by content and treats two nulls as equal.
                // Assigning "reset" while the value is already "reset" therefore returns here
                // without raising either event.
                if(Equals(oldValue, value)) return;
                // The null test avoids building the event argument when no handler is attached.
                // The DisableEvents flag of the current context suppresses only this Changing
                // event, not the Changed notification below.
                if((EventInitialActionChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    // Handlers run synchronously on the calling thread. If one throws, the
                    // exception leaves the setter before the store below, and the old value stays
                    // in place.
                    EventInitialActionChanging(this, new ValueChangeEvent(m_initialAction.Name, oldValue, value));
                }
                // Stored only after the Changing handlers have returned. Nothing in this setter
                // limits the text to reset or merge.
                m_initialAction.v=value;
                // Tests only whether handlers are attached; unlike the Changing check above, this
                // test does not consult DisableEvents itself.
                if(EventInitialActionChanged!=(MulticastDelegate)null)
                {
                    // Passes the delegate, the sender and a new event argument to the execution
                    // context instead of invoking the delegate, so ProcessEvent decides when and
                    // how the handlers run. The argument carries the holder's Name with the old
                    // and new values.
                    ExecContext.CurrentContext.ProcessEvent(EventInitialActionChanged, this, new ValueChangeEvent(m_initialAction.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public bool all
        {
            // Returns the holder's current flag, which is true for a freshly constructed plugin.
            get { return(m_all.v); }
            set
            {
                // The two bools are boxed for Equals, which compares them by value: setting all to
                // true while it is already true, its initial state, raises nothing.
                bool oldValue=m_all.v;
                if(Equals(oldValue, value)) return;
                // Same order as every setter in this class: equality check, Changing event, store,
                // Changed event.
                if((EventAllChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventAllChanging(this, new ValueChangeEvent(m_all.Name, oldValue, value));
                }
                // For example, changing all from true to false raises EventAllChanging with old
                // value true and new value false, then stores false, then passes EventAllChanged
                // with the same two values to the context.
                m_all.v=value;
                if(EventAllChanged!=(MulticastDelegate)null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventAllChanged, this, new ValueChangeEvent(m_all.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public bool pppoecontrol
        {
            // Returns the holder's flag, false until a setter changes it.
            get { return(m_pppoecontrol.v); }
            set
            {
                bool oldValue=m_pppoecontrol.v;
                if(Equals(oldValue, value)) return;
                // The flag starts false, so the first assignment of true is a real change and
                // raises both events, provided handlers are attached and, for the Changing event,
                // events are enabled.
                if((EventPppoecontrolChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventPppoecontrolChanging(this, new ValueChangeEvent(m_pppoecontrol.Name, oldValue, value));
                }
                m_pppoecontrol.v=value;
                if(EventPppoecontrolChanged!=(MulticastDelegate)null)
                {
                    // A bool has only two states, so each real change produces at most one
                    // Changing and one Changed notification for this flag.
                    ExecContext.CurrentContext.ProcessEvent(EventPppoecontrolChanged, this, new ValueChangeEvent(m_pppoecontrol.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public bool pppoenetwork
        {
            get { return(m_pppoenetwork.v); }
            set
            {
                // Reading the old flag here and passing it in both event arguments means handlers
                // see the same pair no matter when ProcessEvent runs them.
                bool oldValue=m_pppoenetwork.v;
                if(Equals(oldValue, value)) return;
                if((EventPppoenetworkChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventPppoenetworkChanging(this, new ValueChangeEvent(m_pppoenetwork.Name, oldValue, value));
                }
                // No setter in this class updates any other setting, so this flag, pppoecontrol
                // and all can be stored in any combination.
                m_pppoenetwork.v=value;
                if(EventPppoenetworkChanged!=(MulticastDelegate)null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventPppoenetworkChanged, this, new ValueChangeEvent(m_pppoenetwork.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public bool isis
        {
            // Returns the holder's flag, false for a new plugin.
            get { return(m_isis.v); }
            set
            {
                bool oldValue=m_isis.v;
                if(Equals(oldValue, value)) return;
                // Handlers attached to EventIsisChanging run in the order they were added, as with
                // any multicast delegate.
                if((EventIsisChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventIsisChanging(this, new ValueChangeEvent(m_isis.Name, oldValue, value));
                }
                // Nothing between the equality check and this store rereads the holder, so the old
                // value reported to handlers is the one read at the start of the setter.
                m_isis.v=value;
                if(EventIsisChanged!=(MulticastDelegate)null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventIsisChanged, this, new ValueChangeEvent(m_isis.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public string ip
        {
            // Returns the stored list text exactly as it was last assigned, including any
            // separators or spaces.
            get { return(m_ip.v); }
            set
            {
                string oldValue=m_ip.v;
                // The list is compared as one whole string, so "6;17" and "17;6" count as
                // different values and raise events even though they name the same numbers.
                if(Equals(oldValue, value)) return;
                if((EventIpChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventIpChanging(this, new ValueChangeEvent(m_ip.Name, oldValue, value));
                }
                // Stored unparsed: values outside 0-255 or entries that are not among the schema
                // choices are not rejected by this setter.
                m_ip.v=value;
                if(EventIpChanged!=(MulticastDelegate)null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventIpChanged, this, new ValueChangeEvent(m_ip.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public string tcp
        {
            // Returns the raw port list, empty until it is first set.
            get { return(m_tcp.v); }
            set
            {
                string oldValue=m_tcp.v;
                // The comparison is exact, case-sensitive text equality, so "80;443" and "80; 443"
                // differ and the second assignment raises both events.
                if(Equals(oldValue, value)) return;
                if((EventTcpChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventTcpChanging(this, new ValueChangeEvent(m_tcp.Name, oldValue, value));
                }
                // Stored as given, for example "80;443"; the 0-65535 range from the schema
                // description is not checked here.
                m_tcp.v=value;
                if(EventTcpChanged!=(MulticastDelegate)null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventTcpChanged, this, new ValueChangeEvent(m_tcp.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public string udp
        {
            // Returns the raw UDP port list exactly as stored.
            get { return(m_udp.v); }
            set
            {
                string oldValue=m_udp.v;
                // Assigning null while the current text is empty counts as a change, because
                // Equals("", null) is false. Both events then fire, and null is passed to the
                // holder; nothing here replaces it with an empty string.
                if(Equals(oldValue, value)) return;
                if((EventUdpChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventUdpChanging(this, new ValueChangeEvent(m_udp.Name, oldValue, value));
                }
                m_udp.v=value;
                if(EventUdpChanged!=(MulticastDelegate)null)
                {
                    // The Changed notification for udp is passed to the context even when
                    // DisableEvents is set, because only the Changing branch tests that flag.
                    ExecContext.CurrentContext.ProcessEvent(EventUdpChanged, this, new ValueChangeEvent(m_udp.Name, 
                        oldValue, value));
                }
            }
        }
        /// <summary>
        /// Holds hexadecimal MAC types up to 0xFFFF separated by ';', for example "0x0800;0x86DD";
        /// the text is stored unchecked.
        /// </summary>
        [SerializableProperty] public string mac
        {
            get { return(m_mac.v); }
            set
            {
                string oldValue=m_mac.v;
                // Text equality decides here too: "0x0800" and "0x800" are different strings, so
                // switching between them raises events.
                if(Equals(oldValue, value)) return;
                if((EventMacChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventMacChanging(this, new ValueChangeEvent(m_mac.Name, oldValue, value));
                }
                m_mac.v=value;
                if(EventMacChanged!=(MulticastDelegate)null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventMacChanged, this, new ValueChangeEvent(m_mac.Name, 
                        oldValue, value));
                }
            }
        }
        [SerializableProperty] public string icmp
        {
            // Returns the raw ICMP type list, empty for a new plugin.
            get { return(m_icmp.v); }
            set
            {
                string oldValue=m_icmp.v;
                // For example, changing the text from "" to "0;8" raises EventIcmpChanging with
                // those two strings, stores "0;8", then passes EventIcmpChanged with the same pair
                // to the context.
                if(Equals(oldValue, value)) return;
                if((EventIcmpChanging!=null)&&(!(ExecContext.CurrentContext.DisableEvents)))
                {
                    EventIcmpChanging(this, new ValueChangeEvent(m_icmp.Name, oldValue, value));
                }
                m_icmp.v=value;
                if(EventIcmpChanged!=(MulticastDelegate)null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventIcmpChanged, this, new ValueChangeEvent(m_icmp.Name, 
                        oldValue, value));
                }
            }
        }

        /*
         * Utility function to resolve fingerprints statically
         */
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // The Hashtable indexer returns null for an unknown fingerprint, so callers get null
            // rather than an exception; a null fingerprint makes the indexer throw
            // ArgumentNullException. No instance is needed for this lookup.
            return((XRemoteMethod)ms_Methods[i_fingerprint]);
        }

        /*
         * Routine to resolve fingerprints polymorphically
         */
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            // Same lookup in the same static table as GetRemoteMethodStatic, but reachable through
            // a base-typed reference. The static constructor fills this table only with the
            // parent's entries.
            return((XRemoteMethod)ms_Methods[i_fingerprint]);
        }

        /*
         * This function handles event matching
         */
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            bool handled=false;
            // No events of this class are matched here, so the result is exactly what the base
            // matcher returns for the request context.
            handled=base.EventMatcher(i_context);
            return(handled);
        }

        public static valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            // Builds a new ClassInfo on every read instead of caching one. It links this type to
            // the parent's class info and to typeof(FilterPlugin) under the name FilterPlugin,
            // version 1.
            get
            {
                ArrayList versions=new ArrayList();
                // The versions list holds a single entry, FilterPlugin version 1, matching the
                // version number passed to ClassInfo below.
                versions.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("FilterPlugin", 1, false));
                // The parent's _classInfo is read again here, so each read of this property also
                // builds the parent's class info afresh if that getter works the same way.
                return(new valdelin.ct.PackageManager.ClassInfo(
                    GlobalPluginSkeleton._classInfo, 
                    typeof(FilterPlugin), 
                    "FilterPlugin", 1, false, versions, ""));
            }
        }
    }
}
