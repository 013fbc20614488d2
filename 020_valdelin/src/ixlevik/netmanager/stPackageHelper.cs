/*
 * Marshals the stPackage struct, which holds only a name string, by writing and reading that one
 * string. The Any wrappers tag the Any with a type code that is cached after its first build.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::stPackage instance.
    /// </summary>

    /// <code>
    /// struct stPackage {
    ///    string name;
    /// };
    /// </code>
    public partial class stPackageHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The type code is built on the first call and reused afterwards.
            if (stPackageHelper._typeCode == null)
                stPackageHelper._typeCode = stPackageHelper.create_type();
            return stPackageHelper._typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, stPackage s) {
            a.type(type());
            stPackageHelper.write(a.create_output_stream(), s);
        }

        public static stPackage extract(Middsol.CORBA.Any a) {
            return stPackageHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stPackage s) {
            // The struct's entire encoding is this single string.
            outpStream.write_string(s.name);
        }

        public static stPackage read(Middsol.CORBA.portable.InputStream inpStream) {

            // A new struct is created on each read and filled with the name that was read.
            stPackage value = new stPackage();
            value.name = inpStream.read_string();

            return value;
        }

        private static string _id = "IDL:ixlevik/netmanager/stPackage:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;
    }
}
