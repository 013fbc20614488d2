/*
 * Converts an AFMPortAndFilterInfo struct to and from a CORBA stream or Any. write emits the port
 * list, the matcher type and the XML filter string in that fixed order, and read consumes them in
 * the same order, so the two methods must always change together. insert and extract wrap the same
 * encoding for an Any; insert first tags the Any with the type code that type() builds once and
 * then reuses.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::AFMPortAndFilterInfo instance.
    /// </summary>

    /// <code>
    /// struct AFMPortAndFilterInfo {
    ///    ixlevik::netmanager::AFMPortAddressVector portList;
    ///    ixlevik::netmanager::FilterMatcherType matcherType;
    ///    string xmlFilter;
    /// };
    /// </code>
    public partial class AFMPortAndFilterInfoHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The type code is built on the first call and stored in _typeCode, so every later
            // call returns that same instance without rebuilding it.
            if (AFMPortAndFilterInfoHelper._typeCode == null)
                AFMPortAndFilterInfoHelper._typeCode = AFMPortAndFilterInfoHelper.create_type();
            return AFMPortAndFilterInfoHelper._typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, AFMPortAndFilterInfo s) {
            a.type(type());
            // The type is set before the value is written, so the Any already carries a matching
            // type code when its contents are filled.
            AFMPortAndFilterInfoHelper.write(a.create_output_stream(), s);
        }

        public static AFMPortAndFilterInfo extract(Middsol.CORBA.Any a) {
            return AFMPortAndFilterInfoHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, AFMPortAndFilterInfo s) {
            ixlevik.netmanager.AFMPortAddressVectorHelper.write(outpStream, s.portList);
            ixlevik.netmanager.FilterMatcherTypeHelper.write(outpStream, s.matcherType);
            outpStream.write_string(s.xmlFilter);
        }

        /// <summary>
        /// Each call builds a new struct, and its fields are filled strictly in write's order: port
        /// list, matcher type, then XML filter. Reading them in any other order would assign bytes
        /// to the wrong fields.
        /// </summary>
        public static AFMPortAndFilterInfo read(Middsol.CORBA.portable.InputStream inpStream) {

            AFMPortAndFilterInfo value = new AFMPortAndFilterInfo();
            value.portList = ixlevik.netmanager.AFMPortAddressVectorHelper.read(inpStream);
            value.matcherType = ixlevik.netmanager.FilterMatcherTypeHelper.read(inpStream);
            value.xmlFilter = inpStream.read_string();

            return value;
        }

        /// <summary>
        /// Repository id in the standard IDL form; it identifies this struct to any CORBA peer and
        /// must match the id on the other side.
        /// </summary>
        private static string _id = "IDL:ixlevik/netmanager/AFMPortAndFilterInfo:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;
    }
}
