/*
 * Builds the PortOperation struct TypeCode from a port address and a list of operation strings.
 */
namespace ixlevik.netmanager
{
    public partial class PortOperationHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
            _members[0] = new Middsol.CORBA.StructMember("addr", ixlevik.netmanager.stPortAddressHelper.type());
            // The operations are a stringListHelper list, not Operation structs.
            _members[1] = new Middsol.CORBA.StructMember("operations", ixlevik.netmanager.stringListHelper.type());
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "PortOperation", _members);
        }
    }
}
