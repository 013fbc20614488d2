/*
 * Builds the CORBA TypeCode that describes the AFMPortAddress struct under the helper's repository
 * id. The struct is one unbounded string followed by three signed 32-bit integers.
 */
namespace ixlevik.netmanager
{
	public partial class AFMPortAddressHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			// The array length must equal the number of members filled in below, because an unset
			// slot would leave a null member in the TypeCode.
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[4];
			_members[0] = new Middsol.CORBA.StructMember("chassisIP", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("cardID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[2] = new Middsol.CORBA.StructMember("monitorPortID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[3] = new Middsol.CORBA.StructMember("inlinePortID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "AFMPortAddress", _members);
		}
	}
}
