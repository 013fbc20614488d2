// Stands in for Middsol.CORBA.portable.ResponseHandler of the Middsol ORB: gives a skeleton the
// stream its reply or its user exception is written to.
namespace Middsol.CORBA.portable
{
    public interface ResponseHandler
    {
        OutputStream createReply();
        OutputStream createExceptionReply();
    }
}
