namespace ixlevik.netmanager {
   
	/// <summary>
	/// IDL Definition
	/// 
	/// ::este:.body.nolangused
	/// {
	///    display:block;
	/// }
	/// 
	/// struct stInterfaceIncrement
	/// {
	///    long count;              //number of interfaces need auto generating
	///    string addressIncrement; //address increase step.
	///    string gatewayIncrement; //gateway increase step.
	///    string macAddressIncrement;//macAddress seed increase step.
	/// };
	/// 
	/// struct stInterfaces
	/// {
	///    string description;  //only this interface description
	///    boolean enable;      //whether this interface is enabled.
	///    boolean enableVlan; //whether vlan is enabled
	///    string macAddress;   //mac address
	///    long vlanId;         //vlan Id
	///    eIpAddressType ipAddressType;//IP address type
	///    string ipAddress;    //IP address
	///    long maskWidth;      //mask width
	///    string gateway;      //gateway
	/// };
	/// </summary>			
	public struct stInterfaceIncrement : Middsol.CORBA.portable.IDLEntity
	{        
		/// <summary>
		/// Number of interfaces to generate automatically.
		/// </summary>
		public int count;

		/// <summary>
		/// The address, gateway and MAC increments are step values given as strings.
		/// </summary>
		public string addressIncrement;

		public string gatewayIncrement;

		public string macAddressIncrement;

		/// <summary>
		/// Stores every argument as given.
		/// </summary>
		public stInterfaceIncrement (int count, string addressIncrement, string gatewayIncrement, string macAddressIncrement)
		{
			this.count = count;
			this.addressIncrement = addressIncrement;
			this.gatewayIncrement = gatewayIncrement;
			this.macAddressIncrement = macAddressIncrement;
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
	/// struct stInterfaceIncrement
	/// {
	///    long count;              //number of interfaces need auto generating
	///    string addressIncrement; //address increase step.
	///    string gatewayIncrement; //gateway increase step.
	///    string macAddressIncrement;//macAddress seed increase step.
	/// };
	/// 
	/// struct stInterfaces
	/// {
	///    string description;  //only this interface description
	///    boolean enable;      //whether this interface is enabled.
	///    boolean enableVlan; //whether vlan is enabled
	///    string macAddress;   //mac address
	///    long vlanId;         //vlan Id
	///    eIpAddressType ipAddressType;//IP address type
	///    string ipAddress;    //IP address
	///    long maskWidth;      //mask width
	///    string gateway;      //gateway
	/// };
	/// </summary>			
	public struct stInterfaces : Middsol.CORBA.portable.IDLEntity
	{        
		public string description;

		public bool enable;

		/// <summary>
		/// vlanId is meaningful alongside enableVlan.
		/// </summary>
		public bool enableVlan;

		public string macAddress;

		public int vlanId;

		public eIpAddressType ipAddressType;

		public string ipAddress;

		/// <summary>
		/// Mask width as a prefix length, for example 24 for a mask of 255.255.255.0.
		/// </summary>
		public int maskWidth;

		public string gateway;

		/// <summary>
		/// Stores every argument as given, with no validation of the addresses.
		/// </summary>
		public stInterfaces (string description, bool enable, bool enableVlan, string macAddress, int vlanId, eIpAddressType ipAddressType, string ipAddress, int maskWidth, string gateway)
		{
			this.description = description;
			this.enable = enable;
			this.enableVlan = enableVlan;
			this.macAddress = macAddress;
			this.vlanId = vlanId;
			this.ipAddressType = ipAddressType;
			this.ipAddress = ipAddress;
			this.maskWidth = maskWidth;
			this.gateway = gateway;
		}
	}

}
