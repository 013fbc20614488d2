// Stands in for Middsol.CORBA.UserException of the Middsol ORB: the base of the IDL exceptions
// (valdelin::Error) that servants raise and stubs rethrow.
namespace Middsol.CORBA
{
    public class UserException : System.Exception
    {
        public UserException()
        {
        }
    }
}
