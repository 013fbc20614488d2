/*
 * Moves ConfigChassis object references across CORBA streams and Any values. write sends the
 * reference, and read converts the received reference with narrow, which is also usable on its own
 * for any CORBA object. The Any wrappers tag the Any with a cached interface type code before
 * writing. A null reference passes through as null at every step.
 */
using System;

namespace ixlevik.netmanager {

    public class ConfigChassisHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (ConfigChassisHelper._typeCode == null)
                ConfigChassisHelper._typeCode = ConfigChassisHelper.create_type();
            return ConfigChassisHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // Built from just the repository id and the name "ConfigChassis"; an interface type
            // code has no field layout to describe.
            _tc = Middsol.CORBA._ORB.ORB().create_interface_tc(ConfigChassisHelper.id(), "ConfigChassis");

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, ConfigChassis s) {
            a.type(type());
            ConfigChassisHelper.write(a.create_output_stream(), s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static ConfigChassis extract(Middsol.CORBA.Any a) {
            return ConfigChassisHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, ConfigChassis s) {
            outpStream.write_Object(s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static ConfigChassis read(Middsol.CORBA.portable.InputStream inpStream) {
            return ConfigChassisHelper.narrow(inpStream.read_Object());
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static ConfigChassis narrow(Middsol.CORBA.Object obj) {
            // A null reference narrows to null rather than failing, so read can return null for an
            // empty reference.
            if (obj == null)
                return null;
            // A ConfigChassis implementation is returned as is without any remote check; only
            // other objects are asked through _is_a.
            if (obj is ixlevik.netmanager.ConfigChassis)
                return (ixlevik.netmanager.ConfigChassis)obj;
            else if (obj._is_a(ConfigChassisHelper.id())) {
                ixlevik.netmanager._ConfigChassisStub stub = new ixlevik.netmanager._ConfigChassisStub();
                // The stub takes over the incoming reference's delegate, so it talks to the same
                // remote object without a new connection setup in this code.
                stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            } else
                throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
        }
        /// <summary>
        /// This id is used both in the type code and in the _is_a check, so it must equal the id
        /// the peer reports for ConfigChassis.
        /// </summary>
        private static string _id = "IDL:ixlevik/netmanager/ConfigChassis:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
