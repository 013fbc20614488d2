/*
 * Wraps one test's stored results. When DataStore.UseDB is set at construction, it creates or
 * opens a test result row, keeps the StatConsumer objects for that test, and turns incoming
 * StatSetLists into queued stat rows; without the DB most calls return placeholder strings or do
 * nothing. LogStats passes each StatSet to processStatSet. When a set carries changes,
 * processChangeList installs stat source types and stats, shifts stored positions, saves new IIDs
 * and reloads m_IIDList, whose order pairs each stat value with its IID. Stop flushes the CSV and
 * stat queues, and Close disposes the consumers and the result table.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections;
using valdelin.ct;
using valdelin.tscs;
using static valdelin.tscs.StatConsumerSkeleton;
using static valdelin.tscs.StatViewSkeleton;

namespace valdelin.ds
{
  /// <summary>
  /// Contains ways to query, install, and open results that were captured by a test
  /// </summary>
  public class TestResult : TestBase, IDisposable
  {
    /// <summary>
    /// Created only in DB mode, and the members that use it check m_useDB first, so it stays null
    /// otherwise.
    /// </summary>
    internal TestResultTable m_tblTestResult=null;
    internal StatConsumerTable m_tblStatConsumer=null;
    /// <summary>
    /// Copied from DataStore.UseDB once, in the constructor, so changing DataStore.UseDB later does
    /// not switch an existing instance between modes.
    /// </summary>
    protected bool m_useDB=false;
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Disposes every non-null consumer and empties the list, then the result table in DB mode.
    /// m_disposed is set outside the check, so a second call, such as Dispose after Close, does
    /// nothing.
    /// </summary>
    private void Dispose(bool disposing) {
      if(!m_disposed) {
        if(disposing) {
          if(null!=m_statConsumerList) {
            foreach(object obj in m_statConsumerList) {
              if(null!=obj) {
                StatConsumer statConsumer=(StatConsumer)obj;
                statConsumer.Dispose();
              }
            }
            m_statConsumerList.Clear();
          }
          if( (m_useDB) && (m_tblTestResult!=null)) { m_tblTestResult.Dispose(); }
        }
      }
      m_disposed=true;
    }
    #region Constructors
    /// <summary>
    /// Standard constructor for creating a TestResult for this object
    /// </summary>
    public TestResult()
    {
      m_useDB = DataStore.UseDB;
      Services.Log.Write("DataStore.UseDB = " + DataStore.UseDB, Log.eLevel.kTrace);
      m_statConsumerList = new ArrayList();

      if ( m_useDB ) 
      {
        Services.Log.Write("TestResult() called", Log.eLevel.kTrace);
        // In DB mode the table supplies an id before any Create; Create replaces m_id with the id
        // of the row it actually makes.
        m_tblTestResult = new TestResultTable();
        m_id = m_tblTestResult.GetId();
        m_tblStatConsumer = new StatConsumerTable();

        m_tblStatSet = new TestResultStatSetTable();
        // The IID list and map exist only in DB mode; validateStructures rejects a null m_IIDList,
        // but LogStats only reaches it in DB mode.
        m_IIDList = new ArrayList();
        m_iidMap = new Hashtable();
      }
    }
    #endregion
    #region Properties
    protected string m_outputPath = String.Empty;
    /// <summary>
    /// Counts the stats that createIIDs has given IIDs; both createIIDs and installStats start
    /// their loops at this index, and installStats resets it to 0 first.
    /// </summary>
    public int StatCount
    {
      get { return m_statCount; }
      set { m_statCount=value; }
    }
    public string OutputPath
    {
      get { return m_outputPath; }
      set { m_outputPath=value; }
    }
    protected string m_name;
    public string Name
    {
      get { return m_name; }
      set { m_name = value; }
    }
    /// <summary>
    /// -1 means not yet read from the DB. Outside DB mode it stays -1, which Convert.ToBoolean
    /// turns into true.
    /// </summary>
    protected int m_archivedSetting = -1;
    public bool IsArchived
    {
      get 
      {
        // The archived flag is fetched at most once per instance; later changes in the DB are not
        // seen here.
        if ( (m_useDB) && (m_archivedSetting==-1)) { m_archivedSetting = m_tblTestResult.GetIsArchivedSetting(m_id); }
        return Convert.ToBoolean(m_archivedSetting);
      }
    }
    #endregion

    /// <summary>
    /// Looks up the application id by name and creates the row with an empty guid. The m_appId set
    /// here is reused by getAppId, newStatConsumer and createIIDs. Without the DB only the global
    /// DataStore.TestResultCount is incremented.
    /// </summary>
    public override void Create(string i_appName, string i_name, string i_userName, string i_Xml, string i_appXml)
    {
      if ( m_useDB )
      {
		    try
        {
          ApplicationTable tblApp = new ApplicationTable();
          m_appId = tblApp.GetId(i_appName);
          int id = m_tblTestResult.Create(m_appId, string.Empty/*guid*/, i_name, i_userName, i_Xml, i_appXml);
          if ( m_id!=id ) { m_id=id; } 
          Services.Log.Write("TestResult Created "+m_id, Log.eLevel.kTrace);
          m_name = i_name;
        }
        catch (Exception ex)
        {
          Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
          string errNo = ex.StackTrace;
          // DB failures are printed to the console and rethrown as a ServerException with the
          // stack trace as its first argument; only the message of the original exception is
          // carried on.
          throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", ex.Message);
        }
      }
      else { DataStore.TestResultCount++; }
    }
    protected int m_appId = 0;
    /// <summary>
    /// Get the application ID from the DB or the cache
    /// </summary>
    private int getAppId(int i_testResultId)
    {
      if( m_useDB ) 
      {
        if (m_appId==0) { m_appId = m_tblTestResult.GetAppId(i_testResultId); }
      }
      return m_appId;
    }
    public string GetReporterXmd()
    {
      // Placeholder text returned when no DB is in use.
      string reporterXmd = "GetReporterXmd";
      if ( m_useDB ) { reporterXmd = m_tblTestResult.GetReporterXmd(m_id); }
      return reporterXmd;
    }
    public void SetReporterXmd(string i_reporterXmd)
    {
      if ( m_useDB )
      {
        // Archived results reject changes before anything is written.
        if (IsArchived) { throw new ServerException("Valdelin.DataStore.TestResultIsArchived", "SetReporterXmd"); }
        m_tblTestResult.SetReporterXmd(m_id, i_reporterXmd);
      }
    }
    /// <summary>
    /// Sets m_id, rebuilds the consumer list from the StatConsumerId and Name columns of this
    /// test's consumer rows, and returns the test XML from GetXml.
    /// </summary>
    public override string Open(int i_id)
    {
      string ret = "xml blob";
      if ( m_useDB )
      {
        DataTable dt = null;
        try 
        {
          m_id = i_id;
          m_statConsumerList.Clear();
          StatConsumerTable tblStatConsumer = new StatConsumerTable();
          dt = tblStatConsumer.GetListForTest(i_id);
          int appId = getAppId(i_id);
          // Capacity is set only after Clear; ArrayList throws if Capacity falls below Count, and
          // an empty list cannot trigger that.
          m_statConsumerList.Capacity = dt.Rows.Count;
          for ( int index = 0; index<dt.Rows.Count; index++ )
          {
            int id = Convert.ToInt32(dt.Rows[index]["StatConsumerId"]);
            string name = Convert.ToString(dt.Rows[index]["Name"]);
            m_statConsumerList.Add(new StatConsumer(id, name, i_id, appId));
          }
        }
        catch (Exception ex)
        {
          Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
          string errNo = ex.StackTrace;
          throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", ex.Message);
        }
        finally
        {
          if ( null!=dt ) { dt.Dispose(); }
        }
        // GetXml runs outside the try, so its errors reach the caller unwrapped.
        ret = GetXml();
      }
      return ret;
    }
    public override string Open(string i_name)
    {
      string ret = "xml blob";
      if ( m_useDB ) 
      {
        return ret; 
      }
      return ret;
    }        
    
    /// <summary>
    /// Flushes the shared CSV queue, closes each consumer's CSV request, then flushes the stats
    /// that processStatSet queued through QueueStat so they reach the table.
    /// </summary>
    public void Stop()
    {
      CsvGenerator.Instance().FlushCsvQueue();

      foreach(object obj in m_statConsumerList) 
      {
        if(null!=obj) 
        {
          StatConsumer statConsumer=(StatConsumer)obj;
          statConsumer.CloseCsvRequest();
        }
      }
  
      if ( m_useDB ) 
      {
        if(m_tblTestResult!=null)
        {
          m_tblTestResult.FlushStatsQueue(); 
        }
      }
    }
    /// <summary>
    /// Same as Dispose(true); a later Dispose call does nothing because m_disposed is already set.
    /// </summary>
    public override void Close()
    {
      Dispose(true);
    }
    /// <summary>
    /// Removes only the DB row; m_id and the consumer list stay as they were.
    /// </summary>
    public override void Delete()
    {
      if ( m_useDB ) { m_tblTestResult.Delete(m_id); }
    }
    public override void Rename(string i_newName)
    {
    }
    /// <summary>
    /// In DB mode the XML comes from the DB on each call and is not cached.
    /// </summary>
    public override string GetXml()
    {
      string xml = "xml blob for test";
      if ( m_useDB ) { xml = m_tblTestResult.GetXML(m_id); }
      return xml;
    }

    public override string GetAppXml()
    {
      string xml = "xml blob for app";
      if ( m_useDB ) { xml = m_tblTestResult.GetAppXML(m_id); }
      return xml;
    }

    /// <summary>
    /// Returns the live list, so callers see, and can change, the consumers that Stop and Dispose
    /// walk.
    /// </summary>
    public ArrayList StatConsumerList { get { return m_statConsumerList; } }
    /// <summary>
    /// convert the MAICsvHeaderFieldList to a string blob of xml
    /// It is called from CreateStatConsumer
    /// </summary>
    private string headerFieldArrayToXml( ref MAICsvHeaderFieldList i_csvHeaderFieldList )
    {
      CsvHeaderField csvHeaderField = null;
       
      XmlDocument xml = new XmlDocument();
      XmlElement elem = null;

      XmlElement csvHeaderFieldsXml = xml.CreateElement("CsvHeaderFieldsXml");
      XmlAttribute versionAttr=xml.CreateAttribute("version");
      versionAttr.Value="1";
      csvHeaderFieldsXml.Attributes.Append(versionAttr);

      if ( null!= i_csvHeaderFieldList) 
      {
        int i=0;
        for (i = 0; i < i_csvHeaderFieldList.Count; i++)
        {
          csvHeaderField = i_csvHeaderFieldList[i];
          elem = xml.CreateElement(csvHeaderField.fieldName);
          elem.InnerText = csvHeaderField.fieldValue;
          csvHeaderFieldsXml.AppendChild(elem);
        }
      }
      return csvHeaderFieldsXml.OuterXml;
    }    
    /// <summary>
    /// Start a new StatConsumer
    /// </summary>
    /// <returns>The new StatConsumer</returns>
    public StatConsumer CreateStatConsumer(string i_statConsumer, MAICsvHeaderFieldList i_headerFieldList)
    {
      string headerFieldsXml = headerFieldArrayToXml(ref i_headerFieldList);
      return newStatConsumer(i_statConsumer, headerFieldsXml);
    }    
    /// <summary>
    /// Start a new StatConsumer
    /// </summary>
    /// <returns>The new StatConsumer</returns>
    private StatConsumer newStatConsumer(string i_statConsumer, string i_HeaderFieldsXml)
    {
      StatConsumer statConsumer = null;
      Services.Log.Write("ds.TestResult.newStatConsumer() ", Log.eLevel.kTrace);
      try 
      {
        if (m_useDB)
        {
          int id = 0;
          // This ServerException is caught by the handler below and rewrapped as a
          // DatabaseException.
          if (IsArchived) { throw new ServerException("Valdelin.DataStore.TestResultIsArchived", "newStatConsumer"); }
          id = m_tblStatConsumer.Save(m_id, i_statConsumer, i_HeaderFieldsXml);

          statConsumer = new StatConsumer(id, i_statConsumer, m_id, m_appId);
          m_statConsumerList.Add(statConsumer);
          Services.Log.Write("StatConsumer created = "+id, Log.eLevel.kTrace);
        }
        else
        {
          statConsumer = new StatConsumer(500, i_statConsumer, 0, 0 );
        }
      } 
      catch (Exception e) 
      {
        Services.Log.Write(e.Source + " " + e.Message + " " + e.StackTrace, Log.eLevel.kError);
        Console.WriteLine("{0}\n{1}.{2}\n{3}", e.Message, e.Source, e.TargetSite, e.StackTrace);
        string errNo = e.StackTrace;
        throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", e.Message);
      }
      return statConsumer;
    }

    protected ArrayList m_statConsumerList;
    protected Hashtable m_iidMap = null;
    /// <summary>
    /// IIDs in the row order GetIIDMap returns for this test; the position of a value in a
    /// StatSet's stats selects the IID at the same index.
    /// </summary>
    protected ArrayList m_IIDList = null;
    internal TestResultStatSetTable m_tblStatSet=null;
    /// <summary>
    /// Does nothing without the DB. Sets are handled in order, so a change list in one set reloads
    /// m_IIDList before that set's values, and all later sets, are queued.
    /// </summary>
    public void LogStats(StatSetList i_statSetList)
    {
      Services.Log.Write("ds.TestResult.LogStats()", Log.eLevel.kTrace);
      if ( m_useDB )
      {
        try
        {
          validateStructures(i_statSetList);
          foreach(StatSet statSet in i_statSetList)
          {
            processStatSet(statSet);
          }
        }
        catch (Exception e) 
        {
          Console.WriteLine("{0}\n{1}.{2}\n{3}", e.Message, e.Source, e.TargetSite, e.StackTrace);
          string errNo = e.StackTrace;
          throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", e.Message);
        }
      }
    }
    /// <summary>
    /// Rejects a null stat set list and a missing IID list before any set is processed.
    /// </summary>
    private void validateStructures(StatSetList i_statSetList)
    {
      if(null==i_statSetList)
      {
        Services.Log.Write("i_statSetList is null", Log.eLevel.kError);
        throw new ServerException("Valdelin.DataStore.InvalidStatSetList", "null");
      }
      if(null==m_IIDList)
      {
        Services.Log.Write("IIDList must be filled before calling LogStat()", Log.eLevel.kError);
        throw new ServerException("Valdelin.DataStore.InvalidIIDList", "null");
      }
      Services.Log.Write("i_statSetList.Count = "+i_statSetList.Count, Log.eLevel.kTrace);
      Services.Log.Write("m_IIDList.Count = "+m_IIDList.Count, Log.eLevel.kTrace);
    }    
    /// <summary>
    /// Copies each StatChange into a DeliveryChangeInfo, taking position from newIndex, and sends
    /// the whole list through processChangeList. Then it pairs values with IIDs by index: with
    /// m_IIDList [101, 102] and stats [7, 9] at time T it queues (101,T,7) and (102,T,9). More
    /// values than IIDs throws ArgumentOutOfRangeException, which LogStats rewraps.
    /// </summary>
    private void processStatSet(StatSet i_statSet)
    {
      long timestamp = i_statSet.timestamp;
      if(null!=i_statSet.changes)
      {
        Services.Log.Write(Log.eLevel.kNotification, "i_statSet.changes.Count = {0}", i_statSet.changes.Count);
        if(i_statSet.changes.Count>0)
        {
          DeliveryChangeInfoList infoList = new DeliveryChangeInfoList();
          foreach(StatChange change in i_statSet.changes)
          {
            DeliveryChangeInfo dci = new DeliveryChangeInfo();
            dci.timeStamp  = timestamp;
            dci.position   = change.newIndex;
            dci.statSpecCaption    = change.statSpecCaption;
            dci.statSpecIndex      = change.statSpecIndex;
            dci.resultIndex        = change.resultIndex;
            dci.filterGroupToolTip = change.filterGroupToolTip;
            dci.statSourceType     = change.statSourceType;
            dci.statName           = change.statName;
            dci.statFilterGroupCaption  = change.filterGroupCaption;
            dci.csvStatLabel       = change.csvStatLabel;
            dci.csvFunctionLabel   = change.csvFunctionLabel;

            infoList.Add(dci);
          }
          processChangeList(infoList);
        }
      }
      int index=0;
      foreach(StatValue statValue in i_statSet.stats)
      {
        // m_IIDList holds Int32 values from loadIIDs, widened to long here.
        long iid = Convert.ToInt64(m_IIDList[index++]);
        m_tblStatSet.QueueStat(iid, timestamp, statValue.intValue, true);
      }
    }
    /// <summary>
    /// createIIDs must save the new IIDs before loadIIDs rereads the map; otherwise m_IIDList would
    /// lack the new stats and values would pair with the wrong IIDs.
    /// </summary>
    private void processChangeList(DeliveryChangeInfoList i_changeInfoList)
    {
      try
      {
        Services.Log.Write("processChangeList() - start", Log.eLevel.kTrace);

        if ( m_useDB ) 
        {
          createIIDs(ref i_changeInfoList);
          loadIIDs();
        }

        Services.Log.Write("processChangeList() - end", Log.eLevel.kTrace);
      } 
      catch (Exception e) 
      {
        Services.Log.Write(e.Source + " " + e.Message + " " + e.StackTrace, Log.eLevel.kError);
        string errNo = e.StackTrace;
        throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", e.Message);
      }
    }
    /// <summary>
    /// installStats runs first so the source types and stats exist before their ids are looked up;
    /// updateIIDPositions then shifts the stored positions. Each entry from StatCount onward gets a
    /// source type id, a stat id and a filter group saved under its caption, and all the resulting
    /// iidContainers are saved in one SaveIIDs call. The returned map is m_iidMap unchanged.
    /// </summary>
    private Hashtable createIIDs( ref DeliveryChangeInfoList i_changeInfoList ) 
    {
      DSTimer timer = new DSTimer();
      timer.Start();
      Services.Log.Write(Log.eLevel.kNotification, "createIIDs() : {0}", timer.ElapsedTime);

      installStats(ref i_changeInfoList);
      Services.Log.Write(Log.eLevel.kNotification, "installStats() done : {0}", timer.ElapsedTime);

      updateIIDPositions(ref i_changeInfoList);
      Services.Log.Write(Log.eLevel.kNotification, "updateIIDPositions() done : {0}", timer.ElapsedTime);

      string statSourceType    = string.Empty;
      string statName          = string.Empty;
      string functionTitle     = string.Empty;
      int statSourceTypeId     = 0;
      int statId               = 0;
      int filtergroupId        = 0;
      int position             = 0;
      string csvStatLabel      = string.Empty;
      string csvFunctionLabel  = string.Empty;

      DeliveryChangeInfo changeInfo=null;
      StatSourceTypeTable tblStatSourceTypes=null;
      StatTable tblStats=null;
      FilterListTable tblFilterList=null;
      
      try
      {
        tblStatSourceTypes = new StatSourceTypeTable();
        tblStats = new StatTable();
        tblFilterList = new FilterListTable();

        DataTable tblListStatSourceTypes = tblStatSourceTypes.GetList(m_appId);
        Services.Log.Write(Log.eLevel.kNotification, "loaded  tblListStatSourceTypes : {0}", timer.ElapsedTime);

        int infoListSize = i_changeInfoList.Count();
        ArrayList newIIDs = new ArrayList(infoListSize);
        // installStats has just reset StatCount to 0, so this covers the whole list. Example: with
        // StatCount 5 before a 3-entry list, the loop runs over indexes 0 to 2, saves 3 IIDs and
        // leaves StatCount at 3.
        for(int index=StatCount; index<infoListSize; index++)
        {
          statSourceType    = i_changeInfoList[index].statSourceType;
          statName          = i_changeInfoList[index].statName;
          functionTitle     = i_changeInfoList[index].statFilterGroupCaption;
          csvStatLabel      = i_changeInfoList[index].csvStatLabel;
          csvFunctionLabel  = i_changeInfoList[index].csvFunctionLabel;
          // Single quotes are doubled for the DataTable filter, so a type a'b is matched by
          // Name='a''b', and a null type is matched as an empty name. If no row matches, [0]
          // throws, and the catch below rewraps the exception.
          statSourceTypeId  = Convert.ToInt32(tblListStatSourceTypes.Select("Name='"+(statSourceType ?? string.Empty).Replace("'", "''")+"'")[0]["StatSourceTypeId"]);
          statId            = tblStats.GetId( statSourceTypeId, statName);
          filtergroupId     = tblFilterList.Save(m_id, 0, functionTitle);
          changeInfo        = i_changeInfoList[index];
          
          // If changeInfo is null, position keeps the previous entry's value.
          if ( null!=changeInfo) { position = Convert.ToInt32(changeInfo.position); }

          iidContainer tmpIID = new iidContainer();
          tmpIID.testResultId     = m_id;
          tmpIID.filterGroupId    = filtergroupId;
          tmpIID.position         = position;
          tmpIID.statId           = statId;
          tmpIID.changeInfo       = changeInfo;
          newIIDs.Add(tmpIID);

          // StatCount grows once for each IID saved here.
          StatCount++;
        }
        m_tblStatSet.SaveIIDs(newIIDs);
        Services.Log.Write(Log.eLevel.kNotification, "saved IIDs : {0}", timer.ElapsedTime);
      }
      catch (Exception e) 
      {
        Services.Log.Write(e.Source + " " + e.Message + " " + e.StackTrace, 100);
        Console.WriteLine("{0}\n{1}.{2}\n{3}", e.Message, e.Source, e.TargetSite, e.StackTrace);
        string errNo = e.StackTrace;
        throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", e.Message);
      }
      finally
      {
        if( null!=tblStatSourceTypes ) { tblStatSourceTypes.Dispose(); }
        if( null!=tblStats ) { tblStats.Dispose(); }
        if( null!=tblFilterList ) { tblFilterList.Dispose(); }
        Services.Log.Write(Log.eLevel.kNotification, "createIIDs() done : {0}", timer.ElapsedTime);
      }
      return m_iidMap;
    }
    /// <summary>
    /// The installed list records the source types, and the source type and name pairs, already
    /// installed during this call, so each is installed once. A repeated source type is resolved
    /// with GetId.
    /// </summary>
    private void installStats(ref DeliveryChangeInfoList i_changeInfoList)
    {
      Services.Log.Write("installStats()", Log.eLevel.kTrace);
      ArrayList installed = new ArrayList();
      string sourceType = string.Empty;
      string name = string.Empty;
      int sourceTypeId = 0;

      StatSourceTypeTable sourceTypes=null;
      StatTable statTable=null;

      try
      {
        sourceTypes = new StatSourceTypeTable();
        statTable = new StatTable();
        int statSpecListSize = i_changeInfoList.Count();
        // Because of this reset, the loop below and createIIDs both start at index 0 and cover
        // every entry of the change list.
        m_statCount = 0;
        Services.Log.Write("statSpecListSize = "+statSpecListSize, Log.eLevel.kTrace);

        for(int index=StatCount; index<statSpecListSize; index++)
        {
          sourceType = i_changeInfoList[index].statSourceType;
          name = i_changeInfoList[index].statName;
          Services.Log.Write("GetStatSourceType() = "+sourceType, Log.eLevel.kTrace);
          Services.Log.Write("GetStatName() = "+name, Log.eLevel.kTrace);
          if( !installed.Contains(sourceType) ) { sourceTypeId = sourceTypes.Install(m_appId, sourceType); installed.Add(sourceType); }
          else { sourceTypeId = sourceTypes.GetId(m_appId, sourceType); }
          if( !installed.Contains(sourceType+name) ) { statTable.Install(sourceTypeId, name); installed.Add(sourceType+name); }
        }
      }
      catch (Exception e) 
      {
        Services.Log.Write(e.Source + " " + e.Message + " " + e.StackTrace, 100);
        Console.WriteLine("{0}\n{1}.{2}\n{3}", e.Message, e.Source, e.TargetSite, e.StackTrace);
        string errNo = e.StackTrace;
        throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", e.Message);
      }
      finally
      {
        if( null!=sourceTypes ) { sourceTypes.Dispose(); }
        if( null!=statTable ) { statTable.Dispose(); }
      }
    }
    /// <summary>
    /// Gathers every position, sorts them in ascending order, and shifts the stored IIDs once per
    /// position. Example: positions [3, 1] give calls for 1, then 3. It runs before SaveIIDs in
    /// createIIDs, so IIDs saved later are not affected by these shifts.
    /// </summary>
    private void updateIIDPositions(ref DeliveryChangeInfoList i_changeInfoList)
    {
      Services.Log.Write("updateIIDPositions()", Log.eLevel.kTrace);
      ArrayList positions = new ArrayList();
      foreach(DeliveryChangeInfo statSpec in i_changeInfoList) { positions.Add(Convert.ToInt32(statSpec.position)); }
      positions.Sort();
      foreach(object position in positions) { m_tblStatSet.IncrementIIDPositions(m_id, Convert.ToInt32(position), false); }
    }    
    /// <summary>
    /// Rebuilds m_IIDList from the IID column of GetIIDMap in row order; Insert at the running
    /// index adds each IID at the end, the same as Add.
    /// </summary>
    private void loadIIDs()
    {
      if ( m_useDB)
      {
        DataTable tblIIDList = null;
        StatConsumerTable tblStatConsumer=null;
        try 
        {
          Services.Log.Write("Loading IIDs", Log.eLevel.kTrace);
          tblStatConsumer = new StatConsumerTable();
          tblIIDList = m_tblStatSet.GetIIDMap(m_id);
          Services.Log.Write("m_IIDList.Count = "+m_IIDList.Count, Log.eLevel.kTrace);
          m_IIDList.Clear();
          for(int index=0; index<tblIIDList.Rows.Count; index++ )
          {
            Services.Log.Write("tblIIdList.Rows[index]['IID'] = "+tblIIDList.Rows[index]["IID"], Log.eLevel.kTrace);
            m_IIDList.Insert(index, Convert.ToInt32(tblIIDList.Rows[index]["IID"]));
            Services.Log.Write("IID["+index+"] = "+m_IIDList[index], Log.eLevel.kTrace);
          }
        }
        catch (Exception e) 
        {
          Console.WriteLine("{0}\n{1}.{2}\n{3}", e.Message, e.Source, e.TargetSite, e.StackTrace);
          string errNo = e.StackTrace;
          throw new ServerException(errNo, "Valdelin.DataStore.DatabaseException", e.Message);
        }
        finally
        {
          if( null!=tblStatConsumer ) { tblStatConsumer.Dispose(); }
          if ( null!=tblIIDList ) { tblIIDList.Dispose(); }
        }
      }
    }

    #region Data
    /// <summary>
    /// Set by Dispose(bool) so that its cleanup runs only once.
    /// </summary>
    protected bool m_disposed=false;
    /// <summary>
    /// Backing field for StatCount, which installStats resets and createIIDs increments.
    /// </summary>
    protected int m_statCount=0;
    #endregion
  }
}
