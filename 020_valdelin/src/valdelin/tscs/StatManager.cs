/*
 * Manages statistics for a test session. It builds a stat catalog from local and remote
 * publishers, keeps resolved stat engine paths per tag, registers the enabled stat views in one
 * RegisteredStatRequest, and hands incoming stat responses to that request. Start records the
 * caller's session and launches a worker thread that drains a queue of start, commit-view and
 * commit-view-change commands. The worker runs each batch under this object's lock and inside an
 * ExecContext of that session. Once the run flag is false, view commits fire their change events
 * directly instead of queueing. Catalog and view change events carry counters that grow by one per
 * event.
 */
using System;
using System.Threading;
using System.Collections;


using log4net;

using valdelin.ct;
using valdelin.tscs;
using valdelin.ds;
using valdelin.sep;

namespace valdelin.tscs
{
    public class StatManager : StatManagerSkeleton
    {
        /// <summary>
        /// Integer value of the generic test model's mode, copied by SetTestMode when Start runs;
        /// stays 0 until then.
        /// </summary>
        private int m_testMode = 0;

        /// <summary>
        /// Holds IStatManagerPackage.ResolvedStat entries keyed by tag. Every add made in this
        /// class first removes the first entry with the same tag, so an updated tag moves to the
        /// end of the list. connectToSources and ResolveRegisteredPaths read it, and the IxServer
        /// publisher can append to it through registerStatSources.
        /// </summary>
        private ArrayList m_resolvedStatList = new ArrayList();
        /// <summary>
        /// Created on first use by connectToSources and reused afterwards; the registered stat
        /// request is built on top of it.
        /// </summary>
        private StatEngineProxy m_statEngineProxy = null;
        /// <summary>
        /// Kept so that the callback is registered with the proxy only once, however many times
        /// connectToSources runs.
        /// </summary>
        private StatEngineProxy.CallbackDelegate m_callbackDelegate = null;
        /// <summary>
        /// The single stat request that holds every registered view. Null until registerStatViews
        /// finds an enabled view, and reset to null by Stop.
        /// </summary>
        private RegisteredStatRequest m_registeredStatRequest = null;

        /// <summary>
        /// Passed to every LogStats call; stays null until CreateDataStoreStatConsumers supplies
        /// one.
        /// </summary>
        private TestResult m_dataStoreTestResult = null;

        /// <summary>
        /// -1 means the start command has not completed yet; handleStart sets it to 0 at its end.
        /// </summary>
        private int m_elapsedTime = -1;

        /// <summary>
        /// Publishers that run inside this process, including the built-in IxServer and UnitTest
        /// ones while they are enabled.
        /// </summary>
        private StatPublisherList m_localPublishers = new StatPublisherList();
        /// <summary>
        /// Remote publishers keyed by name, each a ProxyPublisher; repeat registrations with the
        /// same name keep the first instance.
        /// </summary>
        private Hashtable m_proxyPublishers = new Hashtable();
        private IxServerPublisher m_ixServerPublisher = null;
        private StatPublisher m_unitTestPublisher = null;

        const string m_ixServerPublisherName = "IxServer";
        const string m_unitTestPublisherName = "UnitTest";
        const int m_commandTimeout = -1;

        #region Test Mode Accessor

        public int TestMode
        {
            get{return m_testMode;}
        }

        #endregion

        #region Command Queueing

        /// <summary>
        /// One queued request for the worker thread. Parameters stays null unless the sender
        /// supplies a list; the commit handlers reject a null or empty list.
        /// </summary>
        public class Command
        {
            private eCommandCode m_code;
            private ArrayList m_parameters;

            public Command(eCommandCode i_cmd)
            {
                m_code = i_cmd;
                m_parameters = null;
            }

            public eCommandCode Code
            {
                set {m_code = value;} 
                get{return m_code;}
            }

            public ArrayList Parameters
            {
                set {m_parameters = value;} 
                get{return m_parameters;}
            }
        }
        #region Private Member Variables

        public enum eCommandCode
        {
            kStart,
            kCommitView,
            kCommitViewChange
        }

        /// <summary>
        /// FIFO queue shared by callers and the worker; the worker always removes index 0. Created
        /// by Start and cleared and set to null by clearCommandProc.
        /// </summary>
        private ArrayList          m_commands = null;
        /// <summary>
        /// An AutoResetEvent stays signaled until a waiter consumes it. A Set made while the worker
        /// is still busy is therefore not lost: its next WaitOne returns at once and the queue is
        /// checked again.
        /// </summary>
        private AutoResetEvent     m_signalCommand  = null;
        private Thread             m_threadCommand = null;
        private bool               m_threadRun = false;

        /// <summary>
        /// Post-incremented for each catalog change event, so the first event carries 0, the next
        /// 1, and so on; m_viewChangeEventId does the same for view change events.
        /// </summary>
        private int m_catalogChangeEventId = 0;
        private int m_viewChangeEventId    = 0;
        // The session that started the manager; its commands run in an ExecContext of it.
        private ISession          m_session = null;
        #endregion Private Member Variables

        /// <summary>
        /// Appends a command with no parameters and wakes the worker. Used for kStart, whose
        /// handler needs none.
        /// </summary>
        private void sendCommand(eCommandCode i_cmd)
        {
            m_commands.Add(new Command(i_cmd));
            m_signalCommand.Set();
        }
        /// <summary>
        /// Appends a command carrying its arguments and wakes the worker; the handlers read only
        /// element 0 of the list.
        /// </summary>
        private void sendCommand(eCommandCode i_cmd, ArrayList i_parameters)
        {        
            Command cmd = new Command(i_cmd);
            cmd.Parameters = i_parameters;
            m_commands.Add(cmd);
            m_signalCommand.Set();
        }
        /// <summary>
        /// Worker thread body. Each pass takes the lock, opens an ExecContext of the starting
        /// session, and runs every queued command in FIFO order, including commands added while
        /// earlier ones run. It then disposes the context and waits for the next signal with the
        /// lock released. A handler exception or an invalid command leaves this method, which ends
        /// the loop.
        /// </summary>
        private void procCommand()
        {
            while (m_threadRun) 
            {
              using (new Lock(this)) 
              {
               // Commands run in the session that called Start rather than in whatever context
               // this thread would otherwise have; the context is disposed before the wait, so
               // each batch gets a fresh one.
               using (ExecContext context = new ExecContext(m_session))
               {
                context.SessionContext = sessionContext;
                #region Command Queue Processing
                while (m_commands.Count > 0)
                {
                    // Taking the head before RemoveAt keeps the FIFO order; for example, a queue
                    // of [Start, CommitView] runs Start first.
                    Command cmd = (Command)m_commands[0];
                    m_commands.RemoveAt(0);

                    switch (cmd.Code)
                    {
                        case eCommandCode.kStart:
                            {
                                Services.Log.Write("StatManager Command: Start");
                                handleStart();
                                break;
                            }
                        case eCommandCode.kCommitView:
                            {
                                if ((cmd.Parameters != null) && (cmd.Parameters.Count > 0))
                                {
                                    StatView statView = (StatView)cmd.Parameters[0];
                                    Services.Log.Write("StatManager Command: CommitView <" + statView.caption + ">");
                                    handleCommitStatView(statView);
                                }
                                else
                                {
                                    throw new ServerException("StatManager Inavlid Parameters for Command: ",new object[]{"CommitView"});                                    
                                }
                                break;
                            }
                        case eCommandCode.kCommitViewChange:
                            {
                                Services.Log.Write("StatManager Command: CommitViewChange");
                                if ((cmd.Parameters != null) && (cmd.Parameters.Count > 0))
                                {
                                    ViewChangeList changeList = (ViewChangeList)cmd.Parameters[0];
                                    handleCommitViewChange(changeList);
                                }
                                else
                                {
                                    throw new ServerException("StatManager Inavlid Parameters for Command: ",new object[]{"CommitViewChange"});
                                }
                                break;
                            }
                        default:
                            {
                                throw new ServerException("StatManager Unknown Command: ",new object[]{cmd.Code.ToString()});
                            }
                    } // end switch (cmd.Code)
                } // end while (m_commands.Count > 0)
                #endregion (Command Queue Processing)
               }
                using (new Unlock(this)) 
                {
                    // The wait has no timeout, so the worker sleeps only here, and only while the
                    // lock is released; Stop's Set is what lets it see the cleared flag and exit.
                    m_signalCommand.WaitOne(-1,true);
                }
              }
            }
            Services.Log.Write("StatManager Stopped");
        }
        /// <summary>
        /// Waits for the worker to finish, then drops the queue and the thread reference. Join runs
        /// with the lock released, because the worker needs that lock to finish its current pass.
        /// </summary>
        private void clearCommandProc()
        {
            if (m_threadCommand != null)
            {
                using (new Unlock(this))
                {
                    m_threadCommand.Join();
                }
                m_threadCommand = null;
            }
            if (m_commands != null)
            {
                m_commands.Clear();
                m_commands = null;
            }
            // The final Set leaves the event signaled, so any WaitOne still pending on it returns
            // instead of blocking.
            if (m_signalCommand != null) 
            {
                m_signalCommand.Set();
                m_threadCommand = null;
            }
        }
        #endregion Command Queueing
        
        #region TEEP Skeleton Methods

        /// <summary>
        /// Must run before any queued work: it reads the test mode, records the current session for
        /// the worker, builds the queue, event and thread, and enqueues the start command.
        /// SetTestMode throws before any thread exists when no GenericTestModel ancestor is found.
        /// </summary>
        public void Start()
        {
            SetTestMode();
            Services.Log.Write("StatManager Start <"+m_testMode.ToString()+">");
            // The worker thread reuses this session for every command it runs and for stat
            // callbacks.
            m_session = ExecContext.CurrentContext.Session;

            //
            // Start the thread, and add "start" command to the queue
            //
            m_commands = new ArrayList();
            // The flag is set before the thread starts so that procCommand's loop condition is
            // already true on its first check; the start command is enqueued only after the thread
            // is running.
            m_signalCommand = new AutoResetEvent(false);
            m_threadCommand = new Thread(new ThreadStart(this.procCommand));
            m_threadCommand.Name = "StatManager Thread";
            m_threadRun = true;
            m_threadCommand.Start();
            //
            // Add a "start" command to the queue
            //
            sendCommand(eCommandCode.kStart);
        }
        /// <summary>
        /// Runs on the worker thread. The steps run in order: clear viewer data, repopulate the
        /// catalog, connect to the sources of the resolved paths, then register enabled views.
        /// Registration needs the proxy that connectToSources creates. Any exception is printed and
        /// rethrown, which ends the worker loop.
        /// </summary>
        private void handleStart()
        {
          try
          {
            Console.WriteLine("Clearing StatViewer Data");
            ClearStatsEvent.Invoke("");
            Console.WriteLine("StatViewer Data Cleared");
            Console.WriteLine("Populating Stat Catalog");
            PopulateStatCatalog();
            Console.WriteLine("Stat Catalog Populated");
            Console.WriteLine("Connecting to Stat Sources");
            connectToSources();
            Console.WriteLine("Stat Sources connected");
            Console.WriteLine("Registering StatViews");
            registerStatViews();
            Console.WriteLine("StatViews Registered");

            // Reaching this line means every step above succeeded, so ElapsedTime returning 0
            // instead of -1 marks a completed start.
            m_elapsedTime = 0;
            Console.WriteLine("Elapsed Time Reset To Zero");
          }
          catch (Exception e)
          {
            Console.WriteLine(e.Message+"\n"+e.StackTrace);
            throw e;
          }
        }
        /// <summary>
        /// While the worker runs, the view commit is queued under the lock and handled later on the
        /// worker thread. Otherwise only the update event is sent, and the registered request is
        /// not touched.
        /// </summary>
        public void CommitStatView(StatView i_statView)
        {
            if (m_threadRun) 
            {
                ArrayList parameters = new ArrayList();
                parameters.Add(i_statView);
                using (new Lock(this))
                {
                    sendCommand(eCommandCode.kCommitView, parameters);
                }
            }
            else
            {
                sendViewUpdateEvent(i_statView.caption);
            }
        }
        /// <summary>
        /// Passes the committed view to the registered request, if one exists, and then announces
        /// it as an update. The event is sent even when there is no request.
        /// </summary>
        private void handleCommitStatView(StatView i_statView)
        {
            try
            {    
          
                if (m_registeredStatRequest != null)
                {
                    m_registeredStatRequest.CommitStatView(i_statView);
                }
                sendViewUpdateEvent(i_statView.caption);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message+"\n"+e.StackTrace);
                throw e;
            }
        }
        /// <summary>
        /// Wraps a single caption in a one-item change list with the update action. Each call uses
        /// the next view change event id.
        /// </summary>
        private void sendViewUpdateEvent(string i_caption)
        {
           try
           {    
              ViewChangeList changeList = new ViewChangeList();
              ViewChange change = new ViewChange();
              change.caption = i_caption;
              change.action = (int)eViewChangeActionEnum.kUpdate;
              changeList.Add(change);
              ViewChangeEvent.Invoke(m_viewChangeEventId++,changeList);
           } // end try
           catch (Exception e) 
           {
              Console.WriteLine(e.Message+"\n"+e.StackTrace);
              throw e;
           }

        }

        /// <summary>
        /// Queues the change list when the worker runs; otherwise it only echoes the list as a view
        /// change event, without touching registered views.
        /// </summary>
        protected override void CommitViewChange_impl(ViewChangeList i_changeList)
        {
            #region Process View Change Request   
            if (m_threadRun) 
            {
                ArrayList parameters = new ArrayList();
                parameters.Add(i_changeList);
                sendCommand(eCommandCode.kCommitViewChange, parameters);
            }
            else
            {
                ViewChangeEvent.Invoke(m_viewChangeEventId++,i_changeList);
            }
            #endregion Process View Change Request
        }
        /// <summary>
        /// Applies a list of view changes on the worker thread. With an existing request, add,
        /// remove and enable actions are applied to it one by one, and the request is refreshed at
        /// most once at the end. Without a request, a single add or enable is enough to build one
        /// from all enabled views. Either way, the original list is then announced unchanged.
        /// </summary>
        private void handleCommitViewChange(ViewChangeList i_changeList)
        {
            #region Process View Change Request   
            
           {
              Console.WriteLine("CommitViewChange: "+i_changeList.Count+" changes");

              bool statRequestRefreshNeeded = false;

              // Example: the list [Remove "A", Add "B"] removes A (true, refresh needed), finds B
              // by caption and adds it (result 0, refresh needed), then calls RefreshStatRequest
              // once.
              if (m_registeredStatRequest != null)
              {

                 for (int changeIndex = 0; changeIndex < i_changeList.Count; changeIndex++)
                 {
                    ViewChange change = i_changeList[changeIndex];
                    Console.WriteLine("["+changeIndex+"]"+change.action+" : "+change.caption);
                    StatView view = null;
                    switch (change.action)
                    {
                       // An add whose caption matches no view in the viewer is ignored. A negative
                       // result from AddRegisteredView does not by itself trigger a refresh.
                       case (int)eViewChangeActionEnum.kAdd:
                       {
                         view = findStatViewByCaption(change.caption);
                         if (view != null)
                         {
                            int result = m_registeredStatRequest.AddRegisteredView(view);
                            if (result >= 0) 
                            {
                               statRequestRefreshNeeded = true;
                            }
                         }
                         break;
                       }
                       case (int)eViewChangeActionEnum.kRemove:
                       {
                          if (m_registeredStatRequest.RemoveRegisteredView(change.caption))
                          {
                             statRequestRefreshNeeded = true;
                          }
                          break;                          
                       }
                       // Enable differs from add in that it skips views already registered in the
                       // request, so enabling a registered view does not refresh.
                       case (int)eViewChangeActionEnum.kEnable:
                       {
                          view = findStatViewByCaption(change.caption);
                          if ((view != null) && (m_registeredStatRequest.FindRegisteredView(view) == null))
                          {
                             int result = m_registeredStatRequest.AddRegisteredView(view);
                             if (result >= 0) 
                             {
                                statRequestRefreshNeeded = true;
                             }
                          }
                          break;
                       }
                       // Other actions, such as update, change nothing in the request here but are
                       // still passed on in the final event.
                       default:
                        break;
                    }
                 }
                 if (statRequestRefreshNeeded) 
                 {
                   m_registeredStatRequest.RefreshStatRequest();
                 }
              }
              else
              {
                 // The loop stops at the first add or enable. Remove actions cannot matter here,
                 // because there is no request to remove views from.
                 for (int changeIndex = 0; !statRequestRefreshNeeded && changeIndex < i_changeList.Count; changeIndex++)
                 {
                    ViewChange change = i_changeList[changeIndex];
                    Console.WriteLine("["+changeIndex+"]"+change.action+" : "+change.caption);
                    switch (change.action)
                    {
                       case (int)eViewChangeActionEnum.kAdd:
                       {
                          statRequestRefreshNeeded = true;
                          break;                          
                       }
                       case (int)eViewChangeActionEnum.kEnable:
                       {
                          statRequestRefreshNeeded = true;
                          break;
                       }
                    }
                 }
                 // registerStatViews looks at every enabled view in the viewer, not only the
                 // changed captions, and starts the new request.
                 if (statRequestRefreshNeeded) 
                 {
                   registerStatViews();
                 }                 
              }
              ViewChangeEvent.Invoke(m_viewChangeEventId++,i_changeList);
           }

            #endregion Process View Change Request
        }

        /// <summary>
        /// Linear search by exact, case-sensitive caption equality; returns the first match, skips
        /// null entries, and returns null when nothing matches.
        /// </summary>
        private StatView findStatViewByCaption(string i_caption)
        {
           for (int i = 0; i < statViewer.statViewList.Count; i++)
           {
              StatView view = statViewer.statViewList[i];
              if ((view != null) && (view.caption == i_caption))
              {
                 return view;
              }
           }
           return null;
        }
        public void Stop()
        {
            try
            {
                Services.Log.Write("StatManager Stop");

                // The flag is cleared before the event is set, so the woken worker sees false and
                // leaves its loop. It then does not wait again. The lock is held here, as
                // clearCommandProc releases it while it waits for the worker, which may still be
                // running a command.
                using (new Lock(this))
                {
                    m_threadRun = false;
                    m_signalCommand.Set();
                    clearCommandProc();
                }

                // The request is stopped and disposed only after the worker has been joined above,
                // so no queued command can still use it.
                if (m_registeredStatRequest != null)
                {
                    m_registeredStatRequest.Stop();
                    m_registeredStatRequest.Dispose();
                    m_registeredStatRequest = null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message+"\n"+e.StackTrace);
                throw e;
            }
        }
        #endregion

        #region Catalog Management

        public void CommitCatalog()
        {
            CommitCatalog_impl();
        }
        /// <summary>
        /// Runs directly on the calling thread. When a database is in use, each enabled template is
        /// parsed into one reused scratch StatView to check its specs against the catalog. A new
        /// view is built only when the viewer has no view of that name, so existing views are never
        /// replaced.
        /// </summary>
        protected override void CommitCatalog_impl()
        {
            #region Verify Catalog Assumptions Against DataStore
            // Only enabled templates whose StatCatItems are all in the StatCatalog are added as views.
            if (valdelin.ds.DataStore.UseDB)
            {
               ViewTemplate viewTemplateDB = new ViewTemplate();
               IStatViewTemplatePackage.TemplateInfo[] viewInfoArray = viewTemplateDB.GetList(sessionContext.AppName);
               StatView statView = new StatView();
               foreach (IStatViewTemplatePackage.TemplateInfo templateInfo in viewInfoArray)
               {
                  if (templateInfo.enabled) 
                  {
                     string xml = viewTemplateDB.GetTemplateXml(sessionContext.AppName, templateInfo.name);
                     statView.SetInternalXML(xml, false);
                     if (statCatalogContainsList(statView.statSpecList))
                     {
                        // A template whose name already exists in the viewer is skipped, even when
                        // its XML differs from the existing view.
                        if (statViewer.Find(templateInfo.name) == null)
                        {
                           StatView viewFromDB = new StatView();
                           statViewer.statViewList.Add(viewFromDB);
                           viewFromDB.SetInternalXML(xml, false);
                           // The caption is assigned after parsing, so the template name is the
                           // final caption whatever the XML sets.
                           viewFromDB.caption = templateInfo.name;
                        }
                     }
                  }
               }
            }
            // Runs whether or not a database is used, and covers views that existed before this
            // call as well as the ones just added.
            disableUncatalogedViews();
            #endregion
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Keeps the test result for later LogStats calls and lets the viewer build its data store
        /// consumers with it. The viewer receives the ref, so it can replace the caller's
        /// reference.
        /// </summary>
        public void CreateDataStoreStatConsumers(ref TestResult i_dataStoreTestResult)
        {
			m_dataStoreTestResult = i_dataStoreTestResult;
			statViewer.CreateDataStoreStatConsumers(ref i_dataStoreTestResult);
		}
        #endregion

        #region Sending StatEngine Proxies paths to transmit stats

        /// <summary>
        /// Converts each incoming ResolvedStat into the IStatManagerPackage form, copying its path
        /// list into an array. An existing entry with the same tag is dropped first, so the new
        /// paths replace the old ones instead of adding to them.
        /// </summary>
        protected override void RegisterStatEnginePaths_impl(ResolvedStatList i_resolvedStatList)
        {
            foreach (ResolvedStat origResolvedStat in i_resolvedStatList)
            {
              int index = 0;
              string [] paths = new string[origResolvedStat.statPathList.Count];
              foreach(string path in origResolvedStat.statPathList)
              {
                  paths[index++] = path;
              }                  
              
              removeRegisteredStatEnginePaths(origResolvedStat.tag);
              m_resolvedStatList.Add(new IStatManagerPackage.ResolvedStat(origResolvedStat.tag,paths));
            }
        }

        /// <summary>
        /// Same replace-by-tag rule as RegisterStatEnginePaths_impl, but takes the package form
        /// directly and works under the lock. With duplicate tags in one array, the last one wins.
        /// </summary>
        public void RegisterStatEnginePaths(IStatManagerPackage.ResolvedStat[] a_statList)
        {
            using (new Lock(this))
            {
                foreach (IStatManagerPackage.ResolvedStat origResolvedStat in a_statList)
                {
                    removeRegisteredStatEnginePaths(origResolvedStat.tag);
                    m_resolvedStatList.Add(origResolvedStat);
                }
            }
        }
        #endregion

        #region Accessing registered stat engine proxies.

        /// <summary>
        /// Builds fresh skeleton-side objects for every stored entry, copying each path string, so
        /// changes to the returned list do not change m_resolvedStatList. An empty store yields an
        /// empty list, not null.
        /// </summary>
        protected override void GetRegisteredStatEnginePaths_impl(out ResolvedStatList o_resolvedStatList)
        {
            o_resolvedStatList = new ResolvedStatList();
            foreach (IStatManagerPackage.ResolvedStat origResolvedStat in m_resolvedStatList)
            {
                ResolvedStat newResolvedStat = new ResolvedStat();
                foreach (string path in origResolvedStat.statPaths)
                {
                    newResolvedStat.statPathList.Add(path);
                }
                newResolvedStat.tag = origResolvedStat.tag;
                o_resolvedStatList.Add(newResolvedStat);
            }
        }
        /// <summary>
        /// Removes only the first entry with this tag, which is enough while every add goes through
        /// the replace-by-tag rule. A tag that is not stored changes nothing.
        /// </summary>
        private void removeRegisteredStatEnginePaths(string i_tag)
        {
            for (int i = 0; i < m_resolvedStatList.Count; i++)
            {
                if (((IStatManagerPackage.ResolvedStat)m_resolvedStatList[i]).tag == i_tag)
                {
                    m_resolvedStatList.RemoveAt(i);
                    break;
                }
            }
        }

        #endregion Accessing registered stat engine proxies.

        #region Accessing Aggregated Stats

        /// <summary>
        /// Collects the aggregated stats of every view in the viewer, enabled or not, through each
        /// view's AddAggregatedStatList. The result is a typed array, and no views gives a
        /// zero-length array rather than null. Errors are printed with their source and rethrown.
        /// </summary>
        public IStatManagerPackage.AggregatedStat[] GetAggregatedStatList()
        {
            using (new Lock(this))
            {
                IStatManagerPackage.AggregatedStat[] origAggregatedStatArray = null;
                {
                    ArrayList origAggregatedStatArrayList = new ArrayList();
                    try 
                    {
                        for (int i = 0; i < statViewer.statViewList.Count; i++)
                        {
                            StatView view = statViewer.statViewList[i];
                            view.AddAggregatedStatList(ref origAggregatedStatArrayList);
                        }
                        origAggregatedStatArray = new IStatManagerPackage.AggregatedStat [origAggregatedStatArrayList.Count];
                        for (int i = 0; i < origAggregatedStatArrayList.Count; i++)
                        {
                            origAggregatedStatArray[i] = 
                            (IStatManagerPackage.AggregatedStat) origAggregatedStatArrayList[i];
                        }
                    }
                    catch (Exception e) 
                    {
                        Console.WriteLine(e.Message+"\n"+e.Source);
                        throw e;
                    }
                }
                return origAggregatedStatArray;
            }
        }

        /// <summary>
        /// Same as GetAggregatedStatList but for stat info entries. This version runs without
        /// taking the lock.
        /// </summary>
        public IStatManagerPackage.AggregatedStatInfo[] GetAggregatedStatInfoList()
        {
            IStatManagerPackage.AggregatedStatInfo[] origAggregatedStatInfoArray = null;
            {
                ArrayList origAggregatedStatInfoArrayList = new ArrayList();
                try 
                {
                    for (int i = 0; i < statViewer.statViewList.Count; i++)
                    {
                        StatView view = statViewer.statViewList[i];
                        view.AddAggregatedStatInfoList(ref origAggregatedStatInfoArrayList);
                    }
                    origAggregatedStatInfoArray = new IStatManagerPackage.AggregatedStatInfo [origAggregatedStatInfoArrayList.Count];
                    for (int i = 0; i < origAggregatedStatInfoArrayList.Count; i++)
                    {
                        origAggregatedStatInfoArray[i] = 
                            (IStatManagerPackage.AggregatedStatInfo) origAggregatedStatInfoArrayList[i];
                    }
                }
                catch (Exception e) 
                {
                    Console.WriteLine(e.Message+"\n"+e.Source);
                    throw e;
                }
            }
            return origAggregatedStatInfoArray;
        }
        protected override void GetAggregatedStatList_impl(out AggregatedStatList o_aggregatedStatList)
        {
            ArrayList origAggregatedStatArrayList = new ArrayList();

            o_aggregatedStatList = new AggregatedStatList();

            for (int i = 0; i < statViewer.statViewList.Count; i++)
            {
                StatView view = statViewer.statViewList[i];
                view.AddAggregatedStatList(ref origAggregatedStatArrayList);
            }

            // Block Repeated Data Structure Modification:
            foreach (IStatManagerPackage.AggregatedStat origAggregatedStat in origAggregatedStatArrayList) 
            {
                // Each package entry is copied field by field into a new client object, and
                // filters and their value lists are copied item by item, so the output shares no
                // lists with the views.
                AggregatedStat clientAggregatedStat = new AggregatedStat();
                clientAggregatedStat.tag = origAggregatedStat.tag;
                clientAggregatedStat.statSourceType = origAggregatedStat.statSourceType;
                clientAggregatedStat.statName = origAggregatedStat.statName;
                        
                foreach(IStatManagerPackage.StatFilter origStatFilter in origAggregatedStat.filters)
                {
                    StatFilter clientStatFilter = new StatFilter();
                    clientStatFilter.name = origStatFilter.name;
                    foreach (string item in origStatFilter.valueList) 
                    {
                        clientStatFilter.valueList.Add(item);
                    }                                    
                    clientAggregatedStat.filters.Add(clientStatFilter);
                }
                o_aggregatedStatList.Add(clientAggregatedStat);
            }
        }
        protected override void GetAggregatedStatInfoList_impl(out AggregatedStatInfoList o_aggregatedStatInfoList)
        {
            ArrayList origAggregatedStatInfoArrayList = new ArrayList();

            o_aggregatedStatInfoList = new AggregatedStatInfoList();

            for (int i = 0; i < statViewer.statViewList.Count; i++)
            {
                StatView view = statViewer.statViewList[i];
                view.AddAggregatedStatInfoList(ref origAggregatedStatInfoArrayList);
            }

            // Block Repeated Data Structure Modification:
            foreach (IStatManagerPackage.AggregatedStatInfo origAggregatedStatInfo
                       in origAggregatedStatInfoArrayList) 
            {
                AggregatedStatInfo clientAggregatedStatInfo = new AggregatedStatInfo();
                clientAggregatedStatInfo.tag = origAggregatedStatInfo.tag;
                clientAggregatedStatInfo.statSourceType = origAggregatedStatInfo.statSourceType;
                clientAggregatedStatInfo.statName = origAggregatedStatInfo.statName;
                clientAggregatedStatInfo.statType = origAggregatedStatInfo.statType;
                clientAggregatedStatInfo.index = origAggregatedStatInfo.index;
                clientAggregatedStatInfo.indexLast = origAggregatedStatInfo.indexLast;

                foreach(IStatManagerPackage.StatFilter origStatFilter in origAggregatedStatInfo.filters)
                {
                    StatFilter clientStatFilter = new StatFilter();
                    clientStatFilter.name = origStatFilter.name;
                    foreach (string item in origStatFilter.valueList) 
                    {
                        clientStatFilter.valueList.Add(item);
                    }
                    clientAggregatedStatInfo.filters.Add(clientStatFilter);
                }
                o_aggregatedStatInfoList.Add(clientAggregatedStatInfo);
            }
        }
        #endregion
        #region Accessing Elapsed Time
        /// <summary>
        /// Returns -1 before the start command finishes and 0 after. Within this class the field
        /// takes only those two values.
        /// </summary>
        public int ElapsedTime()
        {
            using (new Lock(this))
            {
                return m_elapsedTime;
            }
        }
        /// <summary>
        /// Same value widened to long for the skeleton interface.
        /// </summary>
        protected override void ElapsedTime_impl(out long o_elapsedTime)
        {
            o_elapsedTime = m_elapsedTime;
        }
        #endregion

        #region Methods needed to manage the connections with the stat publishers

        /// <summary>
        /// Rebuilds the catalog publisher by publisher: each publisher's old items are removed
        /// before it adds new ones, so running this again does not duplicate entries. Local
        /// publishers go first, then every non-null proxy. IxServer stat sources are then
        /// registered, and a catalog change event is sent.
        /// </summary>
        public void PopulateStatCatalog()
        {
            #region Populate the catalog with the local publishers.
            foreach (IStatPublisher statPublisher in m_localPublishers)
            {
                RemoveCatalogItemsByPublisher(statPublisher);
                statPublisher.PopulateStatCatalog(statCatalog);
            }
            #endregion
            #region Request the proxy publishers to populate the catalog.
            IDictionaryEnumerator proxyStatPublisherIter = m_proxyPublishers.GetEnumerator();
            while (proxyStatPublisherIter.MoveNext())
            {
                ProxyPublisher proxyPublisher = (ProxyPublisher)proxyStatPublisherIter.Value;
                if (proxyPublisher != null)
                {
                    this.RemoveCatalogItemsByPublisher(proxyPublisher);
                    proxyPublisher.PopulateStatCatalog(statCatalog);
                }
            }
            // Lets the IxServer publisher, when one has been created, add its resolved stats to
            // m_resolvedStatList, which connectToSources later reads.
            registerStatSources();
            #endregion

            CatalogChangeEvent.Invoke(m_catalogChangeEventId++);
        }
        /// <summary>
        /// Finds the publisher through the first catalog item with the spec's source type, and lets
        /// it fill in the stat's engine paths. Returns false when no item matches or the matching
        /// item has no local publisher, and then leaves io_resolvedStat unchanged.
        /// </summary>
        public bool ResolveStatPublisherPaths(ref IStatManagerPackage.ResolvedStat io_resolvedStat, StatSpec i_statSpec,
                                              StatFilterGroup i_statFilterGroup)
        {
            IStatPublisher statPublisher = findStatPublisherBySourceType(i_statSpec.statSourceType);
            if (statPublisher != null)
            {
                statPublisher.ResolveStatEnginePaths(ref io_resolvedStat, i_statSpec, i_statFilterGroup);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Replaces io_resolvedStat with the stored entry that has the same tag and returns true.
        /// When no tag matches, the argument is left as it was and false is returned.
        /// </summary>
        public bool ResolveRegisteredPaths(ref IStatManagerPackage.ResolvedStat io_resolvedStat)
        {
            bool ret = false;
            foreach (IStatManagerPackage.ResolvedStat resolvedStat in m_resolvedStatList)
            {
                if (resolvedStat.tag == io_resolvedStat.tag)
                {
                    io_resolvedStat = resolvedStat;
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Adds a Stat Publisher to the Stat Manager, which acts as the stat publisher.
        /// </summary>
        /// <param name="i_statPublisher"></param>
        public void AddStatPublisher(IStatPublisher i_statPublisher)
        {
            // No duplicate check: adding the same publisher twice lists it twice, and
            // PopulateStatCatalog then asks it to populate twice.
            using (new Lock(this))
            {
                m_localPublishers.Add(i_statPublisher);
            }
        }
        /// <summary>
        /// Removes a Stat Publisher from the Stat Manager.
        /// </summary>
        /// <param name="i_name"></param>
        public void RemoveStatPublisher(string i_name)
        {
            // Removes only the first local publisher with this name. The loop is left straight
            // after Remove, so it never continues over the changed list.
            using (new Lock(this))
            {
                foreach (IStatPublisher statPublisher in m_localPublishers)
                {
                    if (i_name.Equals(statPublisher.Name))
                    {
                        m_localPublishers.Remove(statPublisher);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Registration is idempotent by name: a repeat call keeps the existing ProxyPublisher and
        /// any state it holds.
        /// </summary>
        protected override void RegisterStatPublisher_impl(string i_name)
        {
            using (new Lock(this))
            {
                if (m_proxyPublishers == null)
                {
                    m_proxyPublishers = new Hashtable();
                }

                if (!m_proxyPublishers.ContainsKey(i_name))
                {
                    m_proxyPublishers[i_name] = new ProxyPublisher(i_name, this);
                }
            }
        }
        /// <summary>
        /// Unregistering an unknown name does nothing. The proxy's catalog items stay in the
        /// catalog until PopulateStatCatalog runs again.
        /// </summary>
        protected override void DeregisterStatPublisher_impl(string i_name)
        {
            using (new Lock(this))
            {
                if (m_proxyPublishers == null)
                {
                    m_proxyPublishers = new Hashtable();
                }

                if (m_proxyPublishers.ContainsKey(i_name))
                {
                    m_proxyPublishers.Remove(i_name);
                }
            }
        }
        /// <summary>
        /// Returns null for an unknown name; the callers below then skip their work instead of
        /// failing.
        /// </summary>
        public ProxyPublisher GetProxyPublisher(string i_name)
        {
            if (m_proxyPublishers == null)
            {
                m_proxyPublishers = new Hashtable();
            }

            if (m_proxyPublishers.ContainsKey(i_name))
            {
                ProxyPublisher ret = (ProxyPublisher)m_proxyPublishers[i_name];
                return ret;
            }
            return null;
        }
        /// <summary>
        /// A negative event id only announces a catalog change. Otherwise a successful update is
        /// passed to the named proxy, an unknown proxy is ignored, and a failed update throws while
        /// the lock is held.
        /// </summary>
        protected override void UpdateStatCatalog_impl(int i_eventId,
                                                   string i_publisher,
                                                   bool i_success)
        {
            Console.WriteLine("StatManager Client <" + i_publisher + "> UpdateStatCatalog()");
            using (new Lock(this))
            {
            if (i_eventId < 0)
            {
                CatalogChangeEvent.Invoke(m_catalogChangeEventId++);
            }
            else
            {
                if (i_success)
                {
                    ProxyPublisher proxyStatPublisher = GetProxyPublisher(i_publisher);
                    if (proxyStatPublisher != null)
                    {
                        proxyStatPublisher.UpdateStatCatalog(i_eventId, statCatalog);
                    }
                }
                else
                {
                    throw new ServerException("StatPublisher " + i_publisher + ": " + "Failed to update catalog",null);
                }
            }
            }
        }
        /// <summary>
        /// Passes the resolved stat to the named proxy under the lock; unknown publishers are
        /// ignored.
        /// </summary>
        protected override void ResolveAggregatedStat_impl(int i_eventId,
                                                 string i_publisher,
                                                 ResolvedStat i_resolvedStat)
        {
            using (new Lock(this))
            {
                ProxyPublisher proxyStatPublisher = GetProxyPublisher(i_publisher);
                if (proxyStatPublisher != null)
                {
                    proxyStatPublisher.ResolveAggregatedStat(i_eventId, i_resolvedStat);
                }
            }
        }
        /// <summary>
        /// getIxServerPublisher creates the IxServer publisher if needed but does not add it to the
        /// local list, so stream and flow info can arrive before the publisher is enabled.
        /// </summary>
        protected override void SetStreamFlowInfo_impl(string i_publisher, StreamInfoList i_streamTable,
                                                       FlowInfoList i_flowTable)
        {
            getIxServerPublisher().SetStreamFlowInfo(i_publisher, i_streamTable, i_flowTable);
        }

		#endregion

        #region Methods for Registering/Deregistering Label Publishers

        /// <summary>
        /// Only the current request is addressed: a mismatched id, or no request at all, makes this
        /// call and DeregisterLabelPublisher do nothing.
        /// </summary>
        public void RegisterLabelPublisher(int i_requestId,ILabelPublisher i_labelPublisher)
        {
		   if ((m_registeredStatRequest != null) && (m_registeredStatRequest.ID == i_requestId))
           {
              m_registeredStatRequest.RegisterLabelPublisher(i_labelPublisher);
           }
		}
        public void DeregisterLabelPublisher(int i_requestId,ILabelPublisher i_labelPublisher)
        {
		   if ((m_registeredStatRequest != null) && (m_registeredStatRequest.ID == i_requestId))
           {
              m_registeredStatRequest.DeregisterLabelPublisher(i_labelPublisher);
           }
		}

		#endregion

		#region Methods to support communication with StatEngineProxy

        /// <summary>
        /// Makes sure the proxy and its single callback registration exist, then connects to the
        /// source of every path in every resolved stat. The same source can be requested once per
        /// path that names it, and entries without paths are skipped.
        /// </summary>
        private void connectToSources()
        {
            //
            // Establish a server tp server connection with all 
            // the stat engine sources.
            // 
            #region Connecting to proxy stat evaluation sources sources
            if (m_statEngineProxy == null)
            {
                m_statEngineProxy = new StatEngineProxy("TestServer");
            }
            if (m_callbackDelegate == null)
            {
                m_callbackDelegate = new StatEngineProxy.CallbackDelegate(statCallback);
                m_statEngineProxy.RegisterCallbackDelegate(m_callbackDelegate);
            }
            // Only paths registered before the start command runs are connected here; later
            // registrations are not connected by this method.
            foreach (IStatManagerPackage.ResolvedStat resolvedStat in m_resolvedStatList)
            {
                if (resolvedStat.statPaths != null)
                {
                    foreach (string path in resolvedStat.statPaths)
                    {
                        connectToSource(path);
                    }
                }
            }
            #endregion 
        }
        /// <summary>
        /// Connects using only the text before the first '/', so a path such as "src1/card/port"
        /// connects to "src1". It does nothing until connectToSources has created the proxy. The
        /// lock is released for the duration of the connect.
        /// </summary>
        public void connectToSource(string i_Path)
        {
            if (m_statEngineProxy != null)
            {
                using (new Unlock(this))
                {
                    m_statEngineProxy.ConnectToSource(i_Path.Split('/')[0]);
                }
            }
        }
        /// <summary>
        /// Adds every enabled, non-matrix view to the stat request and starts it. The request is
        /// created lazily with the frequency of the first enabled view, including a matrix one, so
        /// later views do not change it. With no enabled views, no request is created and nothing
        /// is started.
        /// </summary>
        private void registerStatViews()
        {
            #region Register stat views with the statEngine proxy.
            for (int i = 0; i < statViewer.statViewList.Count; i++)
            {
                StatView view = statViewer.statViewList[i];
                if (view.enabled)
                {
                    Console.WriteLine("Registering View: " + view.caption);
                    if (m_registeredStatRequest == null)
                    {
                        m_registeredStatRequest = new RegisteredStatRequest(this, m_statEngineProxy, view.frequency);
                    }
                    if (!view.matrixConfiguration)
                    {
                        // Each registered view gets a back reference to this manager before it
                        // joins the request.
                        view.StatManager = this;
                        m_registeredStatRequest.AddRegisteredView(view);
                    }
                }
            }

            // Start is called on every run of this method, including when views were added to a
            // request that already existed.
            if (m_registeredStatRequest != null)
            {
                Console.WriteLine("Starting Request ...");
                m_registeredStatRequest.Start();
            }
            #endregion
        }
        /// <summary>
        /// Called by the stat engine proxy with a batch of responses. Each response is logged
        /// through the registered request, under the lock and inside an ExecContext of the starting
        /// session. Errors are written to the log at error level and rethrown to the caller.
        /// </summary>
        private void statCallback(ArrayList i_statResponseList)
        {
            using (new Lock(this))
            {
              using (ExecContext context = new ExecContext(m_session))
              {
                context.SessionContext = sessionContext;
                try
                {
                    foreach (StatEngineProxy.StatResponseProxy statResponse in i_statResponseList)
                    {
                        m_registeredStatRequest.LogStats(statResponse, m_dataStoreTestResult);
                    }
                }
                catch (Exception e)
                {
                    Services.Log.Write(e.ToString(), Log.eLevel.kError, true);
                    throw e;
                }
              }
            }
        }

		#endregion

		#region Methods to manage build-in publishers

        /// <summary>
        /// Enables or disables configured build-in StatPublisher.
        /// </summary>
        /// <param name="i_name"></param>
        /// <param name="i_enable"></param>
        protected override void ConfigBuildInPublisher_impl(string i_name, bool i_enable)
        {
            // Names are matched exactly and case-sensitively against the two built-in names; any
            // other name is only reported on the console, and nothing changes.
            if (i_name.Equals(m_ixServerPublisherName))
            {
                configIxServerPublisher(i_enable);
            }
            else if (i_name.Equals(m_unitTestPublisherName))
            {
                configUnitTestPublisher(i_enable);
            }
            else
            {
                if (i_enable)
                {
                    Console.WriteLine("Can't enable unknown build-in StatPublisher: " + i_name);
                }
                else
                {
                    Console.WriteLine("Can't disable unknown build-in StatPublisher: " + i_name);
                }
            }
        }
        /// <summary>
        /// Enabling adds the publisher only when no local or proxy publisher already has that name.
        /// Disabling removes it and drops the instance, so the next enable builds a new one from
        /// the current chassis configuration.
        /// </summary>
        private void configIxServerPublisher(bool i_enable)
        {
            if (i_enable)
            {
                if (findStatPublisherByName(m_ixServerPublisherName) == null)
                {
                    m_localPublishers.Add(getIxServerPublisher());
                    Console.WriteLine("IxServer StatPublisher enabled");
                }
            } 
            else
            {
                if (m_ixServerPublisher != null)
                {
                    m_localPublishers.Remove(m_ixServerPublisher);
                    m_ixServerPublisher = null;
                    Console.WriteLine("IxServer StatPublisher disabled");
                }
            }
        }
        /// <summary>
        /// Lazily builds the IxServer publisher from the generic test model's chassis configuration
        /// and reuses it afterwards. It throws when this object has no GenericTestModel ancestor.
        /// </summary>
        private IxServerPublisher getIxServerPublisher()
        {
            if (m_ixServerPublisher == null)
            {
                GenericTestModel gtm = GetGenericTestModel();
                if (gtm == null)
                {
                    throw new ServerException("Generic test model not found",null);
                }
                m_ixServerPublisher = new IxServerPublisher(m_ixServerPublisherName, gtm.chassisConfig, this);
            }
            return m_ixServerPublisher;
        }
        /// <summary>
        /// Same enable and disable rules as the IxServer publisher, but the publisher needs no test
        /// model.
        /// </summary>
        private void configUnitTestPublisher(bool i_enable)
        {
            if (i_enable)
            {
                if (findStatPublisherByName(m_unitTestPublisherName) == null)
                {
                    m_localPublishers.Add(getUnitTestPublisher());
                    Console.WriteLine("UnitTest StatPublisher enabled");
                }
            } 
            else
            {
                if (m_unitTestPublisher != null)
                {
                    m_localPublishers.Remove(m_unitTestPublisher);
                    m_unitTestPublisher = null;
                    Console.WriteLine("UnitTest StatPublisher disabled");
                }
            }

        }
        private StatPublisher getUnitTestPublisher()
        {
            if (m_unitTestPublisher == null)
            {
                m_unitTestPublisher = new StatPublisher(m_unitTestPublisherName);
            }
            return m_unitTestPublisher;
        }
        /// <summary>
        /// Searches local publishers first and then proxy publishers, so a local publisher wins
        /// when both have the same name; returns null when none matches.
        /// </summary>
        private IStatPublisher findStatPublisherByName(string i_name)
        {
            foreach (IStatPublisher publisher in m_localPublishers)
            {
                if (i_name.Equals(publisher.Name))
                {
                    return publisher;
                }
            }
            if ((m_proxyPublishers != null) && m_proxyPublishers.ContainsKey(i_name))
            {
                return (IStatPublisher)m_proxyPublishers[i_name];
            }
            return null;
        }
        private void registerStatSources()
        {
            if (m_ixServerPublisher != null)
            {
                m_ixServerPublisher.registerStatSources(ref m_resolvedStatList);
            }
        }
        #endregion
        /// <summary>
        /// Returns the local publisher of the first catalog item with this exact source type, which
        /// can be null for items added by proxies; returns null when no item matches.
        /// </summary>
        private IStatPublisher findStatPublisherBySourceType(string i_statSourceType)
        {
            int catsize = statCatalog.Count;
            for (int i = 0; i < catsize; ++i)
            {
                StatCatalogItem statCatItem = statCatalog[i];
                if (i_statSourceType.Equals(statCatItem.statSourceType))
                {
                    return statCatItem.LocalPublisher;
                }
            }
            return null;
        }
        /// <summary>
        /// Drops every catalog item that refers to this publisher, either by reference or by
        /// publisher name.
        /// </summary>
        private void RemoveCatalogItemsByPublisher(IStatPublisher i_Publisher)
        {
            for (int i = 0; i < statCatalog.Count; i++)
            {
                StatCatalogItem catalogItem = statCatalog[i];
                if ((catalogItem.LocalPublisher == i_Publisher) || (catalogItem.statPublisher.Equals(i_Publisher.Name)))
                {
                    // Stepping i back makes the loop check the item that moved into the removed
                    // slot. For example, with items [P, P, Q] both P entries are removed and Q
                    // stays.
                    statCatalog.RemoveAt(i--);
                }
            }
        }
        /// <summary>
        /// True only when every spec's source type is in the catalog. An empty spec list returns
        /// true, so a template without specs always passes.
        /// </summary>
        private bool statCatalogContainsList(StatViewSkeleton.MAIStatSpecList i_statSpecList)
        {
           bool ret = true;
           int count = i_statSpecList.Count;
            for (int i=0;i<count;i++) {
             StatSpec statSpec = i_statSpecList[i];
             if (!statCatalogContainsType(statSpec.statSourceType))
             {
                ret = false;
                break;
             }
           }
           return ret;
        }
        /// <summary>
        /// Linear scan with exact, case-sensitive comparison; an empty catalog always returns
        /// false.
        /// </summary>
        private bool statCatalogContainsType(string i_statSourceType)
        {
           bool ret = false;
           int count = statCatalog.Count;
            for (int j=0;j<count;j++) {
               StatCatalogItem statCatItem = statCatalog[j];
               if (statCatItem.statSourceType.Equals(i_statSourceType))
               {
                   ret = true;
                   break;
               }
           }
           return ret;
        }
        /// <summary>
        /// Disables each view that has at least one spec whose source type is not in the catalog.
        /// It never re-enables a view, so a view stays disabled after its source type returns until
        /// something else enables it.
        /// </summary>
        private void disableUncatalogedViews()
        {
           int vcount = statViewer.statViewList.Count;
            for (int i=0;i<vcount;i++) {
             StatView statView = statViewer.statViewList[i];
             int scount = statView.statSpecList.Count;
             for (int j=0;j<scount;j++) {
                StatSpec statSpec = statView.statSpecList[j];
                if (!statCatalogContainsType(statSpec.statSourceType))
                {
                   statView.enabled = false;
                }
             }
           }
        }  

        #region Support for the Testmode remoting
        /// <summary>
        /// Walks up from this object to the nearest GenericTestModel ancestor; the callers treat
        /// null as an error.
        /// </summary>
        private GenericTestModel GetGenericTestModel()
        {
            return (GenericTestModel)GetAncestor(typeof(GenericTestModel));
        }
        /// <summary>
        /// Throws when no generic test model is found, which makes Start fail before the worker
        /// thread is created. Database logging is switched on only when the mode's integer value is
        /// 1.
        /// </summary>
        private void SetTestMode()
        {
            GenericTestModel gtm = GetGenericTestModel();
            if (gtm == null)
            {
                throw new ServerException("Generic test model not found",null);
            }
            m_testMode = (int)gtm.mode;
            m_dbLogging.v = (1 == m_testMode);
            
            if (m_dbLogging.v) Console.WriteLine ("DB Logging Enabled");

        }

        #endregion

    }
}
