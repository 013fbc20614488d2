// Part of the Middsol ORB stand-in: the ResponseHandler a dispatched request gets. A reply starts
// with its status: 0 normal, 1 user exception, 2 system exception.
namespace Middsol.CORBA.portable
{
    internal class ReplyHandler : ResponseHandler
    {
        internal const int kNoException = 0;
        internal const int kUserException = 1;
        internal const int kSystemException = 2;

        public OutputStream createReply()
        {
            OutputStream reply = new OutputStream();
            reply.write_long(kNoException);
            return reply;
        }

        public OutputStream createExceptionReply()
        {
            OutputStream reply = new OutputStream();
            reply.write_long(kUserException);
            return reply;
        }

        internal static OutputStream createSystemExceptionReply(System.Exception e)
        {
            OutputStream reply = new OutputStream();
            reply.write_long(kSystemException);
            reply.write_string(e is Middsol.CORBA.SystemException ? e.GetType().Name : "UNKNOWN");
            reply.write_string(e is Middsol.CORBA.SystemException ? e.Message : e.ToString());
            return reply;
        }
    }
}
