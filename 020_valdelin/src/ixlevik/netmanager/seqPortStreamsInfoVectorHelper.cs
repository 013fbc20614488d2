/*
 * Marshals PortStreamsInfo arrays as a CORBA sequence, so the wire holds nested lists. There is an
 * outer count, and each entry carries a port address plus its own inner stream count and stream
 * entries. type() caches the aliased sequence TypeCode.
 */
using System;
using System.Collections.Generic;

namespace ixlevik.netmanager {

	public class seqPortStreamsInfoVectorHelper {

		private static string _id = "IDL:ixlevik/netmanager/seqPortStreamsInfoVector:1.0";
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
			Middsol.CORBA.TypeCode _tmp8 = ixlevik.netmanager.PortStreamsInfoHelper.create_type();
			_tmp8 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0,_tmp8);
			_tmp8 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"seqPortStreamsInfoVector",_tmp8);
			return _tmp8;
		}

		public static void insert(Middsol.CORBA.Any a, PortStreamsInfo[] s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static PortStreamsInfo[] extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, PortStreamsInfo[] s) {
			if (s == null) { 
				outpStream.write_long(0);
			} else {
				// For example, two entries with 3 and 0 streams write 2, then the first address, 3
				// and three stream records, then the second address and 0.
				outpStream.write_long(s.Length);
				for (int _tmp= 0; _tmp < s.Length; _tmp++) {
					ixlevik.netmanager.PortStreamsInfoHelper.write(outpStream,s[_tmp]);
				}
			}
		}
		
		public static PortStreamsInfo[] read(Middsol.CORBA.portable.InputStream inpStream) {
			int _l_result = 0;
			_l_result = inpStream.read_long();
			// Only a negative count is rejected with MARSHAL; any count of 0 or more is read
			// element by element.
			if (_l_result < 0) {
				throw new Middsol.CORBA.MARSHAL();
			}
			List<PortStreamsInfo> _result = new List<PortStreamsInfo>();
			for (int _o_result = 0; _o_result < _l_result; _o_result++) {
				_result.Add(ixlevik.netmanager.PortStreamsInfoHelper.read(inpStream));
			}
			return _result.ToArray();
		}
	}
}
