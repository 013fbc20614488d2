using System;
using System.Collections;
using System.Threading;
using System.Runtime.InteropServices;

namespace valdelin.sep
{
    public partial class StatEngineProxy
    {
        public const int kStatTypeNull = 0;
        public const int kStatTypeDirect = 1;
        public const int kStatTypeCounter = 2;
        public const int kStatTypePair = 3;
        public const int kStatTypeString = 4;

        /// <summary>
        /// The response bundle that is sent over here
        /// Contains statistic information for a particaular Request
        /// </summary>
        public class StatResponseProxy
        {
            //store primitve data. the response consists of. this is done to give easier access
            public Int32 m_requestId;
            public ArrayList m_stats;			//this is used to store the Stat objects
            public ArrayList m_newRefs;			//this is used to store the StatReferences

            public StatResponseProxy()
            {

                // -1 marks a response that has not been tied to a request yet.
                m_requestId = -1;
                m_stats = new ArrayList();
                // Starts as null rather than empty; IsNewRefsPublished treats both as no new
                // references.
                m_newRefs = null;
            }

            //indicates whether new refs are available
            [return: MarshalAsAttribute(UnmanagedType.U1)]
            public Boolean IsNewRefsPublished()
            {
                //if refs are available... return true
                int iknt;
                if (m_newRefs != null && m_newRefs.Count > 0)
                    iknt = 1;
                else
                    iknt = 0;
                return (iknt != 0);
            }

            //This class is just to store the Stats structure.
            public class Stat
            {
                public UInt64 m_timestamp;
                public Int32 m_statType;
                public Int64 m_intValue;
                public String m_stringValue;
                public Int32 m_iForeignId;

                public Stat()
                {
                    m_timestamp = 0;
                    m_statType = kStatTypeNull;
                    m_intValue = 0;
                    m_stringValue = String.Empty;
                    // -1 means the stat has no foreign id.
                    m_iForeignId = -1;
                }

            }

            public class NewRef
            {
                /// <summary>
                /// -1 from the default constructor means no result index was given.
                /// </summary>
                public Int32 m_iResultindex;
                public Int32 m_iForeignId;
                public String m_sDistPath;
                public String m_sFullPath;

                //Constructor
                public NewRef(StatReference StatRef, int iResultIndex)
                {
                    m_iResultindex = iResultIndex;
                    m_iForeignId = -1;
                    m_sDistPath = String.Empty;
                    m_sFullPath = String.Empty;
                    SetStatRef(StatRef);
                }

                //default constructor
                public NewRef()
                {
                    m_iResultindex = -1;
                    m_iForeignId = -1;
                    m_sDistPath = String.Empty;
                    m_sFullPath = String.Empty;
                }



                public void SetStatRef(StatReference StatRef)
                {
                    // Uses the same foreign id bit as StatReferenceProxy.IsForeignId; without it
                    // the id is left at -1.
                    if (0 != (StatRef.m_type & 2))
                        m_iForeignId = (int)StatRef.m_ForeignId;
                    else
                        m_iForeignId = -1;

                    // The token lists are printed into strings so the response no longer needs the
                    // engine's reference.
                    m_sDistPath = String.Join(StatReference.LBL_SEPERATOR.ToString(), StatRef.m_distTokens);

                    m_sFullPath = String.Join(StatReference.LBL_SEPERATOR.ToString(), StatRef.m_statReportTokens);
                }

                //Method to Split the full path string into its nodes
                public ArrayList GetNodes()
                {
                    ArrayList nodes = new ArrayList();

                    // An empty path gives an empty list.
                    if (String.Empty != m_sFullPath)
                    {
                        char[] delimiters = new char[] { StatReference.LBL_SEPERATOR };
                        String[] nodeArray = m_sFullPath.Split(delimiters);
                        foreach (String nd in nodeArray)
                        {
                            // Nodes are trimmed and blank ones dropped, so "a| |b" with '|' as
                            // separator gives "a" and "b".
                            String sTrimAndReduce = nd.Trim();
                            if (!sTrimAndReduce.Equals(""))
                                nodes.Add(sTrimAndReduce);
                        }
                    }
                    return nodes;
                }
            }
        } //close the StatResponseProxy


        public enum PortInfo
        {
            /// <summary>
            /// Default ports for the source and client sides.
            /// </summary>
            kDefaultSourcePortProxy = 9101,
            kDefaultClientPortProxy = 9102,
        };

        /* constants used internally */
        protected const int ms_loopDelay = 50;
        protected const int ms_waitSourceDelay = 10;
        protected const int ms_waitSourceMax = 200;

        /// <summary>
        /// Volatile so the worker thread sees the stop request without caching the flag.
        /// </summary>
        protected volatile bool m_stopFlag;						//stop flag for statengine-thread
        protected ArrayList m_connectedSourceNames;
        protected Object m_mutex;	//mutex object
        protected ArrayList m_statResponses;
        protected StatEngineExt m_statEngine;	//stat engine object

        protected Thread statProcessThread;
        public virtual void stopThread()
        {
            // Blocks until the worker thread ends; the thread has to see m_stopFlag set first, or
            // this never returns.
            statProcessThread.Join();
        }

        //Define the client callback. Used by client to set the Callback mechanism
        public delegate void CallbackDelegate(ArrayList list);
        protected CallbackDelegate m_statDelegate;

        //***********************************************************
        //Delegate registration. using single cast or multicast
        //***********************************************************
        public void RegisterCallbackDelegate(CallbackDelegate deleg)
        {
            // Replaces any earlier delegate; combine delegates first to get more than one
            // callback.
            m_statDelegate = deleg;
        }

        public void UnittestCallbackDelegate()
        {
            //create the stats for each request. can add any number of requests
            StatResponseProxy response4 = new StatResponseProxy();
            response4.m_requestId = 1050;

            StatResponseProxy response3 = new StatResponseProxy();
            response3.m_requestId = 1045;

            StatResponseProxy response2 = new StatResponseProxy();
            response2.m_requestId = 1040;

            StatResponseProxy response1 = new StatResponseProxy();
            response1.m_requestId = 1035;

            StatResponseProxy response = new StatResponseProxy();
            response.m_requestId = 1030;



            ArrayList list = new ArrayList();
            list.Add(response4);
            list.Add(response3);
            list.Add(response2);
            list.Add(response1);
            list.Add(response);

            //invoke the callback thru delegate. Any number of callbacks can be fed/invoked
            m_statDelegate(list);
        }
    }
}
