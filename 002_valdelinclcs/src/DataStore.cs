/*
 * Client proxy for the datastore node. It has no properties of its own and exposes seven remote
 * commands: archive one or several test results, get and set the archive time of day, get and set
 * the maximum size, and fetch a reporter connection string. Every command has one core overload
 * that builds a protocol request and queues it on the context with an optional callback. A
 * blocking overload waits on a GenericCallback and, for get commands, reads the result from its
 * first slot. An async pair splits that work: the first call starts the request and hands back the
 * GenericCallback, and the second waits on it and reads the result. The nested ArchiveTimeOfDay
 * struct and TestResultIdList list carry the structured arguments.
 */
using System;
using T = valdelin.clcs;
namespace valdelin.clcs
{
#region class DataStore
/// <summary>
/// The DataStore class
/// </summary>
public class DataStore: TreeNode
{
    /// <summary>
    /// The schema declares one struct, one int32 list and seven Method2 entries. Each entry's name
    /// and argument direction are repeated in the AddMethod string and eArgumentDirection of the
    /// matching core overload below.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""DataStore"" baseType=""TreeNode"">
  <description>Object represents the Datastore.</description>
  <help>This object exposes global configuration properties and methods for Datastore operations.</help>
  <Struct name=""ArchiveTimeOfDay"" version=""1"">
    <help>Time of the day when automated archiving is attempted.</help>
    <Member name=""hour"" type=""int16"" default=""-1"" version=""1"">
      <help>Hour of the day for automated archiving, using 24hr clock (13 means 1PM).</help>
    </Member>
    <Member name=""minute"" type=""int16"" default=""-1"" version=""1"">
      <help>Minute of the day for automated archiving.</help>
    </Member>
  </Struct>
  <List name=""TestResultIdList"" type=""int32"" />
  <Method2 name=""ArchiveTestResults"">
    <help>This command archives data for the specified TestResults.</help>
    <Argument name=""idList"" type=""DataStore.TestResultIdList"" direction=""in"">
      <help>List of Ids of TestResult to archive.</help>
    </Argument>
  </Method2>
  <Method2 name=""ArchiveTestResult"">
    <help>This command archives data for the specified TestResult.</help>
    <Argument name=""testResultId"" type=""int32"" direction=""in"">
      <help>Id of the TestResult to archive.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetArchiveTimeOfDay"">
    <help>Gets the configured time of the day for automated archiving.</help>
    <Argument name=""timeOfDay"" type=""DataStore.ArchiveTimeOfDay"" direction=""out"">
      <help>Configured time of the day for automated archiving.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetArchiveTimeOfDay"">
    <help>Configures time of the day for automated archiving.</help>
    <Argument name=""timeOfDay"" type=""DataStore.ArchiveTimeOfDay"" direction=""in"">
      <help>Time of the day for automated archiving, using ArchiveTimeOfDay struct.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetMaxSize"">
    <help>Gets configured maximum database size. When database size goes over this limit automated archiving kicks in.</help>
    <Argument name=""maxSize"" type=""int32"" direction=""out"">
      <help>Maximum database size in MB.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetMaxSize"">
    <help>Configures maximum database size. When database size goes over this limit automated archiving kicks in.</help>
    <Argument name=""maxSize"" type=""int32"" direction=""in"">
      <help>Maximum database size in MB.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetReporterDSN"">
    <help>Returns a connection string for the reporter to be used when requesting data from this Datastore.</help>
    <Argument name=""reporterDsn"" type=""string"" direction=""out"">
      <help>Pass this string to the reporter command line argument named -udl.</help>
    </Argument>
  </Method2>
</Node>
";
    #region PUBLIC METHODS

    #region C'TORS

    public static DataStore _Create(ITransactionContext i_context)
    {
        // The constructor is protected, so new instances come from the context.
        return (DataStore)i_context.CreateNewObject(typeof(DataStore));
    }    

    public static DataStore _Create(ITransactionContext i_context, long i_objectId)
    {
        // Passes the caller's id to the context's CreateOrGetObject.
        return (DataStore)i_context.CreateOrGetObject(typeof(DataStore), i_objectId);
    }
    
    #endregion //C'TORS

    #region PROPERTY SETS AND GETS

    #endregion //PROPERTY SETS AND GETS

    #region METHOD CALLS

    /// This command archives data for the specified TestResults.
    public void ArchiveTestResults(T.DataStore.TestResultIdList i_idList, ArgumentsCallback i_callBack)
    {
        // Every core overload follows the same steps: create a request for this node, attach the
        // callback, BeginRequest, add the method name and arguments, EndRequest, then queue it.
        IXProtocolRequest request = _Context.CreateProtocolRequest(this);
        // The callback may be null. In that case the second QueueRequest argument below is false.
        request.Callback = i_callBack;
    
        request.BeginRequest();
    
        // This name must match the Method2 entry in _Metaschema.
        request.AddMethod("ArchiveTestResults");
        // The list is added with its declared type and the kIn direction, matching the schema
        // argument idList.
        request.AddArg(i_idList, typeof(T.DataStore.TestResultIdList), eArgumentDirection.kIn);
    
        request.EndRequest();
        // The second argument is true exactly when a callback was supplied; the third is always
        // false in this class.
        _Context.QueueRequest(request, (i_callBack != null), false);
    }
    
    public void ArchiveTestResults(T.DataStore.TestResultIdList i_idList)
    {
        // Blocking form: it passes the GenericCallback's Callback to the core overload and then
        // waits on WaitOne until that callback fires.
        GenericCallback sync = new GenericCallback();
        
        ArchiveTestResults(i_idList, sync.Callback);
        sync.WaitOne();
    
    }
    
    // asynchronous interface block for ArchiveTestResults.
    
    public void ArchiveTestResults(out GenericCallback o_sync, 
                                      T.DataStore.TestResultIdList i_idList)
    {
        // The first half of the async pair creates the GenericCallback, starts the request and
        // returns at once. The caller later passes the same object to the one-argument overload to
        // wait.
        o_sync = new GenericCallback();
        
        ArchiveTestResults(i_idList, o_sync.Callback);
    }
    
    public void ArchiveTestResults(GenericCallback i_sync)
    {
        // The second half of the async pair only waits, because this command returns no value.
        // Calling it with a GenericCallback that was never started does not send anything.
        i_sync.WaitOne();
    }
    
    
    // end of asynchronous interface block for ArchiveTestResults.
    
    /// This command archives data for the specified TestResult.
    public void ArchiveTestResult(int i_testResultId, ArgumentsCallback i_callBack)
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this);
        request.Callback = i_callBack;
    
        request.BeginRequest();
    
        request.AddMethod("ArchiveTestResult");
        // A plain int uses AddInt32Arg instead of the typed AddArg used for the list.
        request.AddInt32Arg(i_testResultId, eArgumentDirection.kIn);
    
        request.EndRequest();
        _Context.QueueRequest(request, (i_callBack != null), false);
    }
    
    public void ArchiveTestResult(int i_testResultId)
    {
        GenericCallback sync = new GenericCallback();
        
        ArchiveTestResult(i_testResultId, sync.Callback);
        sync.WaitOne();
    
    }
    
    // asynchronous interface block for ArchiveTestResult.
    
    public void ArchiveTestResult(out GenericCallback o_sync, 
                                      int i_testResultId)
    {
        o_sync = new GenericCallback();
        
        ArchiveTestResult(i_testResultId, o_sync.Callback);
    }
    
    public void ArchiveTestResult(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    
    
    // end of asynchronous interface block for ArchiveTestResult.
    
    /// Gets the configured time of the day for automated archiving.
    public void GetArchiveTimeOfDay(T.DataStore.ArchiveTimeOfDay o_timeOfDay, ArgumentsCallback i_callBack)
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this);
        request.Callback = i_callBack;
    
        request.BeginRequest();
    
        request.AddMethod("GetArchiveTimeOfDay");
        // The struct is sent with kOut. The result does not come back through this parameter;
        // callers read it from the callback's arguments.
        request.AddArg(o_timeOfDay, typeof(T.DataStore.ArchiveTimeOfDay), eArgumentDirection.kOut);
    
        request.EndRequest();
        _Context.QueueRequest(request, (i_callBack != null), false);
    }
    
    /// <summary>
    /// The current struct is passed into the request. After WaitOne returns, the parameter is
    /// replaced by the first value the callback collected.
    /// </summary>
    public void GetArchiveTimeOfDay(ref T.DataStore.ArchiveTimeOfDay o_timeOfDay)
    {
        GenericCallback sync = new GenericCallback();
        
        GetArchiveTimeOfDay(o_timeOfDay, sync.Callback);
        sync.WaitOne();
    
        // The cast throws InvalidCastException if slot 0 holds some other type.
        o_timeOfDay = (T.DataStore.ArchiveTimeOfDay)sync[0];
    }
    
    // asynchronous interface block for GetArchiveTimeOfDay.
    
    public void GetArchiveTimeOfDay(out GenericCallback o_sync, 
                                      T.DataStore.ArchiveTimeOfDay o_timeOfDay)
    {
        o_sync = new GenericCallback();
        
        GetArchiveTimeOfDay(o_timeOfDay, o_sync.Callback);
    }
    
    public void GetArchiveTimeOfDay(GenericCallback i_sync, ref T.DataStore.ArchiveTimeOfDay o_timeOfDay)
    {
        i_sync.WaitOne();
    
        // Has to be called with the GenericCallback returned by the first half of the pair. It
        // blocks until that request completes, then reads slot 0.
        o_timeOfDay = (T.DataStore.ArchiveTimeOfDay)i_sync[0];
    }
    
    
    // end of asynchronous interface block for GetArchiveTimeOfDay.
    
    /// Configures time of the day for automated archiving.
    public void SetArchiveTimeOfDay(T.DataStore.ArchiveTimeOfDay i_timeOfDay, ArgumentsCallback i_callBack)
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this);
        request.Callback = i_callBack;
    
        request.BeginRequest();
    
        request.AddMethod("SetArchiveTimeOfDay");
        // Sent with kIn because the server receives this struct; for example, hour 2 and minute 0
        // asks for archiving at 02:00.
        request.AddArg(i_timeOfDay, typeof(T.DataStore.ArchiveTimeOfDay), eArgumentDirection.kIn);
    
        request.EndRequest();
        _Context.QueueRequest(request, (i_callBack != null), false);
    }
    
    public void SetArchiveTimeOfDay(T.DataStore.ArchiveTimeOfDay i_timeOfDay)
    {
        GenericCallback sync = new GenericCallback();
        
        SetArchiveTimeOfDay(i_timeOfDay, sync.Callback);
        sync.WaitOne();
    
    }
    
    // asynchronous interface block for SetArchiveTimeOfDay.
    
    public void SetArchiveTimeOfDay(out GenericCallback o_sync, 
                                      T.DataStore.ArchiveTimeOfDay i_timeOfDay)
    {
        o_sync = new GenericCallback();
        
        SetArchiveTimeOfDay(i_timeOfDay, o_sync.Callback);
    }
    
    public void SetArchiveTimeOfDay(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    
    
    // end of asynchronous interface block for SetArchiveTimeOfDay.
    
    /// Gets configured maximum database size. When database size goes over this limit automated archiving kicks in.
    public void GetMaxSize(int o_maxSize, ArgumentsCallback i_callBack)
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this);
        request.Callback = i_callBack;
    
        request.BeginRequest();
    
        request.AddMethod("GetMaxSize");
        // The int is passed by value, so this overload cannot change the caller's variable; the
        // size arrives only in the callback's arguments.
        request.AddInt32Arg(o_maxSize, eArgumentDirection.kOut);
    
        request.EndRequest();
        _Context.QueueRequest(request, (i_callBack != null), false);
    }
    
    public void GetMaxSize(ref int o_maxSize)
    {
        GenericCallback sync = new GenericCallback();
        
        GetMaxSize(o_maxSize, sync.Callback);
        sync.WaitOne();
    
        // The value is unboxed from slot 0 and is in MB, according to the schema; a returned 4096
        // becomes o_maxSize = 4096, meaning a 4096 MB limit.
        o_maxSize = (int)sync[0];
    }
    
    // asynchronous interface block for GetMaxSize.
    
    public void GetMaxSize(out GenericCallback o_sync, 
                                      int o_maxSize)
    {
        o_sync = new GenericCallback();
        
        GetMaxSize(o_maxSize, o_sync.Callback);
    }
    
    public void GetMaxSize(GenericCallback i_sync, ref int o_maxSize)
    {
        i_sync.WaitOne();
    
        o_maxSize = (int)i_sync[0];
    }
    
    
    // end of asynchronous interface block for GetMaxSize.
    
    /// Configures maximum database size. When database size goes over this limit automated archiving kicks in.
    public void SetMaxSize(int i_maxSize, ArgumentsCallback i_callBack)
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this);
        request.Callback = i_callBack;
    
        request.BeginRequest();
    
        request.AddMethod("SetMaxSize");
        // The value is in MB, so passing 2048 sets a 2048 MB limit, past which the schema says
        // automated archiving starts.
        request.AddInt32Arg(i_maxSize, eArgumentDirection.kIn);
    
        request.EndRequest();
        _Context.QueueRequest(request, (i_callBack != null), false);
    }
    
    public void SetMaxSize(int i_maxSize)
    {
        GenericCallback sync = new GenericCallback();
        
        SetMaxSize(i_maxSize, sync.Callback);
        sync.WaitOne();
    
    }
    
    // asynchronous interface block for SetMaxSize.
    
    public void SetMaxSize(out GenericCallback o_sync, 
                                      int i_maxSize)
    {
        o_sync = new GenericCallback();
        
        SetMaxSize(i_maxSize, o_sync.Callback);
    }
    
    public void SetMaxSize(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    
    
    // end of asynchronous interface block for SetMaxSize.
    
    /// Returns a connection string for the reporter to be used when requesting data from this Datastore.
    public void GetReporterDSN(string o_reporterDsn, ArgumentsCallback i_callBack)
    {
        IXProtocolRequest request = _Context.CreateProtocolRequest(this);
        request.Callback = i_callBack;
    
        request.BeginRequest();
    
        request.AddMethod("GetReporterDSN");
        // The string is sent with kOut; its incoming value is only a slot in the request.
        request.AddStringArg(o_reporterDsn, eArgumentDirection.kOut);
    
        request.EndRequest();
        _Context.QueueRequest(request, (i_callBack != null), false);
    }
    
    public void GetReporterDSN(ref string o_reporterDsn)
    {
        GenericCallback sync = new GenericCallback();
        
        GetReporterDSN(o_reporterDsn, sync.Callback);
        sync.WaitOne();
    
        // Replaces the caller's string with the connection string from slot 0. The schema says to
        // pass it to the reporter's -udl argument.
        o_reporterDsn = (string)sync[0];
    }
    
    // asynchronous interface block for GetReporterDSN.
    
    public void GetReporterDSN(out GenericCallback o_sync, 
                                      string o_reporterDsn)
    {
        o_sync = new GenericCallback();
        
        GetReporterDSN(o_reporterDsn, o_sync.Callback);
    }
    
    public void GetReporterDSN(GenericCallback i_sync, ref string o_reporterDsn)
    {
        i_sync.WaitOne();
    
        // Waits first, so the string is read only after the request has completed.
        o_reporterDsn = (string)i_sync[0];
    }
    
    
    // end of asynchronous interface block for GetReporterDSN.
    
    #endregion //METHOD CALLS

    #region METHOD OVERRIDES

    public override string _Schema
    {
        // Returns the constant schema unchanged.
        get { return _Metaschema; }
    }
    
    #endregion //METHOD OVERRIDES

    #endregion //PUBLIC METHODS

    #region PRIVATE & PROTECTED METHODS

    #region C'TORS

    /// <summary>
    /// init is empty because this node declares no properties, only commands.
    /// </summary>
    protected DataStore(ITransactionContext i_context, long i_objectId)
        : base(i_context, i_objectId)
    {
        init();
    }
    
    #endregion //C'TORS

    #region INITIALIZE PROPERTIES

    private void init()
    {
    }
    #endregion //INITIALIZE PROPERTIES

    #endregion //PRIVATE & PROTECTED METHODS

    #region MEMBERS

    #region METHODS

    #endregion //METHODS

    #region PROPERTIES

    #endregion //PROPERTIES
    #region STRUCTS
    /// <summary>
    /// A client-side copy of the ArchiveTimeOfDay schema struct: two 16-bit fields that both start
    /// at -1, the schema default. Hour follows a 24-hour clock, so 13:30 is hour 13 and minute 30.
    /// The setters store any short without a range check.
    /// </summary>
    public class ArchiveTimeOfDay : UdtStruct
    {
        /// <summary>
        /// Matches the version="1" attribute on the struct in the schema.
        /// </summary>
        public const int kVersion = 1;

        internal static int ms_serverClassVersion = 1;
        
        /// <summary>
        /// The fields keep their -1 defaults until a setter or a get command's result replaces
        /// them.
        /// </summary>
        public ArchiveTimeOfDay() {}
        
        private short m_hour = -1;
        public short hour
        {
            get { return m_hour; }
            set { m_hour = value; }
        }
        
        private short m_minute = -1;
        public short minute
        {
            get { return m_minute; }
            set { m_minute = value; }
        }
    };
    
    #endregion //STRUCTS

    #region LISTS
    /// <summary>
    /// A typed list of int test result ids stored in InnerList; ElementType reports int, matching
    /// the schema's int32 list.
    /// </summary>
    public class TestResultIdList : UdtList
    {
        public TestResultIdList()
        {
        }
        public int this[int i_index]
        {
            get
            {
                // Unboxes the stored element as int.
                return (int)InnerList[i_index];
            }
            set
            {
                InnerList[i_index] = value;
            }
        }
        public int Add(int i_value)
        {
            // Returns the index the new id was stored at; in an empty list the first Add returns
            // 0.
            return InnerList.Add(i_value);
        }
        public void Insert(int i_index, int i_value)
        {
            InnerList.Insert(i_index, i_value);
        }
        public int Get(int i_index)
        {
            return (int)InnerList[i_index];
        }
        public int[] ToArray()
        {
            // Asking InnerList for an int-typed array is what lets the cast to int[] hold.
            return (int[])InnerList.ToArray(typeof(int));
        }
        public void CopyTo(int[] i_array)
        {
            InnerList.CopyTo(i_array);
        }
        public void CopyTo(int[] i_array, int i_start)
        {
            InnerList.CopyTo(i_array, i_start);
        }
        public void CopyTo(int i_from, int[] i_array, int i_start, int i_count)
        {
            // Copies i_count ids starting at list index i_from into the array at i_start. For a
            // list [5, 6, 7], CopyTo(1, arr, 0, 2) sets arr[0] = 6 and arr[1] = 7.
            InnerList.CopyTo(i_from, i_array, i_start, i_count);
        }
        public void AddRange(int[] i_array)
        {
            InnerList.AddRange(i_array);
        }
        public void InsertRange(int i_index, int[] i_array)
        {
            InnerList.InsertRange(i_index, i_array);
        }
        public override Type ElementType //the type of value contained by this collection.
        {
            get
            {
                // Reports int as the element type, matching the schema's int32 list.
                return typeof(int);
            }
        }
    };
    #endregion //LISTS
    #endregion //MEMBERS
    #region INTERNAL

    internal static bool ms_serverInstantiate = false;
    /// <summary>
    /// Class version 1, the same number as the struct's kVersion.
    /// </summary>
    internal static int ms_serverClassVersion = 1;
    #endregion //INTERNAL
    #region SUB CLASSES
    #endregion //SUB CLASSES
};

#endregion //class DataStore
} // namespace valdelin.clcs
