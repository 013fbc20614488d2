/*
 * Handles MultiNic object references on CORBA streams and in Any values. The write side sends the
 * reference unchanged. The read side sends every received reference through narrow, so callers
 * always get a MultiNic, a stub standing for one, or null. A reference of any other type raises
 * BAD_PARAM. The Any type code is an interface type code, created once and then reused.
 */
using System;

namespace ixlevik.netmanager {

    public class MultiNicHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (MultiNicHelper._typeCode == null)
                MultiNicHelper._typeCode = MultiNicHelper.create_type();
            return MultiNicHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // The interface type code carries the repository id and the name "MultiNic" only.
            _tc = Middsol.CORBA._ORB.ORB().create_interface_tc(MultiNicHelper.id(), "MultiNic");

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, MultiNic s) {
            a.type(type());
            MultiNicHelper.write(a.create_output_stream(), s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static MultiNic extract(Middsol.CORBA.Any a) {
            return MultiNicHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, MultiNic s) {
            outpStream.write_Object(s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static MultiNic read(Middsol.CORBA.portable.InputStream inpStream) {
            return MultiNicHelper.narrow(inpStream.read_Object());
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static MultiNic narrow(Middsol.CORBA.Object obj) {
            if (obj == null)
                return null;
            // A local MultiNic is returned as is. Any other object must confirm this repository id
            // through _is_a before a stub is made.
            if (obj is ixlevik.netmanager.MultiNic)
                return (ixlevik.netmanager.MultiNic)obj;
            else if (obj._is_a(MultiNicHelper.id())) {
                ixlevik.netmanager._MultiNicStub stub = new ixlevik.netmanager._MultiNicStub();
                // Sharing the delegate makes the stub a second view of the same remote reference.
                stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            } else
                throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
        }
        /// <summary>
        /// This id has to match the peer's MultiNic id, or narrow will reject valid references.
        /// </summary>
        private static string _id = "IDL:ixlevik/netmanager/MultiNic:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
