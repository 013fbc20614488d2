/*
 * Builds the CORBA TypeCode for stLoadModule: a name string and an xmlPath string, followed by a
 * nested card list whose TypeCode comes from seqCardListHelper.
 */
namespace ixlevik.netmanager
{
	public partial class stLoadModuleHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[3];
			_members[0] = new Middsol.CORBA.StructMember("name", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("xmlPath", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[2] = new Middsol.CORBA.StructMember("cardList", seqCardListHelper.type());
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stLoadModule", _members);
		}
	}
}
