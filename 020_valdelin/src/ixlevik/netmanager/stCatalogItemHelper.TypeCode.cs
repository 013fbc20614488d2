/*
 * Builds the CORBA TypeCode for stCatalogItem. It holds three unbounded strings, a 64-bit item id
 * and a nested stat list whose TypeCode comes from seqCatalogStatListHelper.
 */
namespace ixlevik.netmanager
{
	public partial class stCatalogItemHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[5];
			_members[0] = new Middsol.CORBA.StructMember("moduleName", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("sourceType", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[2] = new Middsol.CORBA.StructMember("description", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			// tk_longlong is a signed 64-bit integer, so itemId carries a value the size of a C#
			// long.
			_members[3] = new Middsol.CORBA.StructMember("itemId", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_longlong));
			_members[4] = new Middsol.CORBA.StructMember("statList", seqCatalogStatListHelper.type());
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stCatalogItem", _members);
		}
	}
}
