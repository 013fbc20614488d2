/*
 * Defines a tree-node object with a single boolean property, "expanded", whose schema is parsed
 * from embedded XML and layered on the base object's schema. The static constructor builds that
 * schema and a copy of the base remote-method table before any instance exists. Each instance
 * binds its property to the "expanded" schema entry. Setting the property raises a "changing"
 * event before storing the value and a "changed" event after it. The concrete TreeNode class adds
 * nothing to the skeleton.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    /// Base class for managed objects used in tree controls
    /// </summary>
	abstract public class TreeNodeSkeleton : XProtocolObject
	{
		/// <summary>
		/// Raw XML declaring the TreeNode node and its one boolean property, "expanded"; the static
		/// constructor parses it once.
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""TreeNode"" baseType="""">
                <help>Base class for managed objects used in tree controls</help>
                <PropertyBoolean permission=""h"">
                    <name>expanded</name>
                    <help>Expansion state of tree nodes</help>
                </PropertyBoolean>
            </Node>
        ";
		/// <summary>
		/// Node schema built from the raw XML form
		/// </summary>
        public static readonly SchemaNode ms_metaSchema;

		/// <summary>
		/// Remote methods by fingerprint
		/// </summary>
        protected static readonly Hashtable ms_Methods = null;

        static TreeNodeSkeleton()
		{
            // Parsed with the base skeleton's schema as its base, so this schema extends the
            // inherited one.
            ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;
            // A shallow copy of the base table, so this class starts with the inherited remote
            // methods and adding entries here leaves the base table unchanged.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
		}

		/// <summary>
		/// Constructor for TreeNode 
		/// </summary>
        public TreeNodeSkeleton()
		{
            {
                // The map is keyed by property name; the "expanded" entry is cast to Schema and
                // bound to this object.
                SortedList children = ms_metaSchema.GetPropertyMap();
                m_expanded = new PropertyBool((Schema)children["expanded"], this);
            }
        }

        override public void Dispose()
        {
            // Skips all work when m_disposed is already set.
            if (!m_disposed)
            {
                base.Dispose();
                m_expanded.Dispose();
            }
        }

        /// <summary>
        /// XML schema of the object.
        /// </summary>
        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        }

		////
		// Properties
		////
		/// <summary>
        /// Expansion state of tree nodes
		/// </summary>
		[SerializableProperty]
		public bool expanded
		{
            get { return m_expanded.v; }
			set
            {
				object oldValue = m_expanded.v;
                // Assigning an equal value returns here, so neither event fires; for example,
                // setting false while the value is false does nothing.
                if( object.Equals(oldValue, value) )
                    return;

				// Changing handlers run synchronously before the store, and only when the current
				// context has not disabled events.
				if( m_expandedChanging != null && !ExecContext.CurrentContext.DisableEvents )
					m_expandedChanging(this, new ValueChangeEvent(m_expanded.Name, oldValue, value));

				m_expanded.v = value;

                // Changed handlers are passed to the context's ProcessEvent; the DisableEvents
                // flag is not checked here.
                if( m_expandedChanged != null )
					ExecContext.CurrentContext.ProcessEvent(m_expandedChanged, this, new ValueChangeEvent(m_expanded.Name, oldValue, value));
            }
		}

        /// <summary>
        /// Expansion state of tree nodes
        /// </summary>
        protected PropertyBool m_expanded = null;
		////
		// Property event declarations
		////
		private ValueChangeHandler m_expandedChanging;
		public event ValueChangeHandler EventExpandedChanging
		{
			// Synchronized locks this instance, so concurrent subscribe and unsubscribe calls do
			// not lose delegates.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_expandedChanging += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_expandedChanging -= value;
			}
		}
        
        private ValueChangeHandler m_expandedChanged;
        public event ValueChangeHandler EventExpandedChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_expandedChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_expandedChanged -= value;
			}
		}
		////
		// Methods
		////

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // An unknown fingerprint makes the Hashtable return null, so the result is null.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Uses the same static table as GetRemoteMethodStatic.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        public static PackageManager.ClassInfo _classInfo 
        {
            get
            {
                // Each read builds a new ClassInfo with one version entry, "TreeNode" version 1,
                // linked to the base class info.
                ArrayList versions = new ArrayList();
                versions.Add(
                    new PackageManager.UserDefinedTypeVersion("TreeNode", 1, false));
                return new PackageManager.ClassInfo(
                    XProtocolObjectSkeleton._classInfo, typeof(TreeNode), "TreeNode",
                    1, false, versions, "");
            }
        }
	}
	/// <summary>
    /// Base class for managed objects used in tree controls
	/// </summary>
	public class TreeNode : TreeNodeSkeleton
	{
		public TreeNode() { }
	}

}
