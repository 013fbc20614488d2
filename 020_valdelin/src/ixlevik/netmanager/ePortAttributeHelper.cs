/*
 * Converts ePortAttribute enum values to and from CORBA streams and Any containers as a single
 * long. It describes the enum to the ORB with an enum TypeCode that lists its member names in
 * order.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of enum "ePortAttribute" 
    /// </summary>

    public class ePortAttributeHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type()
        {
            // Names are matched by position, so a peer decoding through this TypeCode reads wire
            // value 5 as kSpeed. The C# enum's numeric values need to follow the same order.
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_enum_tc(id(), "ePortAttribute", new string[] { "kControlData", "kPacketGroup", "kDataCaptureCapability", "kMediaType", "kCardMode", "kSpeed", "kSimulateLinkState", "kReducedFeature" });
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, ePortAttribute s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static ePortAttribute extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/ePortAttribute:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.ePortAttribute s)
        {
            outpStream.write_long((int)s);
        }

        public static ixlevik.netmanager.ePortAttribute read(Middsol.CORBA.portable.InputStream inpStream)
        {
            // The cast back is unchecked, so an out-of-range long still yields an ePortAttribute.
            return (ePortAttribute)inpStream.read_long();
        }
    }
}
