/*
 * Marshals an unbounded sequence of AFMPortAndFilterInfo structs as a 32-bit length followed by
 * each element, and delegates every element to the struct's own helper. write sends a null array
 * as length 0, and read rejects a negative length and always returns an array, so a null that is
 * sent comes back as an empty array. create_type wraps the element type code in a sequence type
 * code and names it with an alias, and type() caches the result.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::AFMPortAndFilterInfoVector instance.
    /// </summary>

    /// <code>
    /// typedef sequence<ixlevik::netmanager::AFMPortAndFilterInfo> ixlevik::netmanager::AFMPortAndFilterInfoVector;
    /// </code>
    public class AFMPortAndFilterInfoVectorHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (AFMPortAndFilterInfoVectorHelper._typeCode == null)
                AFMPortAndFilterInfoVectorHelper._typeCode = AFMPortAndFilterInfoVectorHelper.create_type();
            return AFMPortAndFilterInfoVectorHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            _tc = ixlevik.netmanager.AFMPortAndFilterInfoHelper.create_type();
            // A bound of 0 marks the sequence as unbounded in CORBA.
            _tc = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc);
            // The alias carries this sequence's own repository id and name, so peers see a named
            // typedef rather than an anonymous sequence.
            _tc = Middsol.CORBA._ORB.ORB().create_alias_tc(AFMPortAndFilterInfoVectorHelper.id(), "AFMPortAndFilterInfoVector", _tc);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, AFMPortAndFilterInfo[] s) {
            a.type(type());
            AFMPortAndFilterInfoVectorHelper.write(a.create_output_stream(), s);
        }

        public static AFMPortAndFilterInfo[] extract(Middsol.CORBA.Any a) {
            return AFMPortAndFilterInfoVectorHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, AFMPortAndFilterInfo[] s) {
            // A null array is sent as an empty sequence, so the receiver cannot tell null from
            // empty.
            if (s == null) {
                outpStream.write_long(0);
            } else {
                outpStream.write_long(s.Length);
                for (int i = 0; i < s.Length; ++i) {
                    ixlevik.netmanager.AFMPortAndFilterInfoHelper.write(outpStream, s[i]);
                }
            }
        }

        public static AFMPortAndFilterInfo[] read(Middsol.CORBA.portable.InputStream inpStream) {
            AFMPortAndFilterInfo[] value = null;
            int _o3 = 0;
            _o3 = inpStream.read_long();
            // A negative count is rejected before any element is read. A count of 0 skips the loop
            // and yields an empty array rather than null.
            if (_o3 < 0) {
                throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
            }
            System.Collections.Generic.List<AFMPortAndFilterInfo> _l3 = new System.Collections.Generic.List<AFMPortAndFilterInfo>();
            // Elements are read back to back from the same stream, so each one starts where the
            // previous one ended; a count of 3 calls the element reader three times.
            for (int _i3 = 0; _i3 < _o3; ++_i3) {
                _l3.Add(ixlevik.netmanager.AFMPortAndFilterInfoHelper.read(inpStream));
            }
            value = _l3.ToArray();

            return value;
        }
        private static string _id = "IDL:ixlevik/netmanager/AFMPortAndFilterInfoVector:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
