/*
 * Extends NodeTestA with a second string property, stringVarB, using the same factory, prefetch
 * and schema pattern. Construction runs NodeTestA's constructor and its private init first, so
 * m_stringVarA exists before this class's init creates m_stringVarB. The new modifiers on _Create,
 * _Metaschema and the static fields hide the base members, so references through NodeTestB resolve
 * to this class's versions.
 */
using System;
using valdelin.clcs;

#pragma warning disable 1591	// warning CS1591: Missing XML comment for publicly visible type or member ''

namespace valdelin.clcs
{
	/// <summary>
	/// NodeTestB is used to test CORBA access to TestServer.
	/// </summary>
	public class NodeTestB : NodeTestA
	{
		// prop strings
		public const string k_stringVarB = "stringVarB";

		#region factory methods
		/// <summary>
		/// Hides NodeTestA._Create so the object is requested and typed as NodeTestB; calling
		/// through NodeTestA would request a NodeTestA instead.
		/// </summary>
		public new static NodeTestB _Create(ITransactionContext i_context)
		{
			return (NodeTestB)i_context.CreateNewObject(typeof(NodeTestB));
		}

		public new static NodeTestB _Create(ITransactionContext i_context, long i_objectId)
		{
			return (NodeTestB)i_context.CreateOrGetObject(typeof(NodeTestB), i_objectId);
		}
		#endregion

		#region constructor
		internal PropertyString m_stringVarB = null;

		// hidden constructor.
		protected NodeTestB(ITransactionContext i_context, long i_objectId)
			: base(i_context, i_objectId)
		{
			// Each class has its own private init, so this call runs only NodeTestB's version and
			// does not repeat the base setup.
			init();
		}

		private void init()
		{
			m_stringVarB = new PropertyString("default string", k_stringVarB, this, false);
		}
		#endregion

		#region value accessors
		///<summary> get reference to the property.</summary>
		///<remarks>
        /// this is a lengthier help text
        /// </remarks>
		public string stringVarB
		{
			get
			{
				_Prefetch();
				return m_stringVarB.Value;
			}
			set
			{
				_Prefetch();
				m_stringVarB.Value = value;
			}
		}
		#endregion

		#region class overrides
		public override String _Schema
		{
			get
			{
				// Returns this class's metaschema, which lists only stringVarB and names NodeTestA
				// as baseType for the inherited property.
				return _Metaschema;
			}
		}
		
		// The metaschema for this class.
		public new const string _Metaschema =
			"<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"+
			"<Node nodeType=\"NodeTestB\" baseType=\"NodeTestA\">\n"+
			"  <help>NodeTestB is used to test CORBA access to TestServer.</help>\n"+
			"  <PropertyString>\n"+
			"    <name>stringVarB</name>\n"+
			"    <minLength>0</minLength>\n"+
			"    <maxLength>20</maxLength>\n"+
			"    <default>default string</default>\n"+
			"    <description>this is a test string</description>\n"+
			"    <help>this is a lengthier help text</help>\n"+
			"  </PropertyString>\n"+
			"</Node>\n"+
			"";

		internal new static bool ms_serverInstantiate = false;
		internal new static int ms_serverClassVersion = 1;

		#endregion
	} // class
} // namespace
