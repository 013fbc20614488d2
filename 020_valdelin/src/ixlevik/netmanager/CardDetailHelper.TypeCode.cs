namespace ixlevik.netmanager
{
	public partial class CardDetailHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
			_members[0] = new Middsol.CORBA.StructMember("caddr", ixlevik.netmanager.CardAddressHelper.type());
			_members[1] = new Middsol.CORBA.StructMember("cdetail", ixlevik.netmanager.stringListHelper.type());
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "CardDetail", _members);
		}
	}
}
