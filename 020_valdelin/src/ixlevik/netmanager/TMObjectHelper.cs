/*
 * Passes TMObject object references through CORBA streams and Any values, and converts generic
 * references to TMObject. read narrows every reference it decodes at once. A null reference comes
 * back as null, and a reference whose object does not support this repository id raises BAD_PARAM.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL interface "TMObject" 
    /// </summary>

    public class TMObjectHelper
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
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_interface_tc("IDL:ixlevik/netmanager/TMObject:1.0", "TMObject");
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, TMObject s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static TMObject extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/TMObject:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, TMObject s)
        {
            outpStream.write_Object(s);
        }

        public static TMObject read(Middsol.CORBA.portable.InputStream inpStream)
        {
            return narrow(inpStream.read_Object());
        }

        public static TMObject narrow(Middsol.CORBA.Object obj)
        {
            if (obj == null)
                return null;
            // An object that already implements TMObject is cast and returned directly. Otherwise
            // the reference is checked with _is_a against this id, and a match gets a new
            // _TMObjectStub that shares the original's delegate, so calls on the stub go to the
            // same object.
            if (obj is TMObject)
                return (TMObject) obj;
            else if (obj._is_a(id()))
            {
                _TMObjectStub stub = new _TMObjectStub();
                stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            }
            throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
        }
    }
}
