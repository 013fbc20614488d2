/*
 * Converts PortAddressWithProperties values to and from CORBA streams and Any containers as
 * cardID, portID and a capability sequence, in that order. The two ids go out as plain longs and
 * the sequence goes through CapabilityMatrixVectorHelper. read must take them back in exactly this
 * order so that each value lands in its own field.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of struct "PortAddressWithProperties" 
    /// </summary>

    public partial class PortAddressWithPropertiesHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            // Creates the TypeCode lazily on the first call and reuses the cached object
            // afterwards.
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, PortAddressWithProperties s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static PortAddressWithProperties extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/PortAddressWithProperties:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.PortAddressWithProperties s)
        {
            outpStream.write_long(s.cardID);
            outpStream.write_long(s.portID);
            // A null capabilityVector is sent as count 0, so it arrives on the other side as an
            // empty array.
            CapabilityMatrixVectorHelper.write(outpStream, s.capabilityVector);
        }

        public static ixlevik.netmanager.PortAddressWithProperties read(Middsol.CORBA.portable.InputStream inpStream)
        {
            PortAddressWithProperties result = new ixlevik.netmanager.PortAddressWithProperties();
            result.cardID = inpStream.read_long();
            result.portID = inpStream.read_long();
            result.capabilityVector = CapabilityMatrixVectorHelper.read(inpStream);
            return result;
        }
    }
}
