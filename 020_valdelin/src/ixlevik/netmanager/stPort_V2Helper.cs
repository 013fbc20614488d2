/*
 * Marshals stPort_V2 records as the full stPort layout followed by two booleans, the capture state
 * and the transmit state. seqPortV2VectorHelper writes and reads each element through it, and
 * type() caches the TypeCode built by create_type.
 */
using System;

namespace ixlevik.netmanager {

	public partial class stPort_V2Helper {

		private static string _id = "IDL:ixlevik/netmanager/stPort_V2:1.0";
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

		public static void insert(Middsol.CORBA.Any a, stPort_V2 s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static stPort_V2 extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, stPort_V2 s) {
			outpStream.write_long(s.portId);
			outpStream.write_string(s.typeName);
			outpStream.write_string(s.owner);
			outpStream.write_long(s.linkState);
			outpStream.write_long(s.speed);
			outpStream.write_long(s.duplex);
			outpStream.write_string(s.managerIp);
			// Up to this point the bytes match stPortHelper.write, so the shared fields line up
			// between the two encodings.
			ixlevik.netmanager.Layer1TypeHelper.write (outpStream, s.physicalType);
			// Capture state comes before transmit state. Swapping these two writes without
			// swapping the reads would silently exchange their values.
			outpStream.write_boolean(s.captureState);
			outpStream.write_boolean(s.transmitState);
		}
		
		/// <summary>
		/// The booleans are read last, in the same capture-then-transmit order.
		/// </summary>
		public static stPort_V2 read(Middsol.CORBA.portable.InputStream inpStream) {
			return new stPort_V2 {
				portId = inpStream.read_long(),
				typeName = inpStream.read_string(),
				owner = inpStream.read_string(),
				linkState = inpStream.read_long(),
				speed = inpStream.read_long(),
				duplex = inpStream.read_long(),
				managerIp = inpStream.read_string(),
				physicalType = ixlevik.netmanager.Layer1TypeHelper.read(inpStream),
				captureState = inpStream.read_boolean(),
				transmitState = inpStream.read_boolean()
			};
		}
	}
}
