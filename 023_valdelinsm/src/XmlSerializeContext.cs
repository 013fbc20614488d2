/*
 * Drives XML serialization of object graphs. Each XmlSerializeContext is one session: it picks an
 * ITypeSerializer for every value and keeps a two-way map between objects and GUIDs, which GetGuid
 * uses to report whether an object still needs writing. Static tables shared by all contexts hold
 * the per-type serializers registered in the static constructor, a cache of resolved type names,
 * pre- and post-initializers, property filters, and types kept out of GUID reuse. Serialize wraps
 * the root value in an "element" tag. Deserialize reads that tag's type attribute to choose the
 * serializer again. The array, object and hashtable serializers are built per context and given
 * the context itself.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace valdelin.sm
{
    public delegate object CreateInstanceHandler(Type i_type);
    public delegate void Initializer(object i_object);
    /// <summary>
    /// FilterProperty reads the result this way: positive includes the property, negative excludes
    /// it, and zero passes the decision to the next filter.
    /// </summary>
    public delegate int PropertyFilter(Type i_type, PropertyInfo i_info);

    /// <summary>
    /// Value type serializer, handle the serialization and deserialization of
    /// specified type. There ar two functions of each serializer class:
    /// Serialize article for a specified type.
    /// Deserialize article from xml text.
    /// </summary>
    /// 
    public interface ITypeSerializer
    {
        /// <summary>
        /// Called with the writer inside an element that is already open. The shown implementations
        /// write the type attribute first, then the content.
        /// </summary>
        void Serialize(XmlTextWriter i_writer, object i_value);
        /// <summary>
        /// i_parent is the element that holds the value. At the root, i_oldValue is null unless
        /// Deserialize was given a root object.
        /// </summary>
        object Deserialize(XmlElement i_parent, object i_oldValue);
        /// <summary>
        /// The shown implementations ignore i_type and return a fixed fallback.
        /// </summary>
        object Default(Type i_type);
    }

    /// <summary>
    /// XmlSerializeContext stands for a serialization session.
    /// After you have configured this context, such as instance creation
    /// mapping, you can convert object to xml text by
    /// Serialize method.
    /// </summary>
    /// 
    public class XmlSerializeContext
    {
        public CreateInstanceHandler CreateInstance
        {
            get { return this.m_createInstance; }
            set { this.m_createInstance = value; }
        }

        /// <summary>
        /// Looks the name up in the shared cache, then through Type.GetType, then in each loaded
        /// assembly in turn. Returns null if nothing matches.
        /// </summary>
        public static Type ResolveType(string i_type)
        {
            Type result = (Type)ms_types[i_type];

            if (result == null)
            {
                // Type.GetType searches only the calling assembly and mscorlib for names without
                // an assembly qualifier, so the loop scans every loaded assembly and takes the
                // first match.
                result = Type.GetType(i_type);
                if (result == null)
                {
                    Assembly[] assems = AppDomain.CurrentDomain.GetAssemblies();
                    foreach (Assembly assem in assems)
                    {
                        result = assem.GetType(i_type);
                        if (result != null) break;
                    }
                }

                // A null result is stored too. Because the indexer also returns null for a missing
                // key, a failed name is searched again on the next call.
                ms_types[i_type] = result;
            }

            return result;
        }

        /// <summary>
        /// Null gets the null marker serializer. Other values get the serializer registered for
        /// their exact runtime type, or a fallback.
        /// </summary>
        public ITypeSerializer GetSerializer(object i_obj)
        {
            ITypeSerializer ret = m_objNull;
            if (i_obj != null)
            {
                Type type = i_obj.GetType();
                // The lookup uses the exact type, so a subclass of a registered type does not get
                // that type's serializer.
                ITypeSerializer serializer = (ITypeSerializer)ms_converters[type];

                if (serializer == null)
                {
                    // Fallback order is enum, then array, then Hashtable or a subclass, then the
                    // general object serializer. For example, int[] has no entry of its own and so
                    // gets the array serializer.
                    if (type.IsEnum)
                    {
                        serializer = m_enumConverter;
                    }
                    else if (type.IsArray)
                    {
                        serializer = m_arrConverter;
                    }
                    else if (typeof(Hashtable).IsAssignableFrom(type))
                    {
                        serializer = m_hashConverter;
                    }
                    else serializer = m_objConverter;
                }

                ret = serializer;
            }

            return ret;
        }

        /// <summary>
        /// Mirrors GetSerializer(object) for a type name read from XML, with the kXmlAttrValNull
        /// marker standing in for null.
        /// </summary>
        public ITypeSerializer GetSerializer(string i_type)
        {
            ITypeSerializer ret = m_objNull;
            if (i_type != XmlSerializeContext.kXmlAttrValNull)
            {
                // A name that cannot be resolved gives a null type, and the Hashtable lookup then
                // throws ArgumentNullException.
                Type type = ResolveType(i_type);
                ITypeSerializer serializer = (ITypeSerializer)ms_converters[type];
                if (serializer == null)
                {
                    if (type.IsEnum)
                    {
                        serializer = m_enumConverter;
                    }
                    else if (type.IsArray)
                    {
                        serializer = m_arrConverter;
                    }
                    else if (typeof(Hashtable).IsAssignableFrom(type))
                    {
                        serializer = m_hashConverter;
                    }
                    else serializer = m_objConverter;
                }

                ret = serializer;
            }

            return ret;
        }

        #region Members
        /// <summary>
        /// Static field initializers run before this body, even though the fields are declared
        /// below, so the tables already exist here.
        /// </summary>
        static XmlSerializeContext()
        {
            ms_converters[typeof(string)] = new SlzString();
            ms_converters[typeof(bool)] = new SlzBoolean();
            ms_converters[typeof(byte)] = new SlzByte();
            ms_converters[typeof(char)] = new SlzChar();
            ms_converters[typeof(DateTime)] = new SlzDateTime();
            ms_converters[typeof(decimal)] = new SlzDecimal();
            ms_converters[typeof(double)] = new SlzDouble();
            ms_converters[typeof(Guid)] = new SlzGuid();
            ms_converters[typeof(short)] = new SlzInt16();
            ms_converters[typeof(int)] = new SlzInt32();
            ms_converters[typeof(long)] = new SlzInt64();
            ms_converters[typeof(sbyte)] = new SlzSByte();
            ms_converters[typeof(float)] = new SlzFloat();
            ms_converters[typeof(TimeSpan)] = new SlzTimeSpan();
            ms_converters[typeof(ushort)] = new SlzUInt16();
            ms_converters[typeof(uint)] = new SlzUInt32();
            ms_converters[typeof(ulong)] = new SlzUInt64();
            ms_converters[typeof(System.Drawing.Color)] = new SlzColor();
            ms_converters[typeof(System.Drawing.Font)] = new SlzFont();
            ms_converters[typeof(System.Drawing.Bitmap)] = new SlzBitmap();

            // AddFilter inserts at the front, so controlPropertyFilter, added second, is consulted
            // before defaultPropertyFilter.
            AddFilter(new PropertyFilter(defaultPropertyFilter));
            AddFilter(new PropertyFilter(controlPropertyFilter));
        }

        /// <summary>
        /// Shared cache from type name to Type, filled by ResolveType.
        /// </summary>
        private static Hashtable ms_types = new Hashtable();
        /// <summary>
        /// Keyed by exact Type; holds the 20 built-in value serializers.
        /// </summary>
        private static Hashtable ms_converters = new Hashtable();
        private static Hashtable ms_preInit = new Hashtable();
        private static Hashtable ms_postInit = new Hashtable();
        /// <summary>
        /// Filters ordered newest first.
        /// </summary>
        private static ArrayList ms_filters = new ArrayList();
        /// <summary>
        /// Instances of these types are never matched to a GUID, so they are written in full each
        /// time.
        /// </summary>
        private static Hashtable ms_dontRefTypes = new Hashtable();

        /// <summary>
        /// Two-way map between objects and GUIDs. m_guidToObj also marks which GUIDs this session
        /// has already seen.
        /// </summary>
        private Hashtable m_objToGuid = new Hashtable();
        private Hashtable m_guidToObj = new Hashtable();

        /// <summary>
        /// Fallback serializers, built once per context by the constructor.
        /// </summary>
        private SlzArray m_arrConverter = null;
        private SlzObject m_objConverter = null;
        private SlzNull m_objNull = null;
        private SlzEnum m_enumConverter = null;
        private SlzHashtable m_hashConverter = null;

        private CreateInstanceHandler m_createInstance = null;

        #endregion

        public XmlSerializeContext()
        {
            // These three take the context so they can reach its maps and methods.
            m_arrConverter = new SlzArray(this);
            m_objConverter = new SlzObject(this);
            m_objNull = new SlzNull();
            m_enumConverter = new SlzEnum();
            m_hashConverter = new SlzHashtable(this);
        }

        public void Serialize(object i_object, TextWriter i_writer)
        {
            // Only the GUID-to-object side is cleared. GUIDs from earlier sessions or from
            // ObjectToGuidMap stay assigned, while every object counts as not yet written.
            m_guidToObj.Clear();

            XmlTextWriter writer = new XmlTextWriter(i_writer);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 4;

            // No XML declaration is written when the target is a StringWriter, so the string form
            // starts at the root element.
            if (!(i_writer is StringWriter))
                writer.WriteStartDocument();

            writer.WriteStartElement(kXmlTagElement);
            // The root value goes inside a kXmlTagElement element, which Deserialize looks for.
            GetSerializer(i_object).Serialize(writer, i_object);
            writer.WriteEndElement();

            // Closes the caller's TextWriter as well, so it cannot be written to after this call.
            writer.Close();
            i_writer.Close();
        }

        public string Serialize(object i_object)
        {
            StringWriter strWriter = new StringWriter();
            Serialize(i_object, strWriter);
            // The StringWriter is closed by then, but its text can still be read.
            return strWriter.ToString();
        }

        public object Deserialize(XmlDocument i_xml)
        {
            object result = null;

            XmlElement element = i_xml.DocumentElement;
            // Both maps are emptied, so references are resolved only within this document.
            m_objToGuid.Clear();
            m_guidToObj.Clear();
            // Returns null when the document is empty or its root is not named "element".
            if (element != null && element.Name == kXmlTagElement)
            {
                string t = element.GetAttribute(kXmlAttrType);
                result = GetSerializer(t).Deserialize(element, null);
            }

            return result;
        }

        public object Deserialize(XmlDocument i_xml, object i_root)
        {
            object result = null;

            XmlElement element = i_xml.DocumentElement;
            m_objToGuid.Clear();
            m_guidToObj.Clear();
            if (element != null && element.Name == kXmlTagElement)
            {
                string t = element.GetAttribute(kXmlAttrType);
                // i_root is passed as the old value of the root element's serializer.
                result = GetSerializer(t).Deserialize(element, i_root);
            }

            return result;
        }
        
        /// <summary>
        /// The getter returns a shallow copy, so edits to it do not reach the context. The setter
        /// stores the given table itself, so later SetGuid calls also change the caller's table.
        /// </summary>
        public Hashtable ObjectToGuidMap
        {
            get { return m_objToGuid.Clone() as Hashtable; }
            set { m_objToGuid = value; }
        }

        /// <summary>
        /// Returns Guid.Empty with o_needSerialize true when the object has no GUID or its type is
        /// excluded. Throws on null because of GetType.
        /// </summary>
        public Guid GetGuid(object i_object, out bool o_needSerialize)
        {
            // The Hashtable looks keys up with Equals and GetHashCode, so distinct but equal
            // objects share one entry unless their type is registered with AddDontRefType.
            if (!ms_dontRefTypes.Contains(i_object.GetType()) && m_objToGuid.Contains(i_object))
            {
                Guid guid = (Guid)m_objToGuid[i_object];
                // If object A is mapped to G, the first call in a session reports true. After
                // SetGuid(A, G) the same call reports false.
                o_needSerialize = !m_guidToObj.Contains(guid);
                return guid;
            }

            o_needSerialize = true;
            return Guid.Empty;
        }

        public object GetObject(Guid i_guid)
        {
            // Returns null for a GUID not seen in this session.
            return m_guidToObj[i_guid];
        }

        /// <summary>
        /// Sets both directions at once. Re-mapping an object leaves its old GUID still pointing to
        /// it.
        /// </summary>
        public void SetGuid(object i_object, Guid i_guid)
        {
            m_objToGuid[i_object] = i_guid;
            m_guidToObj[i_guid] = i_object;
        }

        /// <summary>
        /// Keyed by exact type and shared by all contexts; a second call for the same type replaces
        /// the first.
        /// </summary>
        public static void SetPreInitializer(Type i_type, Initializer i_func)
        {
            ms_preInit[i_type] = i_func;
        }

        public static void SetPostInitializer(Type i_type, Initializer i_func)
        {
            ms_postInit[i_type] = i_func;
        }

        /// <summary>
        /// Runs the registered initializer first, then BeginInit for ISupportInitialize objects.
        /// </summary>
        public void CallPreInitializer(object i_object)
        {
            Initializer func = (Initializer)ms_preInit[i_object.GetType()];
            if (func != null)
            {
                func(i_object);
            }

            if (i_object is ISupportInitialize)
            {
                ((ISupportInitialize)i_object).BeginInit();
            }
        }

        /// <summary>
        /// Runs the registered initializer first, then EndInit, so it should follow a matching
        /// CallPreInitializer.
        /// </summary>
        public void CallPostInitializer(object i_object)
        {
            Initializer func = (Initializer)ms_postInit[i_object.GetType()];
            if (func != null)
            {
                func(i_object);
            }

            if (i_object is ISupportInitialize)
            {
                ((ISupportInitialize)i_object).EndInit();
            }
        }

        /// <summary>
        /// A filter added later is consulted before every filter added earlier.
        /// </summary>
        public static void AddFilter(PropertyFilter i_filter)
        {
            ms_filters.Insert(0, i_filter);
        }

        public static void AddDontRefType(Type i_type)
        {
            ms_dontRefTypes[i_type] = i_type;
        }

        /// <summary>
        /// The first filter with a non-zero answer decides. For the Visible property of a Control,
        /// controlPropertyFilter returns -1, so the property is excluded and defaultPropertyFilter
        /// is never asked.
        /// </summary>
        public static bool FilterProperty(Type i_type, PropertyInfo i_info)
        {
            foreach (PropertyFilter filter in ms_filters)
            {
                int result = filter(i_type, i_info);
                if (result != 0)
                {
                    return result > 0;
                }
            }

            // Reached only when every filter returns 0. With defaultPropertyFilter registered last
            // this cannot happen, since that filter never returns 0.
            return false;
        }

        /// <summary>
        /// Applies only to Control types. It always excludes Visible, DataBindings and Cursor,
        /// always includes Controls and Name, and passes every other property on with 0.
        /// </summary>
        private static int controlPropertyFilter(Type i_type, PropertyInfo i_info)
        {
            if (typeof(Control).IsAssignableFrom(i_type))
            {
                switch (i_info.Name)
                {
                    case "Visible":
                    case "DataBindings":
                    case "Cursor":
                        return -1;

                    case "Controls":
                    case "Name":
                        return 1;

                    default:
                        break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Final filter; it answers 1 or -1 for every property.
        /// </summary>
        private static int defaultPropertyFilter(Type i_type, PropertyInfo i_info)
        {
            Type type = i_info.PropertyType;
            // Only primitives and string count here, so read-only decimal, DateTime or enum
            // properties are not excluded by the write check below.
            bool isValueType = type.IsPrimitive || type == typeof(string);

            // A read-only int property returns -1, because its value could not be restored.
            // Read-only properties of other types pass this test.
            if (!i_info.CanRead
             || (isValueType && !i_info.CanWrite))
                return -1;

            // Indexers are excluded because they need arguments to read.
            if (i_info.GetIndexParameters().Length != 0)
                return -1;

            DesignerSerializationVisibilityAttribute serialization
                = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(
                    i_info, typeof(DesignerSerializationVisibilityAttribute));
            BrowsableAttribute browsable
                = (BrowsableAttribute)Attribute.GetCustomAttribute(
                    i_info, typeof(BrowsableAttribute));

            // When a DesignerSerializationVisibility attribute is present, it alone decides and
            // any Browsable attribute is ignored. Browsable(false) excludes only when that
            // attribute is absent.
            if (serialization != null)
            {
                if (serialization.Visibility == DesignerSerializationVisibility.Hidden)
                    return -1;
            }
            else if (browsable != null &&
                     browsable.Browsable == false)
            {
                return -1;
            }

            return 1;
        }

        #region XML tag names
        /// <summary>
        /// These names make up the XML format: Deserialize matches the root tag and the type
        /// attribute against them, so renaming any of them makes XML written earlier unreadable.
        /// </summary>
        public const string kXmlAttrType = "type";
        public const string kXmlAttrCount = "count";
        public const string kXmlAttrGuid = "uuid";
        public const string kXmlAttrRef = "ref";
        public const string kXmlAttrValNull = "null";
        public const string kXmlTagElement = "element";

        #endregion
    }
}
