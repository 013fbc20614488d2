// Part of the Middsol ORB stand-in: the reference read_Object, string_to_object and
// servant_to_reference give before a helper narrows it to its interface's stub.
namespace Middsol.CORBA.portable
{
    internal class ObjectReference : ObjectImpl
    {
        public override string[] _ids()
        {
            return _get_delegate().ids();
        }
    }
}
