/*
 * Builds the CORBA TypeCode for stInterfaceIncrement: a signed 32-bit count followed by three
 * unbounded strings for the address, gateway and MAC address increments.
 */
namespace ixlevik.netmanager
{
    public partial class stInterfaceIncrementHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[4];
            // count is a tk_long, a signed 32-bit integer. All three increments travel as text
            // rather than as numbers.
            _members[0] = new Middsol.CORBA.StructMember("count", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
            _members[1] = new Middsol.CORBA.StructMember("addressIncrement", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            _members[2] = new Middsol.CORBA.StructMember("gatewayIncrement", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            _members[3] = new Middsol.CORBA.StructMember("macAddressIncrement", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stInterfaceIncrement", _members);
        }
    }
}
