/*
 * Marshals FailedPortWithOperation arrays as a CORBA sequence under the alias FailedPortVector,
 * and delegates each element to FailedPortWithOperationHelper. The wire form is a CORBA long count
 * followed by each element's port address and failure text.
 */
namespace ixlevik.netmanager
{

	/// <summary>
	///	FailedPortVectorHelper:  IDL to C# mapping helper
	/// </summary>

	public class FailedPortVectorHelper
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
		/// Builds the element TypeCode, places it in an unbounded sequence (bound 0), and names the
		/// result with an alias using this helper's repository id.
		/// </summary>
		public static Middsol.CORBA.TypeCode create_type ()
		{
			Middsol.CORBA.TypeCode t = null;
			// start an alias here
			
			t = FailedPortWithOperationHelper.create_type();
			
			t = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, t);
			
			t = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "FailedPortVector", t);
			return t; 
		}

		private static string		_id = "IDL:ixlevik/netmanager/FailedPortVector:1.0";

		private static Middsol.CORBA.TypeCode		_typeCode = null;

		// pack
		public static void insert(Middsol.CORBA.Any a, FailedPortWithOperation[] s) 
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		// unpack
		public static FailedPortWithOperation[]  extract(Middsol.CORBA.Any a) 
		{
			return read(a.create_input_stream());
		}

		// read/write with streams
		public static void write(Middsol.CORBA.portable.OutputStream outpStream, FailedPortWithOperation[] s)
		{
			// Null is written as count 0, so a null array arrives as an empty array.
			if(s == null)
			{
				outpStream.write_long(0);
	    			return ;
			}
			outpStream.write_long(s.Length);
			for(System.UInt32 l = 0; l < s.Length; l++) 
			{
				FailedPortWithOperationHelper.write(outpStream, s[l]);
			}
		}

		public static FailedPortWithOperation[] read(Middsol.CORBA.portable.InputStream inpStream)
		{
			System.Collections.Generic.List<FailedPortWithOperation> t = new System.Collections.Generic.List<FailedPortWithOperation>();
			int nlen = 0;
			nlen = inpStream.read_long();
			// A negative count throws BAD_PARAM. A count of 2 reads two address and failure-text
			// pairs in stream order.
			if(nlen < 0)
			{
				throw new Middsol.CORBA.BAD_PARAM();
			}
			for(System.UInt32 l = 0; l < nlen; l++) 
			{
				t.Add(FailedPortWithOperationHelper.read(inpStream));
			}
			return  t.ToArray();
		}
	}
}
