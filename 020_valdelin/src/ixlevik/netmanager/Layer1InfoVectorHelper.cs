/*
 * Marshals Layer1Info arrays as a CORBA sequence: a long count, then each element through
 * Layer1InfoHelper in index order. The alias TypeCode wraps an unbounded sequence of the element
 * TypeCode, and type() caches it after the first call. A null array is written as count 0, so it
 * round-trips as an empty array rather than null.
 */
namespace ixlevik.netmanager
{

    /// <summary>
    ///	Generated from IDL definition of alias "Layer1InfoVector" 
    /// </summary>

    public class Layer1InfoVectorHelper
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

            // create_type rebuilds the element TypeCode on each call instead of using the element
            // helper's cached type(); bound 0 means unbounded.
            Middsol.CORBA.TypeCode _tc_base_type = Layer1InfoHelper.create_type();
            _tc_base_type = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc_base_type);
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "Layer1InfoVector", _tc_base_type);
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.Layer1Info[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static ixlevik.netmanager.Layer1Info[] extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/Layer1InfoVector:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.Layer1Info[] s)
        {
            if (s == null)
            {
                outpStream.write_long(0);
                return;
            }
            else
            {
                outpStream.write_long(s.Length);
            }
            for (int i = 0; i < s.Length; i++)
            {
                ixlevik.netmanager.Layer1InfoHelper.write(outpStream, s[i]);
            }
        }

        public static ixlevik.netmanager.Layer1Info[] read(Middsol.CORBA.portable.InputStream inpStream)
        {
            ixlevik.netmanager.Layer1Info[] result = null;
            int tmp0 = 0;
            // The count read drives both the allocation and the loop. A count of 2 yields a
            // two-element array filled by two struct reads, 0 yields an empty array, and a
            // negative count throws OverflowException at allocation.
            tmp0 = inpStream.read_long();
            result = new ixlevik.netmanager.Layer1Info[tmp0];
            int tmp1 = 0;
            for (tmp1 = 0; tmp1 < tmp0; tmp1++)
            {
                result[tmp1] = ixlevik.netmanager.Layer1InfoHelper.read(inpStream);
            }
            return result;
        }
    }
}
