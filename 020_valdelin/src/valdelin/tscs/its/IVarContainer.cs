/*
 * Accepts variable assignments as string name and value pairs.
 */
namespace valdelin.tscs.its
{
	public interface IVarContainer
	{
		void SetValue(	string	i_varName,	string	i_varValue);
	}
}
