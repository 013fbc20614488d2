/*
 * Builds the Layer1Info struct TypeCode from an XML string and a sequence of port addresses.
 */
namespace ixlevik.netmanager
{
    public partial class Layer1InfoHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
            _members[0] = new Middsol.CORBA.StructMember("xml", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            // No namespace is written, so seqPortAddressVectorHelper is found through the
            // enclosing namespaces.
            _members[1] = new Middsol.CORBA.StructMember("ports", seqPortAddressVectorHelper.type());
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "Layer1Info", _members);
        }
    }
}
