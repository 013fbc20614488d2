/*
 * Builds the TypeCode for the IxException user exception. It pairs seven named members with their
 * TypeCodes and registers them under the repository id from id(). Nested types take their codes
 * from the other helpers' type().
 */
namespace ixlevik
{
	public partial class IxExceptionHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[7];
			// A bound of 0 means an unbounded string.
			_members[0] = new Middsol.CORBA.StructMember("explanation", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("category", ixlevik.IxExceptionCategoryHelper.type());
			// tk_long is a 32-bit signed CORBA integer.
			_members[2] = new Middsol.CORBA.StructMember("applicationSpecificError", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[3] = new Middsol.CORBA.StructMember("systemSpecificError", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[4] = new Middsol.CORBA.StructMember("chassisIP", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[5] = new Middsol.CORBA.StructMember("cardID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[6] = new Middsol.CORBA.StructMember("portID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			// create_exception_tc is used here, not create_struct_tc, so the result describes an
			// exception.
			return Middsol.CORBA._ORB.ORB().create_exception_tc(id(), "IxException", _members);
		}
	}
}
