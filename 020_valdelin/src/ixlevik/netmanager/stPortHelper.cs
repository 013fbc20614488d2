/*
 * Marshals one stPort record for CORBA: ID, type name, owner, link state, speed, duplex and
 * manager address, then the physical layer type. seqPortVectorHelper calls it for each element,
 * and type() caches the TypeCode after first use.
 */
using System;

namespace ixlevik.netmanager {

	public partial class stPortHelper {

		private static string _id = "IDL:ixlevik/netmanager/stPort:1.0";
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

		public static void insert(Middsol.CORBA.Any a, stPort s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static stPort extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		/// <summary>
		/// Longs and strings are interleaved in a fixed sequence. The read below relies on that
		/// sequence, since CDR carries no field names to realign by.
		/// </summary>
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, stPort s) {
			outpStream.write_long(s.portId);
			outpStream.write_string(s.typeName);
			outpStream.write_string(s.owner);
			outpStream.write_long(s.linkState);
			outpStream.write_long(s.speed);
			outpStream.write_long(s.duplex);
			outpStream.write_string(s.managerIp);
			// The enum goes out as one 32-bit integer through Layer1TypeHelper.
			ixlevik.netmanager.Layer1TypeHelper.write (outpStream, s.physicalType);
		}
		
		public static stPort read(Middsol.CORBA.portable.InputStream inpStream) {
			return new stPort {
				portId = inpStream.read_long(),
				typeName = inpStream.read_string(),
				owner = inpStream.read_string(),
				linkState = inpStream.read_long(),
				speed = inpStream.read_long(),
				duplex = inpStream.read_long(),
				managerIp = inpStream.read_string(),
				physicalType = ixlevik.netmanager.Layer1TypeHelper.read(inpStream)
			};
		}
	}
}
