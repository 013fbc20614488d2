/*
 * Reads and writes property values as XML for the managed form. The int, double and string list
 * serializers write each value as its own element, and read back by clearing the supplied list and
 * refilling it from its element children. The object-list serializer merges XML into an existing
 * list: items come from ObjMngSerializer.GetOrCreateObject, items still listed are updated in
 * place, items no longer listed are removed, and new items are added before being read.
 * XmlManagedSerializer is the singleton registry these classes call for serializers, type names
 * and types.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;

namespace valdelin.ct
{
    internal class IntListMngSerializer : ITypeSerializer
    {
        public object Deserialize(DeserializationContext i_context, XmlElement i_element, Type i_type, object i_oldValue)
        {
            // The caller must pass the existing list as i_oldValue; it is cleared, refilled and
            // returned as the same instance.
            PropertyIntList intList = (PropertyIntList)i_oldValue;
            intList.Clear();
            for (XmlNode child = i_element.FirstChild; child != null; child = child.NextSibling)
            {
                // Only element children count, and their names are not checked, so <Int>3</Int>,
                // whitespace and <X>4</X> give [3, 4].
                if (child.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement element = (XmlElement)child;
                // Text that is not an integer makes XmlConvert throw after the Clear, leaving the
                // list holding only the values read so far.
                intList.Add(XmlConvert.ToInt64(element.InnerText));
            }

            return intList;
        }

        public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter, object i_value)
        {
            PropertyIntList intList = (PropertyIntList)i_value;
            foreach (Int64 val in intList)
            {
                // Writes one Int element per value with no wrapper, so [1, -2] gives
                // <Int>1</Int><Int>-2</Int>; the caller writes the enclosing element.
                i_xmlWriter.WriteElementString("Int", XmlConvert.ToString(val));
            }
        }
    }

    internal class DoubleListMngSerializer : ITypeSerializer
    {
        public object Deserialize(DeserializationContext i_context, XmlElement i_element, Type i_type, object i_oldValue)
        {
            PropertyDoubleList dList = (PropertyDoubleList)i_oldValue;
            dList.Clear();
            for (XmlNode child = i_element.FirstChild; child != null; child = child.NextSibling)
            {
                if (child.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement element = (XmlElement)child;
                dList.Add(XmlConvert.ToDouble(element.InnerText));
            }

            return dList;
        }

        public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter, object i_value)
        {
            PropertyDoubleList dList = (PropertyDoubleList)i_value;
            foreach (Double val in dList)
            {
                // XmlConvert uses invariant formatting, so 0.5 is written as 0.5 in every culture
                // and infinity is written as INF.
                i_xmlWriter.WriteElementString("Double", XmlConvert.ToString(val));
            }
        }
    }

    internal class StringListMngSerializer : ITypeSerializer
    {
        public object Deserialize(DeserializationContext i_context, XmlElement i_element, Type i_type, object i_oldValue)
        {
            PropertyStringList stringList = (PropertyStringList)i_oldValue;
            stringList.Clear();
            for (XmlNode child = i_element.FirstChild; child != null; child = child.NextSibling)
            {
                if (child.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement element = (XmlElement)child;
                // InnerText flattens any nested markup to its text.
                stringList.Add(element.InnerText);
            }

            return stringList;
        }

        public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter, object i_value)
        {
            PropertyStringList stringList = (PropertyStringList)i_value;
            foreach (String val in stringList)
            {
                i_xmlWriter.WriteElementString("String", val);
            }
        }
    }

    internal class ObjectListMngSerializer : ITypeSerializer
    {
        public object Deserialize(DeserializationContext i_context, XmlElement i_element, Type i_type, object i_oldValue)
        {
            PropertyObjectList objList = (PropertyObjectList)i_oldValue;
            ArrayList mergedObjs = new ArrayList();
            // Used as a set of the current items; after the loop it holds only the items the XML
            // no longer lists.
            Hashtable oldObjs = new Hashtable();
            // Records the XML element only for items that are new to the list, because reading
            // them is deferred.
            Hashtable elementByObjs = new Hashtable();

            foreach (ServerObjectBase obj in objList)
            {
                oldObjs[obj] = obj;
            }

            // The cast requires the registry to keep an ObjMngSerializer for ServerObjectBase,
            // because GetOrCreateObject belongs to that class.
            ObjMngSerializer serializer = (ObjMngSerializer)XmlManagedSerializer.GetSerializer(typeof(ServerObjectBase));
            for (XmlNode child = i_element.FirstChild; child != null; child = child.NextSibling)
            {
                if (child.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement element = (XmlElement)child;
                // Each element's name is an Ixlevik type name, resolved through the fixed table or
                // through PackageManager.
                Type itemType = XmlManagedSerializer.GetType(element.Name);
                // Whether this returns an object already in the list or a new one decides which
                // branch below handles it.
                object item = serializer.GetOrCreateObject(i_context, element, itemType, null);

                mergedObjs.Add(item);
                if (oldObjs.Contains(item))
                {
                    // Example: the list is [A, B] and the XML names B then C; B is found and
                    // updated here, C is recorded as new, and A stays in oldObjs.
                    oldObjs.Remove(item);
                    // this object was already in list and already has an assigned parent as object list, 
                    // we have to deserialize it 
                    serializer.Deserialize(i_context, element, itemType, item);
                }
                else
                {
                    // this object is not yet in list so deserialization must happen
                    // after it's added in the list
                    elementByObjs[item] = element;
                }
            }

            foreach (DictionaryEntry entry in oldObjs)
            {
                // Dropped items leave through the list's own Remove rather than through m_list; in
                // the example, A leaves here.
                objList.Remove((ServerObjectBase)entry.Key);
            }

            // Rebuilds the backing list in XML order; kept items go straight back into m_list,
            // while new ones go through Add and are then read, so the example ends as [B, C].
            objList.m_list.Clear();
            foreach (ServerObjectBase obj in mergedObjs)
            {
                // this object has to be added in the list, deserialize it after adding  
                XmlElement element = (XmlElement)elementByObjs[obj];
                // Only new items have an entry in elementByObjs; a kept item gives null here.
                if (element != null)
                {
                    objList.Add(obj);
                    serializer.Deserialize(i_context, element, obj.GetType(), obj);
                }
                else objList.m_list.Add(obj);
            }

            return objList;
        }

        /// <summary>
        /// Unlike ObjectListIMSerializer, this gives each item element a type attribute that
        /// repeats the element's own name.
        /// </summary>
        public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter, object i_value)
        {
            PropertyObjectList objList = (PropertyObjectList)i_value;
            foreach (ServerObjectBase item in objList)
            {
                Type itemType = item.GetType();
                ITypeSerializer serializer = XmlManagedSerializer.GetSerializer(itemType);
                string nodeName = XmlManagedSerializer.GetTypeName(itemType);
                i_xmlWriter.WriteStartElement(nodeName);
                i_xmlWriter.WriteAttributeString("type", nodeName);
                serializer.Serialize(i_context, i_xmlWriter, item);
                i_xmlWriter.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Singleton registry for the managed form; its tables hold the same scalar and list
    /// serializers and names as XmlIMSerializer, but objects and object lists map to
    /// ObjMngSerializer and ObjectListMngSerializer.
    /// </summary>
    public class XmlManagedSerializer : XmlSerializer
    {
        /// <summary>
        /// Built once at type initialization; all the static members below use this instance.
        /// </summary>
        private static XmlManagedSerializer ms_instance = new XmlManagedSerializer();

        private ITypeSerializer m_srvSerializer = new ObjMngSerializer();
        private ITypeSerializer m_lstSerializer = new ObjectListMngSerializer();

        private XmlManagedSerializer() : base()
        {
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
        /// Hides the base method and is reached through ms_instance in GetSerializer; any
        /// ServerObjectBase or PropertyObjectList subclass gets the shared instance directly.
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
        /// Fixed names take precedence; any other name, such as an object type's name read from an
        /// element, goes to PackageManager.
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
        /// Object lists are always named ListNode, which is also the fixed name that GetManagedType
        /// maps back to PropertyObjectList.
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
