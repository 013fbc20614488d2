/*
 * Converts OperationResult values to and from CORBA streams and Any containers. It first marshals
 * the nested Operation through OperationHelper and then writes the error string. The nested struct
 * is written inline with no delimiter, so any change to OperationHelper's layout also changes this
 * struct's layout.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of struct "OperationResult" 
    /// </summary>

    public partial class OperationResultHelper
    {
        public static string id()
        {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type()
        {
            // Creates the TypeCode lazily on the first call and reuses the cached one afterwards.
            if (_typeCode == null)
            {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        public static void insert(Middsol.CORBA.Any a, OperationResult s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static OperationResult extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/OperationResult:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        private static bool _active = false;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.OperationResult s)
        {
            ixlevik.netmanager.OperationHelper.write(outpStream, s.op);
            outpStream.write_string(s.error);
        }

        public static ixlevik.netmanager.OperationResult read(Middsol.CORBA.portable.InputStream inpStream)
        {
            OperationResult result = new ixlevik.netmanager.OperationResult();
            // Reading mirrors write: the nested Operation's two strings come off the stream before
            // error.
            result.op = ixlevik.netmanager.OperationHelper.read(inpStream);
            result.error = inpStream.read_string();
            return result;
        }
    }
}
