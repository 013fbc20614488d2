// Stands in for Middsol.CORBA.portable.InvokeHandler of the Middsol ORB: the dispatch entry of a
// generated skeleton.
namespace Middsol.CORBA.portable
{
    public interface InvokeHandler
    {
        OutputStream _invoke(string method, InputStream input, ResponseHandler handler);
    }
}
