/*
 * Marshals the stChassis_V2 record for CORBA using the stChassis layout with one extra 32-bit
 * timeSource field at the end. The chassis fields, then the nested card list, then master and
 * timeSource are written and read in the same order. type() builds the TypeCode once.
 */
using System;

namespace ixlevik.netmanager {

	public partial class stChassis_V2Helper {

		private static string _id = "IDL:ixlevik/netmanager/stChassis_V2:1.0";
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

		public static void insert(Middsol.CORBA.Any a, stChassis_V2 s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static stChassis_V2 extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, stChassis_V2 s) {
			outpStream.write_long(s.chassisId);
			outpStream.write_string(s.chassisName);
			outpStream.write_string(s.managementIp);
			outpStream.write_string(s.typeName);
			outpStream.write_long(s.sequenceNumber);
			ixlevik.netmanager.seqCardVectorHelper.write(outpStream, s.cardVector);
			outpStream.write_boolean(s.master);
            // timeSource is appended last, so every earlier field keeps the position it has in the
            // stChassis encoding.
            outpStream.write_long(s.timeSource);
		}
		
		/// <summary>
		/// The reads mirror write field for field, and initializer order guarantees that timeSource
		/// is read last.
		/// </summary>
		public static stChassis_V2 read(Middsol.CORBA.portable.InputStream inpStream) {
			return new stChassis_V2 {
				chassisId = inpStream.read_long(),
				chassisName = inpStream.read_string(),
				managementIp = inpStream.read_string(),
				typeName = inpStream.read_string(),
				sequenceNumber = inpStream.read_long(),
				cardVector = ixlevik.netmanager.seqCardVectorHelper.read(inpStream),
				master = inpStream.read_boolean(),
                timeSource = inpStream.read_long()
			};
		}
	}
}
