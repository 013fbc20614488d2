namespace ixlevik.netmanager {

	/// <summary>
	/// IDL Definition
	/// 
	/// ::este:.body.nolangused
	/// {
	///    display:block;
	/// }
	/// 
	/// ::cpp:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// ::java:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// //////////////////////////////////////////////////////////////////////////////////
	/// // Autonomous Filter Matchers API Types
	/// //
	/// //////////////////////////////////////////////////////////////////////////////////
	/// 
	/// struct AFMPortAddress
	/// {
	///    string chassisIP;
	///    long cardID;
	///    long monitorPortID;
	///    long inlinePortID;
	/// };
	/// 
	/// struct AFMPortAndMatcherInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	/// };
	/// 
	/// struct AFMPortAndFilterInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	///    string xmlFilter;
	/// };
	/// 
	/// struct AFMPortAndExtractorInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterType afmfilterType;
	/// };
	/// </summary>		
	public struct AFMPortAddress : Middsol.CORBA.portable.IDLEntity
	{        
		public string chassisIP;

		public int cardID;

		/// <summary>
		/// Each entry holds both a monitor port and an inline port on the same card.
		/// </summary>
		public int monitorPortID;

		public int inlinePortID;

		/// <summary>
		/// Stores every argument as given.
		/// </summary>
		public AFMPortAddress (string chassisIP, int cardID, int monitorPortID, int inlinePortID)
		{
			this.chassisIP = chassisIP;
			this.cardID = cardID;
			this.monitorPortID = monitorPortID;
			this.inlinePortID = inlinePortID;
		}
	}


	/// <summary>
	/// IDL Definition
	/// 
	/// ::este:.body.nolangused
	/// {
	///    display:block;
	/// }
	/// 
	/// ::cpp:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// ::java:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// //////////////////////////////////////////////////////////////////////////////////
	/// // Autonomous Filter Matchers API Types
	/// //
	/// //////////////////////////////////////////////////////////////////////////////////
	/// 
	/// struct AFMPortAddress
	/// {
	///    string chassisIP;
	///    long cardID;
	///    long monitorPortID;
	///    long inlinePortID;
	/// };
	/// 
	/// struct AFMPortAndMatcherInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	/// };
	/// 
	/// struct AFMPortAndFilterInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	///    string xmlFilter;
	/// };
	/// 
	/// struct AFMPortAndExtractorInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterType afmfilterType;
	/// };
	/// </summary>		
	public struct AFMPortAndMatcherInfo : Middsol.CORBA.portable.IDLEntity
	{        
		public AFMPortAddress [] portList;

		/// <summary>
		/// Typed as FilterMatcherType.
		/// </summary>
		public FilterMatcherType matcherType;

		/// <summary>
		/// Stores both arguments as given; the array is kept by reference.
		/// </summary>
		public AFMPortAndMatcherInfo (AFMPortAddress [] portList, FilterMatcherType matcherType)
		{
			this.portList = portList;
			this.matcherType = matcherType;
		}
	}


	/// <summary>
	/// IDL Definition
	/// 
	/// ::este:.body.nolangused
	/// {
	///    display:block;
	/// }
	/// 
	/// ::cpp:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// ::java:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// //////////////////////////////////////////////////////////////////////////////////
	/// // Autonomous Filter Matchers API Types
	/// //
	/// //////////////////////////////////////////////////////////////////////////////////
	/// 
	/// struct AFMPortAddress
	/// {
	///    string chassisIP;
	///    long cardID;
	///    long monitorPortID;
	///    long inlinePortID;
	/// };
	/// 
	/// struct AFMPortAndMatcherInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	/// };
	/// 
	/// struct AFMPortAndFilterInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	///    string xmlFilter;
	/// };
	/// 
	/// struct AFMPortAndExtractorInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterType afmfilterType;
	/// };
	/// </summary>		
	public struct AFMPortAndExtractorInfo : Middsol.CORBA.portable.IDLEntity
	{        
		public AFMPortAddress [] portList;

		/// <summary>
		/// Typed as FilterType.
		/// </summary>
		public FilterType afmfilterType;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public AFMPortAndExtractorInfo (AFMPortAddress [] portList, FilterType afmfilterType)
		{
			this.portList = portList;
			this.afmfilterType = afmfilterType;
		}
	}


	/// <summary>
	/// IDL Definition
	/// 
	/// ::este:.body.nolangused
	/// {
	///    display:block;
	/// }
	/// 
	/// ::cpp:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// ::java:.body.nolangused
	/// {
	///    display:none;
	/// }
	/// 
	/// //////////////////////////////////////////////////////////////////////////////////
	/// // Autonomous Filter Matchers API Types
	/// //
	/// //////////////////////////////////////////////////////////////////////////////////
	/// 
	/// struct AFMPortAddress
	/// {
	///    string chassisIP;
	///    long cardID;
	///    long monitorPortID;
	///    long inlinePortID;
	/// };
	/// 
	/// struct AFMPortAndMatcherInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	/// };
	/// 
	/// struct AFMPortAndFilterInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterMatcherType matcherType;
	///    string xmlFilter;
	/// };
	/// 
	/// struct AFMPortAndExtractorInfo
	/// {
	///    AFMPortAddress portList[];
	///    eFilterType afmfilterType;
	/// };
	/// </summary>		
	public struct AFMPortAndFilterInfo : Middsol.CORBA.portable.IDLEntity
	{        
		public AFMPortAddress [] portList;

		public FilterMatcherType matcherType;

		/// <summary>
		/// Filter definition as an XML string.
		/// </summary>
		public string xmlFilter;

		/// <summary>
		/// Stores every argument as given.
		/// </summary>
		public AFMPortAndFilterInfo (AFMPortAddress [] portList, FilterMatcherType matcherType, string xmlFilter)
		{
			this.portList = portList;
			this.matcherType = matcherType;
			this.xmlFilter = xmlFilter;
		}
	}

}
