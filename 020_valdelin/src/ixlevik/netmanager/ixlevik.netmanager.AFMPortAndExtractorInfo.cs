/*
 * Converts AFMPortAndExtractorInfo values to and from CORBA streams and Any containers by
 * composing two other helpers. portList travels through AFMPortAddressVectorHelper as a counted
 * sequence, and afmfilterType travels through FilterTypeHelper as a single long. insert stamps the
 * Any with the cached TypeCode from type() before writing, and extract decodes from the Any's
 * input stream.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	AFMPortAndExtractorInfoHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class AFMPortAndExtractorInfoHelper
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

		private static string		_id = "IDL:ixlevik/netmanager/AFMPortAndExtractorInfo:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, AFMPortAndExtractorInfo s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static AFMPortAndExtractorInfo extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, AFMPortAndExtractorInfo s)
		{

			// The list is written before the filter type and read mirrors that order; swapping
			// either side would misalign the filter value with list data.
			AFMPortAddressVectorHelper.write(outpStream, s.portList);
			FilterTypeHelper.write(outpStream, s.afmfilterType);
		}

		public static AFMPortAndExtractorInfo read(Middsol.CORBA.portable.InputStream inpStream)
		{
			AFMPortAndExtractorInfo l = new AFMPortAndExtractorInfo();
			l.portList = AFMPortAddressVectorHelper.read(inpStream);
			l.afmfilterType = FilterTypeHelper.read(inpStream);
			return l;
		}

	}
}
