/*
 * Generated base for Vlan, whose schema has five properties: enabled, id, priority, stepSize and
 * incrementBy. Each property is held in a property object that the constructor creates with the
 * schema defaults. Every setter follows one path: skip if the value is unchanged, call the
 * Changing handlers synchronously so they can veto by throwing, store the value, then hand the
 * Changed handlers to the current ExecContext. The Vlan subclass hooks the id and priority
 * Changing events to range-check them, while VlanProxy hides these properties and forwards them.
 * Static setup merges the schema with XProtocolObject's and clones its method table.
 */
namespace valdelin.tscs
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using valdelin.scs;
    using valdelin.ct;
    
    
    public abstract class VlanSkeleton : valdelin.ct.XProtocolObject
    {
        
        /// <summary>
        /// The baseType attribute is empty here; the parent schema is supplied in the static
        /// constructor instead. The defaults listed here (false, 0, 0, 10, 1) are repeated as
        /// literals in the constructor, so the two places must be kept in step.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""Vlan"" baseType="""">
                <help>Represents the Vlan properties for an IP range</help>
                <PropertyBoolean>
            		<!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents enabled in the first vlan range</obsolete> -->
                    <name>enabled</name>
                    <default>false</default>
                    <description>Set true to enable Vlan, false otherwise</description>
                    <help>Set true to enable Vlan, false otherwise</help>
                </PropertyBoolean>
                <PropertyInt>
            		<!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents id in the first vlan range</obsolete> -->
                    <name>id</name>
                    <default>0</default>
                    <description>Vlan id</description>
                    <help>Vlan id</help>
                </PropertyInt>
                <PropertyInt>
            		<!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents priority in the first vlan range</obsolete> -->
                    <name>priority</name>
                    <default>0</default>
                    <description>Vlan priority</description>
                    <help>Vlan priority</help>
                </PropertyInt>
                <PropertyInt>
            		<!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents stepSize in the first vlan range</obsolete> -->
            		<name>stepSize</name>
            		<default>10</default>
            		<description>Step size for the Vlan ids</description>
            		<help>Step size for the Vlan ids</help>
                </PropertyInt>
                <PropertyInt>
            		<!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents incrementBy in the first vlan range</obsolete> -->
                    <name>incrementBy</name>
                    <default>1</default>
                    <description>Increment Vlan id after every step size</description>
                    <help>Increment Vlan id after every step size</help>
                </PropertyInt>
            </Node>
        ";
        
        /// <summary>
        /// Shared merged schema, returned by the schema property for every instance.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema;
        
        /// <summary>
        /// Method table keyed by fingerprint. It is a shallow clone of XProtocolObjectSkeleton's
        /// table, so additions here stay local to this class.
        /// </summary>
        protected static readonly Hashtable ms_Methods;
        
        /// <summary>
        /// Runs once per type. Both the schema merge and the table clone read
        /// XProtocolObjectSkeleton's static fields.
        /// </summary>
        static VlanSkeleton()
        {
            ms_metaSchema = new SchemaNode(kMetaSchema, valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;
            ms_Methods = ((System.Collections.Hashtable)(valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone()));
        }
        
        /// <summary>
        /// Each of these property fields wraps one schema entry, holds the stored value, and is
        /// disposed in Dispose.
        /// </summary>
        protected PropertyBool m_enabled = null;
        
        protected PropertyInt m_id = null;
        
        protected PropertyInt m_priority = null;
        
        protected PropertyInt m_stepSize = null;
        
        protected PropertyInt m_incrementBy = null;
        
        /// <summary>
        /// Initial values are written straight into the property objects, not through the public
        /// setters. As a result no Changing or Changed handler runs for them and Vlan's range
        /// checks are not applied, so id starts at 0.
        /// </summary>
        public VlanSkeleton()
        {
            System.Collections.SortedList l_propertyMap = ms_metaSchema.GetPropertyMap();
            this.m_enabled = new PropertyBool(false, ((Schema)(l_propertyMap["enabled"])), this);
            this.m_id = new PropertyInt(0L, ((Schema)(l_propertyMap["id"])), this);
            this.m_priority = new PropertyInt(0L, ((Schema)(l_propertyMap["priority"])), this);
            this.m_stepSize = new PropertyInt(10L, ((Schema)(l_propertyMap["stepSize"])), this);
            this.m_incrementBy = new PropertyInt(1L, ((Schema)(l_propertyMap["incrementBy"])), this);
        }
        
        /// <summary>
        /// Runs base.Dispose before disposing the five property objects. Nothing runs when
        /// m_disposed is already true.
        /// </summary>
        public override void Dispose()
        {
            if ((this.m_disposed == false))
            {
                base.Dispose();
                this.m_enabled.Dispose();
                this.m_id.Dispose();
                this.m_priority.Dispose();
                this.m_stepSize.Dispose();
                this.m_incrementBy.Dispose();
            }
        }
        
        /// <summary>
        /// Every instance describes itself with the same shared schema node.
        /// </summary>
        public override SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }

        /// <summary>
        /// Delegate behind EventEnabledChanging. It stays null until a handler is added, and the
        /// setter checks for that before invoking it.
        /// </summary>
        private ValueChangeHandler m_enabledChanging = null;
        
        public event ValueChangeHandler EventEnabledChanging
        {
    	    // Synchronized on an instance accessor locks the object itself, so every add and
    	    // remove on one Vlan shares a single lock. The setters read the delegate fields
    	    // without taking that lock.
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_enabledChanging += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_enabledChanging -= value;
            }
        }
        
        /// <summary>
        /// Handlers notified only after the new enabled value has been stored.
        /// </summary>
        private ValueChangeHandler m_enabledChanged = null;
        
        public event ValueChangeHandler EventEnabledChanged
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_enabledChanged += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_enabledChanged -= value;
            }
        }
        
        [SerializableProperty]
        public bool enabled
        {
            get
            {
                return this.m_enabled.v;
            }
            set
            {
                // The old value is boxed so Object.Equals compares values. Assigning the current
                // value returns here, and no event of either kind fires.
                object l_oldV = this.m_enabled.v;
                if (Object.Equals(l_oldV, value))
                {
                    return;
                }
                // Changing handlers run only when at least one exists and the current context has
                // events enabled. A handler that throws aborts the set before the value is stored.
                if ((this.m_enabledChanging != null) 
                            && (ExecContext.CurrentContext.DisableEvents == false))
                {
                    this.m_enabledChanging(this, new ValueChangeEvent(this.m_enabled.Name, l_oldV, value));
                }
                this.m_enabled.v = value;
                // Unlike the Changing call, this step is not gated on DisableEvents in this
                // setter; dispatch is left to ExecContext.ProcessEvent.
                if (this.m_enabledChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(this.m_enabledChanged, this, new ValueChangeEvent(this.m_enabled.Name, l_oldV, value));
                }
            }
        }

        /// <summary>
        /// Vlan's constructor adds its id range check to this delegate.
        /// </summary>
        private ValueChangeHandler m_idChanging = null;
        
        public event ValueChangeHandler EventIdChanging
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_idChanging += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_idChanging -= value;
            }
        }
        
        private ValueChangeHandler m_idChanged = null;
        
        public event ValueChangeHandler EventIdChanged
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_idChanged += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_idChanged -= value;
            }
        }
        
        /// <summary>
        /// Example with Vlan's handler: setting id from 0 to 5000 makes idChanging throw
        /// ValidationException, so m_id stays 0 and no Changed event fires. Setting 100 passes, and
        /// both events carry old value 0 and new value 100. If the current context has
        /// DisableEvents set to true, the check is skipped and 5000 would be stored.
        /// </summary>
        [SerializableProperty]
        public long id
        {
            get
            {
                return this.m_id.v;
            }
            set
            {
                object l_oldV = this.m_id.v;
                if (Object.Equals(l_oldV, value))
                {
                    return;
                }
                if ((this.m_idChanging != null) 
                            && (ExecContext.CurrentContext.DisableEvents == false))
                {
                    this.m_idChanging(this, new ValueChangeEvent(this.m_id.Name, l_oldV, value));
                }
                this.m_id.v = value;
                if (this.m_idChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(this.m_idChanged, this, new ValueChangeEvent(this.m_id.Name, l_oldV, value));
                }
            }
        }

        /// <summary>
        /// Vlan's constructor adds its priority range check to this delegate.
        /// </summary>
        private ValueChangeHandler m_priorityChanging = null;
        
        public event ValueChangeHandler EventPriorityChanging
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_priorityChanging += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_priorityChanging -= value;
            }
        }
        
        /// <summary>
        /// Handlers notified only after the new priority value has been stored.
        /// </summary>
        private ValueChangeHandler m_priorityChanged = null;
        
        public event ValueChangeHandler EventPriorityChanged
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_priorityChanged += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_priorityChanged -= value;
            }
        }
        
        /// <summary>
        /// Example: Vlan's handler accepts 0 through 7. Setting 3 stores it, while setting 8 throws
        /// before the store. Setting 3 again when the value is already 3 returns at the equality
        /// check without calling the handler.
        /// </summary>
        [SerializableProperty]
        public long priority
        {
            get
            {
                return this.m_priority.v;
            }
            set
            {
                object l_oldV = this.m_priority.v;
                if (Object.Equals(l_oldV, value))
                {
                    return;
                }
                if ((this.m_priorityChanging != null) 
                            && (ExecContext.CurrentContext.DisableEvents == false))
                {
                    this.m_priorityChanging(this, new ValueChangeEvent(this.m_priority.Name, l_oldV, value));
                }
                this.m_priority.v = value;
                if (this.m_priorityChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(this.m_priorityChanged, this, new ValueChangeEvent(this.m_priority.Name, l_oldV, value));
                }
            }
        }

        /// <summary>
        /// Vlan subscribes no check here, so the value is checked only by whatever handlers callers
        /// add.
        /// </summary>
        private ValueChangeHandler m_stepSizeChanging = null;
        
        public event ValueChangeHandler EventStepSizeChanging
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_stepSizeChanging += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_stepSizeChanging -= value;
            }
        }
        
        private ValueChangeHandler m_stepSizeChanged = null;
        
        public event ValueChangeHandler EventStepSizeChanged
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_stepSizeChanged += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_stepSizeChanged -= value;
            }
        }
        
        /// <summary>
        /// Same setter path as the other properties. Without an added handler, any long is stored,
        /// including 0 or a negative number.
        /// </summary>
        [SerializableProperty]
        public long stepSize
        {
            get
            {
                return this.m_stepSize.v;
            }
            set
            {
                object l_oldV = this.m_stepSize.v;
                if (Object.Equals(l_oldV, value))
                {
                    return;
                }
                if ((this.m_stepSizeChanging != null) 
                            && (ExecContext.CurrentContext.DisableEvents == false))
                {
                    this.m_stepSizeChanging(this, new ValueChangeEvent(this.m_stepSize.Name, l_oldV, value));
                }
                this.m_stepSize.v = value;
                if (this.m_stepSizeChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(this.m_stepSizeChanged, this, new ValueChangeEvent(this.m_stepSize.Name, l_oldV, value));
                }
            }
        }

        /// <summary>
        /// As with stepSize, Vlan subscribes no check to this delegate.
        /// </summary>
        private ValueChangeHandler m_incrementByChanging = null;
        
        public event ValueChangeHandler EventIncrementByChanging
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_incrementByChanging += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_incrementByChanging -= value;
            }
        }
        
        private ValueChangeHandler m_incrementByChanged = null;
        
        public event ValueChangeHandler EventIncrementByChanged
        {
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            add
	        {
                this.m_incrementByChanged += value;
            }
    	    [MethodImpl(MethodImplOptions.Synchronized)]
            remove
	        {
                this.m_incrementByChanged -= value;
            }
        }
        
        /// <summary>
        /// Same setter path as the other properties, and it is also unchecked unless a caller adds
        /// a Changing handler.
        /// </summary>
        [SerializableProperty]
        public long incrementBy
        {
            get
            {
                return this.m_incrementBy.v;
            }
            set
            {
                object l_oldV = this.m_incrementBy.v;
                if (Object.Equals(l_oldV, value))
                {
                    return;
                }
                if ((this.m_incrementByChanging != null) 
                            && (ExecContext.CurrentContext.DisableEvents == false))
                {
                    this.m_incrementByChanging(this, new ValueChangeEvent(this.m_incrementBy.Name, l_oldV, value));
                }
                this.m_incrementBy.v = value;
                if (this.m_incrementByChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(this.m_incrementByChanged, this, new ValueChangeEvent(this.m_incrementBy.Name, l_oldV, value));
                }
            }
        }

        /// <summary>
        /// Lookup that needs no instance. An unknown fingerprint yields null, because Hashtable
        /// returns null for a missing key.
        /// </summary>
        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return ((valdelin.ct.XRemoteMethod)(ms_Methods[i_fingerprint]));
        }
        
        /// <summary>
        /// Instance form that reads the same shared table as the static lookup.
        /// </summary>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return ((valdelin.ct.XRemoteMethod)(ms_Methods[i_fingerprint]));
        }
        
        /// <summary>
        /// Defers to the base with no Vlan-specific matching.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Builds a new ClassInfo on every read. Its parent is XProtocolObjectSkeleton's class
        /// info, and it registers the concrete Vlan type under the name Vlan at version 1.
        /// </summary>
        public static valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            get{
                System.Collections.ArrayList l_typeVers = new System.Collections.ArrayList();
                l_typeVers.Add(new PackageManager.UserDefinedTypeVersion("Vlan", 1, false));
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(Vlan), "Vlan", 1, false, l_typeVers, "");
            }
        }
    }
}
