// Stands in for Middsol.CORBA.MARSHAL of the Middsol ORB: a stream that cannot be read as the type asked for, or an unknown user exception.
namespace Middsol.CORBA
{
    public class MARSHAL : SystemException
    {
        public MARSHAL()
        {
        }

        public MARSHAL(string reason) : base(reason)
        {
        }
    }
}
