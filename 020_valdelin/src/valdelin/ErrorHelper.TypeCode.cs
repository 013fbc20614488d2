namespace valdelin
{
	public partial class ErrorHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
			_members[0] = new Middsol.CORBA.StructMember("text", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("statusInfo", Middsol.CORBA._ORB.ORB().create_sequence_tc(0, StatusHelper.type()));
			return Middsol.CORBA._ORB.ORB().create_exception_tc(id(), "Error", _members);
		}
	}
}
