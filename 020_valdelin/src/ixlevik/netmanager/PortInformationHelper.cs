/*
 * Marshals PortInformation records for CORBA. Seven scalar and string fields are written directly,
 * then the physical layer type and the CPU status go through their enum helpers. The layout is the
 * stPort layout with the CPU status appended. type() caches the TypeCode, and insert and extract
 * route an Any through write and read.
 */
using System;

namespace ixlevik.netmanager {

	public partial class PortInformationHelper {

		private static string _id = "IDL:ixlevik/netmanager/PortInformation:1.0";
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

		public static void insert(Middsol.CORBA.Any a, PortInformation s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static PortInformation extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		/// <summary>
		/// Each field is one 32-bit long or one string, in a fixed order. Read must consume them in
		/// exactly this sequence, or every later field is misread.
		/// </summary>
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, PortInformation s) {
			outpStream.write_long(s.portId);
			outpStream.write_string(s.typeName);
			outpStream.write_string(s.owner);
			outpStream.write_long(s.linkState);
			outpStream.write_long(s.speed);
			outpStream.write_long(s.duplex);
			outpStream.write_string(s.managerIp);
			ixlevik.netmanager.Layer1TypeHelper.write (outpStream, s.physicalType);
			ixlevik.netmanager.PortCpuStatusHelper.write (outpStream, s.portStatus);
		}
		
		public static PortInformation read(Middsol.CORBA.portable.InputStream inpStream) {
			// Object initializer members are evaluated in textual order, which keeps these reads
			// aligned with write.
			return new PortInformation {
				portId = inpStream.read_long(),
				typeName = inpStream.read_string(),
				owner = inpStream.read_string(),
				linkState = inpStream.read_long(),
				speed = inpStream.read_long(),
				duplex = inpStream.read_long(),
				managerIp = inpStream.read_string(),
				physicalType = ixlevik.netmanager.Layer1TypeHelper.read(inpStream),
				portStatus = ixlevik.netmanager.PortCpuStatusHelper.read(inpStream)
			};
		}
	}
}
