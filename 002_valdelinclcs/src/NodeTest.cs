using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace valdelin.clcs {
	///<summary>
	///NodeTest is one of the unit test classes. It is used for testing
	///CORBA access to TestServer.
	///</summary>
	public class NodeTest : XProtocolObject {
		#region Property name mapping
		/// <summary>
		/// Source: NodeTest, Description: this is a test int
		/// </summary>
		public const string k_intVar = "intVar";
		/// <summary>
		/// Source: NodeTest, Description: this is a test int
		/// </summary>
		public const string k_intVarNoLimits = "intVarNoLimits";
		/// <summary>
		/// Source: NodeTest, Description: this is a test boolean
		/// </summary>
		public const string k_booleanVar = "booleanVar";
		/// <summary>
		/// Source: NodeTest, Description: this is a test double
		/// </summary>
		public const string k_doubleVar = "doubleVar";
		/// <summary>
		/// Source: NodeTest, Description: this is a test double
		/// </summary>
		public const string k_doubleVarNoLimits = "doubleVarNoLimits";
		/// <summary>
		/// Source: NodeTest, Description: this is a test string
		/// </summary>
		public const string k_stringVar = "stringVar";
		/// <summary>
		/// Source: NodeTest, Description: this is a test int
		/// </summary>
		public const string k_intListVar = "intListVar";
		/// <summary>
		/// Source: NodeTest, Description: this is a test double
		/// </summary>
		public const string k_doubleListVar = "doubleListVar";
		/// <summary>
		/// Source: NodeTest, Description: this is a test string
		/// </summary>
		public const string k_stringListVar = "stringListVar";
		/// <summary>
		/// Source: NodeTest, Description: A member object
		/// </summary>
		public const string k_subNode = "subNode";
		/// <summary>
		/// Source: NodeTest, Description: A list of child objects
		/// </summary>
		public const string k_subNodeList = "subNodeList";
		/// <summary>
		/// Source: NodeTest, Description: A polymorphic member object
		/// </summary>
		public const string k_subNodePolymorphic = "subNodePolymorphic";
		#endregion
		#region Meta Object Schema
		/// <summary>
		/// The meta object schema of the corresponding object
		/// </summary>
		public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"NodeTest\" baseType=\"\">\n  <help>\n        NodeTest is one of the unit test classes. It is used for testing\n        CORBA access to TestServer.\n    </help>\n  <PropertyInt>\n    <name>intVar</name>\n    <min>0</min>\n    <max>900</max>\n    <default>5</default>\n    <description>this is a test int</description>\n    <help>this is a lengthier help text</help>\n  </PropertyInt>\n  <PropertyInt>\n    <name>intVarNoLimits</name>\n    <default>5</default>\n    <description>this is a test int</description>\n    <help>this is a lengthier help text</help>\n  </PropertyInt>\n  <PropertyBoolean>\n    <name>booleanVar</name>\n    <default>0</default>\n    <description>this is a test boolean</description>\n    <help>this is a lengthier help text</help>\n  </PropertyBoolean>\n  <PropertyDouble>\n    <name>doubleVar</name>\n    <min>5.9</min>\n    <max>700.9</max>\n    <default>300.5</default>\n    <description>this is a test double</description>\n    <help>this is a lengthier double help text</help>\n  </PropertyDouble>\n  <PropertyDouble>\n    <name>doubleVarNoLimits</name>\n    <default>300.5</default>\n    <description>this is a test double</description>\n    <help>this is a lengthier double help text</help>\n  </PropertyDouble>\n  <PropertyString>\n    <name>stringVar</name>\n    <minLength>1</minLength>\n    <maxLength>20</maxLength>\n    <default>default string</default>\n    <description>this is a test string</description>\n    <help>this is a lengthier help text</help>\n  </PropertyString>\n  <PropertyIntList>\n    <name>intListVar</name>\n    <min>0</min>\n    <max>900</max>\n    <minListLength>0</minListLength>\n    <maxListLength>5</maxListLength>\n    <default>5</default>\n    <description>this is a test int</description>\n    <help>this is a lengthier help text</help>\n  </PropertyIntList>\n  <PropertyDoubleList>\n    <name>doubleListVar</name>\n    <min>5.9</min>\n    <max>700.9</max>\n    <minListLength>0</minListLength>\n    <maxListLength>5</maxListLength>\n    <default>300.5</default>\n    <description>this is a test double</description>\n    <help>this is a lengthier double help text</help>\n  </PropertyDoubleList>\n  <PropertyStringList>\n    <name>stringListVar</name>\n    <minLength>1</minLength>\n    <maxLength>20</maxLength>\n    <minListLength>0</minListLength>\n    <maxListLength>5</maxListLength>\n    <default>default string</default>\n    <description>this is a test string</description>\n    <help>this is a lengthier help text</help>\n  </PropertyStringList>\n  <PropertyNode nodeType=\"NodeTestB\">\n    <name>subNode</name>\n    <help>A member object</help>\n  </PropertyNode>\n  <PropertyNodeList nodeType=\"NodeTestB\">\n    <name>subNodeList</name>\n    <minListLength>0</minListLength>\n    <maxListLength>5</maxListLength>\n    <help>A list of child objects</help>\n  </PropertyNodeList>\n  <PropertyNode nodeType=\"NodeTestA\" polymorphic=\"1\">\n    <name>subNodePolymorphic</name>\n    <help>A polymorphic member object</help>\n  </PropertyNode>\n</Node>\n";
		#endregion
		#region Factory methods
		/// <summary>
		/// Legacy factory function for creating objects of type NodeTest
		/// </summary>
		public static NodeTest _Create(ITransactionContext i_context) {
			// Asks the context for a fresh object without an id; the cast assumes the context
			// builds an instance of exactly the type passed in.
			return (NodeTest) i_context.CreateNewObject(typeof(NodeTest));
		}
		
		/// <summary>
		/// Factory function for objects of type NodeTest
		/// </summary>
		public static NodeTest _Create(ITransactionContext i_context, long i_objectId) {
			// Looks up an existing proxy for this id or makes one, so two calls with the same id
			// can hand back the same object.
			return (NodeTest) i_context.CreateOrGetObject(typeof(NodeTest), i_objectId);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Each field is set in init(), so a constructed NodeTest never holds null here; the values
		/// shown are placeholders until the constructor runs.
		/// </summary>
		internal PropertyInt m_intVar = null;
		internal PropertyInt m_intVarNoLimits = null;
		internal PropertyBool m_booleanVar = null;
		internal PropertyDouble m_doubleVar = null;
		internal PropertyDouble m_doubleVarNoLimits = null;
		internal PropertyString m_stringVar = null;
		internal PropertyIntList m_intListVar = null;
		internal PropertyDoubleList m_doubleListVar = null;
		internal PropertyStringList m_stringListVar = null;
		internal PropertySubNode m_subNode = null;
		internal NodeTestB_List m_subNodeList = null;
		internal PropertySubNode m_subNodePolymorphic = null;
		#endregion


		/// <summary>
		/// The constructor is protected per convention for XProtocolObjects
		/// </summary>
		protected NodeTest(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
			// The backing properties must exist before any accessor runs, because every accessor
			// dereferences them after _Prefetch().
			init();
		}

		private void init() {
			// The local default of 5 must match the schema default for intVar, or a new proxy and
			// the server start out with different values.
			m_intVar = new PropertyInt(5, k_intVar, this, false);
			m_intVarNoLimits = new PropertyInt(5, k_intVarNoLimits, this, false);
			// false stands for the schema default of 0 for booleanVar.
			m_booleanVar = new PropertyBool(false, k_booleanVar, this, false);
			// 300.5 matches the schema default and lies inside the schema range 5.9 to 700.9.
			m_doubleVar = new PropertyDouble((double) 300.50000, k_doubleVar, this, false);
			m_doubleVarNoLimits = new PropertyDouble((double) 300.50000, k_doubleVarNoLimits, this, false);
			// The default string is 14 characters long, inside the schema length limits of 1 to
			// 20.
			m_stringVar = new PropertyString("default string", k_stringVar, this, false);
			// The list properties start empty, which meets the schema minimum length of 0; the
			// schema allows at most 5 items.
			m_intListVar = new PropertyIntList(k_intListVar, this, false);
			m_doubleListVar = new PropertyDoubleList(k_doubleListVar, this, false);
			m_stringListVar = new PropertyStringList(k_stringListVar, this, false);
			// Only subNode is given false as its third argument, which matches a non-polymorphic
			// schema entry, so its value is treated as exactly NodeTestB.
			m_subNode = new PropertySubNode(k_subNode, this, typeof(valdelin.clcs.NodeTestB), false, false);
			m_subNodeList = new NodeTestB_List(k_subNodeList, this);
			// true matches polymorphic="1" in the schema, so the value may be a subtype of
			// NodeTestA.
			m_subNodePolymorphic = new PropertySubNode(k_subNodePolymorphic, this, typeof(valdelin.clcs.NodeTestA), true, false);
		}

		#region Properties Access
		///<summary>
		///this is a test int
		///</summary>
		public long intVar {
			get {
				// Every accessor calls _Prefetch() before touching the backing property, so reads
				// and writes both act on the state of the remote object that has already been
				// loaded.
				_Prefetch();
				return m_intVar.Value;
			}
			set {	
				_Prefetch();
				this.m_intVar.Value = value; 
			}
		}
		///<summary>
		///this is a test int
		///</summary>
		public long intVarNoLimits {
			get {
				_Prefetch();
				return m_intVarNoLimits.Value;
			}
			set {	
				_Prefetch();
				this.m_intVarNoLimits.Value = value; 
			}
		}
		///<summary>
		///this is a test boolean
		///</summary>
		public bool booleanVar {
			get {
				_Prefetch();
				return m_booleanVar.Value;
			}
			set {	
				_Prefetch();
				this.m_booleanVar.Value = value; 
			}
		}
		///<summary>
		///this is a test double
		///</summary>
		public double doubleVar {
			get {
				_Prefetch();
				return m_doubleVar.Value;
			}
			set {	
				_Prefetch();
				this.m_doubleVar.Value = value; 
			}
		}
		///<summary>
		///this is a test double
		///</summary>
		public double doubleVarNoLimits {
			get {
				_Prefetch();
				return m_doubleVarNoLimits.Value;
			}
			set {	
				_Prefetch();
				this.m_doubleVarNoLimits.Value = value; 
			}
		}
		///<summary>
		///this is a test string
		///</summary>
		public string stringVar {
			get {
				_Prefetch();
				return m_stringVar.Value;
			}
			set {	
				_Prefetch();
				this.m_stringVar.Value = value; 
			}
		}
		///<summary>
		///this is a test int
		///</summary>
		public PropertyIntList intListVar {
			get {
				_Prefetch();
				// Returns the live list property rather than a copy, so callers change the list
				// through this handle and no setter is needed.
				return this.m_intListVar;
			}
		}
		///<summary>
		///this is a test double
		///</summary>
		public PropertyDoubleList doubleListVar {
			get {
				_Prefetch();
				return this.m_doubleListVar;
			}
		}
		///<summary>
		///this is a test string
		///</summary>
		public PropertyStringList stringListVar {
			get {
				_Prefetch();
				return this.m_stringListVar;
			}
		}
		/// <P>
		/// A member object
		/// </P><P>
		/// Remote accessible SubNode property. This returns a reference to 
		/// the child node.
		/// </P>
		public NodeTestB subNode {
			get {
				_Prefetch(); 
				// The cast relies on m_subNode having been built with typeof(NodeTestB); there is
				// no setter, so the child reference cannot be replaced from here.
				return (global::valdelin.clcs.NodeTestB) m_subNode.Value;
			}
		}
		///<summary>
		///A list of child objects
		///</summary>
		/// <summary>
		/// A list that maps to a NodeTestB_List. This implements
		/// a read only remotely accessible list property of child node handles.
		/// </summary>
		public NodeTest.NodeTestB_List subNodeList {
			get {
				_Prefetch();
				return this.m_subNodeList;
			}
		}
		///<summary>
		///A polymorphic member object
		///</summary>
		/// <P>
		/// Remote accessible subnode property of null child type. The actual
		/// subnode is polymorphic.
		/// </P>
		public NodeTestA subNodePolymorphic {
			get {
				_Prefetch();
				// Because the member is polymorphic, the cast result may be a subtype of
				// NodeTestA.
				return (global::valdelin.clcs.NodeTestA) m_subNodePolymorphic.Value;
			}
			set {
				_Prefetch();
				// The assigned object must be a NodeTestA or a subtype of it, which the static
				// type of the setter enforces.
				this.m_subNodePolymorphic.Value = value;
			}
		}
		#endregion

		#region Metaschema overrides
		override public string _Schema {
			get {
				// Returns the constant schema, so every instance reports the same schema text.
				return _Metaschema;
			}
		}
		#endregion
		#region Transition support
		/// <summary>
		/// Both flags are kept per class, not per instance.
		/// </summary>
		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;
		#endregion

		#region PropertyNodeList helper classes
		/// <summary>
		/// Remote accessible ClientNodeList property. This implements
		/// a read only list property of child node handles.
		/// </summary>
		public class NodeTestB_List: PropertySubNodeList 
		{
			/// <summary>
			/// Fixes the element type to NodeTestB, so the base list checks and stores elements of
			/// that type.
			/// </summary>
			public NodeTestB_List(string i_name, ClientObjectBase i_container): 
				base(i_name, i_container, typeof(global::valdelin.clcs.NodeTestB), false, false) {}


			// Accessors
			/// <summary>
			/// Strongly typed indexer, overrides weakly typed base class indexer
			/// </summary>					
			public new NodeTestB this[int i_index] {
				// The cast throws InvalidCastException if the base list ever holds an element that
				// is not a NodeTestB.
				get { return (global::valdelin.clcs.NodeTestB) (base[i_index]); }
				set { base[i_index] = value; }
			}
			/// <summary>
			/// Strongly typed ToArray, overrides weakly typed base class function
			/// </summary>
			public new NodeTestB[] ToArray() {
				// Passing the element type lets the base build a typed array, which makes the
				// downcast to NodeTestB[] valid.
				return (NodeTestB[]) ToArray(typeof(NodeTestB));
			}
			//mutators
			new public void Insert(int i_index, NodeTestB i_value) {
				base.Insert(i_index, i_value);
			}
			new public int Add(NodeTestB i_value) {
				return base.Add(i_value);
			}
			new public bool Contains(NodeTestB i_value) {
				return base.Contains(i_value);
			}
			new public int IndexOf(NodeTestB i_value) {
				return base.IndexOf(i_value);
			}
			new public void Remove(NodeTestB i_value) {
				base.Remove(i_value);
			}

			new public NodeTestB Get(int i_index) {
				// Goes through the typed indexer, so the result is cast in the same way and the
				// index is checked by the base.
				return this[i_index];
			}
		}
		#endregion	
	} 
}
