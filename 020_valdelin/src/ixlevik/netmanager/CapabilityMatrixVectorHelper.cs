/*
 * Marshals arrays of CapabilityMatrix as a CORBA sequence: a long element count, then each element
 * in index order through CapabilityMatrixHelper. The alias TypeCode built here wraps an unbounded
 * sequence of the element's TypeCode, and type() caches it after the first call. Writing null and
 * writing an empty array produce the same bytes, so both read back as an empty array, never null.
 */
namespace ixlevik.netmanager
{

    /// <summary>
    ///	Generated from IDL definition of alias "CapabilityMatrixVector" 
    /// </summary>

    public class CapabilityMatrixVectorHelper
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

            // This uses the element helper's create_type, so each call builds a new element
            // TypeCode instead of reusing a cached one; bound 0 makes the sequence unbounded.
            Middsol.CORBA.TypeCode _tc_base_type = CapabilityMatrixHelper.create_type();
            _tc_base_type = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc_base_type);
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "CapabilityMatrixVector", _tc_base_type);
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.CapabilityMatrix[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static ixlevik.netmanager.CapabilityMatrix[] extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/CapabilityMatrixVector:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.CapabilityMatrix[] s)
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
                ixlevik.netmanager.CapabilityMatrixHelper.write(outpStream, s[i]);
            }
        }

        public static ixlevik.netmanager.CapabilityMatrix[] read(Middsol.CORBA.portable.InputStream inpStream)
        {
            ixlevik.netmanager.CapabilityMatrix[] result = null;
            int tmp0 = 0;
            // The count comes straight from the stream: 3 allocates three slots and reads three
            // structs, while a negative count makes the array allocation throw OverflowException.
            tmp0 = inpStream.read_long();
            result = new ixlevik.netmanager.CapabilityMatrix[tmp0];
            int tmp1 = 0;
            for (tmp1 = 0; tmp1 < tmp0; tmp1++)
            {
                result[tmp1] = ixlevik.netmanager.CapabilityMatrixHelper.read(inpStream);
            }
            return result;
        }
    }
}
