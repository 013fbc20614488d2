/*
 * Passes CPDConfig object references across CORBA. write sends the reference as is, and read turns
 * whatever arrives into a CPDConfig through narrow. insert and extract do the same through an Any
 * tagged with an interface type code that type() builds once and caches. narrow returns a
 * reference that already implements the interface unchanged, wraps a remote one in a stub, and
 * otherwise throws.
 */
using System;

namespace ixlevik.netmanager {

    public class CPDConfigHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (CPDConfigHelper._typeCode == null)
                CPDConfigHelper._typeCode = CPDConfigHelper.create_type();
            return CPDConfigHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // An interface type code holds only the repository id and the name, with no member
            // layout.
            _tc = Middsol.CORBA._ORB.ORB().create_interface_tc(CPDConfigHelper.id(), "CPDConfig");

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, CPDConfig s) {
            a.type(type());
            CPDConfigHelper.write(a.create_output_stream(), s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static CPDConfig extract(Middsol.CORBA.Any a) {
            return CPDConfigHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, CPDConfig s) {
            outpStream.write_Object(s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static CPDConfig read(Middsol.CORBA.portable.InputStream inpStream) {
            // Reading goes through narrow, so a reference of the wrong type surfaces here as
            // BAD_PARAM.
            return CPDConfigHelper.narrow(inpStream.read_Object());
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static CPDConfig narrow(Middsol.CORBA.Object obj) {
            if (obj == null)
                return null;
            // A reference that already implements CPDConfig is returned unchanged. Otherwise the
            // object is asked whether it supports this repository id, and if it does not,
            // BAD_PARAM is thrown.
            if (obj is ixlevik.netmanager.CPDConfig)
                return (ixlevik.netmanager.CPDConfig)obj;
            else if (obj._is_a(CPDConfigHelper.id())) {
                ixlevik.netmanager._CPDConfigStub stub = new ixlevik.netmanager._CPDConfigStub();
                // The new stub shares the delegate of the incoming reference, so calls made on it
                // reach the same remote object.
                stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            } else
                throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
        }
        private static string _id = "IDL:ixlevik/netmanager/CPDConfig:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
