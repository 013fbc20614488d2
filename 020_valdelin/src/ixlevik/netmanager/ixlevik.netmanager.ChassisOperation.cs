/*
 * Converts ChassisOperations values to and from CORBA streams and Any containers. On the wire the
 * struct is chassisIp as a string, followed by opList, which OperationVectorHelper encodes as a
 * counted sequence. insert stamps the Any with the TypeCode cached by type() before writing.
 * extract decodes from the Any's input stream in the same field order.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	ChassisOperationsHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class ChassisOperationsHelper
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

		private static string		_id = "IDL:ixlevik/netmanager/ChassisOperations:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, ChassisOperations s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static ChassisOperations extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, ChassisOperations s)
		{

			outpStream.write_string(s.chassisIp);
			OperationVectorHelper.write(outpStream, s.opList);
		}

		public static ChassisOperations read(Middsol.CORBA.portable.InputStream inpStream)
		{
			ChassisOperations l = new ChassisOperations();
			l.chassisIp = inpStream.read_string();
			l.opList = OperationVectorHelper.read(inpStream);
			return l;
		}

	}
}
