using System;
using System.ComponentModel;

namespace valdelin.sm
{
	/// <summary>
	/// Delegate to call for init of an object
	/// </summary>
	/// <param name="i_object"></param>
	public delegate void Initializer(object i_object);

	/// <summary>
	/// Delegate to call to test whether a property should be integrated or not
	/// </summary>
	/// <param name="i_type"></param>
	/// <param name="i_info"></param>
	/// <returns></returns>
	public delegate int PropertyFilter(Type i_type, System.Reflection.PropertyInfo i_info);
	
	
}
