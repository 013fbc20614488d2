/*
 * Builds the CORBA TypeCode for stInterfaces, a nine-member struct. It mixes unbounded strings,
 * booleans, signed 32-bit integers and one enum whose TypeCode comes from eIpAddressTypeHelper.
 */
namespace ixlevik.netmanager
{
    public partial class stInterfacesHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            // The array length must be nine to match the members set below. A slot left unset
            // would give create_struct_tc a null member.
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[9];
            _members[0] = new Middsol.CORBA.StructMember("description", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            _members[1] = new Middsol.CORBA.StructMember("enable", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_boolean));
            _members[2] = new Middsol.CORBA.StructMember("enableVlan", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_boolean));
            _members[3] = new Middsol.CORBA.StructMember("macAddress", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            _members[4] = new Middsol.CORBA.StructMember("vlanId", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            // ipAddressType is an enum, so its TypeCode comes from its helper rather than from a
            // primitive kind.
            _members[5] = new Middsol.CORBA.StructMember("ipAddressType", ixlevik.netmanager.eIpAddressTypeHelper.type());
            _members[6] = new Middsol.CORBA.StructMember("ipAddress", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            // maskWidth is a separate 32-bit integer member, not part of the ipAddress string.
            _members[7] = new Middsol.CORBA.StructMember("maskWidth", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            _members[8] = new Middsol.CORBA.StructMember("gateway", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stInterfaces", _members);
        }
    }
}
