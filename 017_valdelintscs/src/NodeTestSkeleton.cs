/*
 * Defines the generated base class for NodeTest objects: an XML meta schema for twelve properties,
 * a backing Property object for each of them, typed accessors that raise change events, and the
 * remote-method and class-info hooks. The static constructor parses kMetaSchema once against the
 * parent's schema and copies the parent's remote-method table. The instance constructor then looks
 * up each property's Schema by name in the parsed map, so the names in the XML and in the
 * constructor must match. Scalar and node setters follow one pattern: return early if the value is
 * unchanged, raise Changing, store the value, then pass Changed to the current ExecContext. List
 * properties are get-only containers without events, and Dispose releases every backing property
 * after the base class.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    ///
    /// Skeleton implementation of target object NodeTest
    ///
    public abstract class NodeTestSkeleton 
        : XProtocolObject
    {
        #region Meta schema

        /// <summary>
        /// Declares each property's name, type, default and limits. For example, intVar is 0 to 900
        /// with default 5, doubleVar is 5.9 to 700.9, stringVar is 1 to 20 characters, and each
        /// list holds 0 to 5 entries. The NoLimits variants leave out min and max. The defaults
        /// here are repeated as literals in the constructor, so a change to one must be made in
        /// both places.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""NodeTest"" baseType="""">
                <help>
                    NodeTest is one of the unit test classes. It is used for testing
                    CORBA access to TestServer.
                </help>
                <PropertyInt>
                    <name>intVar</name>
                    <min>0</min>
                    <max>900</max>
                    <default>5</default>
                    <description>this is a test int</description>
                    <help>this is a lengthier help text</help>
                </PropertyInt>
                <PropertyInt>
            	<name>intVarNoLimits</name>
                    <default>5</default>
                    <description>this is a test int</description>
                    <help>this is a lengthier help text</help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>booleanVar</name>
                    <default>0</default>
                    <description>this is a test boolean</description>
                    <help>this is a lengthier help text</help>
                </PropertyBoolean>
                <PropertyDouble>
                    <name>doubleVar</name>
                    <min>5.9</min>
                    <max>700.9</max>
                    <default>300.5</default>
                    <description>this is a test double</description>
                    <help>this is a lengthier double help text</help>
                </PropertyDouble>
                <PropertyDouble>
            	<name>doubleVarNoLimits</name>
                    <default>300.5</default>
                    <description>this is a test double</description>
                    <help>this is a lengthier double help text</help>
                </PropertyDouble>
                <PropertyString>
                    <name>stringVar</name>
                    <minLength>1</minLength>
                    <maxLength>20</maxLength>
                    <default>default string</default>
                    <description>this is a test string</description>
                    <help>this is a lengthier help text</help>
                </PropertyString>
                <PropertyIntList>
                    <name>intListVar</name>
                    <min>0</min>
                    <max>900</max>
            	<minListLength>0</minListLength>
            	<maxListLength>5</maxListLength>
                    <default>5</default>
                    <description>this is a test int</description>
                    <help>this is a lengthier help text</help>
                </PropertyIntList>
                <PropertyDoubleList>
                    <name>doubleListVar</name>
                    <min>5.9</min>
                    <max>700.9</max>
            	<minListLength>0</minListLength>
            	<maxListLength>5</maxListLength>
                    <default>300.5</default>
                    <description>this is a test double</description>
                    <help>this is a lengthier double help text</help>
                </PropertyDoubleList>
                <PropertyStringList>
                    <name>stringListVar</name>
                    <minLength>1</minLength>
                    <maxLength>20</maxLength>
            	<minListLength>0</minListLength>
            	<maxListLength>5</maxListLength>
                    <default>default string</default>
                    <description>this is a test string</description>
                    <help>this is a lengthier help text</help>
                </PropertyStringList>
                <PropertyNode nodeType=""NodeTestB"">
                    <name>subNode</name>
                    <help>A member object</help>
                </PropertyNode>
                <PropertyNodeList nodeType=""NodeTestB"">
                    <name>subNodeList</name>
            	<minListLength>0</minListLength>
            	<maxListLength>5</maxListLength>
                    <help>A list of child objects</help>
                </PropertyNodeList>
                <PropertyNode nodeType=""NodeTestA"" polymorphic=""1"">
                    <name>subNodePolymorphic</name>
                    <help>A polymorphic member object</help>
                </PropertyNode>
            </Node>
        ";

        #endregion

		/// <summary>
		/// The parsed schema is shared by every NodeTest instance. The constructor reads its
		/// property map, and the schema property returns it.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema;
		/// <summary>
		/// Maps a method fingerprint to its XRemoteMethod. It is static and shared by all
		/// instances, and both GetRemoteMethod variants read it.
		/// </summary>
		protected static readonly Hashtable ms_Methods;

        /// <summary>
        /// The runtime runs this once, before the first instance is created or a static member is
        /// used. That ordering guarantees the constructor's GetPropertyMap call sees a built
        /// schema.
        /// </summary>
        static NodeTestSkeleton()
        {
            // Passing XProtocolObjectSkeleton's schema as the parent ties this node's description
            // to its base type, the same way NodeTestBSkeleton passes NodeTestASkeleton's schema.
            // Reading that field runs the parent's static initialisation first.
            ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

            // initialize methods table
            ms_Methods = null;
            // Hashtable.Clone makes a shallow copy. Entries added to this class's table later
            // therefore don't appear in the parent's table, but the XRemoteMethod objects
            // themselves are shared.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        ///
        /// Constructor
        ///
        public NodeTestSkeleton()
        {
            // The non-generic SortedList indexer returns null for a missing key. A property name
            // that doesn't appear in kMetaSchema therefore reaches its Property constructor as a
            // null Schema instead of throwing here.
            SortedList propertyMap = ms_metaSchema.GetPropertyMap();

            // Each backing property gets its initial value, the Schema looked up by the same name,
            // and this object as owner. The literal 5 must match the <default> in kMetaSchema.
            m_intVar = 
                new PropertyInt(
                    5, 
                    (Schema)propertyMap["intVar"],
                    this);

            // Same default of 5 as intVar, but its schema entry has no min or max.
            m_intVarNoLimits = 
                new PropertyInt(
                    5, 
                    (Schema)propertyMap["intVarNoLimits"],
                    this);

            // The boolean default is passed as the integer 0, matching <default>0</default> in the
            // schema.
            m_booleanVar = 
                new PropertyBool(
                    0, 
                    (Schema)propertyMap["booleanVar"],
                    this);

            // 300.5 mirrors the schema default and lies inside doubleVar's declared range of 5.9
            // to 700.9.
            m_doubleVar = 
                new PropertyDouble(
                    300.5, 
                    (Schema)propertyMap["doubleVar"],
                    this);

            // Same default as doubleVar; its schema entry declares no bounds.
            m_doubleVarNoLimits = 
                new PropertyDouble(
                    300.5, 
                    (Schema)propertyMap["doubleVarNoLimits"],
                    this);

            // The default "default string" is 14 characters, inside the 1 to 20 length declared
            // for stringVar.
            m_stringVar = 
                new PropertyString(
                    "default string", 
                    (Schema)propertyMap["stringVar"],
                    this);

            // List properties take no initial value argument, unlike the scalar properties above.
            m_intListVar = 
                new PropertyIntList(
                    (Schema)propertyMap["intListVar"],
                    this);

            m_doubleListVar = 
                new PropertyDoubleList(
                    (Schema)propertyMap["doubleListVar"],
                    this);

            m_stringListVar = 
                new PropertyStringList(
                    (Schema)propertyMap["stringListVar"],
                    this);

            // A NodeTestB is constructed eagerly, so every NodeTest starts with a non-null
            // subNode. Building a NodeTest therefore also runs NodeTestB's whole constructor
            // chain.
            m_subNode =
                new PropertyObject(
                    (Schema)propertyMap["subNode"],
                    new NodeTestB(),
                    this);

            // The typed list wrapper below fixes its element type to NodeTestB.
            m_subNodeList = 
                new MAINodeTestBList(
                    (Schema)propertyMap["subNodeList"], 
                    this);

            // This one receives the type NodeTestA instead of an instance, so unlike subNode no
            // child object is created here. The schema marks it polymorphic="1".
            m_subNodePolymorphic =
                new PropertyObject(
                    (Schema)propertyMap["subNodePolymorphic"],
                    typeof(NodeTestA),
                    this);
        }

        ///
        /// Destructor
        ///
        public override void Dispose()
        {
            // When m_disposed is already set, the whole body is skipped, including the base call.
            if (!m_disposed)
            {
                // The base class is disposed before the members declared here.
                base.Dispose();
                
                // Every backing property created in the constructor is disposed, in declaration
                // order. A property added to the class needs a matching line here.
                m_intVar.Dispose();
                m_intVarNoLimits.Dispose();
                m_booleanVar.Dispose();
                m_doubleVar.Dispose();
                m_doubleVarNoLimits.Dispose();
                m_stringVar.Dispose();
                m_intListVar.Dispose();
                m_doubleListVar.Dispose();
                m_stringListVar.Dispose();
                m_subNode.Dispose();
                m_subNodeList.Dispose();
                m_subNodePolymorphic.Dispose();
            }
        }

        #region Properties

        /// <summary>
        /// Returns this class's static schema, not the parent's, so code holding an XProtocolObject
        /// reference still sees NodeTest's property list.
        /// </summary>
        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        }

        #endregion

        #region Serializable datamembers

        /// <summary>
        /// The long wrapper reads and writes m_intVar.v directly. This class does no range check
        /// itself.
        /// </summary>
        [SerializablePropertyAttribute]
        public long intVar
        {
            get { return m_intVar.v; }
            // Both pOld and value are boxed longs, so object.Equals compares their values.
            // Assigning 5 when intVar already holds 5 returns at once and raises no events.
            set
            { 
				// check for event registration
				object pOld = m_intVar.v;
				// The early return also keeps Changed from firing for a no-op assignment.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// Changing is invoked directly and synchronously before the store, and only while
				// the current context has events enabled. Changed, below, goes through
				// ProcessEvent whether or not DisableEvents is set.
				if (EventIntVarChanging != null && !(ExecContext.CurrentContext.DisableEvents ))
				{
					// execute event handler
					EventIntVarChanging(this, new ValueChangeEvent(m_intVar.Name, pOld, value));
				}

				// set new value
                m_intVar.v = value;

				// check for event registration
				if (EventIntVarChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventIntVarChanged, this, new ValueChangeEvent(m_intVar.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Set by the constructor and released by Dispose.
        /// </summary>
        protected PropertyInt m_intVar = null;

        /// <summary>
        /// Same setter pattern as intVar, but with its own pair of events.
        /// </summary>
        [SerializablePropertyAttribute]
        public long intVarNoLimits
        {
            get { return m_intVarNoLimits.v; }
            // Same sequence: compare, raise Changing if events are enabled, store, then pass
            // Changed to ProcessEvent.
            set
            { 
				// check for event registration
				object pOld = m_intVarNoLimits.v;
				// Boxed longs are compared by value, so an equal assignment is a no-op.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// Only the Changing event depends on ExecContext.CurrentContext.DisableEvents.
				if (EventIntVarNoLimitsChanging != null && !(ExecContext.CurrentContext.DisableEvents ))
				{
					// execute event handler
					EventIntVarNoLimitsChanging(this, new ValueChangeEvent(m_intVarNoLimits.Name, pOld, value));
				}

				// set new value
                m_intVarNoLimits.v = value;

				// check for event registration
				if (EventIntVarNoLimitsChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventIntVarNoLimitsChanged, this, new ValueChangeEvent(m_intVarNoLimits.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Backing store for intVarNoLimits.
        /// </summary>
        protected PropertyInt m_intVarNoLimits = null;

        /// <summary>
        /// Exposes the PropertyBool's value as a C# bool.
        /// </summary>
        [SerializablePropertyAttribute]
        public bool booleanVar
        {
            get { return m_booleanVar.v; }
            // Same compare, notify, store and notify sequence as the numeric setters.
            set
            { 
				// check for event registration
				object pOld = m_booleanVar.v;
				// Both sides are boxed bools, so an unchanged true or false returns early.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// Changing runs before m_booleanVar.v is updated, so its handlers still read the
				// old value through the property.
				if (EventBooleanVarChanging != null && !(ExecContext.CurrentContext.DisableEvents ))
				{
					// execute event handler
					EventBooleanVarChanging(this, new ValueChangeEvent(m_booleanVar.Name, pOld, value));
				}

				// set new value
                m_booleanVar.v = value;

				// check for event registration
				if (EventBooleanVarChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventBooleanVarChanged, this, new ValueChangeEvent(m_booleanVar.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Backing store for booleanVar.
        /// </summary>
        protected PropertyBool m_booleanVar = null;

        /// <summary>
        /// Reads and writes go through m_doubleVar.v. This class adds no bounds check of its own.
        /// </summary>
        [SerializablePropertyAttribute]
        public double doubleVar
        {
            get { return m_doubleVar.v; }
            // Setter in the shared pattern.
            set
            { 
				// check for event registration
				object pOld = m_doubleVar.v;
				// Boxed doubles are compared with Double.Equals. Two NaN values count as equal, so
				// assigning NaN over NaN returns early.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// The Changing handler receives the property's Name along with the old and new
				// values.
				if (EventDoubleVarChanging != null && !(ExecContext.CurrentContext.DisableEvents ))
				{
					// execute event handler
					EventDoubleVarChanging(this, new ValueChangeEvent(m_doubleVar.Name, pOld, value));
				}

				// set new value
                m_doubleVar.v = value;

				// check for event registration
				if (EventDoubleVarChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventDoubleVarChanged, this, new ValueChangeEvent(m_doubleVar.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Backing store for doubleVar.
        /// </summary>
        protected PropertyDouble m_doubleVar = null;

        /// <summary>
        /// Same accessor as doubleVar for the unbounded double.
        /// </summary>
        [SerializablePropertyAttribute]
        public double doubleVarNoLimits
        {
            get { return m_doubleVarNoLimits.v; }
            // Setter in the shared pattern.
            set
            { 
				// check for event registration
				object pOld = m_doubleVarNoLimits.v;
				// Equal values, including NaN over NaN, skip both events.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// Changing is suppressed when DisableEvents is set; Changed is not.
				if (EventDoubleVarNoLimitsChanging != null && !(ExecContext.CurrentContext.DisableEvents ))
				{
					// execute event handler
					EventDoubleVarNoLimitsChanging(this, new ValueChangeEvent(m_doubleVarNoLimits.Name, pOld, value));
				}

				// set new value
                m_doubleVarNoLimits.v = value;

				// check for event registration
				if (EventDoubleVarNoLimitsChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventDoubleVarNoLimitsChanged, this, new ValueChangeEvent(m_doubleVarNoLimits.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Backing store for doubleVarNoLimits.
        /// </summary>
        protected PropertyDouble m_doubleVarNoLimits = null;

        /// <summary>
        /// String-valued property backed by m_stringVar.
        /// </summary>
        [SerializablePropertyAttribute]
        public string stringVar
        {
            get { return m_stringVar.v; }
            // Setter in the shared pattern.
            set
            { 
				// check for event registration
				object pOld = m_stringVar.v;
				// object.Equals compares strings by content and treats two nulls as equal.
				// Assigning an identical string therefore raises nothing.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// Handlers see pOld and the proposed value before the store happens.
				if (EventStringVarChanging != null && !(ExecContext.CurrentContext.DisableEvents ))
				{
					// execute event handler
					EventStringVarChanging(this, new ValueChangeEvent(m_stringVar.Name, pOld, value));
				}

				// set new value
                m_stringVar.v = value;

				// check for event registration
				if (EventStringVarChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventStringVarChanged, this, new ValueChangeEvent(m_stringVar.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Backing store for stringVar.
        /// </summary>
        protected PropertyString m_stringVar = null;

        /// <summary>
        /// Get-only: callers change the list's contents but can't replace the list object. This
        /// class declares no change events for list properties.
        /// </summary>
        [SerializablePropertyAttribute]
        public PropertyIntList intListVar
        {
            // Returns the live list object, not a copy.
            get { return m_intListVar; }
        }
        /// <summary>
        /// Backing store for intListVar.
        /// </summary>
        protected PropertyIntList m_intListVar = null;

        /// <summary>
        /// Get-only list property, like intListVar.
        /// </summary>
        [SerializablePropertyAttribute]
        public PropertyDoubleList doubleListVar
        {
            // Returns the live list object.
            get { return m_doubleListVar; }
        }
        /// <summary>
        /// Backing store for doubleListVar.
        /// </summary>
        protected PropertyDoubleList m_doubleListVar = null;

        /// <summary>
        /// Get-only list property, like intListVar.
        /// </summary>
        [SerializablePropertyAttribute]
        public PropertyStringList stringListVar
        {
            // Returns the live list object.
            get { return m_stringListVar; }
        }
        /// <summary>
        /// Backing store for stringListVar.
        /// </summary>
        protected PropertyStringList m_stringListVar = null;

        /// <summary>
        /// Node-valued property. The stored value is a ServerObjectBase and is cast to NodeTestB on
        /// read.
        /// </summary>
        [SerializablePropertyAttribute]
        public NodeTestB subNode
        {
            // The cast throws if the stored object is not a NodeTestB. A null value passes the
            // cast.
            get { return (NodeTestB)m_subNode.Value; }
            // Same sequence as the scalar setters, with one difference: the Changing check here
            // doesn't consult DisableEvents.
            set
            { 
				// check for event registration
				ServerObjectBase pOld = m_subNode.Value;
				// object.Equals is true when both values are null or the same reference; otherwise
				// the stored node's Equals decides.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// Raised whenever a handler is attached. The event name is the literal "subNode"
				// rather than m_subNode.Name.
				if (EventSubNodeChanging != null)
				{
					// execute event handler
					EventSubNodeChanging(this, new ValueChangeEvent("subNode", pOld, value));
				}

				// set new value
                m_subNode.Value = value;

				// check for event registration
				if (EventSubNodeChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventSubNodeChanged, this, new ValueChangeEvent(m_subNode.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Backing store for subNode, created with a NodeTestB in the constructor.
        /// </summary>
        protected PropertyObject m_subNode = null;

        /// <summary>
        /// Get-only property returning the typed list wrapper.
        /// </summary>
        [SerializablePropertyAttribute]
        public MAINodeTestBList subNodeList
        {
            // Returns the live list object.
            get { return m_subNodeList; }
        }
        /// <summary>
        /// Typed wrapper over PropertyObjectList. The members marked new hide the base members only
        /// when called through a MAINodeTestBList reference; calls through a PropertyObjectList
        /// reference use the base members.
        /// </summary>
        public class MAINodeTestBList : PropertyObjectList
        {
            /// <summary>
            /// Typed indexer for NodeTestB elements.
            /// </summary>
            public new NodeTestB this[int i_index]
            {
                // Reads through the base indexer.
                get
                {
                    // Throws InvalidCastException if an element added through the base type is not
                    // a NodeTestB.
                    return (NodeTestB)base[i_index];
                }
                // Writes through the base indexer.
                set
                {
                    // The value goes to the base indexer unchanged.
                    base[i_index] = value;
                }
            }

            /// <summary>
            /// Overload that accepts only NodeTestB and forwards to the base Insert.
            /// </summary>
            public void Insert(int i_index, NodeTestB i_value)
            {
                // Delegates to the base list.
                base.Insert(i_index, i_value);
            }

            /// <summary>
            /// Typed Add that returns the base's result.
            /// </summary>
            public int Add(NodeTestB i_value)
            {
                // Delegates to the base list.
                return base.Add(i_value);
            }

            /// <summary>
            /// Typed forwarders for Contains, IndexOf and Remove; each passes its argument to the
            /// base.
            /// </summary>
            public new bool Contains(NodeTestB i_value)
            {
                // Delegates to the base list.
                return base.Contains(i_value);
            }

            /// <summary>
            /// Forwards to the base IndexOf.
            /// </summary>
            public new int IndexOf(NodeTestB i_value)
            {
                // Delegates to the base list.
                return base.IndexOf(i_value);
            }

            /// <summary>
            /// Forwards to the base Remove.
            /// </summary>
            public new void Remove(NodeTestB i_value)
            {
                // Delegates to the base list.
                base.Remove(i_value);
            }

            /// <summary>
            /// Fixes the element type as typeof(NodeTestB) and passes false and the owning node on
            /// to the base constructor.
            /// </summary>
            public MAINodeTestBList(Schema i_schema, ServerObjectBase i_parent) :
                base(i_schema, typeof(NodeTestB), false, i_parent)
            {
            }
        }
        /// <summary>
        /// Backing store for subNodeList.
        /// </summary>
        protected MAINodeTestBList m_subNodeList = null;

        /// <summary>
        /// Declared as NodeTestA; through polymorphic="1" the schema allows a node of a derived
        /// type.
        /// </summary>
        [SerializablePropertyAttribute]
        public NodeTestA subNodePolymorphic
        {
            // Reads return the stored node cast to NodeTestA.
            get { return (NodeTestA)m_subNodePolymorphic.Value; }
            // Setter with the same structure as subNode.
            set
            { 
				// check for event registration
				ServerObjectBase pOld = m_subNodePolymorphic.Value;
				// Equal values, including two nulls, skip both events.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// As with subNode, Changing is raised without checking DisableEvents.
				if (EventSubNodePolymorphicChanging != null)
				{
					// execute event handler
					EventSubNodePolymorphicChanging(this, new ValueChangeEvent("subNodePolymorphic", pOld, value));
				}

				// set new value
                m_subNodePolymorphic.Value = value;

				// check for event registration
				if (EventSubNodePolymorphicChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventSubNodePolymorphicChanged, this, new ValueChangeEvent(m_subNodePolymorphic.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Backing store for subNodePolymorphic, created with the type NodeTestA in the
        /// constructor.
        /// </summary>
        protected PropertyObject m_subNodePolymorphic = null;

        #endregion

        #region Additional methods

        ///
		/// Returns the remote method object to a given fingerprint. The remote method object
		/// unmarshalls the request parameters, calls the implementing method and marshalls
		/// the method result. Finally it returns control to GenericInvoker.
		///
		/// <param name="i_fingerprint">The method fingerprint.</param>
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			// Hashtable returns null for an unknown fingerprint, so callers get null rather than
			// an exception.
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}
		
		///
		/// Returns the remote method object to a given fingerprint. The remote method object
		/// unmarshalls the request parameters, calls the implementing method and marshalls
		/// the method result. Finally it returns control to GenericInvoker.
		///
		/// <param name="i_fingerprint">The method fingerprint.</param>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			// The instance override reads the same static table as GetRemoteMethodStatic, so both
			// give the same result for a given fingerprint.
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		///
		/// This method tests the <code>XmlRequestContext</code> against the
		/// simple signature: <code> { 'ev', '<node>', '<property>' }</code>.
		///
		/// This method is called by <code>AddClientEventRequest</code>.
		///
		/// Please do not change or remove this method! 
		///
		/// <param name="i_context">The context to test</param>
		/// <returns><code>True</code> if the context object matches the signature.</returns>
		public override bool EventMatcher(XmlRequestContext i_context) 
		{
			// Adds nothing: matching is left entirely to the base class.
			return base.EventMatcher(i_context);
		}

		#endregion // Additional methods

        //=====================================================================
		// event handling
		//=====================================================================

		public event ValueChangeHandler EventIntVarChanging;
		/// <summary>
		/// Each scalar and node property has a Changing and Changed pair raised by its setter. The
		/// list properties have none.
		/// </summary>
		public event ValueChangeHandler EventIntVarChanged;
		public event ValueChangeHandler EventIntVarNoLimitsChanging;
		public event ValueChangeHandler EventIntVarNoLimitsChanged;
		public event ValueChangeHandler EventBooleanVarChanging;
		public event ValueChangeHandler EventBooleanVarChanged;
		public event ValueChangeHandler EventDoubleVarChanging;
		public event ValueChangeHandler EventDoubleVarChanged;
		public event ValueChangeHandler EventDoubleVarNoLimitsChanging;
		public event ValueChangeHandler EventDoubleVarNoLimitsChanged;
		public event ValueChangeHandler EventStringVarChanging;
		public event ValueChangeHandler EventStringVarChanged;
		public event ValueChangeHandler EventSubNodeChanging;
		public event ValueChangeHandler EventSubNodeChanged;
		public event ValueChangeHandler EventSubNodePolymorphicChanging;
		public event ValueChangeHandler EventSubNodePolymorphicChanged;

		#region Generated Properties

		///
		/// ClassInfo of the generated object. This information is used by the PackageManager and
		/// by the ProtocolServer. Note, that all derived generated classes reimplement this
		/// property. 
		///
		public static PackageManager.ClassInfo _classInfo
		{
			// Each read builds new ArrayList and ClassInfo objects. Callers get a fresh instance
			// every time.
			get
			{
				// Version list for this class; it holds one entry.
				ArrayList aList= new ArrayList();

				// Registers NodeTest at version 1.
				aList.Add(new PackageManager.UserDefinedTypeVersion(
					"NodeTest", 
					1,
					false
				));
				// Passing XProtocolObjectSkeleton._classInfo as the parent links this class info
				// to its base type. NodeTestBSkeleton passes NodeTestASkeleton._classInfo in the
				// same position.
				return new PackageManager.ClassInfo(
					XProtocolObjectSkeleton._classInfo,
					typeof(NodeTest),
					"NodeTest",
					1,
					false,
					aList,
					""
				);
			}
		}
		
		#endregion
    }
} // namespace valdelin.tscs
