/*
 * Marshals the stNicAddress struct as one string followed by three 32-bit integers, in the order
 * chassisIp, cardId, portId, nicId. read rebuilds a new struct from the same order. The Any
 * wrappers tag the Any with a type code that type() creates once and then reuses.
 */
namespace ixlevik.netmanager.MultiNicPackage {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::MultiNic::stNicAddress instance.
    /// </summary>

    /// <code>
    /// struct stNicAddress {
    ///    string chassisIp;
    ///    long cardId;
    ///    long portId;
    ///    long nicId;
    /// };
    /// </code>
    public partial class stNicAddressHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The first call creates the type code; later calls return the stored one.
            if (stNicAddressHelper._typeCode == null)
                stNicAddressHelper._typeCode = stNicAddressHelper.create_type();
            return stNicAddressHelper._typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, stNicAddress s) {
            a.type(type());
            stNicAddressHelper.write(a.create_output_stream(), s);
        }

        public static stNicAddress extract(Middsol.CORBA.Any a) {
            return stNicAddressHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stNicAddress s) {
            // Field order here defines the wire layout. With cardId 2, portId 5 and nicId 1, the
            // integers follow the string as 2, 5, 1.
            outpStream.write_string(s.chassisIp);
            outpStream.write_long(s.cardId);
            outpStream.write_long(s.portId);
            outpStream.write_long(s.nicId);
        }

        public static stNicAddress read(Middsol.CORBA.portable.InputStream inpStream) {

            stNicAddress value = new stNicAddress();
            // Fields are read in the same order as write. Swapping two read lines would silently
            // exchange values such as the card and port numbers.
            value.chassisIp = inpStream.read_string();
            value.cardId = inpStream.read_long();
            value.portId = inpStream.read_long();
            value.nicId = inpStream.read_long();

            return value;
        }

        private static string _id = "IDL:ixlevik/netmanager/MultiNic/stNicAddress:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;
    }
}
