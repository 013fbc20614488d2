/*
 * Builds the chassisPackageInfo struct TypeCode from a package name, a size and a CRC.
 */
namespace ixlevik.netmanager
{
	public partial class chassisPackageInfoHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[3];
			_members[0] = new Middsol.CORBA.StructMember("packageName", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[1] = new Middsol.CORBA.StructMember("size", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			// The CRC is an unsigned 32-bit tk_ulong, while size is a signed tk_long.
			_members[2] = new Middsol.CORBA.StructMember("crc", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_ulong));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "chassisPackageInfo", _members);
		}
	}
}
