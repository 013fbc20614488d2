/*
 * Marshals PortOperation arrays as a CORBA sequence: a long count, then each element's port
 * address and operation list through PortOperationHelper. The alias TypeCode wraps an unbounded
 * sequence of the element TypeCode and is built once, then cached by type(). Null and empty arrays
 * both encode as count 0 and both decode as an empty array.
 */
namespace ixlevik.netmanager
{

    /// <summary>
    ///	Generated from IDL definition of alias "PortOperationVector" 
    /// </summary>

    public class PortOperationVectorHelper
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

            // The element TypeCode comes from create_type, so a fresh one is built on each call;
            // the 0 bound makes the sequence unbounded.
            Middsol.CORBA.TypeCode _tc_base_type = PortOperationHelper.create_type();
            _tc_base_type = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc_base_type);
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "PortOperationVector", _tc_base_type);
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.PortOperation[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static ixlevik.netmanager.PortOperation[] extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/PortOperationVector:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.PortOperation[] s)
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
                ixlevik.netmanager.PortOperationHelper.write(outpStream, s[i]);
            }
        }

        public static ixlevik.netmanager.PortOperation[] read(Middsol.CORBA.portable.InputStream inpStream)
        {
            ixlevik.netmanager.PortOperation[] result = null;
            int tmp0 = 0;
            // The count read sizes both the array and the loop. A count of 2 reads two
            // address-and-list pairs in index order, 0 gives an empty array, and a negative count
            // throws OverflowException at allocation.
            tmp0 = inpStream.read_long();
            result = new ixlevik.netmanager.PortOperation[tmp0];
            int tmp1 = 0;
            for (tmp1 = 0; tmp1 < tmp0; tmp1++)
            {
                result[tmp1] = ixlevik.netmanager.PortOperationHelper.read(inpStream);
            }
            return result;
        }
    }
}
