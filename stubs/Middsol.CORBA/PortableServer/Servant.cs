// Stands in for Middsol.PortableServer.Servant of the Middsol ORB: the base of the generated
// skeletons; _this_object activates the servant on first use and gives its reference.
namespace Middsol.PortableServer
{
    public abstract class Servant
    {
        public abstract string[] _all_interfaces(POA poa, byte[] objectId);

        public virtual POA _default_POA()
        {
            return Middsol.CORBA._ORB.ORB().rootPOA();
        }

        public Middsol.CORBA.Object _this_object()
        {
            return _default_POA().servant_to_reference(this);
        }

        /// <summary>
        /// There is one ORB in the process, so the argument names the same ORB.
        /// </summary>
        public Middsol.CORBA.Object _this_object(Middsol.CORBA.ORB orb)
        {
            return _this_object();
        }
    }
}
