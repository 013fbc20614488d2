/*
 * Marshals one StreamInfo entry (an ID, a name and an enabled flag) for CORBA streams and Any
 * values, and seqStreamInfoVectorHelper calls it for each element. type() builds the TypeCode once
 * and reuses it.
 */
using System;

namespace ixlevik.netmanager {

	public partial class StreamInfoHelper {

		private static string _id = "IDL:ixlevik/netmanager/StreamInfo:1.0";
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

		public static void insert(Middsol.CORBA.Any a, StreamInfo s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static StreamInfo extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		/// <summary>
		/// The wire order is long, string, boolean, and read relies on the same order, so adding a
		/// field means changing both methods together.
		/// </summary>
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, StreamInfo s) {
			outpStream.write_long(s.streamID);
			outpStream.write_string(s.name);
			outpStream.write_boolean(s.enabled);
		}
		
		public static StreamInfo read(Middsol.CORBA.portable.InputStream inpStream) {
			return new StreamInfo {
				streamID = inpStream.read_long(),
				name = inpStream.read_string(),
				enabled = inpStream.read_boolean()
			};
		}
	}
}
