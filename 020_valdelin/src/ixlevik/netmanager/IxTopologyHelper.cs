/*
 * Sends and receives IxTopology object references over CORBA. write and insert put the reference
 * on a stream or into an Any, the latter tagged with an interface type code that is cached after
 * its first build. read and extract take a reference back and convert it with narrow, which
 * returns null for null, returns an existing IxTopology unchanged, wraps a remote object that
 * confirms the repository id in a stub, and throws BAD_PARAM otherwise.
 */
using System;

namespace ixlevik.netmanager {

    public class IxTopologyHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            if (IxTopologyHelper._typeCode == null)
                IxTopologyHelper._typeCode = IxTopologyHelper.create_type();
            return IxTopologyHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // Only the repository id and the name "IxTopology" go into this type code.
            _tc = Middsol.CORBA._ORB.ORB().create_interface_tc(IxTopologyHelper.id(), "IxTopology");

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, IxTopology s) {
            a.type(type());
            IxTopologyHelper.write(a.create_output_stream(), s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static IxTopology extract(Middsol.CORBA.Any a) {
            return IxTopologyHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, IxTopology s) {
            outpStream.write_Object(s);
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static IxTopology read(Middsol.CORBA.portable.InputStream inpStream) {
            // A received reference that is not an IxTopology makes this call throw BAD_PARAM
            // rather than return null.
            return IxTopologyHelper.narrow(inpStream.read_Object());
        }

        /// <throws> Middsol.CORBA.BAD_PARAM </throws>
        public static IxTopology narrow(Middsol.CORBA.Object obj) {
            if (obj == null)
                return null;
            // Objects that already implement IxTopology skip the _is_a check and need no stub.
            if (obj is ixlevik.netmanager.IxTopology)
                return (ixlevik.netmanager.IxTopology)obj;
            else if (obj._is_a(IxTopologyHelper.id())) {
                ixlevik.netmanager._IxTopologyStub stub = new ixlevik.netmanager._IxTopologyStub();
                // The stub is given the incoming reference's delegate, so calls on the stub reach
                // the same remote object.
                stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            } else
                throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
        }
        /// <summary>
        /// Repository id checked by _is_a; it must match the peer's IxTopology id exactly.
        /// </summary>
        private static string _id = "IDL:ixlevik/netmanager/IxTopology:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
