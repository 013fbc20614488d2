/*
 * Builds the PortAddressWithProperties struct TypeCode from a card id, a port id and a capability
 * vector, with no chassis member.
 */
namespace ixlevik.netmanager
{
    public partial class PortAddressWithPropertiesHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[3];
            _members[0] = new Middsol.CORBA.StructMember("cardID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            _members[1] = new Middsol.CORBA.StructMember("portID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            // No namespace is written, so CapabilityMatrixVectorHelper is found through the
            // enclosing namespaces, like the fully qualified reference in
            // PortActiveCapabilityHelper.
            _members[2] = new Middsol.CORBA.StructMember("capabilityVector", CapabilityMatrixVectorHelper.type());
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "PortAddressWithProperties", _members);
        }
    }
}
