/*
 * Describes AFMPortAndFilterInfo as a struct with three members, two of which take their TypeCodes
 * from other helpers.
 */
namespace ixlevik.netmanager
{
    public partial class AFMPortAndFilterInfoHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[3];
            // The port list's code comes from AFMPortAddressVectorHelper, so that helper must be
            // able to build its type first.
            _members[0] = new Middsol.CORBA.StructMember("portList", ixlevik.netmanager.AFMPortAddressVectorHelper.type());
            _members[1] = new Middsol.CORBA.StructMember("matcherType", ixlevik.netmanager.FilterMatcherTypeHelper.type());
            // The XML filter is sent as an unbounded string.
            _members[2] = new Middsol.CORBA.StructMember("xmlFilter", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "AFMPortAndFilterInfo", _members);
        }
    }
}
