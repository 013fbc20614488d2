/*
 * Converts the exception category enum to and from CORBA data: type() caches the enum TypeCode,
 * insert and extract go through an Any, and write and read carry the value as one 32-bit long.
 */
namespace ixlevik
{
	

	public class IxExceptionCategoryHelper 
	{

		private static string  _id = "IDL:ixlevik/IxExceptionCategory:1.0";

		private static Middsol.CORBA.TypeCode _typeCode = null;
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

		public static Middsol.CORBA.TypeCode create_type()
		{
			// Name order must follow the numeric values write sends, since the enum travels as its
			// position in this list.
			Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_enum_tc(id(),"IxExceptionCategory",new string[]{"eDebug","eInfo","eWarning","eError","eFatal","eUndefined"});
			return _result;
		}

		public static void insert(Middsol.CORBA.Any a, ixlevik.IxExceptionCategory s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static ixlevik.IxExceptionCategory extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, ixlevik.IxExceptionCategory s)
		{
			outpStream.write_long ((int)s);
		}

		public static ixlevik.IxExceptionCategory read (Middsol.CORBA.portable.InputStream inpStream)
		{
			// Any long is cast without a check, so a value past the six names comes back as an
			// unnamed number.
			return (ixlevik.IxExceptionCategory)inpStream.read_long ();
		}
	}
}
