/*
 * Marshals the Status struct: write sends the id, severity, origin, the two time parts, the trace
 * text and a counted list of parameter strings, and read rebuilds them in the same order. Insert
 * and extract pass through an Any typed by the TypeCode that type() caches.
 */
namespace valdelin
{
	

	public partial class StatusHelper 
	{

		private static string  _id = "IDL:valdelin/Status:1.0";

		private static Middsol.CORBA.TypeCode _typeCode = null;

		private static bool _active = false;
		public static string id()
		{
			return _id;
		}

		public static Middsol.CORBA.TypeCode type()
		{   
			if (_typeCode == null) {
				_typeCode = create_type();
			}
			return _typeCode; 
		}

		public static void insert(Middsol.CORBA.Any a, Status s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static Status extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, Status s)
		{
			// Status is a struct, so unlike ErrorHelper there is no null check.
			outpStream.write_string (s.statusId);
			// Severity travels as an unsigned short and both time parts as unsigned longs,
			// matching the struct's UInt16 and uint fields.
			outpStream.write_ushort (s.severity);
			outpStream.write_string (s.origin);
			outpStream.write_ulong (s.time_sec);
			outpStream.write_ulong (s.time_usec);
			outpStream.write_string (s.traceText);
		      
#warning ":StatusHelper: unbounded sequence: StringVector."
			if (s.parameters == null)
				outpStream.write_long (0);
			else {
				outpStream.write_long (s.parameters.Length);
				for (int i = 0; i < s.parameters.Length; i++) {
					outpStream.write_string (s.parameters [i]);
				}
			}
		}

		public static Status read (Middsol.CORBA.portable.InputStream inpStream)
		{
			Status s = new Status ();
			s.statusId = inpStream.read_string ();
			s.severity = inpStream.read_ushort ();
			s.origin = inpStream.read_string ();
			s.time_sec = inpStream.read_ulong ();
			s.time_usec = inpStream.read_ulong ();
			s.traceText = inpStream.read_string ();
			int _s_parameters0 = 0;
			      
#warning ":StatusHelper: unbounded sequence: StringVector."
			_s_parameters0 = inpStream.read_long ();
			// Count 0 gives null rather than an empty array, so empty and null lists both read
			// back as null; a count of 3 reads three strings.
			if (_s_parameters0 == 0)
				s.parameters = null ;
			else {
				s.parameters = new string [_s_parameters0];
				for (int i = 0; i < _s_parameters0; i++) {
					s.parameters [i] = inpStream.read_string ();
				}
			}
			return s;
		}
	}
}
