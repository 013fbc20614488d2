/*
 * Converts PortAddressLoopback values to and from CORBA streams and Any containers. addr goes
 * first through stPortAddressHelper, then loopback follows as a CORBA boolean; read restores them
 * in that order. insert stamps the Any with the TypeCode that type() caches, and extract decodes
 * from the Any's input stream.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	PortAddressLoopbackHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class PortAddressLoopbackHelper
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

		private static string		_id = "IDL:ixlevik/netmanager/PortAddressLoopback:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, PortAddressLoopback s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static PortAddressLoopback extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, PortAddressLoopback s)
		{

			stPortAddressHelper.write(outpStream, s.addr);
			outpStream.write_boolean(s.loopback);
		}

		public static PortAddressLoopback read(Middsol.CORBA.portable.InputStream inpStream)
		{
			PortAddressLoopback l = new PortAddressLoopback();
			l.addr = stPortAddressHelper.read(inpStream);
			l.loopback = inpStream.read_boolean();
			return l;
		}

	}
}
