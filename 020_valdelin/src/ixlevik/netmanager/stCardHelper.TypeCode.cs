/*
 * Builds the CORBA TypeCode for stCard. Its members are a 32-bit card id, a type-name string, two
 * 32-bit version numbers and a nested port sequence described by seqPortVectorHelper.
 */
namespace ixlevik.netmanager
{
	public partial class stCardHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[5];
			_members[0] = new Middsol.CORBA.StructMember("cardId", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[1] = new Middsol.CORBA.StructMember("typeName", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[2] = new Middsol.CORBA.StructMember("cardVersion", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[3] = new Middsol.CORBA.StructMember("fpgaVersion", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			// The nested TypeCode is fetched from its helper every time create_type runs, so that
			// helper must be ready before this one is called.
			_members[4] = new Middsol.CORBA.StructMember("portVector", ixlevik.netmanager.seqPortVectorHelper.type());
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stCard", _members);
		}
	}
}
