namespace ixlevik.netmanager {
	 
	/// <summary>
	/// IDL Definition
	/// 
	/// struct stCatalogStat
	/// {
	///     string          name;           ///< Stat name
	///     string          description;    ///< Stat description
	///     long            statId;         ///< Stat id from statEngine executable
	///     string          statEnignePath; ///< Doted path to stat
	///     eValueType      statValueType;  ///< Type of our stat oter,percent,pps,...
	///     eStatType       statType;       ///< general or port stat
	///     long            indexMin;       ///< Index is used when one stat has more instances above each other, for example .Filter.FiltersUsed[0-15]
	///     long            indexMax;       ///< indexMin is the smallest index number 
	///                                           ///< indexMax is the biggest index number  
	/// };
	/// 
	/// struct stCatalogItem
	/// {
	///     string          moduleName; ///< Module name
	///     string          sourceType; ///< Should corespond to info from card manager like 10/100 or EnsSmb
	///     string          description; ///< short description
	///     long            itemId;     ///< id of item from G_StatEngineStatsInfo
	///     stCatalogStat   statList;   ///< list of available stats for specified module an source
	/// };
	/// 
	/// typedef sequence<stCatalogItem> CatalogInformation;
	/// 
	/// typedef sequence<stPortAddress> ctORDportList;
	/// </summary>		
	public struct stCatalogStat : Middsol.CORBA.portable.IDLEntity
	{        
		public string name;

		public string description;

		/// <summary>
		/// Holds the stat id from the stat engine.
		/// </summary>
		public long statId;

		/// <summary>
		/// Dotted path to the stat.
		/// </summary>
		public string statEnignePath;

		public eValueType statValueType;

		public eStatType statType;

		/// <summary>
		/// indexMin and indexMax bound the instance index when one stat has several instances; for
		/// example, 0 and 15 give 16 instances.
		/// </summary>
		public long indexMin;

		public long indexMax;

		/// <summary>
		/// Stores every argument as given; there is no check that indexMin is not greater than
		/// indexMax.
		/// </summary>
		public stCatalogStat (string name, string description, long statId, string statEnignePath, eValueType statValueType, eStatType statType, long indexMin, long indexMax)
		{
			this.name = name;
			this.description = description;
			this.statId = statId;
			this.statEnignePath = statEnignePath;
			this.statValueType = statValueType;
			this.statType = statType;
			this.indexMin = indexMin;
			this.indexMax = indexMax;
		}
	}

	/// <summary>
	/// IDL Definition
	/// 
	/// struct stCatalogItem
	/// {
	///     string          moduleName; ///< Module name
	///     string          sourceType; ///< Should corespond to info from card manager like 10/100 or EnsSmb
	///     string          description; ///< short description
	///     long            itemId;     ///< id of item from G_StatEngineStatsInfo
	///     stCatalogStat   statList;   ///< list of available stats for specified module an source
	/// };
	/// 
	/// typedef sequence<stCatalogItem> CatalogInformation;
	/// 
	/// typedef sequence<stPortAddress> ctORDportList;
	/// </summary>		
	public struct stCatalogItem : Middsol.CORBA.portable.IDLEntity
	{        
		public string moduleName;

		/// <summary>
		/// Should correspond to the card type reported by the card manager.
		/// </summary>
		public string sourceType;

		public string description;

		public long itemId;

		/// <summary>
		/// Stats that are available for this module and source.
		/// </summary>
		public stCatalogStat [] statList;

		/// <summary>
		/// Stores every argument as given.
		/// </summary>
		public stCatalogItem (string moduleName, string sourceType, string description, long itemId, stCatalogStat [] statList)
		{
			this.moduleName = moduleName;
			this.sourceType = sourceType;
			this.description = description;
			this.itemId = itemId;
			this.statList = statList;
		}
	}

}
