/*
 * Converts FailedPortWithOperation values to and from CORBA streams and Any containers. addr is
 * encoded first through stPortAddressHelper, and failureInfo follows as a string; read consumes
 * them in the same order. insert stamps the Any with the TypeCode cached by type() before writing,
 * and extract decodes from the Any's input stream.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	FailedPortWithOperationHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class FailedPortWithOperationHelper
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

		private static string		_id = "IDL:ixlevik/netmanager/FailedPortWithOperation:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, FailedPortWithOperation s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static FailedPortWithOperation extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, FailedPortWithOperation s)
		{

			stPortAddressHelper.write(outpStream, s.addr);
			outpStream.write_string(s.failureInfo);
		}

		public static FailedPortWithOperation read(Middsol.CORBA.portable.InputStream inpStream)
		{
			FailedPortWithOperation l = new FailedPortWithOperation();
			// The address comes first so that the following string read lines up with what write
			// produced.
			l.addr = stPortAddressHelper.read(inpStream);
			l.failureInfo = inpStream.read_string();
			return l;
		}

	}
}
