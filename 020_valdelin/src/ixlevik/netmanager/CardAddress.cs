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
	public struct CardAddress : Middsol.CORBA.portable.IDLEntity
	{        
		/// <summary>
		/// Identifies a card by chassis address and card id, without a port.
		/// </summary>
		public string chassisIp;

		public int cardId;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public CardAddress (string chassisIp, int cardId)
		{
			this.chassisIp = chassisIp;
			this.cardId = cardId;
		}
	}

}
