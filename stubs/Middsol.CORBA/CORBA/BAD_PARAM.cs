// Stands in for Middsol.CORBA.BAD_PARAM of the Middsol ORB: an argument or value that cannot be marshalled or narrowed.
namespace Middsol.CORBA
{
    public class BAD_PARAM : SystemException
    {
        public BAD_PARAM()
        {
        }

        public BAD_PARAM(string reason) : base(reason)
        {
        }
    }
}
