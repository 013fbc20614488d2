/*
 * Marshals the Error exception: write sends the repository id, the text and a counted list of
 * Status entries via StatusHelper, and read reverses this into a new Error. Insert and extract use
 * an Any typed by the cached TypeCode.
 */
namespace valdelin
{
	

	public partial class ErrorHelper 
	{

		private static string  _id = "IDL:valdelin/Error:1.0";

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

		public static void insert(Middsol.CORBA.Any a, Error s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static Error extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, Error s)
		{
			// A null exception cannot be encoded and fails with BAD_PARAM before anything is
			// written.
			if (s == null)
				throw new Middsol.CORBA.BAD_PARAM ();
			outpStream.write_string (id ());
			outpStream.write_string (s.text);
		      
#warning ":ErrorHelper: unbounded sequence: StatusVector."
			if (s.statusInfo == null)
				outpStream.write_long (0);
			else {
				outpStream.write_long (s.statusInfo.Length);
				for (int i = 0; i < s.statusInfo.Length; i++) {
					StatusHelper.write(outpStream,s.statusInfo [i]);
				}
			}
		}

		public static Error read (Middsol.CORBA.portable.InputStream inpStream)
		{

			// The leading id is consumed to reach the fields but is not compared.
			string _dummyId = inpStream.read_string ();
			Error s = new Error ();
			s.text = inpStream.read_string ();
			int _s_statusInfo0 = 0;
			      
#warning ":ErrorHelper: unbounded sequence: StatusVector."
			_s_statusInfo0 = inpStream.read_long ();
			// Count 0 yields null, so an empty array and null both arrive as null; a count of 2
			// reads two Status entries.
			if (_s_statusInfo0 == 0)
				s.statusInfo = null;
			else {
				s.statusInfo = new Status [_s_statusInfo0];
				for (int i = 0; i < _s_statusInfo0; i++) {
					s.statusInfo [i] = StatusHelper.read(inpStream);
				}
			}
			return s;
		}
	}
}
