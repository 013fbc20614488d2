namespace ixlevik.netmanager {

	/// <summary>
	/// IDL Definition
	/// 
	/// struct CapabilityMatrix
	/// {
	///  ePortAttribute  portAttrib;
	///     int             featureBitVector;
	///  };
	/// </summary>     
	public struct CapabilityMatrix : Middsol.CORBA.portable.IDLEntity
	{        
		public ePortAttribute portAttrib;

		/// <summary>
		/// Feature flags packed into the bits of a 32-bit integer; the meaning of each bit is
		/// defined outside this type.
		/// </summary>
		public int featureBitVector;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public CapabilityMatrix (ePortAttribute portAttrib, int featureBitVector)
		{
			this.portAttrib = portAttrib;
			this.featureBitVector = featureBitVector;
		}
	}

	/// <summary>
	/// IDL Definition
	/// 
	/// struct PortAddressWithProperties
	/// {
	///     int cardID;
	///     int portID;
	///     CapabilityMatrix capabilityVector;
	/// };
	/// </summary>     
	public struct PortAddressWithProperties : Middsol.CORBA.portable.IDLEntity
	{        
		public int cardID;

		public int portID;

		/// <summary>
		/// One capability entry for each port attribute.
		/// </summary>
		public CapabilityMatrix [] capabilityVector;

		/// <summary>
		/// Stores every argument as given.
		/// </summary>
		public PortAddressWithProperties (int cardID, int portID, CapabilityMatrix [] capabilityVector)
		{
			this.cardID = cardID;
			this.portID = portID;
			this.capabilityVector = capabilityVector;
		}
	}

	/// <summary>
	/// IDL Definition
	/// 
	/// struct PortActiveCapability
	/// {
	///     stPortAddress paddr;
	///     CapabilityMatrix capabilityVector;
	/// };
	/// </summary>     
	public struct PortActiveCapability : Middsol.CORBA.portable.IDLEntity
	{        
		public stPortAddress paddr;

		/// <summary>
		/// Active capabilities for the port at paddr.
		/// </summary>
		public CapabilityMatrix [] capabilityVector;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public PortActiveCapability (stPortAddress paddr, CapabilityMatrix [] capabilityVector)
		{
			this.paddr = paddr;
			this.capabilityVector = capabilityVector;
		}
	}

}
