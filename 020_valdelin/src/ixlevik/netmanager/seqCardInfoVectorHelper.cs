/*
 * Marshals arrays of CardInfo as an unbounded CORBA sequence: a long count, then each element
 * through CardInfoHelper. create_type wraps that sequence in an alias TypeCode, which type()
 * caches for insert and extract.
 */
namespace ixlevik.netmanager
{
	

	public class seqCardInfoVectorHelper 
	{

		private static string  _id = "IDL:ixlevik/netmanager/seqCardInfoVector:1.0";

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
			Middsol.CORBA.TypeCode _result;
			_result = ixlevik.netmanager.CardInfoHelper.create_type();
			// Bound 0 marks the sequence as unbounded before the alias gives it this helper's
			// repository id.
			_result = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _result);
			_result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"seqCardInfoVector",_result);
			return _result;
		}

		public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.CardInfo[] s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static ixlevik.netmanager.CardInfo[] extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.CardInfo[] s)
		{
		      
#warning ":seqCardInfoVectorHelper: unbounded sequence: seqCardInfoVector."
			// Null goes out as count 0 and comes back as an empty array; two entries send 2, then
			// each type string and its status flag.
			if (s == null)
				outpStream.write_long (0);
			else {
				outpStream.write_long (s.Length);
				for (int i = 0; i < s.Length; i++) {
					ixlevik.netmanager.CardInfoHelper.write(outpStream,s [i]);
				}
			}
		}

		public static ixlevik.netmanager.CardInfo[] read (Middsol.CORBA.portable.InputStream inpStream)
		{
			ixlevik.netmanager.CardInfo[] s = null;
			int _s0 = 0;
		      
#warning ":seqCardInfoVectorHelper: unbounded sequence: seqCardInfoVector."
			_s0 = inpStream.read_long ();
			// The count read from the stream sizes the array directly, so a negative value makes
			// the allocation throw.
			s = new ixlevik.netmanager.CardInfo [_s0];
			for (int i = 0; i < _s0; i++) {
				s [i] = ixlevik.netmanager.CardInfoHelper.read(inpStream);
			}
			return s;
		}
	}
}
