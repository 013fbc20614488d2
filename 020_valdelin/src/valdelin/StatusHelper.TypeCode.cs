/*
 * Builds the CORBA TypeCode for Status, which the Error exception's TypeCode uses as its sequence
 * element type. It carries strings, an unsigned 16-bit severity, a time split into two parts, and
 * a string list.
 */
namespace valdelin
{
	public partial class StatusHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[7];
			_members[0] = new Middsol.CORBA.StructMember("statusId", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("severity", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_ushort));
			_members[2] = new Middsol.CORBA.StructMember("origin", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			// The time is sent as two unsigned 32-bit members, seconds and microseconds, rather
			// than as one 64-bit value.
			_members[3] = new Middsol.CORBA.StructMember("time_sec", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_ulong));
			_members[4] = new Middsol.CORBA.StructMember("time_usec", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_ulong));
			_members[5] = new Middsol.CORBA.StructMember("traceText", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			// parameters is an unbounded sequence of unbounded strings; a bound of 0 means no
			// limit in both places.
			_members[6] = new Middsol.CORBA.StructMember("parameters", Middsol.CORBA._ORB.ORB().create_sequence_tc(0, Middsol.CORBA._ORB.ORB().create_string_tc(0)));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "Status", _members);
		}
	}
}
