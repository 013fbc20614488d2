/*
 * Builds the CardAddress struct TypeCode from a chassis IP string followed by a card id.
 */
namespace ixlevik.netmanager
{
	public partial class CardAddressHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
			// The chassis IP travels as an unbounded string, not as a numeric address.
			_members[0] = new Middsol.CORBA.StructMember("chassisIp", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("cardId", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "CardAddress", _members);
		}
	}
}
