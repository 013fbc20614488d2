namespace valdelin.sm
{
	/// <summary>
	/// Interface for binding controls
	/// </summary>
	public interface IDataBindingControl
	{
		/// <summary>
		/// Pulls the current data from the databinding
		/// </summary>
		/// <param name="hint">What has happened to the proxy</param>
		/// <param name="dataBinding">Path to the databound data</param>
		/// <param name="rowIndex">If the control is a DDDynmaicGridControl, this is the row of the item that needs refresh</param>
		void RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex);
	}
}
