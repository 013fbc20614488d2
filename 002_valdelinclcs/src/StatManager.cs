/*
 * Client proxy for the server's StatManager node: a TreeNode holding a stat catalog list and a
 * stat viewer property. Instances come from a transaction context through _Create, either new or
 * by object id. The constructor calls init, which registers both property holders on this object
 * under the names k_statCatalog and k_statViewer. Each public getter calls _Prefetch before it
 * reads its holder. _Schema hands the embedded metaschema to the base class.
 */
using System;
namespace valdelin.clcs
{
    /// <summary>
    /// Manages the stat catalog and stat views
    /// </summary>
    public class StatManager : TreeNode
    {
        public const String k_statCatalog = "statCatalog";
        public const String k_statViewer = "statViewer";
        /// <summary>
        /// The client's part of the server's StatManager metaschema: the two properties a test
        /// reads. Their names equal k_statCatalog and k_statViewer.
        /// </summary>
        public new const String _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"StatManager\" baseType=\"TreeNode\">\n  <help>Manages the stat catalog and stat views</help>\n  <PropertyNodeList nodeType=\"StatCatalogItem\">\n    <name>statCatalog</name>\n    <help>List of stats available for the current test</help>\n  </PropertyNodeList>\n  <PropertyNode nodeType=\"StatViewer\">\n    <name>statViewer</name>\n    <help>List of views selected for the current test</help>\n  </PropertyNode>\n</Node>\n";
        /// <summary>
        /// The object is made by the context, not by new.
        /// </summary>
        public static StatManager _Create(ITransactionContext i_context)
        {
            return (StatManager)i_context.CreateNewObject(typeof(StatManager));
        }
        /// <summary>
        /// With an id, the context's CreateOrGetObject may hand back an object it already holds for
        /// that id.
        /// </summary>
        public static StatManager _Create(ITransactionContext i_context, long i_objectId)
        {
            return (StatManager)i_context.CreateOrGetObject(typeof(StatManager), i_objectId);
        }
        /// <summary>
        /// Both holders stay null until init runs in the constructor.
        /// </summary>
        internal StatManager.StatCatalogItem_List m_statCatalog = null;
        internal PropertySubNode m_statViewer = null;
        /// <summary>
        /// Protected, so code outside the class hierarchy gets instances only through _Create.
        /// </summary>
        protected StatManager(ITransactionContext i_context, long i_objectId):base(i_context, i_objectId)
        {
            init();
        }

        private void init()
        {
            m_statCatalog = new StatCatalogItem_List(k_statCatalog, this);
            // The holder is typed to StatViewer; the statViewer getter casts its Value to that
            // type.
            m_statViewer = new PropertySubNode(k_statViewer, this, typeof(StatViewer), false, false);
        }

        /// <summary>
        /// StatCatalogItem List
        /// </summary>
        public class StatCatalogItem_List : PropertySubNodeList
        {
            /// <summary>
            /// Fixes the element type of the base list to StatCatalogItem.
            /// </summary>
            public StatCatalogItem_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(StatCatalogItem), false, false) { }
            /// <summary>
            /// Hides the base indexer with a typed one; get casts, so an element of another type
            /// throws InvalidCastException.
            /// </summary>
            public new StatCatalogItem this[int i_index]
            {
                get { return (StatCatalogItem)base[i_index]; }
                set { base[i_index] = value; }
            }
            public StatCatalogItem[] ToArray()
            {
                // Asks the base for an array of the element type and casts it to
                // StatCatalogItem[].
                return (StatCatalogItem[])base.ToArray(typeof(StatCatalogItem));
            }
        }

        // ---
        // List of stats available for the current test
        // ---
        public StatManager.StatCatalogItem_List statCatalog
        {
            get { _Prefetch();
                      return m_statCatalog; }
        }

        // ---
        // List of views selected for the current test
        // ---
        public StatViewer statViewer
        {
            get { _Prefetch();
                      // A null Value casts to null, so the getter can return null.
                      return (StatViewer)m_statViewer.Value; }
        }

        public override String _Schema
        {
            get { return _Metaschema; }
        }
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
    }
}
