/*
 * Defines a server-side object whose single property is a list of StatAttribute objects, described
 * by the embedded XML schema. The static schema and a cloned method table are built once per type.
 * Each instance creates its list in the constructor, passing the list's schema entry (looked up by
 * name) and itself as parent. The nested list class narrows the untyped PropertyObjectList to
 * StatAttribute for indexing, adding, searching and removal. Disposing the object also disposes
 * the list.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using valdelin;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    public abstract class StatAttributeListSkeleton : XProtocolObject
    {
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatAttributeList"" baseType="""">
                <help>Contains the list of Statistic Attributes for a StatView</help> 
                <PropertyNodeList nodeType=""StatAttribute"" polymorphic=""0"" permissions=""ro"">
                    <name>statAttributeList</name>
                    <help>List of Statistic Attributes for a StatView</help> 
                </PropertyNodeList>
            </Node>
        ";
 
        /// <summary>
        /// Built once from kMetaSchema, chained to the base type's schema; every instance's schema
        /// accessor returns this same node.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema 
        = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
        protected static readonly Hashtable ms_Methods = null;
        static StatAttributeListSkeleton()
        {
            // A shallow copy of the base table, so this type could add its own entries without
            // touching the base. None are added here, so only inherited fingerprints resolve.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }// Methods
         
        #region Property Zone 
        
        protected MAIStatAttributeList m_statAttributeList = null;

        public StatAttributeListSkeleton() : base()
        {
            SortedList sl;
            // The key "statAttributeList" must match the <name> in kMetaSchema; a missing key
            // gives null from the SortedList.
            sl = ms_metaSchema.GetPropertyMap();
            //nodelist
            m_statAttributeList = new MAIStatAttributeList(
                    (Schema) sl["statAttributeList"], this);
         
        }
        #endregion
        //Dispose
        public override void Dispose()
        {
            if(m_disposed) 
                return;
            base.Dispose();
            
            // The list is disposed after base.Dispose. Once m_disposed is set, the guard above
            // returns before either step.
            m_statAttributeList.Dispose();
            
        }
        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        } // schema
        #region Node accessors
        [SerializableProperty]
        public MAIStatAttributeList statAttributeList
        {
            // There is no setter, so the list created in the constructor stays the same instance
            // for the object's life. Callers change its contents through the list methods rather
            // than by replacing it.
            get 
            {
                return m_statAttributeList; 
            } // get

        }
  
        #endregion
        /// <summary>
        /// returns a method delegate for the requested fingerprint.
        /// usues the fingerprint to check for a vaild method and
        /// return a dlegate
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // Unknown fingerprints give null, since the Hashtable returns null for a missing key
            // and casting null succeeds.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }// GetRemoteMethod
        /// <summary>
        /// EventMatcher checks if object is the target.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
 
        // nested class
        public class MAIStatAttributeList : PropertyObjectList
        {
            /// <summary>
            /// typeof(StatAttribute) tells the base list what element type it holds.
            /// </summary>
            public MAIStatAttributeList(Schema i_schema, ServerObjectBase i_parent)
                : base(i_schema, typeof(StatAttribute), false, i_parent)
            { 
            }
            /// <summary>
            /// The new modifier hides the base indexer, so only code holding an
            /// MAIStatAttributeList reference gets this typed version. The getter's cast throws
            /// InvalidCastException if the stored element is not a StatAttribute.
            /// </summary>
            public new StatAttribute this[int i_index]
            {
                get { return (StatAttribute) base[i_index]; }
                set { base[i_index] = value; }
            } // this
            public void Insert(int i_index, StatAttribute i_value)
            {
                base.Insert(i_index, i_value);
            }
            /// <summary>
            /// These typed members forward unchanged to the base list. Because they hide rather
            /// than override, a call made through a PropertyObjectList reference skips them.
            /// </summary>
            public new int Add(StatAttribute i_value)
            {
        	    return base.Add(i_value);
            }
            public new bool Contains(StatAttribute i_value)
            {
                return base.Contains(i_value);
            }
            public new int IndexOf(StatAttribute i_value)
            {
                return base.IndexOf(i_value);
            }
            public new void Remove(StatAttribute i_value)
            {
        	    base.Remove(i_value);
            }
        }
        // Nested Class

        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                // Generate _supportedTypeVersions
                ArrayList supportedTypeVersions = new ArrayList();
                supportedTypeVersions.Add(new PackageManager.UserDefinedTypeVersion(
                        "StatAttributeList", 1, false));
                // A new ClassInfo and version list are built on every access. They register the
                // concrete StatAttributeList type under the name "StatAttributeList" at version 1,
                // chained to the base class info.
                return new PackageManager.ClassInfo(
                    XProtocolObjectSkeleton._classInfo,
                    typeof(StatAttributeList),
                    "StatAttributeList",
                    1,
                    false,
                    supportedTypeVersions,
                    "");
            } // get _classInfo
        } // _classInfo
    } // StatAttributeListSkeleton
    public class StatAttributeList : StatAttributeListSkeleton
    {
        public StatAttributeList() : base()
        {
        }
    } // StatAttributeList
} // namespace
