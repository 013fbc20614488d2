namespace ixlevik.netmanager {
   
	/// <summary>
	/// IDL Definition
	/// 
	/// struct FailedPortWithOperation
	/// {
	///    stPortAddress addr;
	///    string failureInfo;
	/// };
	/// </summary>	
	public struct FailedPortWithOperation : Middsol.CORBA.portable.IDLEntity
	{        
		public stPortAddress addr;

		/// <summary>
		/// Text describing why the operation failed on this port.
		/// </summary>
		public string failureInfo;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public FailedPortWithOperation (stPortAddress addr, string failureInfo)
		{
			this.addr = addr;
			this.failureInfo = failureInfo;
		}
	}
	  


}
