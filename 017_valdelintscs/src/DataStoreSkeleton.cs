/*
 * Server-side skeleton for a remotely callable DataStore tree node. An XML meta-schema declares
 * its struct, list type and seven methods, and the static constructor builds a shared SchemaNode
 * from it on top of the TreeNode schema. The static constructor also builds a method table that
 * maps fingerprint strings to static handlers. Each handler locks the target object, reads its
 * arguments from the request context, releases them, calls the matching abstract _impl method that
 * a concrete subclass supplies, and sends a response carrying any out value. GetRemoteMethod
 * resolves fingerprints against that table, and _classInfo reports the type versions.
 */
namespace valdelin.tscs
{
using System;

public abstract class DataStoreSkeleton : TreeNode
{
    public DataStoreSkeleton()
        : base()
    {
        // The result is discarded. The static constructor always runs before any instance
        // constructor, so ms_metaSchema is already built here.
        ms_metaSchema.GetPropertyMap();
    }

    public override void Dispose()
    {
        // base.Dispose runs only while m_disposed is false, so once that flag is set a repeated
        // Dispose does nothing.
        if (!m_disposed)
        {
            base.Dispose();
        }
    }

    /// <summary>
    /// Every instance returns the one static schema built in the static constructor, not a
    /// per-instance copy.
    /// </summary>
    public override valdelin.scs.SchemaNode schema 
    {
       get
       {
           return ms_metaSchema;
       }
    }

    /// <summary>
    /// The struct defaults, list element type and Method2 names and argument directions here must
    /// stay in step with the nested classes, the _impl signatures and the fingerprint keys
    /// registered in the static constructor. A method added here without a matching table entry has
    /// no handler.
    /// </summary>
    public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>   
             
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

    /// <summary>
    /// Hides TreeNodeSkeleton's field of the same name and is assigned once in the static
    /// constructor.
    /// </summary>
    public static readonly new valdelin.scs.SchemaNode ms_metaSchema;
    
    /// <summary>
    /// Each _impl method is called by exactly one Xml_ handler, with the lock on the object held
    /// and the arguments already read and released. Out parameters become the response's return
    /// value.
    /// </summary>
    protected abstract void ArchiveTestResults_impl(DataStoreSkeleton.TestResultIdList i_idList);
    protected abstract void ArchiveTestResult_impl(int i_testResultId);
    protected abstract void GetArchiveTimeOfDay_impl(out DataStoreSkeleton.ArchiveTimeOfDay o_timeOfDay);
    protected abstract void SetArchiveTimeOfDay_impl(DataStoreSkeleton.ArchiveTimeOfDay i_timeOfDay);
    protected abstract void GetMaxSize_impl(out int o_maxSize);
    protected abstract void SetMaxSize_impl(int i_maxSize);
    protected abstract void GetReporterDSN_impl(out string o_reporterDsn);

    /// <summary>
    /// Maps a fingerprint to its XRemoteMethod. It holds the inherited TreeNode entries plus the
    /// seven DataStore entries.
    /// </summary>
    protected static new readonly System.Collections.Hashtable ms_Methods;

    static DataStoreSkeleton() {
        // TreeNodeSkeleton's schema is passed as the parent, matching baseType TreeNode in the
        // XML.
        ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, TreeNodeSkeleton.ms_metaSchema);
        ms_Methods = null;
        // Cloning keeps the additions below out of TreeNodeSkeleton's own table while still
        // letting inherited fingerprints resolve. Hashtable.Add throws on a duplicate key, so
        // reusing a base fingerprint would make type initialization fail.
        ms_Methods = (System.Collections.Hashtable) TreeNodeSkeleton.ms_Methods.Clone();
        // A fingerprint is the method name, a slash, then direction_type for each argument; for
        // example, SetMaxSize with one int32 in-argument gives "SetMaxSize/in_int32".
        ms_Methods.Add("ArchiveTestResults/in_DataStore.TestResultIdList", new valdelin.ct.XRemoteMethod("ArchiveTestResults/in_DataStore.TestResultIdList", 0, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_ArchiveTestResults_1)));
        ms_Methods.Add("ArchiveTestResult/in_int32", new valdelin.ct.XRemoteMethod("ArchiveTestResult/in_int32", 0, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_ArchiveTestResult_2)));
        ms_Methods.Add("GetArchiveTimeOfDay/out_DataStore.ArchiveTimeOfDay", new valdelin.ct.XRemoteMethod("GetArchiveTimeOfDay/out_DataStore.ArchiveTimeOfDay", 0, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetArchiveTimeOfDay_3)));
        ms_Methods.Add("SetArchiveTimeOfDay/in_DataStore.ArchiveTimeOfDay", new valdelin.ct.XRemoteMethod("SetArchiveTimeOfDay/in_DataStore.ArchiveTimeOfDay", 0, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetArchiveTimeOfDay_4)));
        ms_Methods.Add("GetMaxSize/out_int32", new valdelin.ct.XRemoteMethod("GetMaxSize/out_int32", 0, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetMaxSize_5)));
        ms_Methods.Add("SetMaxSize/in_int32", new valdelin.ct.XRemoteMethod("SetMaxSize/in_int32", 0, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_SetMaxSize_6)));
        ms_Methods.Add("GetReporterDSN/out_string", new valdelin.ct.XRemoteMethod("GetReporterDSN/out_string", 0, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_GetReporterDSN_7)));
    }

    /// <summary>
    /// The Hashtable indexer returns null for a missing key, so an unknown fingerprint gives null
    /// rather than an exception.
    /// </summary>
    public static new valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
        return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
    }

    /// <summary>
    /// Reads the same static table as the static lookup, so the result does not depend on the
    /// instance.
    /// </summary>
    public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint) {
        return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
    }

    private static void Xml_ArchiveTestResults_1(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context) 
    {
        // The lock on i_object stays held across argument reading, the implementation call and
        // sending the response.
        using (new valdelin.ct.Lock(i_object))
        {
            // Argument 0 is requested as TestResultIdList and cast. The cast throws if the context
            // returns another type.
            DataStoreSkeleton.TestResultIdList o_idList = (DataStoreSkeleton.TestResultIdList) i_context.GetArg(typeof(DataStoreSkeleton.TestResultIdList), 0);
            // All arguments are read before ReleaseArgs, and none are read after it.
            i_context.ReleaseArgs();
            ((DataStoreSkeleton) i_object).ArchiveTestResults_impl(o_idList);
            // A response with no return values is still sent, so the caller learns when the void
            // method has finished.
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
        }
    }

    private static void Xml_ArchiveTestResult_2(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context) 
    {
        using (new valdelin.ct.Lock(i_object))
        {
            // Unboxing to int throws InvalidCastException if the boxed value is any other type,
            // even another integer type.
            int o_testResultId = (int) i_context.GetArg(typeof(int), 0);
            i_context.ReleaseArgs();
            ((DataStoreSkeleton) i_object).ArchiveTestResult_impl(o_testResultId);
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
        }
    }

    private static void Xml_GetArchiveTimeOfDay_3(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context) 
    {
        using (new valdelin.ct.Lock(i_object))
        {
            // Out-only methods read no arguments, yet ReleaseArgs is still called before the
            // implementation runs, as in every handler.
            DataStoreSkeleton.ArchiveTimeOfDay o_timeOfDay;
            i_context.ReleaseArgs();
            ((DataStoreSkeleton) i_object).GetArchiveTimeOfDay_impl(out o_timeOfDay);
            i_context.BeginResponse();
            // The struct filled by the implementation becomes the single return value.
            i_context.AddRetval(o_timeOfDay);
            i_context.EndAndSendResponse();
        }
    }

    private static void Xml_SetArchiveTimeOfDay_4(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context) 
    {
        using (new valdelin.ct.Lock(i_object))
        {
            // The struct argument arrives with whatever hour and minute the caller sent; no range
            // check happens before SetArchiveTimeOfDay_impl.
            DataStoreSkeleton.ArchiveTimeOfDay o_timeOfDay = (DataStoreSkeleton.ArchiveTimeOfDay) i_context.GetArg(typeof(DataStoreSkeleton.ArchiveTimeOfDay), 0);
            i_context.ReleaseArgs();
            ((DataStoreSkeleton) i_object).SetArchiveTimeOfDay_impl(o_timeOfDay);
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
        }
    }

    private static void Xml_GetMaxSize_5(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context) 
    {
        using (new valdelin.ct.Lock(i_object))
        {
            int o_maxSize;
            i_context.ReleaseArgs();
            ((DataStoreSkeleton) i_object).GetMaxSize_impl(out o_maxSize);
            i_context.BeginResponse();
            // The int filled by the implementation is returned; the schema gives its unit as MB.
            i_context.AddRetval(o_maxSize);
            i_context.EndAndSendResponse();
        }
    }

    private static void Xml_SetMaxSize_6(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context) 
    {
        using (new valdelin.ct.Lock(i_object))
        {
            // The value is passed through unchecked, so zero or negative sizes reach
            // SetMaxSize_impl.
            int o_maxSize = (int) i_context.GetArg(typeof(int), 0);
            i_context.ReleaseArgs();
            ((DataStoreSkeleton) i_object).SetMaxSize_impl(o_maxSize);
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
        }
    }

    private static void Xml_GetReporterDSN_7(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context) 
    {
        using (new valdelin.ct.Lock(i_object))
        {
            string o_reporterDsn;
            i_context.ReleaseArgs();
            ((DataStoreSkeleton) i_object).GetReporterDSN_impl(out o_reporterDsn);
            i_context.BeginResponse();
            // Whatever string the implementation assigns is returned as is.
            i_context.AddRetval(o_reporterDsn);
            i_context.EndAndSendResponse();
        }
    }

    /// <summary>
    /// Only delegates to the base, so DataStore adds no matching rules of its own.
    /// </summary>
    public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
    {
        return base.EventMatcher(i_context);
    }

    /// <summary>
    /// Builds a new ClassInfo on every read. The TreeNodeSkeleton class info is its parent, and
    /// both user-defined types are listed at version 1, matching version="1" in the schema.
    /// </summary>
    public static new valdelin.ct.PackageManager.ClassInfo _classInfo 
    {
        get
        {
            System.Collections.ArrayList udts = new System.Collections.ArrayList();
            udts.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("DataStore.ArchiveTimeOfDay", 1, false));
            udts.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("DataStore", 1, false));
            return new valdelin.ct.PackageManager.ClassInfo(TreeNodeSkeleton._classInfo, typeof(DataStore), "DataStore",
       1,
              false, udts, "");
        }
    }
    
    
    /// <summary>
    /// Carries the automated-archive time. Both fields start at -1, the same default the schema
    /// gives. For 1:30 PM, set hour 13 and minute 30.
    /// </summary>
    new public class ArchiveTimeOfDay : valdelin.ct.Udt1Struct
    {

        /// <summary>
        /// No range check: any short is accepted, including values past 23.
        /// </summary>
        public short hour { 
           get
           {
               return m_hour;
           }
           set
           {
               m_hour = value;
           }
        }

        public short minute { 
           get
           {
               return m_minute;
           }
           set
           {
               m_minute = value;
           }
        }

        /// <summary>
        /// These initializers must match the schema's default="-1" for both members.
        /// </summary>
        private short m_hour = -1;
        private short m_minute = -1;

        public ArchiveTimeOfDay()
        {
        }

    }

    /// <summary>
    /// Typed int view over the inherited m_list, used as the argument of ArchiveTestResults.
    /// </summary>
    new public class TestResultIdList : valdelin.ct.Udt1List
    {

        /// <summary>
        /// int matches the schema's int32 element type for this list.
        /// </summary>
        public override System.Type ElementType 
        {
           get
           {
               return typeof(int);
           }
        }

        public int this[int i_index] 
        {
           get
           {
               // Unboxes the stored element as int.
               return ((int) m_list[i_index]);
           }
           set {
               m_list[i_index] = value;
           }
        }

        public void Insert(int i_index, int i_value)
        {
            m_list.Insert(i_index, i_value);
        }

        public void Remove(int i_value)
        {
            // Removes by value, not by position; use IndexOf with the indexer to work with
            // positions.
            m_list.Remove(i_value);
        }

        public bool Contains(int i_value) 
        {
            return m_list.Contains(i_value);
        }

        public int IndexOf(int i_value)
        {
            return m_list.IndexOf(i_value);
        }
       
        public int Add(int i_value)
        {
            // Returns the position index reported by m_list.Add.
            return m_list.Add(i_value);
        }

        public TestResultIdList()
        {
        }

    }

}
}
