using valdelin.clcs;

namespace valdelin.sm
{
	/// <summary>
	/// Interface for Scripting helper. The script object is optional and referenced in DDForm.
	/// The principle is simple
	/// 1) The script object calls both methods CallSetters() and CallGetters() at Form Init.
	/// 2) Each methods goes thruogh the binding list and calls the methods of objects
	/// that implement a special interface, eg IFormGetter or IFormSetter.
	/// The script is run only, when the real data items attached (e.g. a streamLibrary)
	/// implements this interface. In that case, valdelin.guitools.clcs.ScriptHelper is
	/// used (Composite GUI Framework).
	/// </summary>
	public interface IFormScript
	{
		/// <summary>
		/// Calls all setter called in elements in the binding list
		/// </summary>
		void CallSetters();
		/// <summary>
		/// Calls all getter called in elements in the binding list
		/// </summary>
		void CallGetters();
		/// <summary>
		/// attaches script object to a client object.
		/// </summary>
		/// <param name="i_group"></param>
		/// <param name="i_object"></param>
		void SetObject(PortGroup i_group, ClientObjectBase i_object);
		/// <summary>
		/// Propagates the form to associated scrip wrapper
		/// </summary>
		/// <param name="i_ddForm"></param>
		void SetForm(DataDrivenForm i_ddForm);
	}
}
