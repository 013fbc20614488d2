/*
 * Declares the nested data types of ChassisConfigSkeleton. Record classes deriving from Udt1Struct
 * hold chassis, card, NIC, layer-1, package and port-capability fields, each with a default value.
 * List classes deriving from Udt1List wrap the inherited m_list with a casting indexer and typed
 * Insert, Remove, Contains, IndexOf and Add overloads. The records nest through these lists:
 * XPChassis and XPChassis2 own a CardVector of Card, each Card owns a PortVector, a
 * PortAddressWithProperties owns a CapabilityMatrixVector, and a ChNic owns a ChNicAddress. Each
 * nested member is created in its field initializer, so a freshly built record holds no null
 * lists. The enums at the end are numbered from zero in declaration order.
 */
using System;
 
using valdelin.scs;
using valdelin.ct;
 
namespace valdelin.tscs {
    public abstract partial class ChassisConfigSkeleton : XProtocolObject {
 
        #region ============ Vector classes ===========
 
        //! Port container
        public partial class PortVector : Udt1List {
            /// <summary>
            /// The getter casts the stored object to Port, so an element of another type that
            /// reached m_list by other means fails here with an InvalidCastException rather than
            /// when it was stored. The setter overwrites the slot in place without shifting other
            /// elements.
            /// </summary>
            public Port this[int i_index] {
               get {return (Port) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            /// <summary>
            /// Index bounds, null values and duplicates are left entirely to m_list; neither this
            /// wrapper nor any of the vector wrappers below checks them.
            /// </summary>
            public void Insert(int i_index, Port i_value) {
               m_list.Insert(i_index, i_value);
            }
            /// <summary>
            /// Returns nothing, so whether a match was found is invisible to the caller; test
            /// Contains or IndexOf first if that matters.
            /// </summary>
            public void Remove(Port i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(Port i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(Port i_value) {
               return m_list.IndexOf(i_value);
            }
            /// <summary>
            /// Returns whatever index m_list.Add reports for the appended element. The wrapper adds
            /// no uniqueness rule of its own.
            /// </summary>
            public int Add(Port i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! Card description
        public class Card : Udt1Struct {
 
            /// <summary>
            /// Card fields start at 0 and the empty string rather than null, so a new Card's
            /// typeName can be read without a null check.
            /// </summary>
            private System.Int32 m_cardId = 0;
            public System.Int32 cardId { get { return m_cardId; } set { m_cardId = value; } }
 
            private string m_typeName = "";
            public string typeName { get { return m_typeName; } set { m_typeName = value; } }
 
            private System.Int32 m_cardVersion = 0;
            public System.Int32 cardVersion { get { return m_cardVersion; } set { m_cardVersion = value; } }
 
            private System.Int32 m_fpgaVersion = 0;
            public System.Int32 fpgaVersion { get { return m_fpgaVersion; } set { m_fpgaVersion = value; } }
 
            /// <summary>
            /// Created eagerly, so portVector is non-null on a new Card. The setter swaps the whole
            /// list reference, so assigning one PortVector to two cards makes them share a single
            /// list.
            /// </summary>
            private PortVector m_portVector = new PortVector();
            public PortVector portVector { get { return m_portVector; } set { m_portVector = value; } }
        }
 
 
        //! Card container
        public class CardVector : Udt1List {
            /// <summary>
            /// Reports Card, the same type the indexer casts to and the overloads take, so
            /// ElementType and the typed members agree on what the list holds.
            /// </summary>
            public override Type ElementType {
                get { return typeof(Card); }
            }
            public Card this[int i_index] {
               get {return (Card) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            /// <summary>
            /// Like every Insert wrapper here, this passes the index straight to m_list. An index
            /// equal to Count appends, and anything outside 0..Count is rejected by m_list, not by
            /// this code.
            /// </summary>
            public void Insert(int i_index, Card i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(Card i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(Card i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(Card i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(Card i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! String container
        public class StringVector : Udt1List {
            /// <summary>
            /// The element type is string. The getter's cast turns a stored null back into a null
            /// string rather than throwing, because a null reference casts to any reference type.
            /// </summary>
            public override Type ElementType {
                get { return typeof(string); }
            }
            public string this[int i_index] {
               get {return (string) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, string i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(string i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(string i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(string i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(string i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! XPChassis container
        public class XPChassis : Udt1Struct {
 
            /// <summary>
            /// Fields default to 0, false and empty strings. managementIp is a plain string, and
            /// nothing in this class checks its format.
            /// </summary>
            private System.Int32 m_chassisId = 0;
            public System.Int32 chassisId { get { return m_chassisId; } set { m_chassisId = value; } }
 
            private string m_chassisName = "";
            public string chassisName { get { return m_chassisName; } set { m_chassisName = value; } }
 
            private string m_managementIp = "";
            public string managementIp { get { return m_managementIp; } set { m_managementIp = value; } }
 
            private string m_typeName = "";
            public string typeName { get { return m_typeName; } set { m_typeName = value; } }
 
            private System.Int32 m_sequenceNumber = 0;
            public System.Int32 sequenceNumber { get { return m_sequenceNumber; } set { m_sequenceNumber = value; } }
 
            /// <summary>
            /// Created eagerly so cardVector is non-null on a new XPChassis. Replacing it through
            /// the setter drops the old list from this chassis, but any other holder keeps it.
            /// </summary>
            private CardVector m_cardVector = new CardVector();
            public CardVector cardVector { get { return m_cardVector; } set { m_cardVector = value; } }
 
            /// <summary>
            /// Defaults to false, so a new chassis is not marked master until a caller sets it.
            /// </summary>
            private bool m_master = false;
            public bool master { get { return m_master; } set { m_master = value; } }
        }
 
 
        //! XPChassis container
        public class XPChassis2 : Udt1Struct {
 
            /// <summary>
            /// Repeats every XPChassis field with the same defaults instead of deriving from
            /// XPChassis, so a field change in one chassis type must be made by hand in the other.
            /// It adds only cableLength and timeSource.
            /// </summary>
            private System.Int32 m_chassisId = 0;
            public System.Int32 chassisId { get { return m_chassisId; } set { m_chassisId = value; } }
 
            private string m_chassisName = "";
            public string chassisName { get { return m_chassisName; } set { m_chassisName = value; } }
 
            private string m_managementIp = "";
            public string managementIp { get { return m_managementIp; } set { m_managementIp = value; } }
 
            private string m_typeName = "";
            public string typeName { get { return m_typeName; } set { m_typeName = value; } }
 
            private System.Int32 m_sequenceNumber = 0;
            public System.Int32 sequenceNumber { get { return m_sequenceNumber; } set { m_sequenceNumber = value; } }
 
            private CardVector m_cardVector = new CardVector();
            public CardVector cardVector { get { return m_cardVector; } set { m_cardVector = value; } }
 
            private bool m_master = false;
            public bool master { get { return m_master; } set { m_master = value; } }
 
            // 1588 test support
            private System.Int32 m_cableLength = 0;
            /// <summary>
            /// Defaults to 0 and is a plain Int32; this class applies no unit or range check.
            /// </summary>
            public System.Int32 cableLength { get { return m_cableLength; } set { m_cableLength = value; } }
 
            // 1588 test support
            private eTimeSource m_timeSource = eTimeSource.kInternal;
            /// <summary>
            /// Defaults to kInternal, which is also the zero value of eTimeSource, so the field's
            /// initial value matches default(eTimeSource).
            /// </summary>
            public eTimeSource timeSource { get { return m_timeSource; } set { m_timeSource = value; } }
        }
        /// <summary>
        /// Implicit values are kInternal = 0, kGpsServer = 1, kCdma = 2 and kGpsAfd1Server = 3.
        /// Inserting a member before the end shifts the number of every member after it.
        /// </summary>
        public enum eTimeSource {
            kInternal,
            kGpsServer,
            kCdma,
            kGpsAfd1Server
        }
 
 
        //! Layer1Config container
	    public class Layer1 : Udt1Struct {
 
            /// <summary>
            /// Holds a host name and an xml string side by side. Both default to empty, and neither
            /// is parsed or validated in this class.
            /// </summary>
            private string m_chassisHostName = "";
            public string chassisHostName { get { return m_chassisHostName; } set { m_chassisHostName = value; } }
 
            private string m_xml = "";
            public string xml { get { return m_xml; } set { m_xml = value; } }
 
        }
 
 
        //! PackagePort container
        public class PackagePort : Udt1Struct {
 
            /// <summary>
            /// Both members are created eagerly, so portAddr and packages are non-null on a new
            /// PackagePort.
            /// </summary>
            private PortAddress m_portAddr = new PortAddress();
            public PortAddress portAddr { get { return m_portAddr; } set { m_portAddr = value; } }
 
            /// <summary>
            /// Package entries are kept as strings in a StringVector, with no check on their
            /// content here.
            /// </summary>
            private StringVector m_packages = new StringVector();
            public StringVector packages { get { return m_packages; } set { m_packages = value; } }
        }
 
 
        //! Layer1Config container
        public class Layer1ConfigVector : Udt1List {
            /// <summary>
            /// Holds Layer1 records through the same casting indexer and delegating overloads as
            /// CardVector.
            /// </summary>
            public override Type ElementType {
                get { return typeof(Layer1); }
            }
            public Layer1 this[int i_index] {
               get {return (Layer1) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, Layer1 i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(Layer1 i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(Layer1 i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(Layer1 i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(Layer1 i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! Package port container
        public class PackagePortVector : Udt1List {
            /// <summary>
            /// Reports PackagePort, the type the indexer and overloads below use.
            /// </summary>
            public override Type ElementType {
                get { return typeof(PackagePort); }
            }
            public PackagePort this[int i_index] {
               get {return (PackagePort) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, PackagePort i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(PackagePort i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(PackagePort i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(PackagePort i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(PackagePort i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! Long container
        public class LongVector : Udt1List {
            /// <summary>
            /// Reports System.Int32, the same type the indexer and overloads take, so both views of
            /// the element agree.
            /// </summary>
            public override Type ElementType {
                get { return typeof(System.Int32); }
            }
            public int this[int i_index] {
               get {return (int) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, int i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(int i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(int i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(int i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(int i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! Boolean container
        public class BoolVector : Udt1List {
            /// <summary>
            /// Reports System.Boolean to match the bool indexer and overloads.
            /// </summary>
            public override Type ElementType {
                get { return typeof(System.Boolean); }
            }
            public bool this[int i_index] {
               get {return (bool) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, bool i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(bool i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(bool i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(bool i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(bool i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! NIC container
        public class ChNicAddress : Udt1Struct {
            /// <summary>
            /// Identifies a NIC by chassis IP, card, port and NIC number, defaulting to empty and
            /// 0. Nothing here checks that the combination exists.
            /// </summary>
            private string m_chassisIp = "";
            public string chassisIp { get { return m_chassisIp; } set { m_chassisIp = value; } }
 
            private System.Int32 m_cardId = 0;
            public System.Int32 cardId { get { return m_cardId; } set { m_cardId = value; } }
 
            private System.Int32 m_portId = 0;
            public System.Int32 portId { get { return m_portId; } set { m_portId = value; } }
 
            private System.Int32 m_nicId = 0;
            public System.Int32 nicId { get { return m_nicId; } set { m_nicId = value; } }
 
        }
 
 
        //! NIC container
        public class ChNic : Udt1Struct {
 
            /// <summary>
            /// Created eagerly so nicAddress is non-null on a new ChNic. The setter replaces the
            /// reference rather than copying fields into the existing address.
            /// </summary>
            private ChNicAddress m_nicAddress = new ChNicAddress();
            public ChNicAddress nicAddress { get { return m_nicAddress; } set { m_nicAddress = value; } }
 
            private string m_typeName = "";
            public string typeName { get { return m_typeName; } set { m_typeName = value; } }
 
            /// <summary>
            /// Stored as a plain Int32, not as eLinkState, so any integer can be held. No member
            /// here converts between the two.
            /// </summary>
            private System.Int32 m_linkState = 0;
            public System.Int32 linkState { get { return m_linkState; } set { m_linkState = value; } }
 
            private System.Int32 m_speed = 0;
            public System.Int32 speed { get { return m_speed; } set { m_speed = value; } }
 
            private System.Int32 m_duplex = 0;
            public System.Int32 duplex { get { return m_duplex; } set { m_duplex = value; } }
 
            /// <summary>
            /// Defaults to kLayer1GenericType, the zero value of eLayer1Type.
            /// </summary>
            private eLayer1Type m_physicalType = eLayer1Type.kLayer1GenericType;
            public eLayer1Type physicalType { get { return m_physicalType; } set { m_physicalType = value; } }
        }
 
 
        //! Nic container
        public class SeqNicVector : Udt1List {
            /// <summary>
            /// Holds ChNic records; the casting indexer and overloads follow the pattern of the
            /// other vectors.
            /// </summary>
            public override Type ElementType {
                get { return typeof(ChNic); }
            }
            public ChNic this[int i_index] {
               get {return (ChNic) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, ChNic i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(ChNic i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(ChNic i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(ChNic i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(ChNic i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! NicAddr container
        public class SeqNicAddressVector : Udt1List {
            /// <summary>
            /// Holds bare ChNicAddress records, without the type, link and speed data a ChNic
            /// carries.
            /// </summary>
            public override Type ElementType {
                get { return typeof(ChNicAddress); }
            }
            public ChNicAddress this[int i_index] {
               get {return (ChNicAddress) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, ChNicAddress i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(ChNicAddress i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(ChNicAddress i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(ChNicAddress i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(ChNicAddress i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! PortCapabilityMatrix container
        public class CapabilityMatrix : Udt1Struct {
 
            /// <summary>
            /// Despite its name, portAttrib is typed ePortCapabilityValues and defaults to
            /// kControl, value 0. Paired with featureCapability, which defaults to false, it forms
            /// one capability entry.
            /// </summary>
            private ePortCapabilityValues m_portAttrib = ePortCapabilityValues.kControl;
            public ePortCapabilityValues portAttrib { get { return m_portAttrib; } set { m_portAttrib = value; } }
 
            private bool m_featureCapability = false;
            public bool featureCapability { get { return m_featureCapability; } set { m_featureCapability = value; } }
 
        }
 
 
        //! CapabilityMatrix container
        public class CapabilityMatrixVector : Udt1List {
            public override Type ElementType {
                get { return typeof(CapabilityMatrix); }
            }
            public CapabilityMatrix this[int i_index] {
               get {return (CapabilityMatrix) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, CapabilityMatrix i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(CapabilityMatrix i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(CapabilityMatrix i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(CapabilityMatrix i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(CapabilityMatrix i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! PortProperties container
        public class PortAddressWithProperties : Udt1Struct {
 
            /// <summary>
            /// Card and port numbers default to 0 and carry no range check.
            /// </summary>
            private System.Int32 m_cardID = 0;
            public System.Int32 cardID { get { return m_cardID; } set { m_cardID = value; } }
 
            private System.Int32 m_portID = 0;
            public System.Int32 portID { get { return m_portID; } set { m_portID = value; } }
 
            /// <summary>
            /// Created eagerly, so a new entry starts with an empty, non-null capability list.
            /// </summary>
            private CapabilityMatrixVector m_capabilityVector = new CapabilityMatrixVector();
            public CapabilityMatrixVector capabilityVector { get { return m_capabilityVector; } set { m_capabilityVector = value; } }
        }
 
 
        //! PortPropertiesVector container
        public class PortAddressWithPropertiesVector : Udt1List {
            public override Type ElementType {
                get { return typeof(PortAddressWithProperties); }
            }
            public PortAddressWithProperties this[int i_index] {
               get {return (PortAddressWithProperties) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, PortAddressWithProperties i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(PortAddressWithProperties i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(PortAddressWithProperties i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(PortAddressWithProperties i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(PortAddressWithProperties i_value) {
               return m_list.Add(i_value);
            }
        }
 
 
        //! PortCapabilityEnumVector container
        public class PortCapabilityEnumVector : Udt1List {
            /// <summary>
            /// Reports the enum type ePortCapabilityValues as the element type. The getter casts
            /// each stored element back to that enum.
            /// </summary>
            public override Type ElementType {
                get { return typeof(ePortCapabilityValues); }
            }
            public ePortCapabilityValues this[int i_index] {
               get {return (ePortCapabilityValues) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, ePortCapabilityValues i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(ePortCapabilityValues i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(ePortCapabilityValues i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(ePortCapabilityValues i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(ePortCapabilityValues i_value) {
               return m_list.Add(i_value);
            }
        }
 
        //! CPD NIC address container
        public class CPDNicAddress : Udt1Struct {
            /// <summary>
            /// Pairs a machine IP string with a NIC number, defaulting to empty and 0.
            /// </summary>
            private string m_machineIp = "";
            public string machineIp { get { return m_machineIp; } set { m_machineIp = value; } }
 
            private System.Int32 m_nicId = 0;
            public System.Int32 nicId { get { return m_nicId; } set { m_nicId = value; } }
        }
 
 
        //! CPD NIC address container
        public class CPDNicAddressVector : Udt1List {
            /// <summary>
            /// Holds CPDNicAddress records through the same delegating wrappers as the other
            /// vectors.
            /// </summary>
            public override Type ElementType {
                get { return typeof(CPDNicAddress); }
            }
            public CPDNicAddress this[int i_index] {
               get {return (CPDNicAddress) m_list[i_index]; }
               set { m_list[i_index] = value; }
            }
            public void Insert(int i_index, CPDNicAddress i_value) {
               m_list.Insert(i_index, i_value);
            }
            public void Remove(CPDNicAddress i_value) {
               m_list.Remove(i_value);
            }
            public bool Contains(CPDNicAddress i_value) {
               return m_list.Contains(i_value);
            }
            public int IndexOf(CPDNicAddress i_value) {
               return m_list.IndexOf(i_value);
            }
            public int Add(CPDNicAddress i_value) {
               return m_list.Add(i_value);
            }
        }
        #endregion
        
        /// <summary>
        /// Implicit values run from kControl = 0 to kFull1000 = 18 in declaration order. They are
        /// sequential, not bit flags, so OR-ing them is not meaningful: kData | kRegularPacketGroup
        /// is 1 | 2 = 3, which equals kWidePacketGroup.
        /// </summary>
        public enum ePortCapabilityValues {
           kControl,
           kData,
           kRegularPacketGroup,
           kWidePacketGroup,
           kDataCaptureCapable,
           kCopper,
           kFiber,
           kGenericEthernetMode,
           kTenGigLANMode,
           kTenGigWANMode,
           kATMMode,
           kPOSMode,
           kOC48POSMode,
           kOC192POSMode,
           kHalf10,
           kFull10,
           kHalf100,
           kFull100,
           kFull1000
        }
        /// <summary>
        /// Implicit values run from kControlData = 0 to kSpeed = 5.
        /// </summary>
        public enum ePortAttribute {
           kControlData,
           kPacketGroup,
           kDataCaptureCapability,
           kMediaType,
           kCardMode,
           kSpeed
        }
 
 
      /// <summary>
      /// Values are kLinkUp = 0, kLinkLoopBack = 1, kLinkPPPUp = 2 and kLinkDown = 3.
      /// default(eLinkState) is therefore kLinkUp, not kLinkDown.
      /// </summary>
      public enum eLinkState {
         kLinkUp,
         kLinkLoopBack,
         kLinkPPPUp,
         kLinkDown
      }
 
      /// <summary>
      /// Fifteen members numbered 0 to 14, from kLayer1GenericType = 0 to kTenGigabitLANType = 14.
      /// Inserting a member renumbers everything after it.
      /// </summary>
      public enum eLayer1Type {
         kLayer1GenericType,
         kBasicEthernetGenericType,
         kEthernetFiberType,
         kEthernetFiberOnlyType,
         kEthernetGenericType,
         kEthernetELMType,
         kEthernetDualPhyType,
         kGigabitEthernetGenericType,
         kGigabitXAUIType,
         kGigabitXenPakType,
         kFiberGenericType,
         kATMGenericType,
         kPOSGenericType,
         kTenGigabitWANType,
         kTenGigabitLANType
      }
 
      /// <summary>
      /// Values are kTxtFormat = 0, kCapFormat = 1, kEncFormat = 2 and kEncOldFormat = 3. The
      /// comments between members do not affect the numbering.
      /// </summary>
      public enum eFileFormat {
         kTxtFormat,
         // Fore OC-48 or OC-12 trace format
         kCapFormat,
 
         // Optixia XT4M OC-3 trace format
         kEncFormat,
 
         // Very old Fore trace format
         kEncOldFormat
      }
    }  // end of Class
}  // end of Namespace
