/*
 * Builds the stNic struct TypeCode from six members: the NIC id, its type name, link state, speed,
 * duplex and physical type.
 */
namespace ixlevik.netmanager.MultiNicPackage
{
    public partial class stNicHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[6];
            // nicId comes first here, while in stNicAddress it comes last.
            _members[0] = new Middsol.CORBA.StructMember("nicId", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            _members[1] = new Middsol.CORBA.StructMember("typeName", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            // Link state, speed and duplex are each sent as a plain 32-bit signed long, not as an
            // enum.
            _members[2] = new Middsol.CORBA.StructMember("linkState", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            _members[3] = new Middsol.CORBA.StructMember("speed", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            _members[4] = new Middsol.CORBA.StructMember("duplex", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            // The physical type takes its TypeCode from Layer1TypeHelper.
            _members[5] = new Middsol.CORBA.StructMember("physicalType", ixlevik.netmanager.Layer1TypeHelper.type());
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stNic", _members);
        }
    }
}
