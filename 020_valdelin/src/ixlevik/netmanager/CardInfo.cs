namespace ixlevik.netmanager
{
	
	/// <summary>
	/// IDL Definition
	/// 
	/// ::este:.body.nolangused {
	///    display:block;
	/// }
	/// 
	/// ::cpp:.body.nolangused {
	///    display:none;
	/// }
	/// 
	/// ::java:.body.nolangused {
	///    display:none;
	/// }
	/// 
	/// struct stPortAddress
	/// {
	///    string chassisIp;
	///    long cardId;
	///    long portId;
	/// };
	/// 
	/// struct CardAddress
	/// {
	///    string chassisIp;
	///    long cardId;
	/// };
	/// 
	/// struct CardInfo
	/// {
	///    string cardType;
	///    boolean status;
	/// };
	/// 
	/// typedef sequence<stPortAddress> seqPortAddressVector;
	/// 
	/// typedef sequence<CardAddress> seqCardAddressVector;
	/// 
	/// typedef sequence<CardInfo> seqCardInfoVector;
	/// </summary>
	public struct CardInfo : Middsol.CORBA.portable.IDLEntity
	{        
		/// <summary>
		/// Card type name paired with a boolean status flag.
		/// </summary>
		public string cardType;

		public bool status;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public CardInfo (string cardType, bool status)
		{
			this.cardType = cardType;
			this.status = status;
		}
	}

}
