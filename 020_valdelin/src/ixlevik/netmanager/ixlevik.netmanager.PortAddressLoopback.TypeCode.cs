/*
 * Builds the CORBA TypeCode for PortAddressLoopback: a nested stPortAddress struct followed by a
 * boolean. Any change to member order or kinds must also be made in the helper's marshalling.
 */
namespace ixlevik.netmanager
{
	public partial class PortAddressLoopbackHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
			_members[0] = new Middsol.CORBA.StructMember("addr", stPortAddressHelper.type());
			_members[1] = new Middsol.CORBA.StructMember("loopback", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_boolean));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "PortAddressLoopback", _members);
		}
	}
}
