// Stands in for Middsol.CORBA.SystemException of the Middsol ORB: the base of the exceptions the
// ORB itself raises (marshalling, dispatch, connection).
namespace Middsol.CORBA
{
    public class SystemException : System.Exception
    {
        public SystemException()
        {
        }

        public SystemException(string reason) : base(reason)
        {
        }
    }
}
