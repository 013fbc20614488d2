using System;
using System.Collections;
using System.Net.Sockets;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    /// Skeleton implementation for the PvcRange element.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Skeleton classes shall not be subclassed or modified manually.
    /// </para>
    /// </remarks>
    public abstract class PvcRangeSkeleton : XProtocolObject
    
    {
        /// <summary>
        /// Pvc Range configuration schema
        /// </summary>
        public const string
        kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""PvcRange"" baseType="""">
                <help>Range of multiple PVCs for fine grained configuration</help>
                
                <PropertyString>
            	    <name>name</name>
            	    <default>pvc-</default>
            	    <description>Unique name of the range</description>
            	    <help>Unique name of the range</help>
                </PropertyString>
                
                <!-- VPI info -->
            
                <PropertyInt>
                    <name>vpiFirstId</name>
                    <default>0</default>
                    <min>0</min>
                    <max>255</max>
                    <description>First ATM VPI value to use.</description>
                </PropertyInt>
                
                <PropertyInt>
                    <name>vpiIncrementStep</name>
                    <default>1</default>
                    <min>0</min>
                    <max>65535</max>
                    <description>Increment VPI every 'vpiIncrementStep' addresses</description>
                </PropertyInt>
                
                <PropertyInt>
                    <name>vpiIncrement</name>
                    <default>1</default>
                    <min>0</min>
                    <max>255</max>
                    <description>Step size for VPI increment</description>
                </PropertyInt>
                
                <PropertyInt>
                    <name>vpiUniqueCount</name>
                    <default>1</default>
                    <min>1</min>
                    <max>256</max>
                    <description>Number of VPIs</description>
                </PropertyInt>
                
                <!-- VCI info -->
                
                <PropertyInt>
                    <name>vciFirstId</name>
                    <default>32</default>
                    <min>32</min>
                    <max>65535</max>
                    <description>First ATM VCI value to use</description>
                </PropertyInt>
                
                <PropertyInt>
                    <name>vciIncrementStep</name>
                    <default>1</default>
                    <min>0</min>
                    <max>65535</max>
                    <description>Increment VCI every 'vciIncrementStep' addresses</description>
                </PropertyInt>
                
                <PropertyInt>
                    <name>vciIncrement</name>
                    <default>1</default>
                    <min>0</min>
                    <max>65503</max>
                    <description>Step size for VCI increment</description>
                </PropertyInt>
                
                <PropertyInt>
                    <name>vciUniqueCount</name>
                    <default>4063</default>
                    <min>1</min>
                    <max>65504</max>
                    <description>Number of VCIs</description>
                </PropertyInt>
                
                <PropertyInt>
                    <name>incrementMode</name>
                    <description>May take the following values: 0 (VCI first), 1 (VPI first), 2 (Both)</description>
                    <default>2</default>
                    <choices>
                        <choice name=""VCI First"" value=""0"" />
                        <choice name=""VPI First"" value=""1"" />
                        <choice name=""Both"" value=""2"" />
                    </choices>
                </PropertyInt>
                
            </Node>    
        ";
        
        /// <summary>
        /// Schema associated with this class.
        /// </summary>
        new public static readonly SchemaNode ms_metaSchema;

        /// <summary>
        /// Methods supported by this specific plugin element only.
        /// </summary>
        protected static readonly Hashtable ms_Methods;
        
        /// <summary>
        /// EventNameChanging is a delegate for EvName Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventNameChanging;
        
        /// <summary>
        /// EventNameChanged is a delegate for EvName Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventNameChanged;
        
        /// <summary>
        /// EventVpiFirstIdChanging is a delegate for EvvpiFirstId Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiFirstIdChanging;
        
        /// <summary>
        /// EventVpiFirstIdChanged is a delegate for EvvpiFirstId Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiFirstIdChanged;
        
        /// <summary>
        /// EventVpiIncrementStepChanging is a delegate for EvvpiIncrementStep Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiIncrementStepChanging;
        
        /// <summary>
        /// EventVpiIncrementStepChanged is a delegate for EvvpiIncrementStep Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiIncrementStepChanged;
        
        /// <summary>
        /// EventVpiIncrementChanging is a delegate for EvvpiIncrement Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiIncrementChanging;
        
        /// <summary>
        /// EventVpiIncrementChanged is a delegate for EvvpiIncrement Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiIncrementChanged;
        
        /// <summary>
        /// EventVpiUniqueCountChanging is a delegate for EvvpiUniqueCount Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiUniqueCountChanging;
        
        /// <summary>
        /// EventVpiUniqueCountChanged is a delegate for EvvpiUniqueCount Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVpiUniqueCountChanged;
        
        /// <summary>
        /// EventVciFirstIdChanging is a delegate for EvvciFirstId Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciFirstIdChanging;
        
        /// <summary>
        /// EventVciFirstIdChanged is a delegate for EvvciFirstId Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciFirstIdChanged;
        
        /// <summary>
        /// EventVciIncrementStepChanging is a delegate for EvvciIncrementStep Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciIncrementStepChanging;
        
        /// <summary>
        /// EventVciIncrementStepChanged is a delegate for EvvciIncrementStep Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciIncrementStepChanged;
        
        /// <summary>
        /// EventVciIncrementChanging is a delegate for EvvciIncrement Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciIncrementChanging;
        
        /// <summary>
        /// EventVciIncrementChanged is a delegate for EvvciIncrement Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciIncrementChanged;
        
        /// <summary>
        /// EventVciUniqueCountChanging is a delegate for EvvciUniqueCount Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciUniqueCountChanging;
        
        /// <summary>
        /// EventVciUniqueCountChanged is a delegate for EvvciUniqueCount Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventVciUniqueCountChanged;
        
        /// <summary>
        /// EventIncrementModeChanging is a delegate for EvincrementMode Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventIncrementModeChanging;
        
        /// <summary>
        /// EventIncrementModeChanged is a delegate for EvincrementMode Property Value Change Event
        /// </summary>
        public event ValueChangeHandler EventIncrementModeChanged;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        static PvcRangeSkeleton()
        {
            // Builds this element's schema from kMetaSchema on top of the base XProtocolObject
            // schema, so the inherited properties stay valid alongside the PvcRange ones. It runs
            // once per type, before any instance constructor reads ms_metaSchema.
            ms_metaSchema = new SchemaNode( kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema );
            ms_Methods = null;
            // The table is cloned from the base table, not shared with it. Methods added here then
            // stay out of the base class's table and out of sibling element types.
            ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
            
        }

        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyString m_name = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vpiFirstId = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vpiIncrementStep = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vpiIncrement = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vpiUniqueCount = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vciFirstId = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vciIncrementStep = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vciIncrement = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_vciUniqueCount = null;
        
        /// <summary>
        /// class instance attribute
        /// </summary>
        protected PropertyInt m_incrementMode = null;
        

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PvcRangeSkeleton() : base()
        {
            // Each property's schema is looked up by the name used in kMetaSchema. A key that
            // doesn't match a schema name yields null from the SortedList, and the property gets
            // no schema.
            SortedList propertyMap = ms_metaSchema.GetPropertyMap();
            // These literal defaults repeat the <default> values in kMetaSchema, and also the
            // field initializers in PvcRange.ReservedRange. Change them together, or a new element
            // and its schema will disagree.
            m_name = new PropertyString("pvc-", (Schema) propertyMap["name"], this );
            m_vpiFirstId = new PropertyInt(0, (Schema) propertyMap["vpiFirstId"], this );
            m_vpiIncrementStep = new PropertyInt(1, (Schema) propertyMap["vpiIncrementStep"], this );
            m_vpiIncrement = new PropertyInt(1, (Schema) propertyMap["vpiIncrement"], this );
            m_vpiUniqueCount = new PropertyInt(1, (Schema) propertyMap["vpiUniqueCount"], this );
            m_vciFirstId = new PropertyInt(32, (Schema) propertyMap["vciFirstId"], this );
            m_vciIncrementStep = new PropertyInt(1, (Schema) propertyMap["vciIncrementStep"], this );
            m_vciIncrement = new PropertyInt(1, (Schema) propertyMap["vciIncrement"], this );
            // 4063 VCIs is the default count. It is below the schema maximum of 65504, which is
            // the number of IDs from the VCI floor of 32 up to 65535.
            m_vciUniqueCount = new PropertyInt(4063, (Schema) propertyMap["vciUniqueCount"], this );
            // The default increment mode is 2, listed as "Both" among the schema choices.
            m_incrementMode = new PropertyInt(2, (Schema) propertyMap["incrementMode"], this );
        }
        
        /// <summary>
        /// Destroys managed resources of this plugin element.
        /// All attributes and references will be released.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Unless explicitly stated otherwise, all methods can
        /// throw exceptions.
        /// </para>
        /// </remarks>
        public override void Dispose()
        {
            // The guard makes a second Dispose call do nothing. base.Dispose() runs first, and it
            // is expected to set m_disposed.
            if( !m_disposed )
            {
                base.Dispose();
                // Each property is disposed with no null check. This relies on the constructor
                // having created all ten of them.
                m_name.Dispose();
                m_vpiFirstId.Dispose();
                m_vpiIncrementStep.Dispose();
                m_vpiIncrement.Dispose();
                m_vpiUniqueCount.Dispose();
                m_vciFirstId.Dispose();
                m_vciIncrementStep.Dispose();
                m_vciIncrement.Dispose();
                m_vciUniqueCount.Dispose();
                m_incrementMode.Dispose();
            }
        }
        
        /// <summary>
        /// XSD meta-schema that describes all valid attributes and
        /// methods published by this plugin element. 
        /// </summary>
        override public SchemaNode schema { get { return ms_metaSchema; } }
        
        /// <summary>
        /// Get/Set value of name
        /// </summary>
        [SerializableProperty]
        public string name
        {
            get
            {
                return m_name.v;
            }        
            set
            {
                object oldValue = m_name.v;
                // Assigning the value the property already holds returns here, so no Changing or
                // Changed event fires.
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                // A Changing handler runs synchronously before the value is stored, so a handler
                // that throws stops the assignment. The DisableEvents flag on the current context
                // suppresses only this notification.
                if( EventNameChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventNameChanging( this, new ValueChangeEvent( 
                        m_name.Name, oldValue, value ) );
                }
                
                // The value is stored only after the Changing handlers have run. Changing handlers
                // therefore still see the old value in the property.
                m_name.v = value;
                
                if( EventNameChanged != null )
                {
                    // The Changed event is routed through the current context's ProcessEvent and
                    // is not invoked directly. This call does not check DisableEvents, which
                    // leaves that decision to ProcessEvent.
                    ExecContext.CurrentContext.ProcessEvent(
                        EventNameChanged, this, new ValueChangeEvent( 
                        m_name.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vpiFirstId
        /// </summary>
        [SerializableProperty]
        public long vpiFirstId
        {
            get
            {
                return m_vpiFirstId.v;
            }        
            set
            {
                object oldValue = m_vpiFirstId.v;
                // The stored value is boxed. object.Equals only matches when the stored value is
                // also a boxed long, so any other boxed type counts as a change.
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                // The event pattern matches the name setter: Changing runs first and can veto,
                // then the value is stored, then Changed goes through ProcessEvent. The other
                // numeric setters below follow the same order.
                if( EventVpiFirstIdChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVpiFirstIdChanging( this, new ValueChangeEvent( 
                        m_vpiFirstId.Name, oldValue, value ) );
                }
                
                // The setter itself does no range check. Any limit from the schema, here 0 to 255
                // for vpiFirstId, is left to the PropertyInt.
                m_vpiFirstId.v = value;
                
                if( EventVpiFirstIdChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVpiFirstIdChanged, this, new ValueChangeEvent( 
                        m_vpiFirstId.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vpiIncrementStep
        /// </summary>
        [SerializableProperty]
        public long vpiIncrementStep
        {
            get
            {
                return m_vpiIncrementStep.v;
            }        
            set
            {
                object oldValue = m_vpiIncrementStep.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventVpiIncrementStepChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVpiIncrementStepChanging( this, new ValueChangeEvent( 
                        m_vpiIncrementStep.Name, oldValue, value ) );
                }
                
                m_vpiIncrementStep.v = value;
                
                if( EventVpiIncrementStepChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVpiIncrementStepChanged, this, new ValueChangeEvent( 
                        m_vpiIncrementStep.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vpiIncrement
        /// </summary>
        [SerializableProperty]
        public long vpiIncrement
        {
            get
            {
                return m_vpiIncrement.v;
            }        
            set
            {
                object oldValue = m_vpiIncrement.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventVpiIncrementChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVpiIncrementChanging( this, new ValueChangeEvent( 
                        m_vpiIncrement.Name, oldValue, value ) );
                }
                
                m_vpiIncrement.v = value;
                
                if( EventVpiIncrementChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVpiIncrementChanged, this, new ValueChangeEvent( 
                        m_vpiIncrement.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vpiUniqueCount
        /// </summary>
        [SerializableProperty]
        public long vpiUniqueCount
        {
            get
            {
                return m_vpiUniqueCount.v;
            }        
            set
            {
                object oldValue = m_vpiUniqueCount.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventVpiUniqueCountChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVpiUniqueCountChanging( this, new ValueChangeEvent( 
                        m_vpiUniqueCount.Name, oldValue, value ) );
                }
                
                m_vpiUniqueCount.v = value;
                
                if( EventVpiUniqueCountChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVpiUniqueCountChanged, this, new ValueChangeEvent( 
                        m_vpiUniqueCount.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vciFirstId
        /// </summary>
        [SerializableProperty]
        public long vciFirstId
        {
            get
            {
                return m_vciFirstId.v;
            }        
            set
            {
                object oldValue = m_vciFirstId.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventVciFirstIdChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVciFirstIdChanging( this, new ValueChangeEvent( 
                        m_vciFirstId.Name, oldValue, value ) );
                }
                
                // The schema gives vciFirstId a minimum of 32. That matches the schema's VCI
                // ranges, where vciIncrement can be at most 65503 and vciUniqueCount at most
                // 65504.
                m_vciFirstId.v = value;
                
                if( EventVciFirstIdChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVciFirstIdChanged, this, new ValueChangeEvent( 
                        m_vciFirstId.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vciIncrementStep
        /// </summary>
        [SerializableProperty]
        public long vciIncrementStep
        {
            get
            {
                return m_vciIncrementStep.v;
            }        
            set
            {
                object oldValue = m_vciIncrementStep.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventVciIncrementStepChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVciIncrementStepChanging( this, new ValueChangeEvent( 
                        m_vciIncrementStep.Name, oldValue, value ) );
                }
                
                m_vciIncrementStep.v = value;
                
                if( EventVciIncrementStepChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVciIncrementStepChanged, this, new ValueChangeEvent( 
                        m_vciIncrementStep.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vciIncrement
        /// </summary>
        [SerializableProperty]
        public long vciIncrement
        {
            get
            {
                return m_vciIncrement.v;
            }        
            set
            {
                object oldValue = m_vciIncrement.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventVciIncrementChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVciIncrementChanging( this, new ValueChangeEvent( 
                        m_vciIncrement.Name, oldValue, value ) );
                }
                
                m_vciIncrement.v = value;
                
                if( EventVciIncrementChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVciIncrementChanged, this, new ValueChangeEvent( 
                        m_vciIncrement.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of vciUniqueCount
        /// </summary>
        [SerializableProperty]
        public long vciUniqueCount
        {
            get
            {
                return m_vciUniqueCount.v;
            }        
            set
            {
                object oldValue = m_vciUniqueCount.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventVciUniqueCountChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventVciUniqueCountChanging( this, new ValueChangeEvent( 
                        m_vciUniqueCount.Name, oldValue, value ) );
                }
                
                m_vciUniqueCount.v = value;
                
                if( EventVciUniqueCountChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventVciUniqueCountChanged, this, new ValueChangeEvent( 
                        m_vciUniqueCount.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Get/Set value of incrementMode
        /// </summary>
        [SerializableProperty]
        public long incrementMode
        {
            get
            {
                return m_incrementMode.v;
            }        
            set
            {
                object oldValue = m_incrementMode.v;
                if( object.Equals( oldValue, value ) )
                {
                    return;
                }
                
                if( EventIncrementModeChanging != null && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventIncrementModeChanging( this, new ValueChangeEvent( 
                        m_incrementMode.Name, oldValue, value ) );
                }
                
                // The value should be one of the schema choices: 0 for VCI First, 1 for VPI First,
                // 2 for Both.
                m_incrementMode.v = value;
                
                if( EventIncrementModeChanged != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(
                        EventIncrementModeChanged, this, new ValueChangeEvent( 
                        m_incrementMode.Name, oldValue, value ) );
                }
            } 
        }
        
        /// <summary>
        /// Obtain remote method reference (static version).
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method is used by the Valdelin <code>XRemoteMethodCallHandler</code>
        /// base class whenever an attempt is made to invoke a remote method by the client.
        /// If the target plugin specify such method, the implementation should return a delegate
        /// to it, given its textual description (the Unique Fingerprint) of method signature. Note that
        /// this textual description of the method signature is automatically generated by
        /// the Valdelin Tool-kit at run-time.
        /// </para>
        /// </remarks>
        /// <param name="i_fingerprint">
        /// Textual representation of the method signature.
        /// </param>    
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // An unknown fingerprint makes the Hashtable indexer return null, so the caller gets
            // null instead of an exception.
            return (XRemoteMethod) ms_Methods[ i_fingerprint ];
        }

        /// <summary>
        /// Obtain remote method reference (instance version).
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method is used by the Valdelin <code>XRemoteMethodCallHandler</code>
        /// base class whenever an attempt is made to invoke a remote method by the client.
        /// If the target plugin specify such method, the implementation should return a delegate
        /// to it, given its textual description (the Unique Fingerprint) of method signature. Note that
        /// this textual description of the method signature is automatically generated by
        /// the Valdelin Tool-kit at run-time.
        /// </para>
        /// </remarks>
        /// <param name="i_fingerprint">
        /// Textual representation of the method signature.
        /// </param>    
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            // The instance version reads the same static table, so every instance exposes the same
            // methods.
            return (XRemoteMethod) ms_Methods[ i_fingerprint ];
        }
        
        /// <summary>
        /// Check if a given event was fired by this PvcRange instance.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This default implementations should typically work for all classes except
        /// for the few cases where a worker thread is handling event notifications for
        /// all plugin instances for a given plugin class type.
        /// </para>
        /// </remarks>
        /// <param name="i_context">
        /// Event context to examine
        /// </param>
        public override bool EventMatcher( XmlRequestContext i_context )
        {
            // This override only defers to the base matcher.
            return base.EventMatcher( i_context );
        }

        /// <summary>
        /// Type information that is generated during plug-in assembly
        /// generation.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo 
        { 
            get 
            {
                //
                // Setup list of user-defined types along with their
                // version information. This will be used for consistency
                // checking when a client-server connection is established.
                //
                ArrayList userDefinedTypesVersioning = new ArrayList();  
                // The PvcRange type is registered as version 1. The client checks this version for
                // consistency when it connects.
                userDefinedTypesVersioning.Add( new PackageManager.UserDefinedTypeVersion("PvcRange", 1, false) ); 
                return new PackageManager.ClassInfo( 
                    XProtocolObjectSkeleton._classInfo,
                    typeof(PvcRange),                    
                    "PvcRange",
                    1,
                    false,
                    userDefinedTypesVersioning,
                    ""
                ); 
            }
        }
    }
}
