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
	/// struct PortOperation
	/// {
	///    stPortAddress addr;
	///    seqStrings operations;
	/// };
	/// 
	/// struct Operation
	/// {
	///    string type;
	///    string value;
	/// };
	/// 
	/// struct OperationResult
	/// {
	///    Operation op;
	///    string error;
	/// };
	/// 
	/// struct ChassisOperations
	/// {
	///    string chassisIp;
	///    Operation opList[];
	/// };
	/// 
	/// struct ChassisOperationResults
	/// {
	///    string chassisIp;
	///    OperationResult opResList[];
	/// };
	/// </summary>	
	public struct PortOperation : Middsol.CORBA.portable.IDLEntity
	{        
		public stPortAddress addr;

		/// <summary>
		/// Operation strings to apply to the port at addr.
		/// </summary>
		public string [] operations;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public PortOperation (stPortAddress addr, string [] operations)
		{
			this.addr = addr;
			this.operations = operations;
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
	/// struct PortOperation
	/// {
	///    stPortAddress addr;
	///    seqStrings operations;
	/// };
	/// 
	/// struct Operation
	/// {
	///    string type;
	///    string value;
	/// };
	/// 
	/// struct OperationResult
	/// {
	///    Operation op;
	///    string error;
	/// };
	/// 
	/// struct ChassisOperations
	/// {
	///    string chassisIp;
	///    Operation opList[];
	/// };
	/// 
	/// struct ChassisOperationResults
	/// {
	///    string chassisIp;
	///    OperationResult opResList[];
	/// };
	/// </summary>	
	public struct Operation : Middsol.CORBA.portable.IDLEntity
	{        
		public string type;

		/// <summary>
		/// Holds the IDL field named value.
		/// </summary>
		public string _value;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public Operation (string type, string _value)
		{
			this.type = type;
			this._value = _value;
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
	/// struct PortOperation
	/// {
	///    stPortAddress addr;
	///    seqStrings operations;
	/// };
	/// 
	/// struct Operation
	/// {
	///    string type;
	///    string value;
	/// };
	/// 
	/// struct OperationResult
	/// {
	///    Operation op;
	///    string error;
	/// };
	/// 
	/// struct ChassisOperations
	/// {
	///    string chassisIp;
	///    Operation opList[];
	/// };
	/// 
	/// struct ChassisOperationResults
	/// {
	///    string chassisIp;
	///    OperationResult opResList[];
	/// };
	/// </summary>	
	public struct OperationResult : Middsol.CORBA.portable.IDLEntity
	{        
		public Operation op;

		/// <summary>
		/// Error text reported for the operation.
		/// </summary>
		public string error;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public OperationResult (Operation op, string error)
		{
			this.op = op;
			this.error = error;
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
	/// struct PortOperation
	/// {
	///    stPortAddress addr;
	///    seqStrings operations;
	/// };
	/// 
	/// struct Operation
	/// {
	///    string type;
	///    string value;
	/// };
	/// 
	/// struct OperationResult
	/// {
	///    Operation op;
	///    string error;
	/// };
	/// 
	/// struct ChassisOperations
	/// {
	///    string chassisIp;
	///    Operation opList[];
	/// };
	/// 
	/// struct ChassisOperationResults
	/// {
	///    string chassisIp;
	///    OperationResult opResList[];
	/// };
	/// </summary>	
	public struct ChassisOperations : Middsol.CORBA.portable.IDLEntity
	{        
		public string chassisIp;

		/// <summary>
		/// Operations to apply to the chassis at chassisIp.
		/// </summary>
		public Operation [] opList;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public ChassisOperations (string chassisIp, Operation [] opList)
		{
			this.chassisIp = chassisIp;
			this.opList = opList;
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
	/// struct PortOperation
	/// {
	///    stPortAddress addr;
	///    seqStrings operations;
	/// };
	/// 
	/// struct Operation
	/// {
	///    string type;
	///    string value;
	/// };
	/// 
	/// struct OperationResult
	/// {
	///    Operation op;
	///    string error;
	/// };
	/// 
	/// struct ChassisOperations
	/// {
	///    string chassisIp;
	///    Operation opList[];
	/// };
	/// 
	/// struct ChassisOperationResults
	/// {
	///    string chassisIp;
	///    OperationResult opResList[];
	/// };
	/// </summary>	
	public struct ChassisOperationResults : Middsol.CORBA.portable.IDLEntity
	{        
		public string chassisIp;

		/// <summary>
		/// One result for each operation.
		/// </summary>
		public OperationResult [] opResList;

		/// <summary>
		/// Stores both arguments as given.
		/// </summary>
		public ChassisOperationResults (string chassisIp, OperationResult [] opResList)
		{
			this.chassisIp = chassisIp;
			this.opResList = opResList;
		}
	}

}
