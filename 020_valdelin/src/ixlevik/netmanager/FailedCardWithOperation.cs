namespace ixlevik.netmanager {
   
	/// <summary>
	/// IDL Definition
	/// 
	/// struct FailedCardWithOperation
	/// {
	///    CardAddress addr;
	///    string failureInfo;
	/// };
	/// </summary>		
	public struct FailedCardWithOperation : Middsol.CORBA.portable.IDLEntity
	{        
		public CardAddress addr;

		/// <summary>
		/// Text describing why the operation failed on this card.
		/// </summary>
		public string failureInfo;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public FailedCardWithOperation (CardAddress addr, string failureInfo)
		{
			this.addr = addr;
			this.failureInfo = failureInfo;
		}
	}



}
