namespace ixlevik
{
	/// <summary>
	/// IDL Definition
	/// 
	/// IxException is thrown if any exception has occurred during the execution.
	/// 
	/// @translate IxExceptionType
	/// 
	/// exception IxException {
	///     string explanation;     ///< explains what happened.
	///     IxExceptionCategory category;
	///                             ///< Error category: The TCL interpreter uses
	///                             ///< category to generate an autosave script
	///                             ///< before it further handles the exception.
	///                             ///< Further handling is generally up to the
	///                             ///< client (e.g. the TCL interpreter). The TCL
	///                             ///< interpreter uses category so decide to
	///                             ///< print a stack trace or not.
	///     int applicationSpecificError;
	///                             ///< This applicationSpecificError value
	///                             ///< will be further handled by the TCL
	///                             ///< client. Refer to IxApiError.h for more
	///                             ///< detail.
	///     int systemSpecificError;
	///                             ///< This value is displayed if the Autosave
	///                             ///< interpreter is used by the user. This
	///                             ///< value should be the value of errno or a value 
	///                             ///< that is derived form this variable.
	///     string chassisIP;       ///< the index of the chassis in which
	///                             ///< exception has occurred.
	///     long cardID;            ///< the ID of the card in which
	///                             ///< exception has occurred.
	///     long portID;            ///< the ID of the port in which
	///                             ///< exception has occurred.
	/// };
	/// </summary> 
	public class IxException : Middsol.CORBA.UserException
	{  
		/// <summary>
		/// Text that explains what happened.
		/// </summary>
		public string explanation;

		/// <summary>
		/// Sent on the wire as a 32-bit integer through IxExceptionCategoryHelper.
		/// </summary>
		public ixlevik.IxExceptionCategory category;

		/// <summary>
		/// The client handles this code further; its values are defined outside this type.
		/// </summary>
		public int applicationSpecificError;

		/// <summary>
		/// Holds errno or a value derived from it.
		/// </summary>
		public int systemSpecificError;

		/// <summary>
		/// Together with cardID and portID, identifies where the exception occurred.
		/// </summary>
		public string chassisIP;

		public int cardID;

		public int portID;

		public IxException () : base()
		{

		}

		public IxException (string explanation, ixlevik.IxExceptionCategory category, int applicationSpecificError, int systemSpecificError, string chassisIP, int cardID, int portID) : base()
		{
			this.explanation = explanation;
			this.category = category;
			this.applicationSpecificError = applicationSpecificError;
			this.systemSpecificError = systemSpecificError;
			this.chassisIP = chassisIP;
			this.cardID = cardID;
			this.portID = portID;
		}

		/// <summary>
		/// The _reason argument is accepted but not stored; the other arguments are assigned as in
		/// the previous constructor.
		/// </summary>
		public IxException (string _reason, string explanation, ixlevik.IxExceptionCategory category, int applicationSpecificError, int systemSpecificError, string chassisIP, int cardID, int portID) : base()
		{
			this.explanation = explanation;
			this.category = category;
			this.applicationSpecificError = applicationSpecificError;
			this.systemSpecificError = systemSpecificError;
			this.chassisIP = chassisIP;
			this.cardID = cardID;
			this.portID = portID;
		}
 

	}

}
