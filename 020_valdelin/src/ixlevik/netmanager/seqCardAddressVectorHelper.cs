/*
 * Marshals arrays of CardAddress as an unbounded CORBA sequence: a long count followed by each
 * element through CardAddressHelper. create_type builds an alias TypeCode over that sequence, and
 * type() caches it for insert and extract.
 */
namespace ixlevik.netmanager
{
	

	public class seqCardAddressVectorHelper 
	{

		private static string  _id = "IDL:ixlevik/netmanager/seqCardAddressVector:1.0";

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
			_result = ixlevik.netmanager.CardAddressHelper.create_type();
			// Bound 0 makes the sequence unbounded, and the alias then names it with this helper's
			// repository id.
			_result = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _result);
			_result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(),"seqCardAddressVector",_result);
			return _result;
		}

		public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.CardAddress[] s)
		{
			a.type(type ());
			write (a.create_output_stream (), s);
		}

		public static ixlevik.netmanager.CardAddress[] extract(Middsol.CORBA.Any a)
		{
			return read(a.create_input_stream ());
		}

		public static void write (Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.CardAddress[] s)
		{
		      
#warning ":seqCardAddressVectorHelper: unbounded sequence: seqCardAddressVector."
			// A null array is sent as count 0, so read returns an empty array rather than null; a
			// three-element array sends 3, then three card encodings.
			if (s == null)
				outpStream.write_long (0);
			else {
				outpStream.write_long (s.Length);
				for (int i = 0; i < s.Length; i++) {
					ixlevik.netmanager.CardAddressHelper.write(outpStream,s [i]);
				}
			}
		}

		public static ixlevik.netmanager.CardAddress[] read (Middsol.CORBA.portable.InputStream inpStream)
		{
			ixlevik.netmanager.CardAddress[] s = null;
			int _s0 = 0;
		      
#warning ":seqCardAddressVectorHelper: unbounded sequence: seqCardAddressVector."
			_s0 = inpStream.read_long ();
			// The array is sized straight from the received count, so a negative count makes this
			// allocation throw.
			s = new ixlevik.netmanager.CardAddress [_s0];
			for (int i = 0; i < _s0; i++) {
				s [i] = ixlevik.netmanager.CardAddressHelper.read(inpStream);
			}
			return s;
		}
	}
}
