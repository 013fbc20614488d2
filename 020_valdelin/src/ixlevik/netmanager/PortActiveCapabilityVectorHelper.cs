/*
 * Marshals PortActiveCapability arrays as a CORBA sequence: a long count, then each element
 * through PortActiveCapabilityHelper, which itself writes a port address and a nested capability
 * sequence. The alias TypeCode wraps an unbounded sequence of the element TypeCode and is cached
 * by type(). Null and empty arrays encode the same way, as count 0.
 */
namespace ixlevik.netmanager
{

    /// <summary>
    ///	Generated from IDL definition of alias "PortActiveCapabilityVector" 
    /// </summary>

    public class PortActiveCapabilityVectorHelper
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

            // create_type rebuilds the element TypeCode on each call rather than using its cached
            // type(); bound 0 leaves the sequence unbounded.
            Middsol.CORBA.TypeCode _tc_base_type = PortActiveCapabilityHelper.create_type();
            _tc_base_type = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc_base_type);
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "PortActiveCapabilityVector", _tc_base_type);
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.PortActiveCapability[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static ixlevik.netmanager.PortActiveCapability[] extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/PortActiveCapabilityVector:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.PortActiveCapability[] s)
        {
            if (s == null)
            {
                // Null writes a zero count, so readers get an empty array back.
                outpStream.write_long(0);
                return;
            }
            else
            {
                outpStream.write_long(s.Length);
            }
            for (int i = 0; i < s.Length; i++)
            {
                ixlevik.netmanager.PortActiveCapabilityHelper.write(outpStream, s[i]);
            }
        }

        public static ixlevik.netmanager.PortActiveCapability[] read(Middsol.CORBA.portable.InputStream inpStream)
        {
            ixlevik.netmanager.PortActiveCapability[] result = null;
            int tmp0 = 0;
            // Nested counts are read in turn. An outer count of 2 with inner counts 1 and 3 reads
            // two addresses and four CapabilityMatrix structs; a negative outer count throws
            // OverflowException at allocation.
            tmp0 = inpStream.read_long();
            result = new ixlevik.netmanager.PortActiveCapability[tmp0];
            int tmp1 = 0;
            for (tmp1 = 0; tmp1 < tmp0; tmp1++)
            {
                result[tmp1] = ixlevik.netmanager.PortActiveCapabilityHelper.read(inpStream);
            }
            return result;
        }
    }
}
