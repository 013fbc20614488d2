/*
 * Marshals StreamInfo arrays as an unbounded CORBA sequence aliased as seqStreamInfoVector, and
 * PortStreamsInfoHelper uses it for a port's stream list. Each element is written by
 * StreamInfoHelper after a 32-bit count. type() keeps the TypeCode from the first create_type
 * call.
 */
using System;
using System.Collections.Generic;

namespace ixlevik.netmanager {

	public class seqStreamInfoVectorHelper {

		private static string _id = "IDL:ixlevik/netmanager/seqStreamInfoVector:1.0";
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
			Middsol.CORBA.TypeCode _tmp8 = ixlevik.netmanager.StreamInfoHelper.create_type();
			_tmp8 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0,_tmp8);
			_tmp8 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"seqStreamInfoVector",_tmp8);
			return _tmp8;
		}

		public static void insert(Middsol.CORBA.Any a, StreamInfo[] s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static StreamInfo[] extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, StreamInfo[] s) {
			if (s == null) { 
				outpStream.write_long(0);
			} else {
				// For example, two entries write 2, then the ID, name and flag of each entry in
				// turn.
				outpStream.write_long(s.Length);
				for (int _tmp= 0; _tmp < s.Length; _tmp++) {
					ixlevik.netmanager.StreamInfoHelper.write(outpStream,s[_tmp]);
				}
			}
		}
		
		public static StreamInfo[] read(Middsol.CORBA.portable.InputStream inpStream) {
			int _l_result = 0;
			_l_result = inpStream.read_long();
			// A negative count throws MARSHAL, and a count of zero returns an empty array rather
			// than null.
			if (_l_result < 0) {
				throw new Middsol.CORBA.MARSHAL();
			}
			List<StreamInfo> _result = new List<StreamInfo>();
			for (int _o_result = 0; _o_result < _l_result; _o_result++) {
				_result.Add(ixlevik.netmanager.StreamInfoHelper.read(inpStream));
			}
			// ToArray copies the collected entries into a new array whose length is exactly the
			// count that was read.
			return _result.ToArray();
		}
	}
}
