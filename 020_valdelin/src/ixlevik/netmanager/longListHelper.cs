/*
 * Marshals int arrays as a CORBA sequence of long: a count, then each value in index order. The
 * alias TypeCode wraps an unbounded sequence of the primitive long TypeCode, and type() caches it
 * after the first call. A null array writes count 0, so it reads back as an empty array.
 */
namespace ixlevik.netmanager
{

    /// <summary>
    ///	Generated from IDL definition of alias "longList" 
    /// </summary>

    public class longListHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type()
        {

            // The element TypeCode is the ORB's primitive tk_long type; bound 0 makes the sequence
            // unbounded.
            Middsol.CORBA.TypeCode _tc_base_type = Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long);
            _tc_base_type = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc_base_type);
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "longList", _tc_base_type);
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, int[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static int[] extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/longList:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, int[] s)
        {
            if (s == null)
            {
                outpStream.write_long(0);
                return;
            }
            else
            {
                // For example, { 5, 7 } writes three longs: 2, then 5, then 7.
                outpStream.write_long(s.Length);
            }
            for (int i = 0; i < s.Length; i++)
            {
                outpStream.write_long(s[i]);
            }
        }

        public static int[] read(Middsol.CORBA.portable.InputStream inpStream)
        {
            int[] result = null;
            int tmp0 = 0;
            // The count sizes the array before any values are read; a negative count throws
            // OverflowException at allocation.
            tmp0 = inpStream.read_long();
            result = new int[tmp0];
            int tmp1 = 0;
            for (tmp1 = 0; tmp1 < tmp0; tmp1++)
            {
                result[tmp1] = inpStream.read_long();
            }
            return result;
        }
    }
}
