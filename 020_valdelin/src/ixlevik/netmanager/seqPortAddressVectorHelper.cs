/*
 * Marshals stPortAddress arrays as an unbounded CORBA sequence aliased as seqPortAddressVector.
 * The encoding is a 32-bit element count, then each address written by stPortAddressHelper in
 * array order. read reverses this into a List and returns it as an array, and type() caches the
 * alias TypeCode built by create_type.
 */
using System;
using System.Collections.Generic;

namespace ixlevik.netmanager {

	public class seqPortAddressVectorHelper {

		private static string _id = "IDL:ixlevik/netmanager/seqPortAddressVector:1.0";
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
			Middsol.CORBA.TypeCode _tmp8 = ixlevik.netmanager.stPortAddressHelper.create_type();
			// A bound of 0 makes the sequence unbounded, and the alias adds this helper's
			// repository ID and name on top of it.
			_tmp8 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0,_tmp8);
			_tmp8 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"seqPortAddressVector",_tmp8);
			return _tmp8;
		}

		public static void insert(Middsol.CORBA.Any a, stPortAddress[] s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static stPortAddress[] extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, stPortAddress[] s) {
			if (s == null) { 
				outpStream.write_long(0);
			} else {
				outpStream.write_long(s.Length);
				for (int _tmp= 0; _tmp < s.Length; _tmp++) {
					ixlevik.netmanager.stPortAddressHelper.write(outpStream,s[_tmp]);
				}
			}
		}
		
		public static stPortAddress[] read(Middsol.CORBA.portable.InputStream inpStream) {
			int _l_result = 0;
			_l_result = inpStream.read_long();
			// Counts below zero throw MARSHAL, and a count of 0 yields an empty array.
			if (_l_result < 0) {
				throw new Middsol.CORBA.MARSHAL();
			}
			List<stPortAddress> _result = new List<stPortAddress>();
			for (int _o_result = 0; _o_result < _l_result; _o_result++) {
				_result.Add(ixlevik.netmanager.stPortAddressHelper.read(inpStream));
			}
			return _result.ToArray();
		}
	}
}
