/*
 * Describes and marshals the FilterType enumeration for CORBA. The TypeCode names kMac, kIPv4,
 * kIPv6, kTCP and kUDP at positions 0 through 4. write sends the enum's integer value as a long,
 * and read casts it back.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	FilterTypeHelper:  IDL to C# mapping helper
	/// </summary>

	public class FilterTypeHelper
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

			// Reordering these names changes the ordinals the TypeCode describes (kTCP currently
			// sits at 3), but it does not change what write puts on the wire.
			string[] mems = new string[]{
		
				"kMac",
		
				"kIPv4",
		
				"kIPv6",
		
				"kTCP",
		
				"kUDP"
		
			};
			t = Middsol.CORBA._ORB.ORB().create_enum_tc(
				id(),
				"FilterType",
					mems);

			return t;
		}
		private static string		_id = "IDL:ixlevik/netmanager/FilterType:1.0";
		private static Middsol.CORBA.TypeCode		_typeCode = null;

		// pack
		public static void insert(Middsol.CORBA.Any a, FilterType s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static  FilterType extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, FilterType s)
		{
			outpStream.write_long((int)s);
		}

		public static FilterType read(Middsol.CORBA.portable.InputStream inpStream)
		{
			// No range check is applied, so a 7 arriving here becomes an unnamed FilterType value.
			return (FilterType) inpStream.read_long();
		}
	}
}
