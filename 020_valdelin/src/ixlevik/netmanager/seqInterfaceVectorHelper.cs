/*
 * Marshals an unbounded sequence of stInterfaces structs as a 32-bit count followed by each
 * struct, written and read through stInterfacesHelper. write turns a null array into count 0, and
 * read throws BAD_PARAM for a negative count and otherwise returns a new array of that many
 * elements. create_type nests the element type code in an unbounded sequence and an alias, and
 * type() caches the result for insert.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::seqInterfaceVector instance.
    /// </summary>

    /// <code>
    /// typedef sequence<ixlevik::netmanager::stInterfaces> ixlevik::netmanager::seqInterfaceVector;
    /// </code>
    public class seqInterfaceVectorHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The type code is built once, on first use, and then reused.
            if (seqInterfaceVectorHelper._typeCode == null)
                seqInterfaceVectorHelper._typeCode = seqInterfaceVectorHelper.create_type();
            return seqInterfaceVectorHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            _tc = ixlevik.netmanager.stInterfacesHelper.create_type();
            // A bound of 0 makes the sequence unbounded.
            _tc = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc);
            // The alias names the sequence seqInterfaceVector under its own repository id.
            _tc = Middsol.CORBA._ORB.ORB().create_alias_tc(seqInterfaceVectorHelper.id(), "seqInterfaceVector", _tc);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, stInterfaces[] s) {
            a.type(type());
            seqInterfaceVectorHelper.write(a.create_output_stream(), s);
        }

        public static stInterfaces[] extract(Middsol.CORBA.Any a) {
            return seqInterfaceVectorHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stInterfaces[] s) {
            if (s == null) {
                // A null array becomes an empty sequence on the wire.
                outpStream.write_long(0);
            } else {
                // For two interfaces the stream holds 2, then both full stInterfaces encodings in
                // array order.
                outpStream.write_long(s.Length);
                for (int i = 0; i < s.Length; ++i) {
                    ixlevik.netmanager.stInterfacesHelper.write(outpStream, s[i]);
                }
            }
        }

        public static stInterfaces[] read(Middsol.CORBA.portable.InputStream inpStream) {
            stInterfaces[] value = null;
            int _o6 = 0;
            _o6 = inpStream.read_long();
            // A negative count fails before any element is read; 0 yields an empty array.
            if (_o6 < 0) {
                throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
            }
            System.Collections.Generic.List<stInterfaces> _l6 = new System.Collections.Generic.List<stInterfaces>();
            for (int _i6 = 0; _i6 < _o6; ++_i6) {
                // Each struct is decoded right after the previous one, so a fault in one element
                // shifts all later ones.
                _l6.Add(ixlevik.netmanager.stInterfacesHelper.read(inpStream));
            }
            value = _l6.ToArray();

            return value;
        }
        private static string _id = "IDL:ixlevik/netmanager/seqInterfaceVector:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
