/*
 * Defines the abstract base for the emulated-router plugin. It holds an embedded XML schema, which
 * the static constructor merges with the base plugin's schema at type load. Each instance gets a
 * typed list of IpV4V6Range entries, built in the constructor from that merged schema. The six
 * single-value properties are abstract and marked obsolete, and each stands for a field of the
 * first rangeList element, so the concrete subclass decides how they map onto the list.
 * Remote-method lookup uses a per-class table cloned from the base plugin's table, and _classInfo
 * supplies the class registration data.
 */
namespace valdelin.tscs
{
    using System;
    using System.Collections;
    using valdelin.scs;
    using valdelin.ct;

    /// <summary>
    /// Plugin to configure an emulated router
    /// </summary>
    /// <feature>
    /// <categories>
    ///     <category name="Ethernet" />
    /// </categories>
    /// </feature>
    public abstract class EmulatedRouterPluginSkeleton : valdelin.ct.StackElementPlugin
    {
        
        /// <summary>
        /// XML node definition for EmulatedRouterPlugin with StackElementPlugin as its base type.
        /// The constructor looks up rangeList by this exact property name, so the two must stay in
        /// step. The obsolete scalar properties here mirror the abstract C# properties below.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node  nodeType=""EmulatedRouterPlugin"" baseType=""StackElementPlugin"">
                <description>Plugin to configure an emulated router</description>
                <help>EmulatedRouterPlugin plugin configures a single connected interface on the Port CPU 
                routing traffic from all the unconnected interfaces available on the port CPU, 
                emulating the function of a router.
                </help>    
                
                <PropertyString>
            		<obsolete>IpV4V6Range list must be used instead. Represents ipType of the first element in IpV4V6Range list</obsolete>
                    <name>ipType</name>
                    <default>IPv4</default>
                    <description>IP Type of the router</description>
                    <choices>
                        <choice value=""IPv4"" name=""IPv4"" />
                        <choice value=""IPv6"" name=""IPv6"" />
                    </choices>
                </PropertyString>
            
                <PropertyString>
            		<obsolete>IpV4V6Range list must be used instead. Represents ipAddress of the first element in IpV4V6Range list</obsolete>
                    <name>ipAddress</name>        
                    <default>10.10.10.2</default>
                    <description>IP address of the router or the connected interface.</description>
                </PropertyString>
            
                <PropertyString>
            		<obsolete>IpV4V6Range list must be used instead. Represents incrementBy of the first element in IpV4V6Range list</obsolete>
                    <name>incrementBy</name>
                    <default>0.0.0.1</default>
                    <description>Increment to determine the IP address of the router when the port group has more than one port.</description>
                </PropertyString>
                
                <PropertyString>
            		<obsolete>IpV4V6Range list must be used instead. Represents gatewayAddress of the first element in IpV4V6Range list</obsolete>
                    <name>gatewayAddress</name>
                    <default>10.10.10.1</default>
                    <description>Gateway address of the router</description>
                </PropertyString>
                
                <PropertyInt>
            		<obsolete>IpV4V6Range list must be used instead. Represents prefix of the first element in IpV4V6Range list</obsolete>
                    <name>prefix</name>
                    <default>24</default>
                    <description>The subnet mask of the router.</description>
                </PropertyInt>
                
                <PropertyNode nodeType=""Vlan"">
            		<obsolete>IpV4V6Range list must be used instead. Represents vlan of the first element in IpV4V6Range list</obsolete>
                    <name>vlan</name>
                    <help>Vlan information for the emulated router.</help>
                </PropertyNode>    
                
                <PropertyNodeList nodeType=""IpV4V6Range"" type=""sync"">
                    <name>rangeList</name>
                    <help>List of IpV4V6Range. See IpV4V6Range for more details.</help>
                </PropertyNodeList>
               
            </Node>
        ";
        
        /// <summary>
        /// Merged schema, built once in the static constructor and returned by the schema property
        /// for every instance.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema;
        
        /// <summary>
        /// Method table keyed by fingerprint. It is a clone of the base plugin's table, so entries
        /// added for this class stay out of StackElementPluginSkeleton's table. Hashtable.Clone is
        /// shallow, so the XRemoteMethod objects themselves are shared.
        /// </summary>
        protected static readonly Hashtable ms_Methods;
        
        /// <summary>
        /// Runs once per type. The schema merge and the method-table clone both read the base
        /// skeleton's static fields.
        /// </summary>
        static EmulatedRouterPluginSkeleton()
        {
            ms_metaSchema = new SchemaNode(kMetaSchema, valdelin.ct.StackElementPluginSkeleton.ms_metaSchema);
            ms_Methods = null;
            ms_Methods = ((System.Collections.Hashtable)(valdelin.ct.StackElementPluginSkeleton.ms_Methods.Clone()));
        }
        
        /// <summary>
        /// Backing list for rangeList, created per instance in the constructor and disposed
        /// together with the plugin.
        /// </summary>
        protected MAIIpV4V6RangeList m_rangeList = null;
        
        /// <summary>
        /// Binds a fresh list to the schema entry named rangeList and makes this plugin its parent,
        /// so instances never share range lists.
        /// </summary>
        public EmulatedRouterPluginSkeleton()
        {
            System.Collections.SortedList l_propertyMap = ms_metaSchema.GetPropertyMap();
            this.m_rangeList = new MAIIpV4V6RangeList(((Schema)(l_propertyMap["rangeList"])), this);
        }
        
        /// <summary>
        /// Disposes the base state first and the range list second. Nothing runs when m_disposed is
        /// already true.
        /// </summary>
        public override void Dispose()
        {
            if ((this.m_disposed == false))
            {
                base.Dispose();
                this.m_rangeList.Dispose();
            }
        }
        
        /// <summary>
        /// Always returns the shared merged schema, never a per-instance copy.
        /// </summary>
        public override SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }
        
		/// <summary>
		/// With the error flag set to false, code that uses these members compiles with a warning
		/// rather than an error. The accessors are left for the concrete class to implement.
		/// </summary>
		[System.ObsoleteAttribute("IpV4V6Range list must be used instead. Represents ipType of the first element in IpV4V6Range list", false)]
        [SerializableProperty]
        public abstract string ipType
        {
            get;
            set;
        }

		[System.ObsoleteAttribute("IpV4V6Range list must be used instead. Represents ipAddress of the first element in IpV4V6Range list", false)]
        [SerializableProperty]
        public abstract string ipAddress
        {
            get;
            set;
        }

		[System.ObsoleteAttribute("IpV4V6Range list must be used instead. Represents incrementBy of the first element in IpV4V6Range list", false)]
        [SerializableProperty]
        public abstract string incrementBy
        {
            get;
            set;
        }

		[System.ObsoleteAttribute("IpV4V6Range list must be used instead. Represents gatewayAddress of the first element in IpV4V6Range list", false)]
        [SerializableProperty]
        public abstract string gatewayAddress
        {
            get;
            set;
        }

		[System.ObsoleteAttribute("IpV4V6Range list must be used instead. Represents prefix of the first element in IpV4V6Range list", false)]
        [SerializableProperty]
        public abstract long prefix
        {
            get;
            set;
        }

		/// <summary>
		/// Has only a getter, so callers change fields on the returned Vlan instead of replacing
		/// the object.
		/// </summary>
		[System.ObsoleteAttribute("IpV4V6Range list must be used instead. Represents vlan of the first element in IpV4V6Range list", false)]
        [SerializableProperty]
        public abstract Vlan vlan
        {
            get;
        }
        
        /// <summary>
        /// Returns the same list instance for the plugin's whole lifetime. With no setter, entries
        /// can only be changed through the list's own methods.
        /// </summary>
        [SerializableProperty]
        public MAIIpV4V6RangeList rangeList
        {
            get
            {
                return m_rangeList;
            }
        }

        /// <summary>
        /// Manage a list <see cref="IpV4V6RangeSkeleton"/> properties.
        /// </summary>
        public class MAIIpV4V6RangeList : valdelin.ct.PropertyObjectList
        {            
            /// <summary>
            /// Passes IpV4V6Range as the element type, which binds the base list to that node type.
            /// </summary>
            public MAIIpV4V6RangeList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, typeof(IpV4V6Range), false, i_parent)
            {
            }
            
    	    /// <summary>
    	    /// Typed view over the base indexer. The cast throws InvalidCastException if a slot
    	    /// holds anything other than an IpV4V6Range.
    	    /// </summary>
    	    public IpV4V6Range this[int i_index]
    	    {
    		    get
    		    {
    			   return (IpV4V6Range)base[i_index];
    		    }
    		    set
    		    {
    			   base[i_index] = value;
    		    }
    	    }
    	    
    	    public void Insert(int i_index, IpV4V6Range i_value)
    	    {
    		    base.Insert(i_index, i_value);
    	    }
    	    
            /// <summary>
            /// Returns the index that the base list reports for the new entry.
            /// </summary>
            public int Add(IpV4V6Range i_value)
            {
                return base.Add(i_value);
            }

            public bool Contains(IpV4V6Range i_value)
            {
                return base.Contains(i_value);
            }
            
            public int IndexOf(IpV4V6Range i_value)
            {
                return base.IndexOf(i_value);
            }
            
            public void Remove(IpV4V6Range i_value)
            {
                base.Remove(i_value);
            }
        }
        
        /// <summary>
        /// Lookup that needs no instance. An unknown fingerprint yields null, because Hashtable
        /// returns null for a missing key and the cast passes null through.
        /// </summary>
        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return ((valdelin.ct.XRemoteMethod)(ms_Methods[i_fingerprint]));
        }
        
        /// <summary>
        /// Reads the same table as the static lookup, so callers holding a base-class reference see
        /// this class's methods.
        /// </summary>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return ((valdelin.ct.XRemoteMethod)(ms_Methods[i_fingerprint]));
        }
        
        /// <summary>
        /// Adds no matching of its own and defers entirely to the base.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Builds a new ClassInfo on every read. It chains to the base plugin's class info and
        /// records the concrete EmulatedRouterPlugin type under that name at type version 1.
        /// </summary>
        public static valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            get{
                System.Collections.ArrayList l_typeVers = new System.Collections.ArrayList();
                l_typeVers.Add(new PackageManager.UserDefinedTypeVersion("EmulatedRouterPlugin", 1, false));
                return new PackageManager.ClassInfo(StackElementPluginSkeleton._classInfo, typeof(EmulatedRouterPlugin), "EmulatedRouterPlugin", 1, false, l_typeVers, "");
            }
        }
    }
}
