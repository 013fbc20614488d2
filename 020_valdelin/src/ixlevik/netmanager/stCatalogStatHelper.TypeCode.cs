/*
 * Builds the CORBA TypeCode for stCatalogStat. It combines strings, 64-bit ids and bounds, and two
 * enum members whose TypeCodes come from eValueTypeHelper and eStatTypeHelper.
 */
namespace ixlevik.netmanager
{
	public partial class stCatalogStatHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			// There are eight slots, one for each member set below, and the count must match them
			// exactly.
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[8];
			_members[0] = new Middsol.CORBA.StructMember("name", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("description", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[2] = new Middsol.CORBA.StructMember("statId", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_longlong));
			_members[3] = new Middsol.CORBA.StructMember("statEnignePath", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[4] = new Middsol.CORBA.StructMember("statValueType", eValueTypeHelper.type());
			_members[5] = new Middsol.CORBA.StructMember("statType", eStatTypeHelper.type());
			// indexMin and indexMax are both signed 64-bit values and are placed after the two
			// enum members, so readers consume them last.
			_members[6] = new Middsol.CORBA.StructMember("indexMin", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_longlong));
			_members[7] = new Middsol.CORBA.StructMember("indexMax", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_longlong));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stCatalogStat", _members);
		}
	}
}
