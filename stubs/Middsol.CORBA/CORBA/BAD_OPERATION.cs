// Stands in for Middsol.CORBA.BAD_OPERATION of the Middsol ORB: an operation the target does not have.
namespace Middsol.CORBA
{
    public class BAD_OPERATION : SystemException
    {
        public BAD_OPERATION()
        {
        }

        public BAD_OPERATION(string reason) : base(reason)
        {
        }
    }
}
