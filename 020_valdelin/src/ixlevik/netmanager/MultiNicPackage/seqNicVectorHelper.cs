/*
 * Marshals an unbounded sequence of stNic structs as a 32-bit count followed by each element,
 * using stNicHelper for every element. A null array is written as count 0, so it comes back as an
 * empty array. On reading, a negative count raises BAD_PARAM, and any other count reads exactly
 * that many elements in order. create_type wraps the element type code in an unbounded sequence
 * and an alias, and type() keeps the first result.
 */
namespace ixlevik.netmanager.MultiNicPackage {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::MultiNic::seqNicVector instance.
    /// </summary>

    /// <code>
    /// typedef sequence<ixlevik::netmanager::MultiNic::stNic> ixlevik::netmanager::MultiNic::seqNicVector;
    /// </code>
    public class seqNicVectorHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (seqNicVectorHelper._typeCode == null)
                seqNicVectorHelper._typeCode = seqNicVectorHelper.create_type();
            return seqNicVectorHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            _tc = ixlevik.netmanager.MultiNicPackage.stNicHelper.create_type();
            // Bound 0 means no upper limit on the number of elements.
            _tc = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc);
            _tc = Middsol.CORBA._ORB.ORB().create_alias_tc(seqNicVectorHelper.id(), "seqNicVector", _tc);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, stNic[] s) {
            a.type(type());
            seqNicVectorHelper.write(a.create_output_stream(), s);
        }

        public static stNic[] extract(Middsol.CORBA.Any a) {
            return seqNicVectorHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stNic[] s) {
            if (s == null) {
                // Null is encoded exactly like an empty array.
                outpStream.write_long(0);
            } else {
                // Length first, then the elements; with three NICs the stream holds 3 followed by
                // three stNic encodings.
                outpStream.write_long(s.Length);
                for (int i = 0; i < s.Length; ++i) {
                    ixlevik.netmanager.MultiNicPackage.stNicHelper.write(outpStream, s[i]);
                }
            }
        }

        public static stNic[] read(Middsol.CORBA.portable.InputStream inpStream) {
            stNic[] value = null;
            int _o7 = 0;
            _o7 = inpStream.read_long();
            // A negative count is rejected; 0 yields an empty array.
            if (_o7 < 0) {
                throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
            }
            System.Collections.Generic.List<stNic> _l7 = new System.Collections.Generic.List<stNic>();
            // The loop runs exactly the received count of times, and each read consumes one whole
            // stNic from the stream.
            for (int _i7 = 0; _i7 < _o7; ++_i7) {
                _l7.Add(ixlevik.netmanager.MultiNicPackage.stNicHelper.read(inpStream));
            }
            value = _l7.ToArray();

            return value;
        }
        private static string _id = "IDL:ixlevik/netmanager/MultiNic/seqNicVector:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
