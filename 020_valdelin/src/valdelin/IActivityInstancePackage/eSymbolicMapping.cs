/*
 * Symbolic mapping choices: not applicable, kPortPairs or kPortMash.
 */
namespace valdelin.IActivityInstancePackage
{
	#pragma warning disable 108
	public enum eSymbolicMapping
	{
		kNotApplicable,
		kPortPairs,
		kPortMash,
	}
	#pragma warning restore 108

}
