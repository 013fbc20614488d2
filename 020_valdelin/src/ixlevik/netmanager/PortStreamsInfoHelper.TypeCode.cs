/*
 * Builds the PortStreamsInfo struct TypeCode from a port address and a sequence of stream infos.
 */
namespace ixlevik.netmanager
{
	public partial class PortStreamsInfoHelper
	{
		/// <summary>
		/// Lists the members in the order write sends them.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type()
		{
			Middsol.CORBA.StructMember[] _members = new Middsol.CORBA.StructMember[2];
			_members[0] = new Middsol.CORBA.StructMember("portAddress", ixlevik.netmanager.stPortAddressHelper.type());
			// Each element of the sequence is described by StreamInfoHelper's struct.
			_members[1] = new Middsol.CORBA.StructMember("streamInfoList", ixlevik.netmanager.seqStreamInfoVectorHelper.type());
			return Middsol.CORBA._ORB.ORB().create_struct_tc(id(), "PortStreamsInfo", _members);
		}
	}
}
