/*
 * Marshals ChassisOperations arrays as a CORBA sequence under the alias ChassisOperationsVector,
 * and encodes each element through ChassisOperationsHelper. The wire form is a CORBA long count
 * followed by each element's chassis string and operation list.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	ChassisOperationsVectorHelper:  IDL to C# mapping helper
	/// </summary>

	public class ChassisOperationsVectorHelper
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

		/// <summary>
		/// The sequence has bound 0, which means unbounded, and the alias gives it this helper's
		/// repository id so it matches the typedef.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type ()
		{
			Middsol.CORBA.TypeCode t = null;
			// start an alias here
			
			t = ChassisOperationsHelper.create_type();
			
			t = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, t);
			
			t = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "ChassisOperationsVector", t);
			return t; 
		}

		private static string		_id = "IDL:ixlevik/netmanager/ChassisOperationsVector:1.0";

		private static Middsol.CORBA.TypeCode		_typeCode = null;

		// pack
		public static void insert(Middsol.CORBA.Any a, ChassisOperations[] s) 
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static ChassisOperations[]  extract(Middsol.CORBA.Any a) 
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, ChassisOperations[] s)
		{
			// Writing null produces count 0, which decodes as an empty array.
			if(s == null)
			{
				outpStream.write_long(0);
	    			return ;
			}
			outpStream.write_long(s.Length);
			for(System.UInt32 l = 0; l < s.Length; l++) 
			{
				ChassisOperationsHelper.write(outpStream, s[l]);
			}
		}

		public static ChassisOperations[] read(Middsol.CORBA.portable.InputStream inpStream)
		{
			System.Collections.Generic.List<ChassisOperations> t = new System.Collections.Generic.List<ChassisOperations>();
			int nlen = 0;
			nlen = inpStream.read_long();
			// A negative count raises BAD_PARAM before anything is read. For example, count 2
			// yields a two-element array in stream order.
			if(nlen < 0)
			{
				throw new Middsol.CORBA.BAD_PARAM();
			}
			for(System.UInt32 l = 0; l < nlen; l++) 
			{
				t.Add(ChassisOperationsHelper.read(inpStream));
			}
			return  t.ToArray();
		}
	}
}
