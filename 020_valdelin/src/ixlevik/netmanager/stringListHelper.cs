/*
 * Marshals string arrays as an unbounded CORBA sequence of unbounded strings, aliased as
 * stringList, and CardDetailHelper uses it for the detail list. Each string is written directly
 * after a 32-bit count, with no per-element helper.
 */
using System;
using System.Collections.Generic;

namespace ixlevik.netmanager {

	public class stringListHelper {

		private static string _id = "IDL:ixlevik/netmanager/stringList:1.0";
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
			// A bound of 0 in both the string and the sequence TypeCode means neither has a length
			// limit.
			Middsol.CORBA.TypeCode _tmp8 = Middsol.CORBA._ORB.ORB().create_string_tc(0);
			_tmp8 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0,_tmp8);
			_tmp8 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"stringList",_tmp8);
			return _tmp8;
		}

		public static void insert(Middsol.CORBA.Any a, string[] s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static string[] extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, string[] s) {
			if (s == null) { 
				// A null array writes count 0 and is read back as an empty array.
				outpStream.write_long(0);
			} else {
				outpStream.write_long(s.Length);
				for (int _tmp= 0; _tmp < s.Length; _tmp++) {
					outpStream.write_string(s[_tmp]);
				}
			}
		}
		
		public static string[] read(Middsol.CORBA.portable.InputStream inpStream) {
			int _l_result = 0;
			_l_result = inpStream.read_long();
			// Negative counts throw MARSHAL before any string is read.
			if (_l_result < 0) {
				throw new Middsol.CORBA.MARSHAL();
			}
			List<string> _result = new List<string>();
			for (int _o_result = 0; _o_result < _l_result; _o_result++) {
				_result.Add(inpStream.read_string());
			}
			return _result.ToArray();
		}
	}
}
