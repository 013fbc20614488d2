/*
 * Marshals the stNic struct in a fixed field order: nicId, typeName, linkState, speed and duplex
 * as 32-bit integers and a string, then physicalType through Layer1TypeHelper. read consumes
 * exactly that sequence into a new struct, so write and read must change together. The Any
 * wrappers use a type code built once by type() and then reused.
 */
namespace ixlevik.netmanager.MultiNicPackage {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::MultiNic::stNic instance.
    /// </summary>

    /// <code>
    /// struct stNic {
    ///    long nicId;
    ///    string typeName;
    ///    long linkState;
    ///    long speed;
    ///    long duplex;
    ///    ixlevik::netmanager::MultiNic::Layer1Type physicalType;
    /// };
    /// </code>
    public partial class stNicHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // Builds the type code lazily and caches it for every later call.
            if (stNicHelper._typeCode == null)
                stNicHelper._typeCode = stNicHelper.create_type();
            return stNicHelper._typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, stNic s) {
            a.type(type());
            stNicHelper.write(a.create_output_stream(), s);
        }

        public static stNic extract(Middsol.CORBA.Any a) {
            return stNicHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, stNic s) {
            // nicId is written before typeName, unlike stNicAddress where the string comes first;
            // each struct keeps its own order.
            outpStream.write_long(s.nicId);
            outpStream.write_string(s.typeName);
            outpStream.write_long(s.linkState);
            outpStream.write_long(s.speed);
            outpStream.write_long(s.duplex);
            // The physical type is written last and is encoded by its own helper, not as a plain
            // integer here.
            ixlevik.netmanager.Layer1TypeHelper.write(outpStream, s.physicalType);
        }

        public static stNic read(Middsol.CORBA.portable.InputStream inpStream) {

            // A fresh struct is filled field by field in write's order; a mismatch would shift
            // every later field.
            stNic value = new stNic();
            value.nicId = inpStream.read_long();
            value.typeName = inpStream.read_string();
            value.linkState = inpStream.read_long();
            value.speed = inpStream.read_long();
            value.duplex = inpStream.read_long();
            value.physicalType = ixlevik.netmanager.Layer1TypeHelper.read(inpStream);

            return value;
        }

        private static string _id = "IDL:ixlevik/netmanager/MultiNic/stNic:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;
    }
}
