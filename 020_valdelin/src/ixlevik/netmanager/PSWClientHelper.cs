/*
 * Passes PSWClient object references through CORBA streams and Any values, and converts generic
 * references to PSWClient. read narrows every decoded reference. A null reference comes back as
 * null, and a reference whose object does not support this repository id raises BAD_PARAM rather
 * than yielding a mistyped value.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL interface "PSWClient" 
    /// </summary>

    public class PSWClientHelper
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
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_interface_tc("IDL:ixlevik/netmanager/PSWClient:1.0", "PSWClient");
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, PSWClient s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static PSWClient extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, PSWClient s)
        {
            outpStream.write_Object(s);
        }

        public static PSWClient read(Middsol.CORBA.portable.InputStream inpStream)
        {
            return narrow(inpStream.read_Object());
        }

        private static string _id = "IDL:ixlevik/netmanager/PSWClient:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static PSWClient narrow(Middsol.CORBA.Object obj)
        {
            if (obj == null)
                return null;
            // An object that already implements PSWClient is cast and returned. Otherwise _is_a
            // checks the reference against this id; on success a new _PSWClientStub takes over the
            // same delegate, so its calls reach the same object.
            if (obj is PSWClient)
                return (PSWClient) obj;
            else if (obj._is_a(id()))
            {
                _PSWClientStub stub = new _PSWClientStub();
                stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            }
            throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
        }
    }
}
