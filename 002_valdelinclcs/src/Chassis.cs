/*
 * Defines the client-side Chassis node: name or address, cable length, chain membership, master
 * chassis, management address, chassis type and a list of card entries. Callers obtain instances
 * through the static _Create methods, which delegate to the transaction context, because the
 * constructor is protected. The constructor runs init, which builds one property wrapper per field
 * with the same defaults that _Metaschema lists. Every public getter and setter calls _Prefetch
 * before it reads or writes its wrapper. The nested ChassisCard_List gives typed access to the
 * card collection.
 */
using System;
using T = valdelin.clcs;
namespace valdelin.clcs
{
#region class Chassis
/// <summary>
/// The Chassis class
/// </summary>
public class Chassis: XProtocolObject
{
    /// <summary>
    /// These names are passed to the property wrappers in init and are the same text as the
    /// &lt;name&gt; entries in _Metaschema.
    /// </summary>
    public const string k_dns = "dns";
    public const string k_cableLength = "cableLength";
    public const string k_physicalChain = "physicalChain";
    public const string k_masterChassis = "masterChassis";
    public const string k_managementIP = "managementIP";
    public const string k_chassisType = "chassisType";
    public const string k_cardList = "cardList";
    /// <summary>
    /// Schema text returned by _Schema; each property's type and default here line up with the
    /// wrapper type and default value chosen in init.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""Chassis"" baseType="""">
  <description>Chassis information to add a chassis to a chassis chain.</description>
  <PropertyString>
    <name>dns</name>
    <description>name/ip address of the chassis</description>
    <default>UNDEFINED-CHASSIS-NAME</default>
  </PropertyString>
  <PropertyDouble>
    <name>cableLength</name>
    <description>Length of the cable from the current chassis to the next chassis downstream.
                     Valid values are 0.0, 3.0, 6.0, 9.0, 12.0, 15.0, 18.0, 21.0, 24.0</description>
    <default>0.0</default>
  </PropertyDouble>
  <PropertyBoolean>
    <name>physicalChain</name>
    <description>true if  this chassis part of a physical chain, false otherwise.</description>
    <default>false</default>
  </PropertyBoolean>
  <PropertyString>
    <name>masterChassis</name>
    <description>ip address of the master chassis if this chassis is a slave</description>
    <default>UNDEFINED-CHASSIS-NAME</default>
  </PropertyString>
  <PropertyString>
    <name>managementIP</name>
    <description>Management ip address of the chassis.</description>
    <default>0.0.0.0</default>
  </PropertyString>
  <PropertyString>
    <name>chassisType</name>
    <description>type of the chassis</description>
  </PropertyString>
  <PropertyNodeList nodeType=""ChassisCard"">
    <name>cardList</name>
    <description>The list of card info to be shown in the GUI when the chassis is not accessible</description>
  </PropertyNodeList>
</Node>
";
    #region PUBLIC METHODS

    #region C'TORS

    /// <summary>
    /// The constructor is protected, so outside code creates a Chassis only through the context;
    /// the result is cast from what CreateNewObject returns.
    /// </summary>
    public static Chassis _Create(ITransactionContext i_context)
    {
        return (Chassis)i_context.CreateNewObject(typeof(Chassis));
    }    

    /// <summary>
    /// Passes the caller's object id to the context's CreateOrGetObject instead of creating an
    /// object without one.
    /// </summary>
    public static Chassis _Create(ITransactionContext i_context, long i_objectId)
    {
        return (Chassis)i_context.CreateOrGetObject(typeof(Chassis), i_objectId);
    }
    
    #endregion //C'TORS

    #region PROPERTY SETS AND GETS

    /// <summary>
    /// Backing wrapper stays null until init runs from the constructor; the accessors below
    /// dereference it after _Prefetch.
    /// </summary>
    internal PropertyString m_dns = null;
    /// name/ip address of the chassis
    public string dns
    {
        get { _Prefetch(); return m_dns.Value; }
        set { _Prefetch(); m_dns.Value = value; }
    }
    
    internal PropertyDouble m_cableLength = null;
    /// Length of the cable from the current chassis to the next chassis downstream.
    ///                  Valid values are 0.0, 3.0, 6.0, 9.0, 12.0, 15.0, 18.0, 21.0, 24.0
    public double cableLength
    {
        get { _Prefetch(); return m_cableLength.Value; }
        // Any double is handed straight to the wrapper; nothing here compares it with the values
        // listed in the description.
        set { _Prefetch(); m_cableLength.Value = value; }
    }
    
    internal PropertyBool m_physicalChain = null;
    /// true if this chassis part of a physical chain, false otherwise.
    public bool physicalChain
    {
        get { _Prefetch(); return m_physicalChain.Value; }
        set { _Prefetch(); m_physicalChain.Value = value; }
    }
    
    internal PropertyString m_masterChassis = null;
    /// ip address of the master chassis if this chassis is a slave
    public string masterChassis
    {
        get { _Prefetch(); return m_masterChassis.Value; }
        set { _Prefetch(); m_masterChassis.Value = value; }
    }
    
    internal PropertyString m_managementIP = null;
    /// Management ip address of the chassis.
    public string managementIP
    {
        get { _Prefetch(); return m_managementIP.Value; }
        set { _Prefetch(); m_managementIP.Value = value; }
    }
    
    /// <summary>
    /// Unlike the other string properties, this one has no default in the schema, and init uses the
    /// PropertyString constructor that takes no default value.
    /// </summary>
    internal PropertyString m_chassisType = null;
    /// type of the chassis
    public string chassisType
    {
        get { _Prefetch(); return m_chassisType.Value; }
        set { _Prefetch(); m_chassisType.Value = value; }
    }
    
    internal ChassisCard_List m_cardList = null;
    /// The list of card info to be shown in the GUI when the chassis is not accessible
    public ChassisCard_List cardList
    {
        // Read-only: the list object itself is fixed after init, so callers change cards through
        // its Add, Insert and Remove methods.
        get { _Prefetch(); return m_cardList; }
    }
    #endregion //PROPERTY SETS AND GETS

    #region METHOD CALLS

    #endregion //METHOD CALLS

    #region METHOD OVERRIDES

    public override string _Schema
    {
        get { return _Metaschema; }
    }
    
    #endregion //METHOD OVERRIDES

    #endregion //PUBLIC METHODS

    #region PRIVATE & PROTECTED METHODS

    #region C'TORS

    /// <summary>
    /// The base constructor runs first with the context and id, then init fills every wrapper; any
    /// accessor used before init would hit a null field.
    /// </summary>
    protected Chassis(ITransactionContext i_context, long i_objectId)
        : base(i_context, i_objectId)
    {
        init();
    }
    
    #endregion //C'TORS

    #region INITIALIZE PROPERTIES

    private void init()
    {
        // The default values passed here repeat the <default> entries in _Metaschema, for example
        // UNDEFINED-CHASSIS-NAME for both dns and masterChassis.
        m_dns = new PropertyString("UNDEFINED-CHASSIS-NAME", k_dns, this, false);
        m_cableLength = new PropertyDouble(0.0, k_cableLength, this, false);
        m_physicalChain = new PropertyBool(false, k_physicalChain, this, false);
        m_masterChassis = new PropertyString("UNDEFINED-CHASSIS-NAME", k_masterChassis, this, false);
        m_managementIP = new PropertyString("0.0.0.0", k_managementIP, this, false);
        m_chassisType = new PropertyString(k_chassisType, this, false);
        // The literal "cardList" is the same text as k_cardList.
        m_cardList = new ChassisCard_List("cardList", this);
    }
    #endregion //INITIALIZE PROPERTIES

    #endregion //PRIVATE & PROTECTED METHODS

    #region MEMBERS

    #region METHODS

    #endregion //METHODS

    #region PROPERTIES

    #endregion //PROPERTIES

    #region INTERNAL

    internal static bool ms_serverInstantiate = false;
    internal static int ms_serverClassVersion = 1;
    #endregion //INTERNAL

    #endregion //MEMBERS
    #region SUB CLASSES

    /// <summary>
    /// Provides access to elements of the collection attached to
    /// the Chassis  node via the property named "cardList".
    /// </summary>
    public class ChassisCard_List: PropertySubNodeList
    {
        /// <summary>
        /// Passes typeof(ChassisCard) to the base list as the element type; T is an alias for this
        /// same namespace.
        /// </summary>
        public ChassisCard_List(string i_name, ClientObjectBase i_container)
            :base(i_name, i_container, typeof(T.ChassisCard), false, false) {}
        public T.ChassisCard this[int i_index]
        {
            // Casts the base element to ChassisCard on read; the setter hands the value to the
            // base unchanged.
            get	{ return (T.ChassisCard)base[i_index]; }
            set	{ base[i_index] = value;}
        }
        /// <summary>
        /// Declared with new to hide the base ToArray; asking the base for a ChassisCard-typed
        /// array is what lets the cast to ChassisCard[] hold.
        /// </summary>
        public new T.ChassisCard[] ToArray()
            {
                return (T.ChassisCard[])base.ToArray(typeof(T.ChassisCard));
            }
        public void Insert(int i_index, T.ChassisCard i_value)
		{
			base.Insert(i_index, i_value);
		}
        public int Add(T.ChassisCard i_value)
		{
			return base.Add(i_value);
		}
        public Boolean Contains(T.ChassisCard i_value)
		{
			return base.Contains(i_value);
		}
        public int IndexOf(T.ChassisCard i_value)
		{
			return base.IndexOf(i_value);
		}
        public void Remove(T.ChassisCard i_value)
		{
			base.Remove(i_value);
		}
        public T.ChassisCard Get(int i_index)
		{
            // Same result as the indexer, offered as a method.
            return this[i_index]; 
        }
    };
    #endregion //SUB CLASSES
};

#endregion //class Chassis
} // namespace valdelin.clcs
