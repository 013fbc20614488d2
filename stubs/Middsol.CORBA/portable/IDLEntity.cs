// Stands in for Middsol.CORBA.portable.IDLEntity of the Middsol ORB: the marker of IDL-generated
// types.
namespace Middsol.CORBA.portable
{
    public interface IDLEntity
    {
    }
}
