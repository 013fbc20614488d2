/*
 * A base XmlSerializer holds three tables (type to ITypeSerializer, system type to Ixlevik name,
 * and Ixlevik name to system type) and offers static helpers that find child and sibling XML
 * elements. XmlIMSerializer is a singleton that fills these tables with scalar and list
 * serializers and fixed names, and answers for objects and object lists with ObjIMSerializer and
 * ObjectListIMSerializer. Its static GetSerializer, GetTypeName and GetType forward to the
 * singleton's hiding versions, which check those two families before falling back to the base
 * lookups. Names missing from the table are built from the type's name once and then cached.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Xml;

namespace valdelin.ct
{
    public class XmlSerializer
    {
        /// <summary>
        /// UTF-8 encoding that emits no byte order mark.
        /// </summary>
        public static readonly UTF8Encoding utf8NoPrefix = new UTF8Encoding(false);
        public const string kTypeSerializerError = "Unknown serializer for type : {0}";
        /// <summary>
        /// Computed from its own copy of the Skeleton literal, so it must stay equal to the length
        /// of kSkeleton.
        /// </summary>
        private static readonly int kSkeletonLen = "Skeleton".Length;
        private const String kSkeleton = "Skeleton";

        protected Hashtable m_translators = new Hashtable();
        /// <summary>
        /// Filled with fixed names by subclasses and also used as the cache for names built by
        /// GetIxlevikTypeName.
        /// </summary>
        protected Hashtable m_sysToIxlevik = new Hashtable();
        protected Hashtable m_ixlevikToSys = new Hashtable();


        protected XmlSerializer()
        {
        }

        protected ITypeSerializer GetTypeSerializer(Type i_type)
        {
            ITypeSerializer result = (ITypeSerializer)m_translators[i_type];
            // Climbs the BaseType chain until a registered type is found; a type with no
            // registered ancestor ends at System.Object, whose BaseType is null, and the assert
            // fires.
            while (result == null && (i_type.BaseType) != null)
            {
                i_type = i_type.BaseType;
                result = (ITypeSerializer)m_translators[i_type];
            }
            Assert.Verify(result != null, String.Format(kTypeSerializerError, i_type.Name));
            return result;
        }

        /// <summary>
        /// Returns the Ixlevik Type name associated with this type
        /// </summary>
        protected string GetIxlevikTypeName(Type i_type)
        {
            string ixlevikName = (string) m_sysToIxlevik[i_type];
            if (ixlevikName == null)
            {
                StringBuilder res = new StringBuilder();
                // Drops the namespace and its dot, then splits nested-type names on '+':
                // valdelin.ct.Outer+InnerSkeleton gives Outer and InnerSkeleton, which become
                // Outer.Inner.
                String[] childNames = i_type.FullName.Substring(i_type.Namespace.Length + 1).Split("+".ToCharArray());
                for (int i = 0; i < childNames.Length; i++)
                {
                    string str = childNames[i];
                    if (i != 0)
                    {
                        res.Append(".");
                    }
                    // Every segment, not only the last, loses a trailing Skeleton.
                    if (str.EndsWith(kSkeleton))
                    {
                        str = str.Substring(0, str.Length - kSkeletonLen);
                    }
                    res.Append(str);
                }
                ixlevikName = res.ToString();
                m_sysToIxlevik[i_type] = ixlevikName;
            }
            return ixlevikName;
        }

        /// <summary>
        /// Returns the first element child with the given name, any element when i_name is null, or
        /// null when none matches; text and comment nodes are passed over.
        /// </summary>
        public static XmlElement GetChildElement(XmlElement i_parent, string i_name)
        {
            XmlElement res = null;
            for (XmlNode child = i_parent.FirstChild; child != null; child = child.NextSibling)
            {
                if (child is XmlElement)
                {
                    XmlElement element = (XmlElement)child;
                    if (i_name == null || element.Name == i_name)
                    {
                        res = element;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Searches only the siblings after i_element, so pairing it with GetChildElement walks
        /// every matching child in document order; a null start returns null.
        /// </summary>
        public static XmlElement GetNextElement(XmlElement i_element, string i_name)
        {
            XmlElement res = null;
            if (i_element != null)
            {
                for (XmlNode nextChild = i_element.NextSibling; nextChild != null; nextChild = nextChild.NextSibling)
                {
                    if (nextChild is XmlElement)
                    {
                        XmlElement nextElement = (XmlElement)nextChild;
                        if (i_name == null || nextElement.Name == i_name)
                        {
                            res = nextElement;
                            break;
                        }
                    }
                }
            }
            return res;
        }
    }

    /// <summary>
    /// Singleton that maps types to serializers and Ixlevik names for Interface Manager output.
    /// </summary>
    public class XmlIMSerializer : XmlSerializer
    {
        /// <summary>
        /// Created once at type initialization, so all static calls share one set of tables.
        /// </summary>
        private static XmlIMSerializer ms_instance = new XmlIMSerializer();
        private ITypeSerializer m_srvSerializer = new ObjIMSerializer();
        private ITypeSerializer m_lstSerializer = new ObjectListIMSerializer();

        private XmlIMSerializer() : base()
        {
            // Only Int64 is registered for integers; an Int32 value walks up to ValueType and
            // Object, finds nothing and fails the assert.
            m_translators.Add(typeof(Int64), new LongSerializer());
            m_translators.Add(typeof(bool), new BoolSerializer());
            m_translators.Add(typeof(double), new DoubleSerializer());
            m_translators.Add(typeof(string), new StringSerializer());

            /// collections
            m_translators.Add(typeof(PropertyIntList), new IntListMngSerializer());
            m_translators.Add(typeof(PropertyDoubleList), new DoubleListMngSerializer());
            m_translators.Add(typeof(PropertyStringList), new StringListMngSerializer());
            m_translators.Add(typeof(PropertyObjectList), m_lstSerializer);
            m_translators.Add(typeof(ServerObjectBase), m_srvSerializer);

            /// ix -> mng translations
            m_ixlevikToSys.Add("Bool", typeof(bool));
            m_ixlevikToSys.Add("Int", typeof(Int64));
            m_ixlevikToSys.Add("Double", typeof(Double));
            m_ixlevikToSys.Add("String", typeof(String));

            /// collections
            m_ixlevikToSys.Add("IntList", typeof(PropertyIntList));
            m_ixlevikToSys.Add("StringList", typeof(PropertyStringList));
            m_ixlevikToSys.Add("DoubleList", typeof(PropertyDoubleList));
            m_ixlevikToSys.Add("ListNode", typeof(PropertyObjectList));

            /// mng -> ix translations
            m_sysToIxlevik.Add(typeof(bool), "Bool");
            m_sysToIxlevik.Add(typeof(Int64), "Int");
            m_sysToIxlevik.Add(typeof(Double), "Double");
            m_sysToIxlevik.Add(typeof(String), "String");
            /// collections
            m_sysToIxlevik.Add(typeof(PropertyIntList), "IntList");
            m_sysToIxlevik.Add(typeof(PropertyStringList), "StringList");
            m_sysToIxlevik.Add(typeof(PropertyDoubleList), "DoubleList");
            m_sysToIxlevik.Add(typeof(PropertyObjectList), "ListNode");
        }


        /// <summary>
        /// Hides the base method, so it runs only through a reference typed as XmlIMSerializer, as
        /// in GetSerializer; any subclass of ServerObjectBase or PropertyObjectList maps directly
        /// without walking the registry.
        /// </summary>
        protected new ITypeSerializer GetTypeSerializer(Type i_type)
        {
            if (typeof(ServerObjectBase).IsAssignableFrom(i_type))
                return m_srvSerializer;
            if (typeof(PropertyObjectList).IsAssignableFrom(i_type))
                return m_lstSerializer;
            return base.GetTypeSerializer(i_type);
        }

        /// <summary>
        /// Fixed Ixlevik names are checked first; any other name is resolved through
        /// PackageManager.
        /// </summary>
        protected new Type GetManagedType(string i_type)
        {
            Type ret = (Type)m_ixlevikToSys[i_type];
            if (ret == null)
                ret = PackageManager.GetType(i_type);
            return ret;
        }

        public static ITypeSerializer GetSerializer(Type i_type)
        {
            return ms_instance.GetTypeSerializer(i_type);
        }

        /// <summary>
        /// Every PropertyObjectList type is named ListNode before the cache is consulted, so such
        /// types are never added to it.
        /// </summary>
        protected new string GetIxlevikTypeName(Type i_type)
        {
            if (typeof(PropertyObjectList).IsAssignableFrom(i_type))
            {
                return "ListNode";
            }
            return base.GetIxlevikTypeName(i_type);
        }

        /// <summary>
        /// Returns the Ixlevik Type name associated with this type
        /// </summary>
        public static string GetTypeName(Type i_type)
        {
            return ms_instance.GetIxlevikTypeName(i_type);
        }

        /// <summary>
        /// This method returns a managed system type corresponding to the Ixlevik type.
        /// <returns>The corresponding managed system type</returns>
        /// </summary>
        public static Type GetType(string i_type)
        {
            return ms_instance.GetManagedType(i_type);
        }
    }
}
