namespace ixlevik.netmanager {
   
	/// <summary>
	/// IDL Definition
	/// 
	/// struct PortOpWithLayer1
	/// {
	///    string xml;
	///    PortOperation portOperations[];
	/// };
	/// </summary>	
	public struct PortOpWithLayer1 : Middsol.CORBA.portable.IDLEntity
	{        
		/// <summary>
		/// Layer 1 XML that goes with the listed port operations.
		/// </summary>
		public string xml;

		public PortOperation [] portOperations;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public PortOpWithLayer1 (string xml, PortOperation [] portOperations)
		{
			this.xml = xml;
			this.portOperations = portOperations;
		}
	}

}
