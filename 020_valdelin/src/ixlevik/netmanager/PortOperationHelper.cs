/*
 * Converts PortOperation values to and from CORBA streams and Any containers as a port address
 * followed by a list of operation strings. Both fields are delegated to stPortAddressHelper and
 * stringListHelper. Nothing on the wire separates the two, so read must call those helpers in the
 * same order write does.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of struct "PortOperation" 
    /// </summary>

    public partial class PortOperationHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            // Creates the TypeCode once, on the first request, and returns the cached instance
            // afterwards.
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, PortOperation s)
        {
            // The Any receives the TypeCode before the value is written into its stream.
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static PortOperation extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/PortOperation:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.PortOperation s)
        {
            ixlevik.netmanager.stPortAddressHelper.write(outpStream, s.addr);
            ixlevik.netmanager.stringListHelper.write(outpStream, s.operations);
        }

        public static ixlevik.netmanager.PortOperation read(Middsol.CORBA.portable.InputStream inpStream)
        {
            PortOperation result = new ixlevik.netmanager.PortOperation();
            result.addr = ixlevik.netmanager.stPortAddressHelper.read(inpStream);
            result.operations = ixlevik.netmanager.stringListHelper.read(inpStream);
            return result;
        }
    }
}
