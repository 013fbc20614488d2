/*
 * Defines a configuration node for POS settings. The embedded XML schema declares five string
 * properties and one sub-node property, and init creates a backing Property object for each, using
 * the same name and default. Every public accessor calls _Prefetch and then reads or writes the
 * backing object's Value. Instances come from the transaction context through the two _Create
 * factories, and _Schema returns the schema text.
 */
namespace valdelin.clcs {


public class POSPlugin : SonetATMBasePlugin
{
         /// <summary>
         /// These keys are passed to the Property constructors in init and match the name elements
         /// in _Metaschema. Changing one without the other leaves the schema and the runtime
         /// property under different names.
         /// </summary>
         public const string k_eui = "eui";
         public const string k_incrementBy = "incrementBy";
         public const string k_payLoadType = "payLoadType";
         public const string k_address = "address";
         public const string k_control = "control";
         public const string k_payLoad = "payLoad";
//Schema for this node.
        public const string _Metaschema =
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n" + 
        "<Node nodeType=\"POSPlugin\" baseType=\"SonetATMBasePlugin\">\n" + 
        "  <description>Plugin to set values of POS specific paramters.</description>\n" + 
        "  <PropertyString>\n" + 
        "    <name>eui</name>\n" + 
        "    <default>00:01:02:03:00:00:00:00</default>\n" + 
        "    <description>64 bit Base value of EUI for IPv6 addresses. Used to creat link local address.\n" + 

        "\t             RFC 2373 Appendix A has more information.</description>\n" + 
        "  </PropertyString>\n" + 
        "  <PropertyString>\n" + 
        "    <name>incrementBy</name>\n" + 
        "    <default>00:00:00:00:00:00:00:01</default>\n" + 
        "    <description>64 bit Increment used to add upto the base value to get EUI for a given IP address.\n\t\t" + 

        "             The nth IP address wil have baseEUI + n*incrementBy as value.</description>\n" + 
        "  </PropertyString>\n" + 
        "  <PropertyString>\n" + 
        "    <name>payLoadType</name>\n" + 
        "    <default>kCISCOHDLC</default>\n" + 
        "    <choices>\n" + 
        "      <choice value=\"kPPP\" name=\"PPP\" />\n" + 
        "      <choice value=\"kCISCOHDLC\" name=\"Cisco HDLC\" />\n" + 
        "      <choice value=\"kFrameRelay\" name=\"Frame Relay(RFC 2427)\" />\n" + 
        "      <choice value=\"kCiscoFrameRelay\" name=\"Cisco Frame Relay\" />\n" + 
        "      <choice value=\"kOther\" name=\"Other\" />\n" + 
        "    </choices>\n" + 
        "    <description>The type of payload to use. PPP payload needs additional paramters to configure.</description>\n" + 
        "  </PropertyString>\n" + 
        "  <PropertyString>\n" + 
        "    <name>address</name>\n" + 
        "    <default>FF</default>\n" + 
        "    <description>Address(hexadecimal) for the payLoad. Used only when payload type is \"kOther\".</description>\n" + 
        "  </PropertyString>\n" + 
        "  <PropertyString>\n" + 
        "    <name>control</name>\n" + 
        "    <default>03</default>\n" + 
        "    <description>Control(hexadecimal) for the payLoad. Used only when payload type is \"kOther\".</description>\n" + 
        "  </PropertyString>\n" + 
        "  <PropertyNode nodeType=\"POSPayLoad\" polymorphic=\"1\">\n" + 
        "    <name>payLoad</name>\n" + 
        "    <default>null</default>\n" + 
        "    <description>The node to be used for PayLoad. Value is null for all except PPP.\n\t\tPPP will use PPPPayLoad.</description>\n" + 
        "  </PropertyNode>\n" + 
        "</Node>\n" + 
        "";

    /// <summary>
    /// Always asks the context for a fresh object of this type. The cast assumes the context
    /// returns a POSPlugin when given typeof(POSPlugin).
    /// </summary>
    public static POSPlugin _Create(ITransactionContext i_context)
    {
       return (POSPlugin)i_context.CreateNewObject(typeof(POSPlugin));
    }
    /// <summary>
    /// Passes an already known id to CreateOrGetObject instead of requesting a fresh object.
    /// </summary>
    public static POSPlugin _Create(ITransactionContext i_context, long i_objectId)
    {
       return (POSPlugin)i_context.CreateOrGetObject(typeof(POSPlugin), i_objectId);
    }

	internal static bool ms_serverInstantiate = false;
	internal static int ms_serverClassVersion = 1;
    /// <summary>
    /// Backing stores for the public properties. They stay null until init runs from the
    /// constructor, and every accessor dereferences them.
    /// </summary>
    internal PropertyString m_eui = null;
    internal PropertyString m_incrementBy = null;
    internal PropertyString m_payLoadType = null;
    internal PropertyString m_address = null;
    internal PropertyString m_control = null;
    internal PropertySubNode m_payLoad = null;

    /// <summary>
    /// Protected constructor
    /// </summary>
    /// <param name="i_context">The context object</param>
    /// <param name="i_objectId">The object id</param>
    protected POSPlugin(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
        // init must run here because each accessor below uses the m_ fields it assigns.
        init();
    }

    void init()
    {
            // These defaults repeat the schema's default elements character for character, so a
            // change to one should be mirrored in the other. With these defaults, the schema's
            // formula baseEUI + n*incrementBy gives 00:01:02:03:00:00:00:02 for n = 2.
            m_eui = new PropertyString("00:01:02:03:00:00:00:00",k_eui, this,false);
            m_incrementBy = new PropertyString("00:00:00:00:00:00:00:01",k_incrementBy, this,false);
            m_payLoadType = new PropertyString("kCISCOHDLC",k_payLoadType, this,false);
            m_address = new PropertyString("FF",k_address, this,false);
            m_control = new PropertyString("03",k_control, this,false);
            // Unlike the string properties, this one gets no default value, and the schema gives
            // null as its default. The property is typed to POSPayLoad, matching the schema's
            // PropertyNode, which is marked polymorphic.
            m_payLoad = new PropertySubNode(k_payLoad, this, typeof(POSPayLoad), true, false);
    }

   /// <summary>
   /// Gets/Sets the eui value after pre-fetching it from the Resource Manager
   /// </summary>
    public string eui
    {
       // Every get and set in this class follows the same order: _Prefetch first, then the backing
       // property's Value.
       get {
          _Prefetch();
          return m_eui.Value;
          }
       set {
          _Prefetch();
          m_eui.Value = value;
          }
    }

   /// <summary>
   /// Gets/Sets the incrementBy value after pre-fetching it from the Resource Manager
   /// </summary>
    public string incrementBy
    {
       get {
          _Prefetch();
          return m_incrementBy.Value;
          }
       set {
          _Prefetch();
          m_incrementBy.Value = value;
          }
    }

   /// <summary>
   /// Gets/Sets the payLoadType value after pre-fetching it from the Resource Manager
   /// </summary>
    public string payLoadType
    {
       get {
          _Prefetch();
          return m_payLoadType.Value;
          }
       // The value is stored as given. Nothing here checks it against the schema's choices kPPP,
       // kCISCOHDLC, kFrameRelay, kCiscoFrameRelay or kOther.
       set {
          _Prefetch();
          m_payLoadType.Value = value;
          }
    }

   /// <summary>
   /// Gets/Sets the address value after pre-fetching it from the Resource Manager
   /// </summary>
    public string address
    {
       get {
          _Prefetch();
          return m_address.Value;
          }
       // The schema says address and control are used only when payLoadType is kOther, but these
       // setters accept a value whatever the payload type is.
       set {
          _Prefetch();
          m_address.Value = value;
          }
    }

   /// <summary>
   /// Gets/Sets the control value after pre-fetching it from the Resource Manager
   /// </summary>
    public string control
    {
       get {
          _Prefetch();
          return m_control.Value;
          }
       set {
          _Prefetch();
          m_control.Value = value;
          }
    }


   /// <summary>
   /// Gets/Sets the node value after pre-fetching it from the Resource Manager
   /// </summary>
    public POSPayLoad payLoad
    {
       get {
          _Prefetch();
          // The cast passes null through unchanged, and null is the schema default. A stored
          // object that is not a POSPayLoad throws InvalidCastException here.
          return (POSPayLoad)m_payLoad.Value;
          }
       set {
          _Prefetch();
          m_payLoad.Value = value;
          }
    }


   /// <summary>
   /// Returns the constant defined above, so every instance reports the same schema text.
   /// </summary>
   public override string _Schema
   {
       get
       {
            return _Metaschema;
       }
   }

}//End class definition

}//end namespace
