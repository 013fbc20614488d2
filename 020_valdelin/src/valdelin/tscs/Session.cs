/*
 * Serves one client session on the test server: many of the *_impl overrides from SessionSkeleton
 * pass straight to a public method of the same name. Test lifecycle requests such as Start, Stop,
 * Cancel, Configure and Deconfigure are not run here; they become named events queued on a state
 * machine driver that the constructor builds from defaultStateMachine.xml. Test and result storage
 * goes through valdelin.ds objects created per call. Each create or open loads the stored XML into
 * a new GenericTestModel kept in editableTest. The session also holds a dirty-config flag tied to
 * the running test, a set of licensed feature ids and a buffer of unit-test messages.
 */
using System;
using System.Collections;
using valdelin.ct;

namespace valdelin.tscs
{
	/// <summary>
	/// Summary description for Session.
	/// </summary>
	public class Session : SessionSkeleton, ISession
	{
		/// <summary>
		/// Holds the vector given to SetActivityModels; the public GetActivityModels hands this
		/// reference back, and Dispose clears it.
		/// </summary>
		private ActivityConfigSkeleton.ActivityModelVector m_activityModels = null;

		/// <summary>
		/// Created in the constructor and set to null in Dispose, so the event-queuing methods
		/// below can only be used between construction and Dispose.
		/// </summary>
		private valdelin.tscs.stateMachine.StateMachineDriver m_stateMachineDriver = null;
		/// <summary>
		/// Set only by SetDirtyConfig and cleared only by ResetDirtyFlag, which keeps their
		/// SetActionBehaviors and RestoreActionBehaviors calls on the test model paired.
		/// </summary>
		private bool m_dirtyConfig;

		/// <summary>
		/// Map of plugin Ids that have been licensed to this client session
		/// </summary>
		private Hashtable m_licensedPlugins = new Hashtable();

		/// <summary>
		/// Each of these lists is replaced whole by its Set*_impl method; the matching property
		/// returns whatever reference is current.
		/// </summary>
		private SupportedCardList m_CardsSupportedByApplication = new SupportedCardList();
		private SupportedPluginList m_PluginsSupportedByApplication = new SupportedPluginList();

		/// <summary>
		/// Messages are recorded only while this is true; the list below is replaced by a new one
		/// on every enable or disable, and on a clearing read.
		/// </summary>
		private bool m_ActionBehaviorMessagesEnabled = false;
		private ArrayList m_ActionBehaviorMessages = new ArrayList();

		public Session()
		{
			// The driver gets this session so it can act on it when it handles queued events.
			m_stateMachineDriver = new valdelin.tscs.stateMachine.StateMachineDriver(Services.dataPath + "/defaultStateMachine.xml", this);
			m_dirtyConfig = false;
		}

		public override void Dispose()
		{
			// m_disposed comes from the base class; the base is disposed first, then the driver is
			// stopped, and only then are the references dropped.
			if(!m_disposed)
			{
				base.Dispose();
				m_stateMachineDriver.Stop();
				m_activityModels = null;
				m_stateMachineDriver = null;
			}
		}

		/***
		 * We wish to know if the config is dirty. A config becomes dirty
		 * if it had to change its behavior due to not being able to finish
		 * it configuration. If the config is dirty then it will need to
		 * be reconfigured on the next start event.
		 */
		public bool IsDirtyConfig()
		{
			return m_dirtyConfig;
		}

		/***
		 * The config has become dirty because we did not succeed in configuring it.
		 */
		public void SetDirtyConfig()
		{
			// A null runningTest passes the cast and makes the whole method a no-op, leaving the
			// flag untouched; a running test of any other type makes the cast throw.
			GenericTestModel testModel = (GenericTestModel)runningTest;
			if(null != testModel)
			{
				// The flag is set before the event is queued, so IsDirtyConfig already reports
				// true by the time the driver handles "MangledConfig".
				m_dirtyConfig = true;
				testModel.SetActionBehaviors();
				valdelin.tscs.stateMachine.Event evt = new valdelin.tscs.stateMachine.Event(valdelin.tscs.stateMachine.Event.Priority.Low, "MangledConfig", null, false);
				m_stateMachineDriver.AddEvent(evt);

				// Since the config is dirty. We need to shut everything down in an emergency way
				IMExecutive.OnDeconfigure();
				IMMonitor.OnDeconfigure();
			}
		}

		/***
		 * Once we have properly reconfigured the config we will want to reset
		 * the dirty flag on the config.
		 */
		public void ResetDirtyFlag()
		{
			// The guard makes a second call a no-op, so behaviors are restored at most once per
			// SetDirtyConfig; it assumes runningTest is still the same GenericTestModel.
			if(m_dirtyConfig)
			{
				m_dirtyConfig = false;
				GenericTestModel testModel = (GenericTestModel)runningTest;
				testModel.RestoreActionBehaviors();
			}
		}

		public void Ping()
		{
		}

		protected override void AddLicense_impl(System.String i_featureId)
		{
			// Key and value are both the feature id, so adding the same id twice leaves a single
			// entry.
			m_licensedPlugins[i_featureId] = i_featureId;
		}

		public bool IsLicensed(System.String i_featureId)
		{
			bool result;

			// The session lock is held only around the lookup and is released when the using block
			// disposes it.
			using (new valdelin.ct.Lock(this))
			{
				result = m_licensedPlugins.Contains(i_featureId);
			}

			return result;
		}

		protected override void Ping_impl()
		{
		}

		public void Close()
		{
			// Taking the session lock and releasing it at once makes Close wait for any thread
			// that holds it at that moment.
			valdelin.ct.Lock sync = new valdelin.ct.Lock(this);
			if (sync != null) sync.Dispose();
		}

		protected override void Close_impl()
		{
		}

		public Test CreateTest()
		{
			Test o_test = null;

			CreateTest_impl(out o_test);

			return o_test;
		}

		/// <summary>
		/// Every create and open path calls this, so the test being edited before is replaced by a
		/// fresh model without being closed.
		/// </summary>
		private void constructTestBank()
		{
			editableTest = new GenericTestModel();
		}

		protected override void CreateTest_impl(out Test o_test)
		{
			constructTestBank();
			o_test = editableTest;
		}

		protected override void OpenTest_impl(
			int                          i_id,   
			out Test  o_test)
		{

			// The test stays null when the datastore returns empty XML, which is how a missing id
			// shows up here.
			o_test = null;
			valdelin.ds.Test dsTest = new valdelin.ds.Test();
			string xml = dsTest.Open(i_id);
			if (xml.Length > 0)
			{
				constructTestBank();
				o_test = editableTest;
				o_test.SetInternalXML(xml, false);
			} 
			//else Datastore.Open prints relevant messages
		}

		protected override void OpenTestByName_impl(
			string i_name,   
			out Test  o_test)
		{

			o_test = null;
			valdelin.ds.Test dsTest = new valdelin.ds.Test();
			// The name is looked up among the tests of the session's application.
			dsTest.AppId = new valdelin.ds.Application().GetId(sessionContext.AppName);
			string xml = dsTest.Open(i_name);
			if (xml.Length > 0)
			{
				constructTestBank();
				o_test = editableTest;
				o_test.SetInternalXML(xml, false);
			} 
			//else Datastore.Open prints relevant messages
		}

		protected override void OpenTestResult_impl(
			int                          i_id,   
			out Test  o_test)
		{

			o_test = null;

			// The same TestResult object that read the XML is attached to the test, so the loaded
			// result stays linked to its stored record.
			valdelin.ds.TestResult dsResult = new valdelin.ds.TestResult();
			string xml = dsResult.Open(i_id);
			if (xml.Length > 0)
			{
				constructTestBank();
				o_test = editableTest;
				o_test.SetInternalXML(xml, false);
				o_test.DataStoreTestResult = dsResult;

				// The StatManager was not correctly connected up to the DataStore.
				// We compensate for that now that we have the correct connections
				o_test.statManager.statViewer.ReconnectDataStoreStatConsumers(ref dsResult);
			} 
			//else Datastore.Open prints relevant messages
		}

		protected override void OpenTestResultByName_impl(
			string i_name,   
			out Test  o_test)
		{
		
			o_test = null;
			valdelin.ds.TestResult dsTest = new valdelin.ds.TestResult();
			// Looked up by name in the result store; the XML that comes back is loaded the same
			// way as in the other open paths.
			string xml = dsTest.Open(i_name);
			if (xml.Length > 0)
			{
				constructTestBank();
				o_test = editableTest;
				o_test.SetInternalXML(xml, false);
			} 
			//else Datastore.Open prints relevant messages
		}

		public void DeleteTest(int i_id)
		{
			valdelin.ds.Test dsTest = new valdelin.ds.Test();
			// Deletion and renaming both go through a fresh datastore object with only its Id set.
			dsTest.Id = i_id;
			dsTest.Delete();
		}

		protected override void DeleteTest_impl(
				int   i_id
				)
		{
			DeleteTest(i_id);
		}

		public void RenameTest(int i_id, string i_name)
		{
			valdelin.ds.Test dsTest = new valdelin.ds.Test();
			dsTest.Id = i_id;
			dsTest.Rename(i_name);
		}

		protected override void RenameTest_impl(int i_id, string i_name)
		{
			RenameTest(i_id, i_name);
		}

		public valdelin.ISessionPackage.TestInfo[] GetTestList(
				string  i_testName,
				string  i_userName,
				long    i_dateTimeBegin,
				long    i_dateTimeEnd
				)
		{
			valdelin.ds.Application dsApp = new valdelin.ds.Application();
			// The long bounds are read as DateTime ticks (100 ns units since 0001-01-01), so 0
			// means DateTime.MinValue; the search is limited to the session's application.
			return dsApp.GetTestList(
				sessionContext.AppName,
				i_testName,
				i_userName,
				new System.DateTime(i_dateTimeBegin),
				new System.DateTime(i_dateTimeEnd)
				);
		}

		protected override void GetTestList_impl(
				string                 i_testName,
				string                 i_userName,
				long                   i_dateTimeBegin,
				long                   i_dateTimeEnd,
				out TestInfoList o_testInfoList
				)
		{
			// Each datastore TestInfo is copied field by field into the skeleton's TestInfo type;
			// an empty array gives an empty list, and a null array would throw in the foreach.
			valdelin.ISessionPackage.TestInfo[] dsTestInfoArr = GetTestList(
				i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd);

			o_testInfoList = new SessionSkeleton.TestInfoList();
			TestInfo mTestInfo;
			foreach(valdelin.ISessionPackage.TestInfo dsTestInfo in dsTestInfoArr) 
			{
				mTestInfo = new TestInfo();
				mTestInfo.id = dsTestInfo.id;
				mTestInfo.testName = dsTestInfo.testName;
				mTestInfo.userName = dsTestInfo.userName;
				mTestInfo.dateTime = dsTestInfo.dateTime;
				o_testInfoList.Add(mTestInfo);
			} 
		}

		public valdelin.ISessionPackage.TestInfo[] GetTestResultList(
					string  i_testName,
					string  i_userName,
					long    i_dateTimeBegin,
					long    i_dateTimeEnd
				)
		{
			valdelin.ds.Application dsApp = new valdelin.ds.Application();
			return dsApp.GetTestResultList(
				sessionContext.AppName,
				i_testName,
				i_userName,
				new System.DateTime(i_dateTimeBegin),
				new System.DateTime(i_dateTimeEnd)
				);
		}

		protected override void GetTestResultList_impl(
					string                 i_testName,
					string                 i_userName,
					long                   i_dateTimeBegin,
					long                   i_dateTimeEnd,
					out TestInfoList o_testInfoList
					)
		{
			// Same copy as for the test list, but drawn from stored results.
			valdelin.ISessionPackage.TestInfo[] dsTestInfoArr = GetTestResultList(
				i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd);

			o_testInfoList = new SessionSkeleton.TestInfoList();
			TestInfo mTestInfo;
			foreach(valdelin.ISessionPackage.TestInfo dsTestInfo in dsTestInfoArr) 
			{
				mTestInfo = new TestInfo();
				mTestInfo.id = dsTestInfo.id;
				mTestInfo.testName = dsTestInfo.testName;
				mTestInfo.userName = dsTestInfo.userName;
				mTestInfo.dateTime = dsTestInfo.dateTime;
				o_testInfoList.Add(mTestInfo);
			} 
		}


		public string GetAppName()
		{
			return sessionContext.AppName;
		}

		protected override void GetAppName_impl(
					out string   o_name
					)
		{
			o_name = GetAppName();
		}


		public string GetTestXml(int i_id)
		{
			valdelin.ds.Test  dsTest = new valdelin.ds.Test();
			// Returns the raw stored XML, which is empty when nothing is found, as the open paths
			// expect.
			return dsTest.Open(i_id);
		}

		protected override void GetTestXml_impl(
				int   i_id,                 
				out string o_xml
				)
		{
			o_xml = GetTestXml(i_id);
		}

		public string GetTestResultXml(int i_id)
		{
			valdelin.ds.TestResult dsResult = new valdelin.ds.TestResult();
			return dsResult.Open(i_id);
		}

		protected override void GetTestResultXml_impl(
			int                          i_id,   
			out string             o_xml
			)
		{
			o_xml = GetTestResultXml(i_id);
		}


		public void ConfigureTest()
		{
			// The transition method only exists so that this call is not
			// visible from the client side

			Assert.Verify(false,"ERROR");
		}

		public void DeconfigureTest()
		{
			Assert.Verify(false,"ERROR");
		}


		protected override void StartTest_impl(XmlRequestContext i_context)
		{
			// Start, Stop, Configure and Deconfigure are queued at Low priority; Cancel is the
			// only request queued at High.
			valdelin.tscs.stateMachine.Event evt = new valdelin.tscs.stateMachine.Event(valdelin.tscs.stateMachine.Event.Priority.Low, "Start", i_context, true);
			m_stateMachineDriver.AddEvent(evt);
		}
		protected override void StopTest_impl(XmlRequestContext i_context)
		{
			valdelin.tscs.stateMachine.Event evt = new valdelin.tscs.stateMachine.Event(valdelin.tscs.stateMachine.Event.Priority.Low, "Stop", i_context, true);
			m_stateMachineDriver.AddEvent(evt);
		}
		protected override void CancelTest_impl(XmlRequestContext i_context)
		{
			valdelin.tscs.stateMachine.Event evt = new valdelin.tscs.stateMachine.Event(valdelin.tscs.stateMachine.Event.Priority.High, "Cancel", i_context, true);
			m_stateMachineDriver.AddEvent(evt);
		}

		public void ConfigureTest(valdelin.ct.XmlRequestContext i_context)
		{
			valdelin.tscs.stateMachine.Event evt = new valdelin.tscs.stateMachine.Event(valdelin.tscs.stateMachine.Event.Priority.Low, "Configure", i_context, true);
			m_stateMachineDriver.AddEvent(evt);
		}

		public void DeconfigureTest(valdelin.ct.XmlRequestContext i_context)
		{
			DeconfigureTest(true, i_context);
		}

		public void DeconfigureTest(bool i_fullDeconfigure, valdelin.ct.XmlRequestContext i_context)
		{
			// i_context travels with the event so the driver can answer the request that caused
			// it.
			valdelin.tscs.stateMachine.Event evt = new valdelin.tscs.stateMachine.Event(valdelin.tscs.stateMachine.Event.Priority.Low, "Deconfigure", i_context, true);
			m_stateMachineDriver.AddEvent(evt);
		}

		public void CloseTest()
		{
			// Requires an open test; calling this when editableTest is null throws.
			editableTest.Close();
			editableTest = null;
		}

		protected override void ConfigureTest_impl(XmlRequestContext i_context)
		{
			ConfigureTest(i_context);
		}

		protected override void DeconfigureTest_impl(XmlRequestContext i_context)
		{
			DeconfigureTest(i_context);
		}

		protected override void ClearHardwareTimeStamp_impl()
		{
			// Acts on editableTest, not runningTest, so it needs a created or opened test.
			GenericTestModel testModel = (GenericTestModel)editableTest;
            testModel.ClearHardwareTimeStamp();
		}

		protected override void CloseTest_impl()
		{
			CloseTest();
		}

		/***
		* This is just a temporary method to get things working in ITRS until
		* the header cards are up and running.
		*
		*/
		public void SetActivityModels(ActivityConfigSkeleton.ActivityModelVector i_activityModels) 
		{
			// The reference is stored before the loop, so a null argument is stored and then
			// throws at Count.
			m_activityModels = i_activityModels;

			for (int n=0; n < i_activityModels.Count; n++) 
			{
				valdelin.tscs.ActivityConfigSkeleton.ActivityModel activityModel = 
					i_activityModels[n];

                // Logs each model's name and type, then each of its activities with name, type and
                // adapter id.
                Console.WriteLine(String.Format("@ ActivityModel name={0} type={1}", activityModel.name, activityModel.type));

				foreach (valdelin.tscs.ActivityConfigSkeleton.Activity activity in activityModel.activities) 
				{
					Console.WriteLine(String.Format("   @ Activity name={0} type={1} adapter={2}", activity.name, activity.type, activity.adapterId));
				}
			}
		}

		protected override void SetActivityModels_impl(ActivityConfigSkeleton.ActivityModelVector i_activityModels) 
		{
			SetActivityModels(i_activityModels);
		}

		public void GetActivityModels(ref ActivityConfigSkeleton.ActivityModelVector o_activityModels) 
		{
			o_activityModels = m_activityModels;
		}
	
		protected override void GetActivityModels_impl(out ActivityConfigSkeleton.ActivityModelVector o_activityModels) 
		{
			// Hands the caller a newly created vector on every call.
			o_activityModels = new ActivityConfigSkeleton.ActivityModelVector();
		}

		public TestServerUnitTestNode CreateTestServerUnitTestNode()
		{
			TestServerUnitTestNode node = new TestServerUnitTestNode();
			return node;
		}

		protected override void CreateTestServerUnitTestNode_impl (out TestServerUnitTestNode o_unitTestNode )
		{
			// A new node is created on every call; the session keeps no reference to it.
			o_unitTestNode = new TestServerUnitTestNode();
		}

		public void SetErrorInjectionTags(string i_errorTags)
		{
			// Services is reached through its type name, so the new tag set replaces the shared
			// one rather than one kept per session.
			valdelin.ct.Services.ErrorInjectionTags = Stringx.Split(", ", i_errorTags);
		}

		public bool HasErrorInjectionTag(string i_errorTag)
		{
			return valdelin.ct.Services.HasErrorInjectionTag(i_errorTag);
		}

		protected override void SetErrorInjectionTags_impl(string i_errorTags)
		{
			SetErrorInjectionTags(i_errorTags);
		}

		protected override void SetPortGroupDefault_impl(string i_xml)
		{
			// Both setters only store the value on sessionContext for later use.
			sessionContext.portGroupDefault = i_xml;
		}

		protected override void SetUserName_impl(string i_userName)
		{
			sessionContext.UserName = i_userName;
		}

		public SupportedCardList cardsSupportedByApplication 
		{
			get
			{
				return m_CardsSupportedByApplication;
			}
		}

		protected override void SetCardsSupportedByApplication_impl(SupportedCardList i_supportedCardList)
		{
			// Stores the caller's list by reference, replacing the default empty list made with
			// the field.
			m_CardsSupportedByApplication = i_supportedCardList;
		}

		public SupportedPluginList pluginsSupportedByApplication 
		{
			get
			{
				return m_PluginsSupportedByApplication;
			}
		}

		protected override void SetPluginsSupportedByApplication_impl(SupportedPluginList i_supportedPluginList)
		{
			m_PluginsSupportedByApplication = i_supportedPluginList;
		}

		/**
		 * Unit test part for the actionBehaviorTest.xml
		 */
		public void UT_ActionBehaviorMessage(string i_fmt, params object[] i_args)
		{
			// When disabled, the format string is never even expanded; when enabled, each message
			// is kept and also echoed with a ">>> " prefix.
			if(m_ActionBehaviorMessagesEnabled)
			{
				string msg = String.Format(i_fmt, i_args);
				m_ActionBehaviorMessages.Add(msg);
				Console.WriteLine(">>> {0}", msg);
			}
		}

		protected override void Internal_EnableActionBehaviorMessages_impl(bool i_enable)
		{
			// Enabling or disabling always drops earlier messages; enabling then writes the
			// "SC:StartNewMessageSet" marker first, so a new set starts with it.
			m_ActionBehaviorMessages = new ArrayList();
			m_ActionBehaviorMessagesEnabled = i_enable;
			if(i_enable)
			{
				UT_ActionBehaviorMessage("SC:StartNewMessageSet");
			}
		}

		protected override void Internal_GetActionBehaviorMessages_impl(bool i_clear, out GenericTestModelSkeleton.StringVector o_messagelist)
		{
			o_messagelist = new GenericTestModelSkeleton.StringVector();

			if(null == m_ActionBehaviorMessages)
			{
				return;
			}

			// The old list is kept locally before the swap, so with i_clear messages recorded from
			// now on go to the new list while the old ones are returned.
			ArrayList actionBehaviorMessages = m_ActionBehaviorMessages;
			if(i_clear)
			{
				m_ActionBehaviorMessages = new ArrayList();
			}

			// Messages are copied in the order they were recorded.
			foreach(string msg in actionBehaviorMessages)
			{
				o_messagelist.Add(msg);
			}
		}
	}
}
