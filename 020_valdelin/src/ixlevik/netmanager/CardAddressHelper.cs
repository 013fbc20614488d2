/*
 * Marshals the CardAddress struct as a string then a long, with insert and extract routing through
 * an Any typed by the TypeCode that type() builds once and caches.
 */
namespace ixlevik.netmanager
{
	

	public partial class CardAddressHelper 
	{

		private static string  _id = "IDL:ixlevik/netmanager/CardAddress:1.0";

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

		public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.CardAddress s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static ixlevik.netmanager.CardAddress extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.CardAddress s)
		{
			// No null check is needed because CardAddress is a struct; the chassis string precedes
			// the card id, and read must consume them in that order.
			outpStream.write_string (s.chassisIp);
			outpStream.write_long (s.cardId);
		}

		public static ixlevik.netmanager.CardAddress read (Middsol.CORBA.portable.InputStream inpStream)
		{
			ixlevik.netmanager.CardAddress s = new ixlevik.netmanager.CardAddress ();
			s.chassisIp = inpStream.read_string ();
			s.cardId = inpStream.read_long ();
			return s;
		}
	}
}
