/*
 * Marshals the stInterfaceIncrement struct as a 32-bit count followed by three strings:
 * addressIncrement, gatewayIncrement and macAddressIncrement, in that order. read fills a new
 * struct in the same order, so write and read must change together. The Any wrappers tag the Any
 * with a type code that is cached after its first build.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::stInterfaceIncrement instance.
    /// </summary>

    /// <code>
    /// struct stInterfaceIncrement {
    ///    long count;
    ///    string addressIncrement;
    ///    string gatewayIncrement;
    ///    string macAddressIncrement;
    /// };
    /// </code>
    public partial class stInterfaceIncrementHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The type code is created on the first call and reused afterwards.
            if (stInterfaceIncrementHelper._typeCode == null)
                stInterfaceIncrementHelper._typeCode = stInterfaceIncrementHelper.create_type();
            return stInterfaceIncrementHelper._typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, stInterfaceIncrement s) {
            a.type(type());
            stInterfaceIncrementHelper.write(a.create_output_stream(), s);
        }

        public static stInterfaceIncrement extract(Middsol.CORBA.Any a) {
            return stInterfaceIncrementHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stInterfaceIncrement s) {
            // The count goes first, then the three strings in declaration order.
            outpStream.write_long(s.count);
            outpStream.write_string(s.addressIncrement);
            outpStream.write_string(s.gatewayIncrement);
            outpStream.write_string(s.macAddressIncrement);
        }

        public static stInterfaceIncrement read(Middsol.CORBA.portable.InputStream inpStream) {

            stInterfaceIncrement value = new stInterfaceIncrement();
            // Reading follows write's order exactly; reordering these lines would swap the
            // increment strings.
            value.count = inpStream.read_long();
            value.addressIncrement = inpStream.read_string();
            value.gatewayIncrement = inpStream.read_string();
            value.macAddressIncrement = inpStream.read_string();

            return value;
        }

        private static string _id = "IDL:ixlevik/netmanager/stInterfaceIncrement:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;
    }
}
