// Stands in for Middsol.CORBA.Object of the Middsol ORB: the object reference type the generated
// helpers narrow and marshal.
namespace Middsol.CORBA
{
    public interface Object
    {
        bool _is_a(string repositoryId);

        /// <summary>
        /// True when both references name the same object.
        /// </summary>
        bool _is_equivalent(Object other);
    }
}
