/*
 * Marshals one stCard for CORBA: four fixed fields followed by the card's port list, so a card's
 * encoded size grows with its number of ports. seqCardVectorHelper calls it for each card, and
 * type() caches the TypeCode.
 */
using System;

namespace ixlevik.netmanager {

	public partial class stCardHelper {

		private static string _id = "IDL:ixlevik/netmanager/stCard:1.0";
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

		public static void insert(Middsol.CORBA.Any a, stCard s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static stCard extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, stCard s) {
			outpStream.write_long(s.cardId);
			outpStream.write_string(s.typeName);
			outpStream.write_long(s.cardVersion);
			outpStream.write_long(s.fpgaVersion);
			// The port list comes last, so read must consume all four fixed fields before handing
			// the stream to seqPortVectorHelper.read. A null portVector is written as an empty
			// list.
			ixlevik.netmanager.seqPortVectorHelper.write(outpStream, s.portVector);
		}
		
		public static stCard read(Middsol.CORBA.portable.InputStream inpStream) {
			return new stCard {
				cardId = inpStream.read_long(),
				typeName = inpStream.read_string(),
				cardVersion = inpStream.read_long(),
				fpgaVersion = inpStream.read_long(),
				portVector = ixlevik.netmanager.seqPortVectorHelper.read(inpStream)
			};
		}
	}
}
