/*
 * Defines the server-side base for Test nodes: an XML meta-schema describing the node's properties
 * and remote methods, five typed property objects bound to entries of that schema, and a table of
 * remote-call dispatchers. A client call arrives as an XmlRequestContext, is looked up in
 * ms_Methods by its fingerprint string, and the matching static Xml_ handler locks the object,
 * reads the arguments and calls an abstract _impl method that a subclass such as Test overrides.
 * The handler then builds and sends the response, with any out value as a return value. Each
 * property setter raises a changing event before storing the value and a changed event after it.
 */
using System;
using System.Collections;
using System.Threading;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	public abstract class TestSkeleton : TreeNode
	{
		#region Enumerations
		/// <summary>
		/// The numeric values must match the Choice values in kMetaSchema (kMonitor 0, kTest 1);
		/// Test.Start compares the long mode property against kTest cast to long.
		/// </summary>
		public enum eMode
		{
			kMonitor = 0,
			kTest
		}
		#endregion Enumerations


		#region MetaSchema
		/// <summary>
		/// Property names in the &lt;name&gt; elements are the keys the constructor looks up in the
		/// property map, and Method2 entries with their Argument directions and types correspond to
		/// the fingerprints registered in the static constructor.
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""Test"" baseType=""TreeNode"">
                <help>The base class for test configurations</help>
                
                <Enum name=""eMode"">
                <help>Mode of operation</help>
                    <Choices>
                        <Choice symbol=""kMonitor"" value=""0""/>
                        <Choice symbol=""kTest"" value=""1""/>
                    </Choices>
                </Enum>
            
                <PropertyInt permission=""rro"">
                    <name>mode</name>
                    <displayName>Mode</displayName>
                    <default>0</default>
                    <help>Testing mode</help>
                </PropertyInt>
            
                <PropertyNode nodeType=""StatManager"">
                    <name>statManager</name>
                    <help>StatManager registers for statistics and reports the to StatViewer</help>
                </PropertyNode>
                
                <PropertyString permission=""rro"">
                    <name>name</name>
                    <displayName>Name</displayName>
                    <default>Test1</default>
                    <minLength>1</minLength>
                    <maxLength>256</maxLength>
                    <help>The name of this test</help>
                </PropertyString>
                
                <PropertyString permission=""rro"">
                    <name>userName</name>
                    <displayName>UserName</displayName>
                    <default>User</default>
                    <minLength>1</minLength>
                    <maxLength>256</maxLength>
                    <help>The user name used when creating this Test</help>
                </PropertyString>
                
                <PropertyString permission=""rro"">
                    <name>resultsFolderPath</name>
                    <displayName>ResultsFolderPath</displayName>
                </PropertyString>    
                
                <Method2 name=""Ping"">
                    <help>Empty method used to test basic connectivity</help>
                </Method2>
            
                <Method2 name=""Start"">
                    <help>Start a test run</help>
                </Method2>
            
                <Method2 name=""Stop"">
                    <help>Stop a test run</help>
                </Method2>
            
                <Method2 name=""Save"">
                    <help>Save this test configuration along with application data</help>
                    <Argument name=""appXml"" type=""string"">
                        <help>The application data to save with the test</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""SaveAs"">
                    <help>Save this test configuration under a different name</help>
                    <Argument name=""name"" type=""string"">
                        <help>The name to save this test under</help>
                    </Argument>
                    <Argument name=""appXml"" type=""string"">
                        <help>The application data to save with the test</help>
                    </Argument>
                    <Argument name=""id"" type=""int32"" direction=""out"">
                        <help>The id the test was saved under</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""Close"">
                    <help>Close this test and release all resources associated with it</help>
                </Method2>
            
                <Method2 name=""GetAppXml"">
                    <help>Get the application data associated with a particular test</help>
                    <Argument name=""id"" type=""int32"">
                        <help>The id of the test to retrieve the associated data for</help>
                    </Argument>
                    <Argument name=""appXml"" type=""string"" direction=""out"">
                        <help>The associated data</help>
                    </Argument>
                 </Method2>
                 <Method2 name=""GetReporterXmd"">
                     <help>Get the reporter xmd xml associated with a particular test result</help>
                     <Argument name=""reporterXmd"" type=""string"" direction=""out"">
                         <help>associated xml string</help>
                     </Argument>
                 </Method2>  
                 <Method2 name=""SetReporterXmd"">
                     <help>Set the reporter xmd xml associated with a particular test result</help>
                     <Argument name=""reporterXmd"" type=""string"" direction=""in"">
                         <help>associated xml string</help>
                     </Argument>
                 </Method2> 
            </Node>
        ";

		/// <summary>
		/// Class meta-schema : 
		/// Test
		/// </summary>
		public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, TreeNodeSkeleton.ms_metaSchema);
		#endregion MetaSchema

		#region Methods

		#region Construction
		/// <summary>
		/// Property defaults set here mirror the schema defaults (mode 0, name "Test1", userName
		/// "User") and should be changed together with them; resultsFolderPath has no schema
		/// default and starts as an empty string.
		/// </summary>
		public TestSkeleton()
		{
			// The map is keyed by property name; a name missing from it yields null from the
			// SortedList lookup, so the matching property would get a null Schema.
			SortedList propertyMap = ms_metaSchema.GetPropertyMap();
			
			m_mode = new PropertyInt(0, (Schema)propertyMap["mode"], this);
			// Every instance gets its own new StatManager, which Test.Start and Test.Stop later
			// start and stop.
			m_statManager = new PropertyObject((Schema)propertyMap["statManager"], new StatManager(), this);
			m_name = new PropertyString("Test1", (Schema)propertyMap["name"], this);
			m_userName = new PropertyString("User", (Schema)propertyMap["userName"], this);
			m_resultsFolderPath = new PropertyString("", (Schema)propertyMap["resultsFolderPath"], this);
		}
		#endregion Construction

		#region Destruction
		/// <summary>
		/// Runs only while m_disposed is false; the base node is disposed first and then the five
		/// property objects created in the constructor. Test.Dispose clears its stored result under
		/// the object lock before calling this.
		/// </summary>
		public override void Dispose()
		{
			if (!m_disposed)
			{
				base.Dispose();
				m_mode.Dispose();
				m_statManager.Dispose();
				m_name.Dispose();
				m_userName.Dispose();
				m_resultsFolderPath.Dispose();
			}
		}
		#endregion Destruction

		// Abstract methods
		protected abstract void Ping_impl();
		/// <summary>
		/// Each abstract method is called by exactly one Xml_ dispatcher below, inside that
		/// dispatcher's lock; Test implements each by forwarding to its public method of the same
		/// name.
		/// </summary>
		protected abstract void Start_impl();
		protected abstract void Stop_impl();
		protected abstract void Save_impl(string i_appXml);
		protected abstract void SaveAs_impl(string i_name, string i_appXml, out int o_id);
		protected abstract void Close_impl();
		protected abstract void GetAppXml_impl(int i_id, out string o_appXml);
		protected abstract void GetReporterXmd_impl(out string o_reporterXmd);
		protected abstract void SetReporterXmd_impl(string i_reporterXmd);
		#endregion Methods


		#region Properties
		/// <summary>
		/// Returns the class-level schema, so all instances share one SchemaNode built once from
		/// kMetaSchema.
		/// </summary>
		public override SchemaNode schema
		{
			get{return ms_metaSchema;}
		}

		#region Mode
		public event ValueChangeHandler EventModeChanging;
		public event ValueChangeHandler EventModeChanged;

		/// <summary>
		/// Mode of operation
		/// Permission : ReadReadOnly
		/// </summary>
		[SerializableProperty]
		public long mode
		{
			get {return m_mode.v;}
			// Setting the current value again returns early with no events. For example, changing
			// mode from 0 to 1 raises EventModeChanging(0, 1) directly unless the current context
			// disables events, stores 1, then hands EventModeChanged(0, 1) to
			// ExecContext.CurrentContext.ProcessEvent; setting 1 a second time does nothing.
			set
			{
				long oldValue = m_mode.v;
				if (oldValue == value)
					return;

				if (EventModeChanging != null && !ExecContext.CurrentContext.DisableEvents)
				{
					EventModeChanging(this, new ValueChangeEvent(m_mode.Name, oldValue, value));
				}

				m_mode.v = value;
				
				if (EventModeChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventModeChanged, this, new ValueChangeEvent(m_mode.Name, oldValue, value));
				}
			}
		}
		#endregion Mode

		#region StatManager
		public event ValueChangeHandler EventStatManagerChanging;
		public event ValueChangeHandler EventStatManagerChanged;

		/// <summary>
		/// StatManager registers for statistics and reports the to StatViewer
		/// </summary>
		[SerializableProperty]
		public StatManager statManager
		{
			get {return (StatManager)m_statManager.Value;}
			// The early return uses object.Equals on the old and new StatManager values; the
			// changed event carries the property object's Name, while the changing event uses the
			// literal "statManager".
			set
			{
				ServerObjectBase oldValue = m_statManager.Value;
				if (object.Equals(oldValue, value))
					return;

				if (EventStatManagerChanging != null)
				{
					EventStatManagerChanging(this, new ValueChangeEvent("statManager", oldValue, value));
				}

				m_statManager.Value = value;
				
				if (EventStatManagerChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventStatManagerChanged, this, new ValueChangeEvent(m_statManager.Name, oldValue, value));
				}
			}
		}
		#endregion StatManager

		#region Name
		public event ValueChangeHandler EventNameChanging;
		public event ValueChangeHandler EventNameChanged;

		/// <summary>
		/// The name of this test
		/// Permission : ReadReadOnly
		/// </summary>
		[SerializableProperty]
		public string name
		{
			get {return m_name.v;}
			// Same pattern as mode: a string equal to the current one leaves both events unraised,
			// otherwise the changing event fires before the store and the changed event is routed
			// through the execution context after it.
			set
			{
				string oldValue = m_name.v;
				if (oldValue == value)
					return;

				if (EventNameChanging != null && !ExecContext.CurrentContext.DisableEvents)
				{
					EventNameChanging(this, new ValueChangeEvent(m_name.Name, oldValue, value));
				}

				m_name.v = value;
				
				if (EventNameChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventNameChanged, this, new ValueChangeEvent(m_name.Name, oldValue, value));
				}
			}
		}
		#endregion Name

		#region UserName
		public event ValueChangeHandler EventUserNameChanging;
		public event ValueChangeHandler EventUserNameChanged;

		/// <summary>
		/// The user name used when creating this Test
		/// Permission : ReadReadOnly
		/// </summary>
		[SerializableProperty]
		public string userName
		{
			get {return m_userName.v;}
			set
			{
				string oldValue = m_userName.v;
				if (oldValue == value)
					return;

				if (EventUserNameChanging != null && !ExecContext.CurrentContext.DisableEvents)
				{
					EventUserNameChanging(this, new ValueChangeEvent(m_userName.Name, oldValue, value));
				}

				m_userName.v = value;
				
				if (EventUserNameChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventUserNameChanged, this, new ValueChangeEvent(m_userName.Name, oldValue, value));
				}
			}
		}
		#endregion UserName

		#region ResultsFolderPath
		public event ValueChangeHandler EventResultsFolderPathChanging;
		public event ValueChangeHandler EventResultsFolderPathChanged;

		/// <summary>
		/// ResultsFolderPath
		/// Permission : ReadReadOnly
		/// </summary>
		[SerializableProperty]
		public string resultsFolderPath
		{
			get {return m_resultsFolderPath.v;}
			set
			{
				string oldValue = m_resultsFolderPath.v;
				if (oldValue == value)
					return;

				if (EventResultsFolderPathChanging != null && !ExecContext.CurrentContext.DisableEvents)
				{
					EventResultsFolderPathChanging(this, new ValueChangeEvent(m_resultsFolderPath.Name, oldValue, value));
				}

				m_resultsFolderPath.v = value;
				
				if (EventResultsFolderPathChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventResultsFolderPathChanged, this, new ValueChangeEvent(m_resultsFolderPath.Name, oldValue, value));
				}
			}
		}
		#endregion ResultsFolderPath

		#endregion Properties


		#region RemoteMethods
		protected static readonly Hashtable ms_Methods;

		/// <summary>
		/// The parent's table is cloned so the entries added here extend TreeNodeSkeleton's methods
		/// without altering its own table. Hashtable.Add throws on a duplicate key, so a
		/// fingerprint already present in the parent table would make type initialization fail.
		/// </summary>
		static TestSkeleton()
		{
			ms_Methods = null;
            ms_Methods = (Hashtable)TreeNodeSkeleton.ms_Methods.Clone();			

			ms_Methods.Add("Ping", new XRemoteMethod("Ping", XRemoteMethod.eMethodType.kDefault, Xml_Ping_1));
			ms_Methods.Add("Start", new XRemoteMethod("Start", XRemoteMethod.eMethodType.kDefault, Xml_Start_2));
			ms_Methods.Add("Stop", new XRemoteMethod("Stop", XRemoteMethod.eMethodType.kDefault, Xml_Stop_3));
			// A fingerprint is the method name followed by one "/direction_type" part per
			// argument, as in "SaveAs/in_string/in_string/out_int32"; methods without arguments,
			// such as "Ping", use the bare name.
			ms_Methods.Add("Save/in_string", new XRemoteMethod("Save/in_string", XRemoteMethod.eMethodType.kDefault, Xml_Save_4));
			ms_Methods.Add("SaveAs/in_string/in_string/out_int32", new XRemoteMethod("SaveAs/in_string/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, Xml_SaveAs_5));
			ms_Methods.Add("Close", new XRemoteMethod("Close", XRemoteMethod.eMethodType.kDefault, Xml_Close_6));
			ms_Methods.Add("GetAppXml/in_int32/out_string", new XRemoteMethod("GetAppXml/in_int32/out_string", XRemoteMethod.eMethodType.kDefault, Xml_GetAppXml_7));
			ms_Methods.Add("GetReporterXmd/out_string", new XRemoteMethod("GetReporterXmd/out_string", XRemoteMethod.eMethodType.kDefault, Xml_GetReporterXmd_8));
			ms_Methods.Add("SetReporterXmd/in_string", new XRemoteMethod("SetReporterXmd/in_string", XRemoteMethod.eMethodType.kDefault, Xml_SetReporterXmd_9));
		}

		/// <summary>
		/// Method  : Ping
		/// Help    : Empty method used to test basic connectivity
		/// Returns : void
		/// </summary>
		private static void Xml_Ping_1(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				// ReleaseArgs comes after all arguments have been read and before the
				// implementation runs; Ping has none, so it is called at once.
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).Ping_impl();
				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : Start
		/// Help    : Start a test run
		/// Returns : void
		/// </summary>
		private static void Xml_Start_2(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).Start_impl();
				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : Stop
		/// Help    : Stop a test run
		/// Returns : void
		/// </summary>
		private static void Xml_Stop_3(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).Stop_impl();
				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : Save
		/// Help    : Save this test configuration along with application data
		/// Returns : void
		/// </summary>
		private static void Xml_Save_4(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				string appXml;
				// The index is the position among the request's arguments; Save has a single
				// string argument at index 0.
				appXml = (string)i_context.GetArg(typeof(string), 0);
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).Save_impl(appXml);
				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : SaveAs
		/// Help    : Save this test configuration under a different name
		/// Returns : void
		/// </summary>
		private static void Xml_SaveAs_5(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				string name = null;
				string appXml = null;
	            int o_id = 0;
				// Only the two in arguments are read, name at 0 and appXml at 1; the out id is not
				// part of the request and is sent back through AddRetval after SaveAs_impl sets
				// it.
				name = (string)i_context.GetArg(typeof(string), 0);
				appXml = (string)i_context.GetArg(typeof(string), 1);
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).SaveAs_impl(name, appXml, out o_id);
				i_context.BeginResponse();
				// The id returned by Test.SaveAs is the datastore record's id and becomes the
				// response's return value between BeginResponse and EndAndSendResponse.
				i_context.AddRetval(o_id);
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : Close
		/// Help    : Close this test and release all resources associated with it
		/// Returns : void
		/// </summary>
		private static void Xml_Close_6(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).Close_impl();
				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : GetAppXml
		/// Help    : Get the application data associated with a particular test
		/// Returns : void
		/// </summary>
		private static void Xml_GetAppXml_7(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				int id = 0;
	            string o_appXml = null;
				// The argument is requested as int and unboxed with an int cast to match the
				// in_int32 fingerprint.
				id = (int)i_context.GetArg(typeof(int), 0);
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).GetAppXml_impl(id, out o_appXml);
				i_context.BeginResponse();
				// Whatever string GetAppXml_impl produces, including null, is added as the single
				// return value.
				i_context.AddRetval(o_appXml);
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : GetReporterXmd
		/// Help    : Get the reporter xmd xml associated with a particular test result
		/// Returns : void
		/// </summary>
		private static void Xml_GetReporterXmd_8(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				string o_reporterXmd = null;
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).GetReporterXmd_impl(out o_reporterXmd);
				i_context.BeginResponse();
				i_context.AddRetval(o_reporterXmd);
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Method  : SetReporterXmd
		/// Help    : Set the reporter xmd xml associated with a particular test result
		/// Returns : void
		/// </summary>
		private static void Xml_SetReporterXmd_9(ServerObjectBase i_object, XmlRequestContext i_context)
		{
			//== ****** lock the object ******
			using (new Lock(i_object))
			{
				string reporterXmd;
				// The string is read before ReleaseArgs; Test stores it on its TestResult,
				// creating one if needed.
				reporterXmd = (string)i_context.GetArg(typeof(string), 0);
				i_context.ReleaseArgs();
				((TestSkeleton)i_object).SetReporterXmd_impl(reporterXmd);
				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Looks up the static table without an instance; an unknown fingerprint yields null from
		/// the Hashtable indexer.
		/// </summary>
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return ((XRemoteMethod)ms_Methods[i_fingerprint]);
		}

		/// <summary>
		/// Instance version of the same lookup, so a subclass that overrides this can supply its
		/// own table; unknown fingerprints return null.
		/// </summary>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return ((XRemoteMethod)ms_Methods[i_fingerprint]);
		}
		#endregion RemoteMethods

		#region EventHandler
		/// <summary>
		/// Adds no matching of its own and defers entirely to the base node.
		/// </summary>
		public override bool EventMatcher(XmlRequestContext i_context)
		{
			return base.EventMatcher(i_context);
		}
		#endregion EventHandler


		#region ClassInfo
		/// <summary>
		/// Builds a fresh ClassInfo on every read, registering the concrete Test type under the
		/// name "Test" at version 1 with TreeNodeSkeleton's class info as its parent.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList udts = new ArrayList();
				udts.Add(new PackageManager.UserDefinedTypeVersion("Test", 1, false));
				return new PackageManager.ClassInfo(TreeNodeSkeleton._classInfo, typeof(Test), "Test", 1, false, udts, "");
			}
		}
		#endregion ClassInfo


		#region Members

		#region Mode
		/// <summary>
		/// Backing store for mode; created in the constructor and disposed in Dispose, as are the
		/// other four members below.
		/// </summary>
		protected PropertyInt m_mode = null;
		#endregion Mode

		#region StatManager
		/// <summary>
		/// Holds the StatManager as a ServerObjectBase value; the statManager getter casts it back
		/// to StatManager.
		/// </summary>
		protected PropertyObject m_statManager = null;
		#endregion StatManager

		#region Name
		protected PropertyString m_name = null;
		#endregion Name

		#region UserName
		protected PropertyString m_userName = null;
		#endregion UserName

		#region ResultsFolderPath
		protected PropertyString m_resultsFolderPath = null;
		#endregion ResultsFolderPath

		#endregion Members

	}
}
