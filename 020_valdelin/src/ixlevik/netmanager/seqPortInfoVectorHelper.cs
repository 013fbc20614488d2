/*
 * Sends and receives PortInformation arrays as a CORBA sequence: a count followed by each record
 * written through PortInformationHelper. create_type builds the element, sequence and alias
 * TypeCodes in that order, and type() stores the result so later calls reuse it.
 */
using System;
using System.Collections.Generic;

namespace ixlevik.netmanager {

	public class seqPortInfoVectorHelper {

		private static string _id = "IDL:ixlevik/netmanager/seqPortInfoVector:1.0";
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
			// This calls the element helper's create_type directly rather than its cached type(),
			// so each call here builds a fresh element TypeCode.
			Middsol.CORBA.TypeCode _tmp8 = ixlevik.netmanager.PortInformationHelper.create_type();
			_tmp8 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0,_tmp8);
			_tmp8 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"seqPortInfoVector",_tmp8);
			return _tmp8;
		}

		public static void insert(Middsol.CORBA.Any a, PortInformation[] s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static PortInformation[] extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, PortInformation[] s) {
			// A null array and an empty array both go out as count 0, and read returns an empty
			// array for either.
			if (s == null) { 
				outpStream.write_long(0);
			} else {
				outpStream.write_long(s.Length);
				for (int _tmp= 0; _tmp < s.Length; _tmp++) {
					ixlevik.netmanager.PortInformationHelper.write(outpStream,s[_tmp]);
				}
			}
		}
		
		public static PortInformation[] read(Middsol.CORBA.portable.InputStream inpStream) {
			int _l_result = 0;
			_l_result = inpStream.read_long();
			if (_l_result < 0) {
				throw new Middsol.CORBA.MARSHAL();
			}
			List<PortInformation> _result = new List<PortInformation>();
			for (int _o_result = 0; _o_result < _l_result; _o_result++) {
				_result.Add(ixlevik.netmanager.PortInformationHelper.read(inpStream));
			}
			return _result.ToArray();
		}
	}
}
