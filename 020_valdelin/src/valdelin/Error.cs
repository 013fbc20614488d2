namespace valdelin
{
	/// <summary>
	/// IDL Definition
	/// 
	/// Definition of errors - which are system exceptions with additional detail in the form of captured and tracked status.<br>
	/// Status need not be a defined by the application, but is a provided as a convenience.  Policies and mechanisms to<br>
	/// capture error files, logs, or other information are more appropriately managed by applications.
	/// 
	/// @translate com.ixlevik.valdelin.ErrorStruct
	/// 
	/// exception Error {
	///     string text;                // Description of error encountered, application specific
	///     StatusVector statusInfo;    // Optional error status information, application defined
	/// };
	/// </summary>
	public class Error : Middsol.CORBA.UserException
	{  
		/// <summary>
		/// Free-form description; this class adds no rules about its content.
		/// </summary>
		public string text;

		/// <summary>
		/// Optional; when empty it is sent as a count of 0 and read back as null.
		/// </summary>
		public Status [] statusInfo;

		public Error () : base()
		{

		}

		public Error (string text, Status [] statusInfo) : base()
		{
			this.text = text;
			this.statusInfo = statusInfo;
		}

		/// <summary>
		/// The _reason argument is accepted but not stored in any field.
		/// </summary>
		public Error (string _reason, string text, Status [] statusInfo) : base()
		{
			this.text = text;
			this.statusInfo = statusInfo;
		}
 

	}

}
