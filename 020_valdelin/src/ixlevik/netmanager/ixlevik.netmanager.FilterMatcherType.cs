/*
 * Describes and marshals the FilterMatcherType enumeration for CORBA. create_type lists the member
 * names MacFiltering, IPFiltering and ProtocolFiltering at positions 0, 1 and 2. write sends the
 * enum's integer value as a long, and read casts the long straight back.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	FilterMatcherTypeHelper:  IDL to C# mapping helper
	/// </summary>

	public class FilterMatcherTypeHelper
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

		public static Middsol.CORBA.TypeCode create_type ()
		{
			Middsol.CORBA.TypeCode t = null;

			// The order of these names fixes each member's ordinal, so it has to agree with the
			// integer values of the C# enum that write sends.
			string[] mems = new string[]{
		
				"MacFiltering",
		
				"IPFiltering",
		
				"ProtocolFiltering"
		
			};
			t = Middsol.CORBA._ORB.ORB().create_enum_tc(
				id(),
				"FilterMatcherType",
					mems);

			return t;
		}
		private static string		_id = "IDL:ixlevik/netmanager/FilterMatcherType:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;

		// pack
		public static void insert(Middsol.CORBA.Any a, FilterMatcherType s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static  FilterMatcherType extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, FilterMatcherType s)
		{
			outpStream.write_long((int)s);
		}

		public static FilterMatcherType read(Middsol.CORBA.portable.InputStream inpStream)
		{
			// The cast does no range check, so a received 5 yields an enum value outside the three
			// named members.
			return (FilterMatcherType) inpStream.read_long();
		}
	}
}
