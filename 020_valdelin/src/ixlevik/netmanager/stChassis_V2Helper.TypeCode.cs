/*
 * Builds the CORBA TypeCode for stChassis_V2. Its first seven members match stChassis in name,
 * kind and order, and it adds a 32-bit timeSource integer as an eighth member.
 */
namespace ixlevik.netmanager
{
	public partial class stChassis_V2Helper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			// There are eight slots: the seven members shared with stChassis plus timeSource.
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[8];
			_members[0] = new Middsol.CORBA.StructMember("chassisId", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[1] = new Middsol.CORBA.StructMember("chassisName", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[2] = new Middsol.CORBA.StructMember("managementIp", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[3] = new Middsol.CORBA.StructMember("typeName", Middsol.CORBA._ORB.ORB().create_string_tc(0));
			_members[4] = new Middsol.CORBA.StructMember("sequenceNumber", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			_members[5] = new Middsol.CORBA.StructMember("cardVector", ixlevik.netmanager.seqCardVectorHelper.type());
			_members[6] = new Middsol.CORBA.StructMember("master", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_boolean));
			// Placing timeSource last keeps the leading members in line with stChassis. The
			// different repository id and name still make the two TypeCodes distinct types.
			_members[7] = new Middsol.CORBA.StructMember("timeSource", Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long));
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "stChassis_V2", _members);
		}
	}
}
