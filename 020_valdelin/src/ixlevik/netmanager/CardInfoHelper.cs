/*
 * Marshals the CardInfo struct as a string followed by a boolean, with insert and extract routing
 * through an Any typed by the TypeCode that type() builds once and caches.
 */
namespace ixlevik.netmanager
{
	

	public partial class CardInfoHelper 
	{

		private static string  _id = "IDL:ixlevik/netmanager/CardInfo:1.0";

		private static Middsol.CORBA.TypeCode _typeCode = null;

		private static bool _active = false;
		public static string id()
		{
			return _id;
		}

		public static Middsol.CORBA.TypeCode type()
		{   
			if (_typeCode == null) {
				_typeCode = create_type();
			}
			return _typeCode; 
		}

		public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.CardInfo s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static ixlevik.netmanager.CardInfo extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.CardInfo s)
		{
			// CardInfo is a struct, so there is no null case; the card type goes before the
			// status, which is the order read relies on.
			outpStream.write_string (s.cardType);
			outpStream.write_boolean (s.status);
		}

		public static ixlevik.netmanager.CardInfo read (Middsol.CORBA.portable.InputStream inpStream)
		{
			ixlevik.netmanager.CardInfo s = new ixlevik.netmanager.CardInfo ();
			s.cardType = inpStream.read_string ();
			s.status = inpStream.read_boolean ();
			return s;
		}
	}
}
