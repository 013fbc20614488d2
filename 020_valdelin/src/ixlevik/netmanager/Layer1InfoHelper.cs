/*
 * Converts Layer1Info values to and from CORBA streams and Any containers as the xml string
 * followed by the ports sequence. Fields are positional on the wire, so read must consume them in
 * exactly the order write produces them.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of struct "Layer1Info" 
    /// </summary>

    public partial class Layer1InfoHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            // Builds the TypeCode once, on the first request, and returns the cached instance
            // afterwards.
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, Layer1Info s)
        {
            // The TypeCode is set on the Any before the value is written into it.
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static Layer1Info extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/Layer1Info:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.Layer1Info s)
        {
            outpStream.write_string(s.xml);
            // The ports field is marshalled by seqPortAddressVectorHelper directly after the
            // string.
            seqPortAddressVectorHelper.write(outpStream, s.ports);
        }

        public static ixlevik.netmanager.Layer1Info read(Middsol.CORBA.portable.InputStream inpStream)
        {
            Layer1Info result = new ixlevik.netmanager.Layer1Info();
            result.xml = inpStream.read_string();
            result.ports = seqPortAddressVectorHelper.read(inpStream);
            return result;
        }
    }
}
