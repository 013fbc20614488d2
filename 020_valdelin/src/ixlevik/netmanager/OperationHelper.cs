/*
 * Converts Operation values to and from CORBA streams and Any containers as two strings, type
 * first and _value second. The order is the only thing that ties bytes to fields, so write and
 * read must change together.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of struct "Operation" 
    /// </summary>

    public partial class OperationHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            // Caches the TypeCode from create_type on the first call; later calls return the same
            // object.
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, Operation s)
        {
            // The Any is tagged with the struct TypeCode before the two strings are written into
            // it.
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static Operation extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/Operation:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.Operation s)
        {
            outpStream.write_string(s.type);
            outpStream.write_string(s._value);
        }

        public static ixlevik.netmanager.Operation read(Middsol.CORBA.portable.InputStream inpStream)
        {
            Operation result = new ixlevik.netmanager.Operation();
            result.type = inpStream.read_string();
            result._value = inpStream.read_string();
            return result;
        }
    }
}
