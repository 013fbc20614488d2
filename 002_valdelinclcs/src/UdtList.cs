using System;
using System.Collections;
using System.Xml;
namespace valdelin.clcs {

// UdtList: Base class for user-defined list types whose
//      elements are exchanged with the server as XML.
//
public abstract class UdtList : CollectionBase, IUserDefinedType, ICloneable {

    private string m_typeName = null;

    protected UdtList()
    {}

    // Type of the elements held by this list
    public abstract Type ElementType { get; }

    // Write every element as an "item" element
    public void Serialize(ITransactionContext i_context, XmlWriter i_xmlWriter) {
        Translator translator = TypeTranslator.GetTranslator(ElementType);
        string elementTypeName = TypeTranslator.GetTypeName(ElementType);
        foreach (object element in InnerList) {
            i_xmlWriter.WriteStartElement("item");
            i_xmlWriter.WriteAttributeString("type", elementTypeName);
            translator.Write(i_context, i_xmlWriter, element);
            i_xmlWriter.WriteEndElement();
        }
    }

    // Replace the contents with the "item" elements below the parent
    public void Deserialize(ITransactionContext i_context, XmlElement i_parent) {
        Translator translator = TypeTranslator.GetTranslator(ElementType);
        // Existing elements are dropped first, so a parent with no "item" children leaves the list
        // empty.
        InnerList.Clear();
        XmlElement item = Utilities.GetChildElement(i_parent, "item");
        while (item != null) {
            // Each element is read fresh with no existing value, so elements never carry over from
            // the old contents.
            InnerList.Add(translator.Read(i_context, item, ElementType, null));
            item = Utilities.GetNextElement(item, "item");
        }
    }

    // Type name relative to the namespace, nested types joined by '.'
    protected virtual string GetTypeName() {
        if (m_typeName == null) {
            Type type = GetType();
            // For a nested type such as valdelin.clcs.ActivityConfig+ActivityVector, this yields
            // "ActivityConfig.ActivityVector", the form the metaschema uses.
            string[] parts = type.FullName.Substring(type.Namespace.Length + 1).Split('+');
            m_typeName = String.Join(".", parts);
        }
        return m_typeName;
    }

    public string TypeName {
        get { return GetTypeName(); }
    }

    public override bool Equals(object i_other) {
        // Lists of different concrete types never compare equal, even with identical elements.
        if (i_other == null || !i_other.GetType().Equals(GetType())) {
            return false;
        }
        UdtList other = (UdtList)i_other;
        if (other.Count != Count) {
            return false;
        }
        for (int i = 0; i < Count; i++) {
            if (!Object.Equals(other.InnerList[i], InnerList[i])) {
                return false;
            }
        }
        return true;
    }

    public override int GetHashCode() {
        // Kept as reference identity, so two lists that are Equals can still hash differently.
        return base.GetHashCode();
    }

    // Copy of the list; cloneable elements are cloned as well
    public object Clone() {
        // Needs a public parameterless constructor on the concrete list type.
        UdtList copy = (UdtList)Activator.CreateInstance(GetType());
        foreach (object element in InnerList) {
            ICloneable cloneable = element as ICloneable;
            // Elements that are not cloneable are shared between the original and the copy.
            copy.InnerList.Add(cloneable != null ? cloneable.Clone() : element);
        }
        return copy;
    }
}

}
