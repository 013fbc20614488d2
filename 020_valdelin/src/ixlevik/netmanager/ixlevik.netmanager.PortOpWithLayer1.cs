/*
 * Converts PortOpWithLayer1 values to and from CORBA streams and Any containers. The xml field is
 * encoded as a string, followed by portOperations as a counted sequence written by
 * PortOperationVectorHelper. insert stamps the Any with the TypeCode cached by type() before
 * writing, and extract decodes in the same field order from the Any's input stream.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	PortOpWithLayer1Helper:  IDL to C# mapping helper
	/// </summary>

	public partial class PortOpWithLayer1Helper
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

		private static string		_id = "IDL:ixlevik/netmanager/PortOpWithLayer1:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, PortOpWithLayer1 s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static PortOpWithLayer1 extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, PortOpWithLayer1 s)
		{

			outpStream.write_string(s.xml);
			PortOperationVectorHelper.write(outpStream, s.portOperations);
		}

		public static PortOpWithLayer1 read(Middsol.CORBA.portable.InputStream inpStream)
		{
			PortOpWithLayer1 l = new PortOpWithLayer1();
			l.xml = inpStream.read_string();
			l.portOperations = PortOperationVectorHelper.read(inpStream);
			return l;
		}

	}
}
