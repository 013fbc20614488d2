/*
 * Carries ConfigOffChassis object references through CORBA. The path runs from insert or write,
 * which put the reference on the stream, to extract or read, which take it off and pass it to
 * narrow. narrow decides among three outcomes: null for a null reference, the object itself if it
 * already implements ConfigOffChassis, or a new stub when the object confirms the repository id.
 * Any other object makes narrow throw BAD_PARAM. The interface type code is built on first use and
 * cached.
 */
using System;

namespace ixlevik.netmanager {

    public class ConfigOffChassisHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // Lazy cache: only the first call pays for create_type.
            if (ConfigOffChassisHelper._typeCode == null)
                ConfigOffChassisHelper._typeCode = ConfigOffChassisHelper.create_type();
            return ConfigOffChassisHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // The type code holds the repository id and the name "ConfigOffChassis" and nothing
            // else, as is usual for an interface.
            _tc = Middsol.CORBA._ORB.ORB().create_interface_tc(ConfigOffChassisHelper.id(), "ConfigOffChassis");

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, ConfigOffChassis s) {
            a.type(type());
            ConfigOffChassisHelper.write(a.create_output_stream(), s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static ConfigOffChassis extract(Middsol.CORBA.Any a) {
            return ConfigOffChassisHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ConfigOffChassis s) {
            // Only the reference is written, not the state of the object behind it.
            outpStream.write_Object(s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static ConfigOffChassis read(Middsol.CORBA.portable.InputStream inpStream) {
            return ConfigOffChassisHelper.narrow(inpStream.read_Object());
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static ConfigOffChassis narrow(Middsol.CORBA.Object obj) {
            if (obj == null)
                return null;
            // A local implementation is returned directly; this branch never contacts the object.
            if (obj is ixlevik.netmanager.ConfigOffChassis)
                return (ixlevik.netmanager.ConfigOffChassis)obj;
            else if (obj._is_a(ConfigOffChassisHelper.id())) {
                ixlevik.netmanager._ConfigOffChassisStub stub = new ixlevik.netmanager._ConfigOffChassisStub();
                // The stub reuses the delegate of the incoming reference, so both refer to the
                // same target.
                stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            } else
                throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
        }
        /// <summary>
        /// The repository id also drives the _is_a test in narrow, so changing it changes which
        /// remote objects are accepted.
        /// </summary>
        private static string _id = "IDL:ixlevik/netmanager/ConfigOffChassis:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
