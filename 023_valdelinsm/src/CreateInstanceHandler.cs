using System;

namespace valdelin.sm
{
	/// <summary>
    /// Delegate that is needed to instantiate DDForms
    /// Used by Create() factory method
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public delegate object CreateInstanceHandler(Type type);
}
