/*
 * Marshals stPort_V2 arrays as a CORBA sequence aliased as seqPortV2Vector: a 32-bit count, then
 * each port in array order through stPort_V2Helper. read gathers the elements into a List and
 * converts it to an array, and type() builds the TypeCode once.
 */
using System;
using System.Collections.Generic;

namespace ixlevik.netmanager {

	public class seqPortV2VectorHelper {

		private static string _id = "IDL:ixlevik/netmanager/seqPortV2Vector:1.0";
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
			// The element TypeCode comes from stPort_V2Helper, which is what separates this alias
			// from seqPortVector; otherwise the two are built the same way.
			Middsol.CORBA.TypeCode _tmp8 = ixlevik.netmanager.stPort_V2Helper.create_type();
			_tmp8 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0,_tmp8);
			_tmp8 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"seqPortV2Vector",_tmp8);
			return _tmp8;
		}

		public static void insert(Middsol.CORBA.Any a, stPort_V2[] s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static stPort_V2[] extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, stPort_V2[] s) {
			if (s == null) { 
				outpStream.write_long(0);
			} else {
				outpStream.write_long(s.Length);
				for (int _tmp= 0; _tmp < s.Length; _tmp++) {
					ixlevik.netmanager.stPort_V2Helper.write(outpStream,s[_tmp]);
				}
			}
		}
		
		public static stPort_V2[] read(Middsol.CORBA.portable.InputStream inpStream) {
			int _l_result = 0;
			_l_result = inpStream.read_long();
			// Negative counts raise MARSHAL. A count of 0 returns an empty array, which is also
			// how a null array passed to write comes back.
			if (_l_result < 0) {
				throw new Middsol.CORBA.MARSHAL();
			}
			List<stPort_V2> _result = new List<stPort_V2>();
			for (int _o_result = 0; _o_result < _l_result; _o_result++) {
				_result.Add(ixlevik.netmanager.stPort_V2Helper.read(inpStream));
			}
			return _result.ToArray();
		}
	}
}
