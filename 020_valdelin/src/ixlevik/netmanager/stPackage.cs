namespace ixlevik.netmanager {
   
	/// <summary>
	/// IDL Definition
	/// 
	/// ::este:.body.nolangused {
	///    display:block;
	/// }
	/// //cpp and java body are now defined in portMgrIdl.idl which ports package is in.
	/// struct stPackage
	/// {
	///    string name;//name of this setting pacckage.
	/// };
	/// </summary>			
	public struct stPackage : Middsol.CORBA.portable.IDLEntity
	{        
		/// <summary>
		/// Name of the settings package.
		/// </summary>
		public string name;

		public stPackage (string name)
		{
			this.name = name;
		}
	}
	 

}
