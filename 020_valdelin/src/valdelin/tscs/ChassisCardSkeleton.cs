using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
/// <summary>
/// Base class for ChassisCard. 
/// Class schema definition in XML schema language is given below:
///         <?xml version="1.0" encoding="UTF-8"?>
///         <Node nodeType="ChassisCard" baseType="">
///             <description>Card information used to be shown in the GUI when the chassis cannot be connected.</description>
///             <PropertyInt>
///         		<name>cardId</name>
///         		<description>Identifier of the card.</description>
///             </PropertyInt>
///             <PropertyString>
///                 <name>cardType</name>
///                 <description>type of the card</description>
///             </PropertyString>
///         </Node>
/// </summary>
public abstract class ChassisCardSkeleton : XProtocolObject
{
    #region Schema 
    ///<summary>
    /// The schema as used for the property tree instance
    ///</summary>
    public const string kMetaSchema = 
        "\r\n"+
        "            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n"+
        "            \r\n"+
        "            <Node nodeType=\"ChassisCard\" baseType=\"\">\r\n"+
        "                <description>Card information used to be shown in the GUI when the chassis cannot be connected.</description>\r\n"+
        "                <PropertyInt>\r\n"+
        "            \t\t<name>cardId</name>\r\n"+
        "            \t\t<description>Identifier of the card.</description>\r\n"+
        "                </PropertyInt>\r\n"+
        "                <PropertyString>\r\n"+
        "                    <name>cardType</name>\r\n"+
        "                    <description>type of the card</description>\r\n"+
        "                </PropertyString>\r\n"+
        "            </Node>\r\n"+
        "        ";        
    #endregion

    //
    //Methods
    //
    public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema,XProtocolObjectSkeleton.ms_metaSchema);
    /// <summary>
    /// Stays null until the static constructor replaces it with a copy of the base table.
    /// </summary>
    protected static readonly System.Collections.Hashtable ms_Methods = null;
    
    //
    //Properties
    //
    protected PropertyInt m_cardId = null;
    /// <summary>
    /// Property fields are tied to schema entries by name, so "cardId" and "cardType" must match
    /// kMetaSchema.
    /// </summary>
    protected PropertyString m_cardType = null;
    /// <summary>
    /// The Default constructor. Initializes properties with their default values. 
    /// </summary>
    public ChassisCardSkeleton() : base()
    {
        m_cardId = new PropertyInt((Schema)ms_metaSchema.GetPropertyMap()["cardId"], this);
        // cardType starts as an empty string.
        m_cardType = new PropertyString("", (Schema)ms_metaSchema.GetPropertyMap()["cardType"], this);
    }

    /// <summary>
    /// Release property maintainence objects
    /// </summary>
    public override void Dispose()
    {
        // The guard skips all work once the object is marked disposed, so repeated calls do
        // nothing.
        if (!m_disposed)
        {
            // Base disposal runs before the property objects are released.
            base.Dispose();
            m_cardId.Dispose();
            m_cardType.Dispose();
        }
    }

    /// <summary>
    /// The schema of this class
    /// </summary>
    public override SchemaNode schema
    {
        get
        {
            return ms_metaSchema;
        }
    }
    //
    //Property Accessors
    //
    #region Value and Event definitions

    /// <summary>
    /// Card Id
    /// </summary>
    [SerializableProperty]
    public long cardId
    {
        get
        {
             return m_cardId.v; 
        }
        set
        {
            object oldValue = m_cardId.v;
            
            // Setting an equal value returns early, and no events fire. Object.Equals compares the
            // boxed values by value.
            if (Object.Equals(oldValue, value))
                return;
                
            // Changing handlers are called directly and synchronously, and are skipped when
            // DisableEvents is set.
            if (EventCardIdChanging != null && ! ExecContext.CurrentContext.DisableEvents)
                EventCardIdChanging(this, new ValueChangeEvent(m_cardId.Name, oldValue, value));
            
            // Changing handlers see the old value still stored.
            m_cardId.v = value; 
                
            // Changed is routed through ProcessEvent, which lets the context decide when it is
            // delivered.
            if (EventCardIdChanged != null)
            	ExecContext.CurrentContext.ProcessEvent(EventCardIdChanged, this, new ValueChangeEvent(m_cardId.Name, oldValue, value));
        }
    }
    /// <summary>
    /// Event triggered by cardId
    /// </summary>
    #pragma warning disable 67
    public event ValueChangeHandler EventCardIdChanging;
    #pragma warning restore 67
    /// <summary>
    /// Event triggered by cardId
    /// </summary>
    public event ValueChangeHandler EventCardIdChanged;
    /// <summary>
    /// Card Type
    /// </summary>
    [SerializableProperty]
    public string cardType
    {
        get
        {
             return m_cardType.v; 
        }
        set
        {
            object oldValue = m_cardType.v;
            
            if (Object.Equals(oldValue, value))
                return;
                
            if (EventCardTypeChanging != null && ! ExecContext.CurrentContext.DisableEvents)
                EventCardTypeChanging(this, new ValueChangeEvent(m_cardType.Name, oldValue, value));
            
            m_cardType.v = value; 
                
            if (EventCardTypeChanged != null)
            	ExecContext.CurrentContext.ProcessEvent(EventCardTypeChanged, this, new ValueChangeEvent(m_cardType.Name, oldValue, value));
        }
    }
    /// <summary>
    /// Event triggered by cardType
    /// </summary>
    #pragma warning disable 67
    public event ValueChangeHandler EventCardTypeChanging;
    #pragma warning restore 67
    /// <summary>
    /// Event triggered by cardType
    /// </summary>
    public event ValueChangeHandler EventCardTypeChanged;

    #endregion
    
    #region Reflection
    
    public new static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
    {
        // The Hashtable indexer gives null for an unknown fingerprint, so the method returns null
        // rather than throwing.
        return(XRemoteMethod)ms_Methods[i_fingerprint];
    }
    
    public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
    {
        return(XRemoteMethod)ms_Methods[i_fingerprint];
    }

    public override bool EventMatcher (XmlRequestContext i_context)
    {
        return(base.EventMatcher(i_context));
    }

    #endregion

    #region Class Info
    /// <summary>
    /// A new ClassInfo is built on each read. It registers "ChassisCard" at version 1 on top of the
    /// base class info.
    /// </summary>
    public new static PackageManager.ClassInfo _classInfo 
    {
        get
        {          
            ArrayList udts = new ArrayList();

            udts.Add(new PackageManager.UserDefinedTypeVersion("ChassisCard", 1, false));

            return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,
                                          typeof(ChassisCard), 
                                          "ChassisCard", 
										  1, 
                                          false,
										  udts, "");
        }
    }
    #endregion
    
    static ChassisCardSkeleton()
    {
        // Cloning gives this class its own table, so adding methods here leaves the base table
        // unchanged.
        ms_Methods=(System.Collections.Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
    }
}
}
