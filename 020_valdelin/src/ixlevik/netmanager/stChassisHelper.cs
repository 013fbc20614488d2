/*
 * Marshals a chassis record for CORBA. It writes the ID, name, management address, type name and
 * sequence number, then the whole card list with its ports, then the master flag. Because of the
 * nested card list, the boolean sits after a variable-length block. type() caches the TypeCode.
 */
using System;

namespace ixlevik.netmanager {

	public partial class stChassisHelper {

		private static string _id = "IDL:ixlevik/netmanager/stChassis:1.0";
		private static Middsol.CORBA.TypeCode _typeCode = null;
		private static bool _active = false;

		public static string id() {
			return _id;
		}
		

		
		public static Middsol.CORBA.TypeCode type() {
			if (_typeCode == null) { 
				_typeCode = create_type(); 
			}
			return _typeCode;
		}

		public static void insert(Middsol.CORBA.Any a, stChassis s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static stChassis extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, stChassis s) {
			outpStream.write_long(s.chassisId);
			outpStream.write_string(s.chassisName);
			outpStream.write_string(s.managementIp);
			outpStream.write_string(s.typeName);
			outpStream.write_long(s.sequenceNumber);
			ixlevik.netmanager.seqCardVectorHelper.write(outpStream, s.cardVector);
			// master is written after cardVector, so read can only reach it after decoding every
			// card and port in order.
			outpStream.write_boolean(s.master);
		}
		
		public static stChassis read(Middsol.CORBA.portable.InputStream inpStream) {
			return new stChassis {
				chassisId = inpStream.read_long(),
				chassisName = inpStream.read_string(),
				managementIp = inpStream.read_string(),
				typeName = inpStream.read_string(),
				sequenceNumber = inpStream.read_long(),
				cardVector = ixlevik.netmanager.seqCardVectorHelper.read(inpStream),
				master = inpStream.read_boolean()
			};
		}
	}
}
