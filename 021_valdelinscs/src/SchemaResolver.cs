/*
 * Declares a delegate mapping a type string to a string result.
 */
namespace valdelin.scs
{
	public delegate string MetaSchemaResolver(string i_type);
}
