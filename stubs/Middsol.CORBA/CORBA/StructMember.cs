// Stands in for Middsol.CORBA.StructMember of the Middsol ORB: one member of a struct or
// exception type code.
namespace Middsol.CORBA
{
    public class StructMember
    {
        public string name;
        public TypeCode type;

        public StructMember(string name, TypeCode type)
        {
            this.name = name;
            this.type = type;
        }
    }
}
