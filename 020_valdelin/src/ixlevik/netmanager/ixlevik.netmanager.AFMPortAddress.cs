/*
 * Converts AFMPortAddress values to and from CORBA streams and Any containers. type() builds the
 * TypeCode on its first call and reuses it afterwards. insert stamps the Any with that TypeCode
 * before writing into the stream the Any creates, and extract reads back from the Any's input
 * stream. write and read must visit the fields in one order: chassisIP as a string, then cardID,
 * monitorPortID and inlinePortID as CORBA longs.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	AFMPortAddressHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class AFMPortAddressHelper
	{
		public static string id ()
		{
			return _id;
		}

		public static Middsol.CORBA.TypeCode type ()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		private static string		_id = "IDL:ixlevik/netmanager/AFMPortAddress:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, AFMPortAddress s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static AFMPortAddress extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, AFMPortAddress s)
		{

			outpStream.write_string(s.chassisIP);
			outpStream.write_long(s.cardID);
			outpStream.write_long(s.monitorPortID);
			outpStream.write_long(s.inlinePortID);
		}

		public static AFMPortAddress read(Middsol.CORBA.portable.InputStream inpStream)
		{
			AFMPortAddress l = new AFMPortAddress();
			// Reading in any other order than write used would shift every later field.
			l.chassisIP = inpStream.read_string();
			l.cardID = inpStream.read_long();
			l.monitorPortID = inpStream.read_long();
			l.inlinePortID = inpStream.read_long();
			return l;
		}

	}
}
