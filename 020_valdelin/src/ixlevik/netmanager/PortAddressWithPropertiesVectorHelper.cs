/*
 * Marshals PortAddressWithProperties arrays as a CORBA sequence: a long count, then each element's
 * cardID, portID and capability sequence through PortAddressWithPropertiesHelper. The alias
 * TypeCode wraps an unbounded sequence of the element TypeCode, and type() caches it after the
 * first call. A null array is written as count 0, so it decodes as an empty array, not null.
 */
namespace ixlevik.netmanager
{

    /// <summary>
    ///	Generated from IDL definition of alias "PortAddressWithPropertiesVector" 
    /// </summary>

    public class PortAddressWithPropertiesVectorHelper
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

            // create_type builds a new element TypeCode on each call instead of reusing the cached
            // type(); bound 0 means the sequence has no length limit.
            Middsol.CORBA.TypeCode _tc_base_type = PortAddressWithPropertiesHelper.create_type();
            _tc_base_type = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc_base_type);
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "PortAddressWithPropertiesVector", _tc_base_type);
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, ixlevik.netmanager.PortAddressWithProperties[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static ixlevik.netmanager.PortAddressWithProperties[] extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/PortAddressWithPropertiesVector:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.PortAddressWithProperties[] s)
        {
            if (s == null)
            {
                // Writes the zero count and returns, so no element bytes follow.
                outpStream.write_long(0);
                return;
            }
            else
            {
                outpStream.write_long(s.Length);
            }
            for (int i = 0; i < s.Length; i++)
            {
                ixlevik.netmanager.PortAddressWithPropertiesHelper.write(outpStream, s[i]);
            }
        }

        public static ixlevik.netmanager.PortAddressWithProperties[] read(Middsol.CORBA.portable.InputStream inpStream)
        {
            ixlevik.netmanager.PortAddressWithProperties[] result = null;
            int tmp0 = 0;
            // The outer count sizes the array. A count of 2 reads two pairs of ids, each pair
            // followed by its own counted capability sequence; a negative count throws
            // OverflowException at allocation.
            tmp0 = inpStream.read_long();
            result = new ixlevik.netmanager.PortAddressWithProperties[tmp0];
            int tmp1 = 0;
            for (tmp1 = 0; tmp1 < tmp0; tmp1++)
            {
                result[tmp1] = ixlevik.netmanager.PortAddressWithPropertiesHelper.read(inpStream);
            }
            return result;
        }
    }
}
