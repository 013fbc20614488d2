/*
 * Maps the eIpAddressType enum to CORBA by sending its numeric value as a 32-bit integer and
 * reading it back with a cast. It also builds an enum type code whose member names appear in value
 * order, and type() caches that type code for insert.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::eIpAddressType instance.
    /// </summary>

    /// <code>
    /// enum eIpAddressType {
    ///    eIpV4, // = 0
    ///    eIpV6 // = 1
    /// };
    /// </code>
    public class eIpAddressTypeHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (eIpAddressTypeHelper._typeCode == null)
                eIpAddressTypeHelper._typeCode = eIpAddressTypeHelper.create_type();
            return eIpAddressTypeHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // Names are stored by position, so index 0 must be eIpV4 and index 1 eIpV6 to match
            // the values sent on the wire.
            string[] _members3 = new string[2];
            _members3[0] = "eIpV4";
            _members3[1] = "eIpV6";
            _tc = Middsol.CORBA._ORB.ORB().create_enum_tc(eIpAddressTypeHelper.id(), "eIpAddressType", _members3);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, eIpAddressType s) {
            a.type(type());
            eIpAddressTypeHelper.write(a.create_output_stream(), s);
        }

        public static eIpAddressType extract(Middsol.CORBA.Any a) {
            return eIpAddressTypeHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, eIpAddressType s) {
            // The enum's numeric value is sent directly; eIpV6 goes out as 1.
            outpStream.write_long((int)s);
        }

        public static eIpAddressType read(Middsol.CORBA.portable.InputStream inpStream) {
            // The cast does not check the range, so a received 2 gives an eIpAddressType with no
            // named member instead of an error.
            return (eIpAddressType)inpStream.read_long();
        }
        private static string _id = "IDL:ixlevik/netmanager/eIpAddressType:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
