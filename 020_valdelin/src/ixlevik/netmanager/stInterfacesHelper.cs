/*
 * Marshals the stInterfaces struct as nine fields in a fixed order: description, the enable and
 * enableVlan flags, macAddress, vlanId, ipAddressType, ipAddress, maskWidth and gateway. Strings,
 * booleans and 32-bit integers use the stream's own methods, and the address type goes through
 * eIpAddressTypeHelper as its numeric value. read fills a new struct in exactly that order. The
 * Any wrappers reuse a type code built once by type().
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::stInterfaces instance.
    /// </summary>

    /// <code>
    /// struct stInterfaces {
    ///    string description;
    ///    boolean enable;
    ///    boolean enableVlan;
    ///    string macAddress;
    ///    long vlanId;
    ///    ixlevik::netmanager::eIpAddressType ipAddressType;
    ///    string ipAddress;
    ///    long maskWidth;
    ///    string gateway;
    /// };
    /// </code>
    public partial class stInterfacesHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The first call creates the type code and caches it.
            if (stInterfacesHelper._typeCode == null)
                stInterfacesHelper._typeCode = stInterfacesHelper.create_type();
            return stInterfacesHelper._typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, stInterfaces s) {
            a.type(type());
            stInterfacesHelper.write(a.create_output_stream(), s);
        }

        public static stInterfaces extract(Middsol.CORBA.Any a) {
            return stInterfacesHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stInterfaces s) {
            // The field order here is the wire layout; any change needs the same change in read.
            outpStream.write_string(s.description);
            // The two flags are written one after the other as CORBA booleans.
            outpStream.write_boolean(s.enable);
            outpStream.write_boolean(s.enableVlan);
            outpStream.write_string(s.macAddress);
            outpStream.write_long(s.vlanId);
            // The address type is sent as its enum value, for example 1 for eIpV6.
            ixlevik.netmanager.eIpAddressTypeHelper.write(outpStream, s.ipAddressType);
            outpStream.write_string(s.ipAddress);
            outpStream.write_long(s.maskWidth);
            outpStream.write_string(s.gateway);
        }

        public static stInterfaces read(Middsol.CORBA.portable.InputStream inpStream) {

            // Fields are read in write's order into a new struct; a mismatch would shift every
            // later field.
            stInterfaces value = new stInterfaces();
            value.description = inpStream.read_string();
            value.enable = inpStream.read_boolean();
            value.enableVlan = inpStream.read_boolean();
            value.macAddress = inpStream.read_string();
            value.vlanId = inpStream.read_long();
            value.ipAddressType = ixlevik.netmanager.eIpAddressTypeHelper.read(inpStream);
            value.ipAddress = inpStream.read_string();
            value.maskWidth = inpStream.read_long();
            value.gateway = inpStream.read_string();

            return value;
        }

        private static string _id = "IDL:ixlevik/netmanager/stInterfaces:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;
    }
}
