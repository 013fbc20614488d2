// Stands in for Middsol.CORBA.UNKNOWN of the Middsol ORB: a servant failing with an exception that is not a CORBA one.
namespace Middsol.CORBA
{
    public class UNKNOWN : SystemException
    {
        public UNKNOWN()
        {
        }

        public UNKNOWN(string reason) : base(reason)
        {
        }
    }
}
