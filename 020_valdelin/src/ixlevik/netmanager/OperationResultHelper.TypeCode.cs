/*
 * Builds the OperationResult struct TypeCode from an Operation paired with an error string.
 */
namespace ixlevik.netmanager
{
    public partial class OperationResultHelper
    {
        /// <summary>
        /// Lists the members in the order write sends them.
        /// </summary>
        public static Middsol.CORBA.TypeCode create_type()
        {
            Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
            // The Operation TypeCode is nested whole, so OperationHelper.type() must succeed
            // first.
            _members[0] = new Middsol.CORBA.StructMember("op", ixlevik.netmanager.OperationHelper.type());
            _members[1] = new Middsol.CORBA.StructMember("error", Middsol.CORBA._ORB.ORB().create_string_tc(0));
            return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "OperationResult", _members);
        }
    }
}
