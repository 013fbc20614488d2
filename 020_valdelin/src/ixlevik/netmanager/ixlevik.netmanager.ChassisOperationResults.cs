/*
 * Converts ChassisOperationResults values to and from CORBA streams and Any containers. The
 * encoding is chassisIp as a string, followed by opResList as a counted sequence written by
 * OperationResultVectorHelper. type() builds the TypeCode once and caches it for insert, which
 * sets the Any's type before writing. extract reads from the Any's input stream.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	ChassisOperationResultsHelper:  IDL to C# mapping helper
	/// </summary>

	public partial class ChassisOperationResultsHelper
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

		private static string		_id = "IDL:ixlevik/netmanager/ChassisOperationResults:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;
		private static bool		_active = false;

		// pack
		public static void insert(Middsol.CORBA.Any a, ChassisOperationResults s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static ChassisOperationResults extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, ChassisOperationResults s)
		{

			outpStream.write_string(s.chassisIp);
			OperationResultVectorHelper.write(outpStream, s.opResList);
		}

		public static ChassisOperationResults read(Middsol.CORBA.portable.InputStream inpStream)
		{
			ChassisOperationResults l = new ChassisOperationResults();
			// The string must come off the stream before the result list, matching the order that
			// write used.
			l.chassisIp = inpStream.read_string();
			l.opResList = OperationResultVectorHelper.read(inpStream);
			return l;
		}

	}
}
