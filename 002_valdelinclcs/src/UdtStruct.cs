/*
 * Converts user-defined structures to and from XML by reflection over their instance fields, and
 * gives them field-by-field equality and cloning. Serialize writes one "member" element per field
 * whose name starts with "m_", handing the value to the translator for the field's type.
 * Deserialize walks those elements and sets the matching fields. Derived structures need only
 * declare "m_" fields whose names, minus the prefix, match the metaschema members.
 */
using System;
using System.Reflection;
using System.Xml;
namespace valdelin.clcs {

// UdtStruct: Base class for user-defined structures whose "m_"
//      fields are exchanged with the server as XML.
//
public class UdtStruct : IUserDefinedType, ICloneable {

    /// <summary>
    /// Instance only, so static version fields and constants are never written, compared or cloned;
    /// a base class's private fields are not returned for a derived type, so m_typeName stays out
    /// of a subclass's XML.
    /// </summary>
    private const BindingFlags kFieldFlags =
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    private string m_typeName = null;

    public UdtStruct()
    {}

    // Write every "m_" field as a "member" element
    public void Serialize(ITransactionContext i_context, XmlWriter i_xmlWriter) {
        foreach (FieldInfo field in GetType().GetFields(kFieldFlags)) {
            // Fields without the prefix are skipped and never reach the XML.
            if (!field.Name.StartsWith("m_")) {
                continue;
            }
            Translator translator = TypeTranslator.GetTranslator(field.FieldType);
            string fieldTypeName = TypeTranslator.GetTypeName(field.FieldType);
            if (translator == null) {
                throw new Exception("Unable to obtain type translator");
            }
            i_xmlWriter.WriteStartElement("member");
            // The prefix is dropped: m_minLoad is written as name="minLoad".
            i_xmlWriter.WriteAttributeString("name", field.Name.Substring(2));
            i_xmlWriter.WriteAttributeString("type", fieldTypeName);
            translator.Write(i_context, i_xmlWriter, field.GetValue(this));
            i_xmlWriter.WriteEndElement();
        }
    }

    // Set the fields named by the "member" elements below the parent
    public void Deserialize(ITransactionContext i_context, XmlElement i_parent) {
        Type type = GetType();
        XmlElement member = Utilities.GetChildElement(i_parent, "member");
        while (member != null) {
            // Elements naming no field are ignored, and fields with no element keep their current
            // values.
            FieldInfo field = type.GetField("m_" + member.GetAttribute("name"), kFieldFlags);
            if (field != null) {
                Translator translator = TypeTranslator.GetTranslator(field.FieldType);
                if (translator == null) {
                    throw new Exception("Unable to obtain type translator");
                }
                // The field's current value is passed to the translator together with the element.
                field.SetValue(this, translator.Read(i_context, member, field.FieldType, field.GetValue(this)));
            }
            member = Utilities.GetNextElement(member, "member");
        }
    }

    protected virtual string GetTypeName() {
        if (m_typeName == null) {
            m_typeName = TypeTranslator.GetTypeName(GetType());
        }
        return m_typeName;
    }

    public string TypeName {
        get { return GetTypeName(); }
    }

    public override bool Equals(object i_other) {
        if (i_other == null || !i_other.GetType().Equals(GetType())) {
            return false;
        }
        foreach (FieldInfo field in GetType().GetFields(kFieldFlags)) {
            // Object.Equals lets nested vectors compare element by element through UdtList.Equals.
            if (!Object.Equals(field.GetValue(this), field.GetValue(i_other))) {
                return false;
            }
        }
        return true;
    }

    public override int GetHashCode() {
        return base.GetHashCode();
    }

    // Copy of the structure; cloneable field values are cloned as well
    public object Clone() {
        // Needs a public parameterless constructor; nested vectors are copied through
        // UdtList.Clone.
        UdtStruct copy = (UdtStruct)Activator.CreateInstance(GetType());
        foreach (FieldInfo field in GetType().GetFields(kFieldFlags)) {
            object value = field.GetValue(this);
            ICloneable cloneable = value as ICloneable;
            field.SetValue(copy, cloneable != null ? cloneable.Clone() : value);
        }
        return copy;
    }
}

}
