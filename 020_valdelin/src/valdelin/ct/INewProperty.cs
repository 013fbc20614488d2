/*
 * Property description: its name, owning server object and schema.
 */
using valdelin.scs;

namespace valdelin.ct
{
	public interface INewProperty
	{
		string			Name {get;}
		ServerObjectBase	Container {get;}
		Schema	schema {get;}
	}
}
