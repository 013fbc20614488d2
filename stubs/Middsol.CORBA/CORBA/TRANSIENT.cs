// Stands in for Middsol.CORBA.TRANSIENT of the Middsol ORB: a target that cannot be reached.
namespace Middsol.CORBA
{
    public class TRANSIENT : SystemException
    {
        public TRANSIENT()
        {
        }

        public TRANSIENT(string reason) : base(reason)
        {
        }
    }
}
