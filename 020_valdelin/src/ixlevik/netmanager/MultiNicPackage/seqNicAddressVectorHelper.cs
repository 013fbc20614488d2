/*
 * Marshals an unbounded sequence of stNicAddress structs as a 32-bit count followed by each
 * address, written and read through stNicAddressHelper. write encodes a null array as count 0.
 * read throws BAD_PARAM on a negative count and otherwise returns an array of exactly that many
 * elements, which is empty for 0. create_type nests the element type code inside a sequence and an
 * alias, and type() caches it.
 */
namespace ixlevik.netmanager.MultiNicPackage {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::MultiNic::seqNicAddressVector instance.
    /// </summary>

    /// <code>
    /// typedef sequence<ixlevik::netmanager::MultiNic::stNicAddress> ixlevik::netmanager::MultiNic::seqNicAddressVector;
    /// </code>
    public class seqNicAddressVectorHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (seqNicAddressVectorHelper._typeCode == null)
                seqNicAddressVectorHelper._typeCode = seqNicAddressVectorHelper.create_type();
            return seqNicAddressVectorHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            _tc = ixlevik.netmanager.MultiNicPackage.stNicAddressHelper.create_type();
            // A bound of 0 declares the sequence unbounded.
            _tc = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc);
            // The alias gives the anonymous sequence its repository id and the name
            // seqNicAddressVector.
            _tc = Middsol.CORBA._ORB.ORB().create_alias_tc(seqNicAddressVectorHelper.id(), "seqNicAddressVector", _tc);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, stNicAddress[] s) {
            a.type(type());
            seqNicAddressVectorHelper.write(a.create_output_stream(), s);
        }

        public static stNicAddress[] extract(Middsol.CORBA.Any a) {
            return seqNicAddressVectorHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stNicAddress[] s) {
            // Null and empty both go out as count 0, so a reader always gets an empty array back
            // for either.
            if (s == null) {
                outpStream.write_long(0);
            } else {
                // The count comes from the array length; for two addresses the stream holds 2,
                // then the first address, then the second.
                outpStream.write_long(s.Length);
                for (int i = 0; i < s.Length; ++i) {
                    ixlevik.netmanager.MultiNicPackage.stNicAddressHelper.write(outpStream, s[i]);
                }
            }
        }

        public static stNicAddress[] read(Middsol.CORBA.portable.InputStream inpStream) {
            stNicAddress[] value = null;
            int _o15 = 0;
            _o15 = inpStream.read_long();
            // A negative count is refused before anything is allocated or read.
            if (_o15 < 0) {
                throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
            }
            System.Collections.Generic.List<stNicAddress> _l15 = new System.Collections.Generic.List<stNicAddress>();
            // Each address is read directly after the previous one, in the order they were
            // written.
            for (int _i15 = 0; _i15 < _o15; ++_i15) {
                _l15.Add(ixlevik.netmanager.MultiNicPackage.stNicAddressHelper.read(inpStream));
            }
            // The result is always a new array, never null.
            value = _l15.ToArray();

            return value;
        }
        private static string _id = "IDL:ixlevik/netmanager/MultiNic/seqNicAddressVector:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
