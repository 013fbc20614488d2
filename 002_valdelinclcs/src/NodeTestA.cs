/*
 * Defines a minimal client-side node with a single string property, stringVarA, created through a
 * transaction context like the other node types. The protected constructor runs init to build the
 * string wrapper and its default before the accessors can use it. Both get and set call _Prefetch
 * first. _Schema returns the constant metaschema, which NodeTestB extends by naming this type as
 * its base.
 */
using System;
using valdelin.clcs;

#pragma warning disable 1591	// warning CS1591: Missing XML comment for publicly visible type or member ''

namespace valdelin.clcs
{
	/// <summary>
	/// NodeTestA is to test CORBA access to TestServer.
	/// </summary>
	public class NodeTestA : XProtocolObject
	{
		// prop strings
		public const string k_stringVarA = "stringVarA";

		#region factory methods
		public static NodeTestA _Create(ITransactionContext i_context)
		{
			return (NodeTestA)i_context.CreateNewObject(typeof(NodeTestA));
		}

		public static NodeTestA _Create(ITransactionContext i_context, long i_objectId)
		{
			return (NodeTestA)i_context.CreateOrGetObject(typeof(NodeTestA), i_objectId);
		}
		#endregion

		#region constructor
		internal PropertyString m_stringVarA = null;

		// hidden constructor.
		protected NodeTestA(ITransactionContext i_context, long i_objectId)
			: base(i_context, i_objectId)
		{
			init();
		}

		private void init()
		{
			// The default "default string" has 14 characters, within the 0 to 20 length the
			// metaschema lists for stringVarA.
			m_stringVarA = new PropertyString("default string", k_stringVarA, this, false);
		}
		#endregion

		#region value accessors
		///<summary> get reference to the property.</summary>
		///<remarks>
        /// this is a lengthier help text
        /// </remarks>
		public string stringVarA
		{
			get
			{
				_Prefetch();
				return m_stringVarA.Value;
			}
			set
			{
				// The value goes straight to the wrapper after _Prefetch; this accessor makes no
				// length check of its own.
				_Prefetch();
				m_stringVarA.Value = value;
			}
		}
		#endregion

		#region class overrides
		public override String _Schema
		{
			get
			{
				return _Metaschema;
			}
		}
		
		// The metaschema for this class.
		public const string _Metaschema =
			"<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"+
			"<Node nodeType=\"NodeTestA\" baseType=\"XProtocolObject\">\n"+
			"  <help>\n"+
			"        NodeTestA is to test CORBA access to TestServer.\n"+
			"    </help>\n"+
			"  <PropertyString>\n"+
			"    <name>stringVarA</name>\n"+
			"    <minLength>0</minLength>\n"+
			"    <maxLength>20</maxLength>\n"+
			"    <default>default string</default>\n"+
			"    <description>this is a test string</description>\n"+
			"    <help>this is a lengthier help text</help>\n"+
			"  </PropertyString>\n"+
			"</Node>\n"+
			"";

		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;

		#endregion
	} // class
} // namespace
