/*
 * Builds the StreamInfo struct TypeCode from a stream id, a name and an enabled flag.
 */
namespace ixlevik.netmanager
{
	public partial class StreamInfoHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[3];
			_members[0] = new Middsol.CORBA.StructMember("streamID", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[1] = new Middsol.CORBA.StructMember("name", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			// enabled is a CORBA boolean, while the id before it is a 32-bit signed long.
			_members[2] = new Middsol.CORBA.StructMember("enabled", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_boolean));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "StreamInfo", _members);
		}
	}
}
