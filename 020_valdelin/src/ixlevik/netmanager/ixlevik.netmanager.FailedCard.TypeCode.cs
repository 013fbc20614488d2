namespace ixlevik.netmanager
{
	public partial class FailedCardWithOperationHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
			_members[0] = new Middsol.CORBA.StructMember("addr", CardAddressHelper.type());
			_members[1] = new Middsol.CORBA.StructMember("failureInfo", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "FailedCardWithOperation", _members);
		}
	}
}
