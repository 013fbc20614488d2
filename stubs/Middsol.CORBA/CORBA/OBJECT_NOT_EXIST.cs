// Stands in for Middsol.CORBA.OBJECT_NOT_EXIST of the Middsol ORB: an object key no servant is active under.
namespace Middsol.CORBA
{
    public class OBJECT_NOT_EXIST : SystemException
    {
        public OBJECT_NOT_EXIST()
        {
        }

        public OBJECT_NOT_EXIST(string reason) : base(reason)
        {
        }
    }
}
