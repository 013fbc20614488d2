/*
 * Marshals the stPortAddress struct as the chassis string, card id and port id, with insert and
 * extract wrapping it in an Any typed by the TypeCode that type() builds once and caches.
 */
namespace ixlevik.netmanager
{
	

	public partial class stPortAddressHelper 
	{

		private static string  _id = "IDL:ixlevik/netmanager/stPortAddress:1.0";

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

		public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.stPortAddress s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static ixlevik.netmanager.stPortAddress extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.stPortAddress s)
		{
			// stPortAddress is a struct, so there is no null check; read takes the three fields
			// back in this exact order.
			outpStream.write_string (s.chassisIp);
			outpStream.write_long (s.cardId);
			outpStream.write_long (s.portId);
		}

		public static ixlevik.netmanager.stPortAddress read (Middsol.CORBA.portable.InputStream inpStream)
		{
			// The struct starts out default, and each field is then overwritten from the stream.
			ixlevik.netmanager.stPortAddress s = new ixlevik.netmanager.stPortAddress ();
			s.chassisIp = inpStream.read_string ();
			s.cardId = inpStream.read_long ();
			s.portId = inpStream.read_long ();
			return s;
		}
	}
}
