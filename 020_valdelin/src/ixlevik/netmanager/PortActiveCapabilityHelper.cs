/*
 * Converts PortActiveCapability values to and from CORBA streams and Any containers as a port
 * address followed by a sequence of capability matrices. Both fields go to their own helpers in a
 * fixed order, and read consumes them in that same order. The struct's wire layout therefore
 * depends on stPortAddressHelper and CapabilityMatrixVectorHelper.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of struct "PortActiveCapability" 
    /// </summary>

    public partial class PortActiveCapabilityHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            // Builds the TypeCode on the first call only and returns the cached one after that.
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, PortActiveCapability s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static PortActiveCapability extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/PortActiveCapability:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.PortActiveCapability s)
        {
            ixlevik.netmanager.stPortAddressHelper.write(outpStream, s.paddr);
            // CapabilityMatrixVectorHelper writes a null capabilityVector as count 0, so it reads
            // back as an empty array.
            ixlevik.netmanager.CapabilityMatrixVectorHelper.write(outpStream, s.capabilityVector);
        }

        public static ixlevik.netmanager.PortActiveCapability read(Middsol.CORBA.portable.InputStream inpStream)
        {
            PortActiveCapability result = new ixlevik.netmanager.PortActiveCapability();
            result.paddr = ixlevik.netmanager.stPortAddressHelper.read(inpStream);
            result.capabilityVector = ixlevik.netmanager.CapabilityMatrixVectorHelper.read(inpStream);
            return result;
        }
    }
}
