// Stands in for Middsol.CORBA.TypeCode of the Middsol ORB: the description of an IDL type that
// the helpers build once and tag their Any values with.
namespace Middsol.CORBA
{
    public class TypeCode
    {
        private TCKind m_kind;
        private string m_id;
        private string m_name;
        private int m_length;
        // Element type of a sequence, original type of an alias.
        private TypeCode m_contentType;
        // Members of a struct or exception.
        private StructMember[] m_members;
        // Labels of an enum.
        private string[] m_labels;

        internal TypeCode(TCKind kind, string id, string name, int length, TypeCode contentType,
                          StructMember[] members, string[] labels)
        {
            m_kind = kind;
            m_id = id;
            m_name = name;
            m_length = length;
            m_contentType = contentType;
            m_members = members;
            m_labels = labels;
        }
    }
}
