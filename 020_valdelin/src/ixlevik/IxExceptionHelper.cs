/*
 * Marshals IxException: write puts the repository id and then the seven fields on a stream, and
 * read takes them off in the same order into a new exception. Insert and extract wrap those two
 * around an Any whose TypeCode type() builds once and caches.
 */
namespace ixlevik
{
	

	public partial class IxExceptionHelper 
	{

		private static string  _id = "IDL:ixlevik/IxException:1.0";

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

		public static void insert(Middsol.CORBA.Any a, ixlevik.IxException s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static ixlevik.IxException extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, ixlevik.IxException s)
		{
			// A null exception cannot be encoded, so it fails with BAD_PARAM before anything is
			// written.
			if (s == null)
				throw new Middsol.CORBA.BAD_PARAM ();
			// The id goes first as a plain string, and read discards it without comparing it, so
			// the field order here and in read must stay identical.
			outpStream.write_string (id ());
			outpStream.write_string (s.explanation);
			ixlevik.IxExceptionCategoryHelper.write(outpStream,s.category);
			outpStream.write_long (s.applicationSpecificError);
			outpStream.write_long (s.systemSpecificError);
			outpStream.write_string (s.chassisIP);
			outpStream.write_long (s.cardID);
			outpStream.write_long (s.portID);
		}

		public static ixlevik.IxException read (Middsol.CORBA.portable.InputStream inpStream)
		{

			string _dummyId = inpStream.read_string ();
			ixlevik.IxException s = new ixlevik.IxException ();
			s.explanation = inpStream.read_string ();
			s.category = ixlevik.IxExceptionCategoryHelper.read(inpStream);
			s.applicationSpecificError = inpStream.read_long ();
			s.systemSpecificError = inpStream.read_long ();
			s.chassisIP = inpStream.read_string ();
			s.cardID = inpStream.read_long ();
			s.portID = inpStream.read_long ();
			return s;
		}
	}
}
