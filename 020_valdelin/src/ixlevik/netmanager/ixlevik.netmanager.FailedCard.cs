/*
 * Converts FailedCardWithOperation values to and from CORBA streams and Any containers. addr is
 * encoded first through CardAddressHelper, and failureInfo follows as a string; read takes them in
 * that same order. insert stamps the Any with the TypeCode that type() caches on its first call,
 * and extract decodes from the Any's input stream.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	FailedCardWithOperationHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class FailedCardWithOperationHelper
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

		private static string		_id = "IDL:ixlevik/netmanager/FailedCardWithOperation:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, FailedCardWithOperation s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static FailedCardWithOperation extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, FailedCardWithOperation s)
		{

			CardAddressHelper.write(outpStream, s.addr);
			outpStream.write_string(s.failureInfo);
		}

		public static FailedCardWithOperation read(Middsol.CORBA.portable.InputStream inpStream)
		{
			FailedCardWithOperation l = new FailedCardWithOperation();
			// The address must be consumed first so that the string read starts where write placed
			// it.
			l.addr = CardAddressHelper.read(inpStream);
			l.failureInfo = inpStream.read_string();
			return l;
		}

	}
}
