/*
 * Describes and marshals the three-member PortCpuStatus enumeration for CORBA, sending each value
 * as one 32-bit integer. type() creates the enum TypeCode lazily through create_type and caches it
 * in _typeCode.
 */
using System;

namespace ixlevik.netmanager {

	public class PortCpuStatusHelper {

		private static string _id = "IDL:ixlevik/netmanager/PortCpuStatus:1.0";
		private static Middsol.CORBA.TypeCode _typeCode = null;
		
		public static string id() {
			return _id;
		}
		

		
		public static Middsol.CORBA.TypeCode type() {
			if (_typeCode == null) { 
				_typeCode = create_type(); 
			}
			return _typeCode;
		}

		public static Middsol.CORBA.TypeCode create_type() {
			Middsol.CORBA.ORB _tmp7 = Middsol.CORBA._ORB.ORB();
			string _tmp8 = id();
			string _tmp9 = "PortCpuStatus";
			Middsol.CORBA.TypeCode _tmp10;
			{
				// The order fixes the wire numbers: kCpuReady is 0, kCpuNotReady is 1 and kError
				// is 2.
				string[] _tmp10Members =  {
					"kCpuReady",
					"kCpuNotReady",
					"kError"
				};
				_tmp10 = _tmp7.create_enum_tc(_tmp8,_tmp9,_tmp10Members);
			}
			return _tmp10;
		}

		public static void insert(Middsol.CORBA.Any a, PortCpuStatus s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static PortCpuStatus extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, PortCpuStatus s) {
			outpStream.write_long((int)s);
		}
		
		public static PortCpuStatus read(Middsol.CORBA.portable.InputStream inpStream) {
			// A number outside 0 to 2, such as 5, still casts to PortCpuStatus without an error.
			return (PortCpuStatus)inpStream.read_long();
		}
	}
}
