/*
 * Marshals the seqVlanIdList sequence of 32-bit integers as a count followed by each value,
 * written directly with no element helper. A null array is sent as count 0 and comes back empty.
 * On reading, a negative count raises BAD_PARAM. create_type wraps the primitive long type code in
 * an unbounded sequence and an alias, and type() caches the result.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::seqVlanIdList instance.
    /// </summary>

    /// <code>
    /// typedef sequence<long> ixlevik::netmanager::seqVlanIdList;
    /// </code>
    public class seqVlanIdListHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The type code is built once and reused by every later insert.
            if (seqVlanIdListHelper._typeCode == null)
                seqVlanIdListHelper._typeCode = seqVlanIdListHelper.create_type();
            return seqVlanIdListHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // The element type is the primitive CORBA long, which matches the C# int elements.
            _tc = Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long);
            // Bound 0 marks the list as unbounded.
            _tc = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc);
            _tc = Middsol.CORBA._ORB.ORB().create_alias_tc(seqVlanIdListHelper.id(), "seqVlanIdList", _tc);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, int[] s) {
            a.type(type());
            seqVlanIdListHelper.write(a.create_output_stream(), s);
        }

        public static int[] extract(Middsol.CORBA.Any a) {
            return seqVlanIdListHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, int[] s) {
            if (s == null) {
                // A null list goes out as an empty one.
                outpStream.write_long(0);
            } else {
                // For the list [10, 20] the stream holds 2, 10, 20.
                outpStream.write_long(s.Length);
                for (int i = 0; i < s.Length; ++i) {
                    outpStream.write_long(s[i]);
                }
            }
        }

        public static int[] read(Middsol.CORBA.portable.InputStream inpStream) {
            int[] value = null;
            int _o30 = 0;
            _o30 = inpStream.read_long();
            // A negative count is rejected before any value is read.
            if (_o30 < 0) {
                throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
            }
            System.Collections.Generic.List<int> _l30 = new System.Collections.Generic.List<int>();
            for (int _i30 = 0; _i30 < _o30; ++_i30) {
                // Each value is read as one 32-bit integer in the order sent.
                _l30.Add(inpStream.read_long());
            }
            value = _l30.ToArray();

            return value;
        }
        private static string _id = "IDL:ixlevik/netmanager/seqVlanIdList:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
