namespace valdelin
{
	
	/// <summary>
	/// IDL Definition
	/// 
	/// Definition of status information, including special ones.<br>
	/// Applications can implement their own notion of success, failure, or changes in their environment.<br>
	/// No applications are required to use this structure, however, as errors are reported in a separate helper structure which<br>
	/// is an extension of standard system exceptions.
	/// 
	/// @translate com.ixlevik.valdelin.TraceInfoStruct
	/// 
	/// struct Status {
	///     string statusId;            // Unique statusId for more detailed info, documented in the product's reference documentation
	///     unsigned short severity;    // Lowest value determines the most severe problem encountered. Applications define their own severity values.
	///     string origin;              // Component that generated message
	///     unsigned long time_sec;     // UTC time_sec, application format
	///     unsigned long time_usec;    // UTC time_usec, application format
	///     string traceText;           // If applicable, this is the trace text that was logged
	///     StringVector parameters;    // Application defined format, optional
	/// };
	/// 
	/// typedef sequence < Status > StatusVector;
	/// </summary>
	public struct Status : Middsol.CORBA.portable.IDLEntity
	{        
		/// <summary>
		/// Identifier for looking up more detail on this status; its meaning is defined outside
		/// this type.
		/// </summary>
		public string statusId;

		/// <summary>
		/// Lower values mean more severe problems; each application defines its own scale.
		/// </summary>
		public System.UInt16 severity;

		public string origin;

		/// <summary>
		/// Seconds and microseconds are kept as two separate unsigned 32-bit fields, in UTC.
		/// </summary>
		public uint time_sec;

		public uint time_usec;

		public string traceText;

		/// <summary>
		/// A null array and an empty array are both sent as a count of 0 and both read back as
		/// null.
		/// </summary>
		public string[] parameters;

		/// <summary>
		/// Stores every argument as given; the parameters array is kept by reference, not copied.
		/// </summary>
		public Status (string statusId, System.UInt16 severity, string origin, uint time_sec, uint time_usec, string traceText, string[] parameters)
		{
			this.statusId = statusId;
			this.severity = severity;
			this.origin = origin;
			this.time_sec = time_sec;
			this.time_usec = time_usec;
			this.traceText = traceText;
			this.parameters = parameters;
		}
	}

}
