// Stands in for Middsol.CORBA.portable.RemarshalException of the Middsol ORB: tells a stub to
// build its request again. This ORB never forwards requests, so it never raises it.
namespace Middsol.CORBA.portable
{
    public class RemarshalException : System.Exception
    {
    }
}
