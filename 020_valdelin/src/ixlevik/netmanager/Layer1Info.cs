namespace ixlevik.netmanager {
   
	/// <summary>
	/// IDL Definition
	/// 
	/// struct Layer1Info
	/// {
	///    string xml;
	///    stPortAddress ports[];
	/// };
	/// </summary>	
	public struct Layer1Info : Middsol.CORBA.portable.IDLEntity
	{        
		/// <summary>
		/// Layer 1 settings as an XML string, applied to the listed ports.
		/// </summary>
		public string xml;

		public stPortAddress [] ports;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public Layer1Info (string xml, stPortAddress [] ports)
		{
			this.xml = xml;
			this.ports = ports;
		}
	}

}
