/*
 * Converts CapabilityMatrix values to and from CORBA streams and Any containers, writing the port
 * attribute enum first and then the feature bit vector as a long. The stream carries no field
 * names, so write and read must keep the same field order. insert and extract wrap write and read
 * around an Any's own streams.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of struct "CapabilityMatrix" 
    /// </summary>

    public partial class CapabilityMatrixHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            // Builds the TypeCode only on the first call and returns the cached object on later
            // calls.
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, CapabilityMatrix s)
        {
            // The Any is tagged with this struct's TypeCode before the value is marshalled into
            // it.
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static CapabilityMatrix extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/CapabilityMatrix:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.CapabilityMatrix s)
        {
            ixlevik.netmanager.ePortAttributeHelper.write(outpStream, s.portAttrib);
            outpStream.write_long(s.featureBitVector);
        }

        public static ixlevik.netmanager.CapabilityMatrix read(Middsol.CORBA.portable.InputStream inpStream)
        {
            CapabilityMatrix result = new ixlevik.netmanager.CapabilityMatrix();
            result.portAttrib = ixlevik.netmanager.ePortAttributeHelper.read(inpStream);
            result.featureBitVector = inpStream.read_long();
            return result;
        }
    }
}
