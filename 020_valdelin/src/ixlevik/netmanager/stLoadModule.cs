namespace ixlevik.netmanager {
	
    /// <summary>
    /// IDL Definition
    /// 
    /// struct stLoadModule
    /// {
    ///    string name;                  ///< Module Name
    ///   string xmlPath;               ///< Insert info on how to obtain this script for loading
    ///    seqi  cardList;               ///< Avaliable cards
    /// };
    /// </summary> 	
	public struct stLoadModule : Middsol.CORBA.portable.IDLEntity
	{        
		public string name;
		public string xmlPath;

		/// <summary>
		/// Ids of the cards that are available for this module.
		/// </summary>
		public int [] cardList;

		/// <summary>
		/// Stores every argument as given.
		/// </summary>
		public stLoadModule (string name, string xmlPath, int [] cardList)
		{
			this.name = name;
			this.xmlPath = xmlPath;
			this.cardList = cardList;
		}
	}

}
