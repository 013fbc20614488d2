/*
 * Converts PSWState enum values to and from CORBA streams and Any containers as a single long. It
 * describes the enum to the ORB with an enum TypeCode whose member names are listed in order.
 */
namespace ixlevik.netmanager
{
    /// <summary>
    ///	Generated from IDL definition of enum "PSWState" 
    /// </summary>

    public class PSWStateHelper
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
            // The names are positional, so a peer decoding by this TypeCode maps wire value n to
            // the nth name; for example, 2 maps to kCapture. The C# enum's numeric values must
            // follow this same order.
            Middsol.CORBA.TypeCode _result = Middsol.CORBA._ORB.ORB().create_enum_tc(id(), "PSWState", new string[] { "kLink", "kTransmit", "kCapture", "kOwnership", "kPortCpuStatus", "kPortCpuDodStatus", "kPppLink", "kCardRemoved", "kCardInserted", "kMaxPSWState" });
            return _result;
        }

        public static void insert(Middsol.CORBA.Any a, PSWState s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        public static PSWState extract(Middsol.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:ixlevik/netmanager/PSWState:1.0";

        private static Middsol.CORBA.TypeCode _typeCode = null;

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ixlevik.netmanager.PSWState s)
        {
            outpStream.write_long((int)s);
        }

        public static ixlevik.netmanager.PSWState read(Middsol.CORBA.portable.InputStream inpStream)
        {
            // The long is cast back without a range check, so a value outside the enum's members
            // still produces a PSWState.
            return (PSWState)inpStream.read_long();
        }
    }
}
