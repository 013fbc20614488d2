/*
 * Marshals an unbounded sequence of stPackage structs as a 32-bit count followed by each package,
 * using stPackageHelper for every element. write sends null as count 0, so it arrives as an empty
 * array. read rejects a negative count with BAD_PARAM and otherwise reads exactly that many
 * packages into a new array. create_type builds a sequence type code over the element's type code
 * and names it with an alias, and type() caches the result.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::seqPackageVector instance.
    /// </summary>

    /// <code>
    /// typedef sequence<ixlevik::netmanager::stPackage> ixlevik::netmanager::seqPackageVector;
    /// </code>
    public class seqPackageVectorHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // Built on the first call only; the cached code is returned afterwards.
            if (seqPackageVectorHelper._typeCode == null)
                seqPackageVectorHelper._typeCode = seqPackageVectorHelper.create_type();
            return seqPackageVectorHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            _tc = ixlevik.netmanager.stPackageHelper.create_type();
            // Bound 0 places no limit on how many packages the sequence may hold.
            _tc = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc);
            _tc = Middsol.CORBA._ORB.ORB().create_alias_tc(seqPackageVectorHelper.id(), "seqPackageVector", _tc);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, stPackage[] s) {
            a.type(type());
            seqPackageVectorHelper.write(a.create_output_stream(), s);
        }

        public static stPackage[] extract(Middsol.CORBA.Any a) {
            return seqPackageVectorHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stPackage[] s) {
            if (s == null) {
                // Null is sent as count 0, the same as an empty array.
                outpStream.write_long(0);
            } else {
                // With three packages the stream holds 3 followed by three package names, each
                // encoded by stPackageHelper.
                outpStream.write_long(s.Length);
                for (int i = 0; i < s.Length; ++i) {
                    ixlevik.netmanager.stPackageHelper.write(outpStream, s[i]);
                }
            }
        }

        public static stPackage[] read(Middsol.CORBA.portable.InputStream inpStream) {
            stPackage[] value = null;
            int _o23 = 0;
            _o23 = inpStream.read_long();
            // A negative count is refused; 0 skips the loop.
            if (_o23 < 0) {
                throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
            }
            System.Collections.Generic.List<stPackage> _l23 = new System.Collections.Generic.List<stPackage>();
            for (int _i23 = 0; _i23 < _o23; ++_i23) {
                _l23.Add(ixlevik.netmanager.stPackageHelper.read(inpStream));
            }
            // The returned array is always new and never null.
            value = _l23.ToArray();

            return value;
        }
        private static string _id = "IDL:ixlevik/netmanager/seqPackageVector:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
