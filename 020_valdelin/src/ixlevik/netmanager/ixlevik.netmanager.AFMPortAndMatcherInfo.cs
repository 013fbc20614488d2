/*
 * Converts AFMPortAndMatcherInfo values to and from CORBA streams and Any containers by composing
 * two other helpers. portList travels through AFMPortAddressVectorHelper as a counted sequence,
 * and matcherType travels through FilterMatcherTypeHelper as a single long. type() caches the
 * TypeCode that insert stamps on the Any before it writes, and extract reads from the Any's input
 * stream.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	AFMPortAndMatcherInfoHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class AFMPortAndMatcherInfoHelper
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

		private static string		_id = "IDL:ixlevik/netmanager/AFMPortAndMatcherInfo:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, AFMPortAndMatcherInfo s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static AFMPortAndMatcherInfo extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, AFMPortAndMatcherInfo s)
		{

			// The port list goes first and the matcher type second, and read follows the same
			// order.
			AFMPortAddressVectorHelper.write(outpStream, s.portList);
			FilterMatcherTypeHelper.write(outpStream, s.matcherType);
		}

		public static AFMPortAndMatcherInfo read(Middsol.CORBA.portable.InputStream inpStream)
		{
			AFMPortAndMatcherInfo l = new AFMPortAndMatcherInfo();
			l.portList = AFMPortAddressVectorHelper.read(inpStream);
			l.matcherType = FilterMatcherTypeHelper.read(inpStream);
			return l;
		}

	}
}
