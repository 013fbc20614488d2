/*
 * Marshals a CardDetail value to and from CORBA streams and Any containers. It is encoded as a
 * card address followed by a string list, and each field is handled by its own helper. type()
 * builds the TypeCode on first call and caches it, while insert and extract route an Any through
 * write and read.
 */
using System;

namespace ixlevik.netmanager {

	public partial class CardDetailHelper {

		private static string _id = "IDL:ixlevik/netmanager/CardDetail:1.0";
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

		public static void insert(Middsol.CORBA.Any a, CardDetail s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static CardDetail extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		/// <summary>
		/// The field order here must match read. The address goes first, then the detail strings.
		/// </summary>
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, CardDetail s) {
			ixlevik.netmanager.CardAddressHelper.write(outpStream, s.caddr);
			ixlevik.netmanager.stringListHelper.write(outpStream, s.cdetail);
		}
		
		public static CardDetail read(Middsol.CORBA.portable.InputStream inpStream) {
			return new CardDetail {
				caddr = ixlevik.netmanager.CardAddressHelper.read(inpStream),
				cdetail = ixlevik.netmanager.stringListHelper.read(inpStream)
			};
		}
	}
}
