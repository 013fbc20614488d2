/*
 * Marshals Operation arrays as a CORBA sequence: a long count, then each element's two strings
 * through OperationHelper, in index order. The alias TypeCode wraps an unbounded sequence of the
 * element TypeCode and is built once, then cached by type(). A null array writes count 0, so the
 * reader gets an empty array back rather than null.
 */
namespace ixlevik.netmanager
{

    /// <summary>
    ///	Generated from IDL definition of alias "OperationVector" 
    /// </summary>

    public class OperationVectorHelper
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

            // The element TypeCode is rebuilt through create_type instead of taken from the cached
            // type(); bound 0 marks the sequence as unbounded.
            Middsol.CORBA.TypeCode _tc_base_type = OperationHelper.create_type();
            _tc_base_type = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc_base_type);
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "OperationVector", _tc_base_type);
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.Operation[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static ixlevik.netmanager.Operation[] extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/OperationVector:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.Operation[] s)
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
                ixlevik.netmanager.OperationHelper.write(outpStream, s[i]);
            }
        }

        public static ixlevik.netmanager.Operation[] read(Middsol.CORBA.portable.InputStream inpStream)
        {
            ixlevik.netmanager.Operation[] result = null;
            int tmp0 = 0;
            // The count read sizes both the array and the loop. A count of 3 means three
            // Operations and six strings follow; a negative count throws OverflowException when
            // the array is allocated.
            tmp0 = inpStream.read_long();
            result = new ixlevik.netmanager.Operation[tmp0];
            int tmp1 = 0;
            for (tmp1 = 0; tmp1 < tmp0; tmp1++)
            {
                result[tmp1] = ixlevik.netmanager.OperationHelper.read(inpStream);
            }
            return result;
        }
    }
}
