using valdelin.clcs;

namespace valdelin.sm
{
	/// <summary>
	/// Interface for sub-forms of Data Driven Form class
	/// </summary>
	public interface IDDSubForm
	{
		/// <summary>
		/// called to push the changed data on the control
		/// into the DDDataBinding
		/// </summary>
		void PushData();
		
		/// <summary>
		/// Instead of PushDAdta, save directltru the CLOS - implementation ia optional
		/// </summary>
		void SaveData();

		/// <summary>
		/// Must reset all databinding controls
		/// </summary>
		void RefreshData();

		/// <summary>
		/// Hands over data item to be chaged
		/// </summary>
		/// <param name="node"></param>
		/// <param name="refreshControls"></param>
		void SetData(ClientObjectBase node, bool refreshControls);
	}
}
