using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;

using valdelin.ct;
using valdelin.ds;
using valdelin.sep;

namespace valdelin.tscs
{
	public class RegisteredStatRequest : IDisposable
	{
		/// <summary>
		/// Member Declarations
		/// </summary>

		// The tag and stat id are assembled to form an flat identifier: RequestID|StatID
		private const char m_tagDelim = '|';

		// The table of all application proxy names State Engine recognizes as agents
		private static string[] m_appNames = new string[] 
		{
			"IxRouter", 
			"ProtocolServer", 
			"ZalraRix", 
			"IxVPN", 
			"IxServer"
		};

		private const char m_nodeDelim = '/';
		private const char m_statDelim = ':';
		private const char m_indexOpen = '[';
		private const char m_indexClose = ']';
		private const char m_prefixOpen = '<';
		private const char m_prefixClose = '>';

		// The valid request changing windows
		private const int m_requestChangeWait = 200;

		/// <summary>
		/// Member Definitions
		/// </summary>

		private StatManager m_statManager;
		private StatRequestProxy m_request;
		private ArrayList m_registeredViewList;
		private ArrayList m_registeredStatList;
		private int m_registeredStatsCount;

		private ArrayList m_labelPublishers;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_statEngineProxy"></param>

		public RegisteredStatRequest(StatManager i_statManager, StatEngineProxy i_statEngineProxy, double i_frequency)
		{
			m_statManager = i_statManager;

			// Engine calls are made inside an Unlock scope on the stat manager, and the same
			// pattern is used for every engine call below.
			using (Unlock statManagerUnlocked = new Unlock(m_statManager))
			{
				m_request = i_statEngineProxy.CreateStatRequest();

				// The engine period is in whole milliseconds. For example, 0.5 s becomes 500 ms;
				// the cast drops fractions, so 0.0015 s becomes 1 ms.
				if (!m_request.SetPeriod((uint)(i_frequency * 1000.0)))
				{
					throw new ServerException("Valdelin.TestServer.StatManager.StatRegistrationError");
				}
			}

			m_registeredViewList = new ArrayList();
			m_registeredStatList = new ArrayList();
			m_registeredStatsCount = 0;

			m_labelPublishers = new ArrayList();
		}

		/// <summary>
		/// Public methods
		/// </summary>

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool i_disposing)
		{
			if (i_disposing)
			{
				m_statManager = null;
				m_request = null;
				m_registeredViewList.Clear();
				m_registeredViewList = null;
				m_registeredStatList.Clear();
				m_registeredStatList = null;
			}
		}

		// Return the id of the stat engine request 
		//
		public int ID
		{
			get
			{
				if (m_request != null)
				{
					// Returns -1 after Dispose has cleared the request. Tags and label publishers
					// use this value as the request id.
					return (int)m_request.GetId();
				}

				return -1;
			}
		}

		public int RegisteredStatsCount
		{
			get { return m_registeredStatsCount; }
		}

		public ArrayList RegisteredStats
		{
			get { return m_registeredStatList; }
		}

		public ArrayList RegisteredViewList
		{
			get { return m_registeredViewList; }
		}

		public double Frequency
		{
			get 
			{
				uint ms = m_request.GetPeriod();

				double sec = ms / 1000.0;

                return sec;
			}

			// in seconds
			set 
			{
				// Seconds are truncated to whole milliseconds. For example, 2.25 becomes 2250.
				uint freq_ms = (uint)(value * 1000.0);

				using (Unlock statManagerUnlocked = new Unlock(m_statManager))
				{
					if (!m_request.SetPeriod( freq_ms))
					{
						throw new ServerException("Valdelin.TestServer.StatManager.StatRegistrationError");
					}
				}
			}
		}

		// Start observing stats 
		//
		public void Start()
		{
			// A request with no registered stats is never registered with the engine. Stop()
			// relies on m_registeredStatsCount being zero in that case and skips the engine calls.
			if (m_registeredStatList.Count > 0) 
			{
				if (PopulateStatRequest() > 0)
				{
					using (Unlock statManagerUnlocked = new Unlock(m_statManager))
					{
						// Register stat request
						if (!m_request.Register())
						{
							throw new ServerException(
								"Valdelin.TestServer.StatManager.StatRegistrationError",
								"StatEngine",
								"StatRequest.Register()");
						}

						// Start stat request
						if (!m_request.Start())
						{
							throw new ServerException(
								"Valdelin.TestServer.StatManager.StatRegistrationError",
								"StatEngine",
								"StatRequest.Start()");
						}
					}
				}
			}
            else
            {
                System.Console.WriteLine("Empty Request");
            }
		}

		/// <summary>
		/// Stop observing stats
		/// </summary>
		public void Stop()
		{
			// Stop and Deregister run only if PopulateStatRequest counted stats, which it does
			// even when Start did not register them. The lists and label publishers are cleared in
			// every case.
			if (m_registeredStatsCount > 0)
			{
				using (Unlock statManagerUnlocked = new Unlock(m_statManager))
				{
					// Stop stat request
					if (!m_request.Stop())
					{
						throw new ServerException(
							"Valdelin.TestServer.StatManager.StatRegistrationError",
							"StatEngine",
							"StatRequest.Stop()");
					}

					// Deregister stat request
					if (!m_request.Deregister())
					{
						throw new ServerException(
							"Valdelin.TestServer.StatManager.StatRegistrationError",
							"StatEngine",
							"StatRequest.Deregister()");
					}
				}

				m_registeredStatsCount = 0;
			}

			m_registeredStatList.Clear();
			m_registeredViewList.Clear();

			// Each label publisher is released under this request's ID before the list is emptied,
			// so none keeps a label request for a stopped request.
			deregisterLabelRequest();
		}

		public void CommitStatView(StatView i_statView)
		{
			RegisteredView registeredView = FindRegisteredView(i_statView);
			
			if (registeredView == null)
			{
				throw new ServerException(
					"Valdelin.TestServer.StatManager.StatRegistrationError",
					"RegisteredView",
					i_statView.caption);
			}

			registeredView.Commit(this);
		}

		/// <summary>
		/// Find registered view
		/// </summary>
		/// <param name="i_statView"></param>
		/// <returns></returns>
		public RegisteredView FindRegisteredView(StatView i_statView)
		{
			foreach (RegisteredView registeredView in m_registeredViewList)
			{
				if (registeredView.StatView == i_statView)
				{
					return registeredView;
				}
			}

			return null;
		}

		/// <summary>
		/// Utility methods
		/// </summary>
		/// <param name="i_path"></param>
		/// <returns></returns>

		private static string FilterAppNames(string i_path)
		{
			string path = i_path;

			// For example, "A/ZalraRix:x/B" becomes "A/B". Application nodes are dropped because
			// keepAppName is never set, and the first node is always kept as it is.
			string[] pathNodes = i_path.Split(m_nodeDelim);

			if (pathNodes.Length > 1)
			{
				path = pathNodes[0];

				for (int i=1; i<pathNodes.Length; ++i)
				{
					bool appName = false;
					bool keepAppName = false;
					
					string node = pathNodes[i];
					
					// Strip off the application name prefixed to the portion name when it is present
					foreach (string applicationName in m_appNames)
					{
						// Matching is by prefix, so any node that begins with an application name
						// counts as an application node.
						if (node.StartsWith(applicationName))
						{
							appName = true;

							string[] applicationNode = node.Split(m_statDelim);

							if (applicationNode.Length > 1)
							{
								node = applicationNode[1];
							}
							break;
						}
					}

					// All application nodes are stripped unless indicated otherwise
					if (appName)
					{
						if (keepAppName)
						{
							path += m_statDelim + node;
						}
					}
					else
					{
						path += m_nodeDelim + node;
					}
				}
			}

			return path;
		}

		public static string IdToTag(int i_reqId, int i_statId)
		{
			return
				i_reqId.ToString() +
				m_tagDelim.ToString() +
				i_statId.ToString();
		}

		/// <summary>
		/// The tag is split on '|' into a request id and a stat id. Convert.ToInt32 throws on a
		/// non-numeric field, and a tag with no '|' returns -1 after setting the request id.
		/// </summary>
		public static int TagToId(ref int io_reqId, string i_tag)
		{
			string[] fields = i_tag.Split(m_tagDelim);

			if (fields.Length > 0)
			{
				io_reqId = Convert.ToInt32(fields[0]);

				if (fields.Length > 1)
				{
					return Convert.ToInt32(fields[1]);
				}
			}
			else
			{
				io_reqId = -1;
			}

			return -1;
		}

		/// <summary>
		/// Allow a full path to be specified, so the actual path remains unchanged
		/// </summary>
		public static int GetIndexFromStatEnginePath(String i_path, ref String o_path)
		{
			// Look for a full path with an axis prefix
			if (i_path.StartsWith(m_prefixOpen.ToString()))
			{
				string[] absPath = i_path.Split(m_prefixOpen, m_prefixClose);

				if (absPath.Length > 2)
				{
					o_path = absPath[2];

					return Convert.ToInt32(absPath[1]);
				}
			}

			// Look for a relative path
			string[] fullPath = i_path.Split(m_statDelim);

			if (fullPath.Length > 1)
			{
				string[] arrayNode = fullPath[1].Split(m_indexOpen, m_indexClose);

				if (arrayNode.Length > 1)
				{
					o_path = i_path;

					return Convert.ToInt32(arrayNode[1]);
				}
			}

			return -1;
		}

		// Assemble the stat references for all registered stats in anticipation of 
		// a Start() command
		//
		private int PopulateStatRequest()
		{
			// Returns the number of top-level references added. Start() registers the request only
			// when this is non-zero.
			ArrayList statRefList = new ArrayList();
			
			// Populate the stat request with a every unpopulated stat in the list
			// ( They should all be new, but this request may have been previously
			// stopped and re-started )
			//
			for (m_registeredStatsCount=0;
				 m_registeredStatsCount<m_registeredStatList.Count; )
			{
				// Add this stat to the request, return the number of references
				PopulateStatReferences(ref statRefList, m_registeredStatsCount++);
			}

			// If the total number of unique, actual stats is non-zero, 
			// add them to the Stat Engine request
			//
			if (statRefList.Count > 0)
			{
				using (Unlock statManagerUnlocked = new Unlock(m_statManager))
				{
					if (!m_request.AddReferences(statRefList))
					{
						throw new ServerException(
							"Valdelin.TestServer.StatManager.StatRegistrationError",
							"StatEngine",
							"StatRequest.AddReferences()");
					}
				}
			}

			// Return the resolved number of actual stats
			//
			return statRefList.Count;
		}

		/// <summary>
		/// Returns true only when the last change step taken succeeded. If only new stats were
		/// added and nothing was toggled, it returns the AddReferences result. If nothing changed
		/// at all, it returns false.
		/// </summary>
		public bool RefreshStatRequest()
		{
			bool statsConfigured = false;

			// Stat requests can't be changed while they are being published, so separate out changes
			ArrayList enableIndices = new ArrayList();
			ArrayList disableIndices = new ArrayList();

			// Toggle the registered stats based on their reference count
			for (int i=0; i<m_registeredStatsCount; ++i)
			{
				RegisteredStat registeredStat = (RegisteredStat)m_registeredStatList[i];

				if (registeredStat.RefCount > 0)
				{
					if (!registeredStat.Enabled)
					{
						enableIndices.Add((uint)i);
						// The local flag is flipped before the engine accepts the change. If the
						// retries below fail and an exception is thrown, the flags no longer match
						// the engine.
						registeredStat.Enabled = true;
					}
				}
				else
				{
					if (registeredStat.Enabled)
					{
						disableIndices.Add((uint)i);
						registeredStat.Enabled = false;
					}
				}
			}

			// Match any new stats with their data
			ArrayList statRefList = new ArrayList();

			// Populate the stat request with a every unpopulated stat in the list ( They should all be new )
			while (m_registeredStatsCount < m_registeredStatList.Count)
			{
				// Add this stat to the request, return the number of references
				PopulateStatReferences(ref statRefList, m_registeredStatsCount++);
			}
			
			if (statRefList.Count > 0)
			{
				// Add new stats to request
				statsConfigured = false;
                
                // wait while the stat request is hurried along
                for (int w = 0; w < m_requestChangeWait; ++w)
                {
                    // The stat manager is unlocked only around the engine call, so the sleep runs
                    // without holding it.
                    using (Unlock statManagerUnlocked = new Unlock(m_statManager))
	                {
                        statsConfigured = m_request.IsChangable() && m_request.AddReferences(statRefList);
	                }

                    if (statsConfigured)
                    {
                        break;
                    }

                    // Release control so state engine can update cached request information
                    Thread.Sleep(10);
                }

				if (!statsConfigured)
				{
					throw new ServerException(
						"Valdelin.TestServer.StatManager.StatRegistrationError",
						"StatEngine",
						"StatRequest.AddReferences");
				}
			}

			if (enableIndices.Count > 0)
			{
				statsConfigured = false;

                // wait while the stat request is hurried along
                for (int w = 0; w < m_requestChangeWait; ++w)
                {
				    using (Unlock statManagerUnlocked = new Unlock(m_statManager))
				    {
                        statsConfigured = m_request.IsChangable() && m_request.EnableResults(enableIndices);
				    }

                    if (statsConfigured)
                    {
                        break;
                    }

                    // Release control so state engine can update cached request information
                    Thread.Sleep(10);
                }

				if (!statsConfigured)
				{
					throw new ServerException(
						"Valdelin.TestServer.StatManager.StatRegistrationError",
						"StatEngine",
						"StatRequest.EnableResults");
				}
			}

			if (disableIndices.Count > 0)
			{
				statsConfigured = false;

                // wait while the stat request is hurried along
                for (int w = 0; w < m_requestChangeWait; ++w)
                {
				    using (Unlock statManagerUnlocked = new Unlock(m_statManager))
				    {
                        statsConfigured = m_request.IsChangable() && m_request.DisableResults(disableIndices);
				    }

                    if (statsConfigured)
                    {
                        break;
                    }

                    // Release control so state engine can update cached request information
                    Thread.Sleep(10);
                }

				if (!statsConfigured)
				{
					throw new ServerException(
						"Valdelin.TestServer.StatManager.StatRegistrationError",
						"StatEngine",
						"StatRequest.DisableResults");
				}
			}

			// Return whether we did anything to the current stat engine request
			return statsConfigured;
		}

		// Assemble a fully qualified path tag to resolve the stat in the stat manager
		// queue recursively, including any mathematical statistic operations
		
		private void PopulateStatReferences(
			ref ArrayList io_statRefList, int i_statIndex)
		{
			RegisteredStat registeredStat = 
				(RegisteredStat)m_registeredStatList[i_statIndex];

			// Default partition and aggregation functions
			StatReferenceProxy.eFunctionIdProxy partitionFunction = 
				StatReferenceProxy.eFunctionIdProxy.kInvalidFunction;

			StatReferenceProxy.eFunctionIdProxy aggregationFunction = 
				StatReferenceProxy.eFunctionIdProxy.kInvalidFunction;

			// A single value (e.g. a rate) is published when not sequential
			bool wantsFullHistory = true;

			// An enumeration master stat value takes precedence over any other agg. type
			bool wantsEnumerated = registeredStat.StatSpec.enumerated;

			// Fill-in emtpy holding times
			bool wantsInterpolated = registeredStat.StatSpec.interpolated;

			// Interpolation defaults the per-path function to kSequential. The rate and
			// weighted-average cases below override this.
			if (wantsInterpolated)
			{
				partitionFunction = StatReferenceProxy.eFunctionIdProxy.kSequential;
			}

			// Map the stat aggregation type to a stat engine stat reference
			//
			IStatSpecPackage.eAggregationType statSpecAggType = (IStatSpecPackage.eAggregationType)
				Enum.Parse(	typeof(IStatSpecPackage.eAggregationType),
							registeredStat.StatSpec.aggregationType.ToString(),
							true);

			switch (statSpecAggType)
			{
				// no further processing, build composition tree
				case IStatSpecPackage.eAggregationType.kSum:
				{
					if (!wantsEnumerated)
					{
						aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kAggregateSum;	
						wantsFullHistory = false;
					}

					break;
				}

				// aggregate with the correct math function
				case IStatSpecPackage.eAggregationType.kMax: 
				{
					aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kMax;
					
					break;
				}
				
				case IStatSpecPackage.eAggregationType.kMin: 
				{
					aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kMin;
					break;
				}

				case IStatSpecPackage.eAggregationType.kAverage: 
				{
					aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kActualAverage;
					break;
				}

				// single rate from smeared or full history, no further processing, build composition tree
				//
				case IStatSpecPackage.eAggregationType.kRate:
				{
					if (wantsInterpolated)
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDerivative;
					}
					else // !wantsInterpolated
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDifferentiate;
					}
					
					break;
				}
				
				// actual rate partition function, apply maximum aggregation function
				//
				case IStatSpecPackage.eAggregationType.kMaxRate:
				{
					if (wantsInterpolated)
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDerivative;
					}
					else // !wantsInterpolated
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDifferentiate;
					}

					aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kMax;
						
					break;
				}
				
				// actual rate partition function, apply minimum aggregation function
				//
				case IStatSpecPackage.eAggregationType.kMinRate:
				{
					if (wantsInterpolated)
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDerivative;
					}
					else // !wantsInterpolated
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDifferentiate;
					}

					aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kMin;
						
					break;
				}
				
				// actual rate partition function, apply average aggregation function
				//
				case IStatSpecPackage.eAggregationType.kAverageRate:
				{
					if (wantsInterpolated)
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDerivative;
					}
					else // !wantsInterpolated
					{
						partitionFunction = StatReferenceProxy.eFunctionIdProxy.kDifferentiate;
					}
					
					aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kAggregateAverage;	
					break;
				}

				// weighted average partition function, apply sum aggregation function
				//
				case IStatSpecPackage.eAggregationType.kWeightedAverage:
				{			
					partitionFunction = StatReferenceProxy.eFunctionIdProxy.kWeightedAverage;
					
					if (!wantsEnumerated)
					{
						aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kSafeWeightedAverage;
						wantsFullHistory = false;
					}

					break;
				}

                //
                // The following should match directly with IStatProcess.cs
                // Order of stats returned is determined by resolvedStat.statPaths 
                //
                case IStatSpecPackage.eAggregationType.kRunStateAgg:
                {
                    partitionFunction = StatReferenceProxy.eFunctionIdProxy.kInvalidFunction;
                    aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kTimeAccumulateStat;
                    wantsFullHistory = false;
                    wantsInterpolated = false;
                    break;
                }
                case IStatSpecPackage.eAggregationType.kRunStateAggIgnoreRamp:
                {
                    partitionFunction = StatReferenceProxy.eFunctionIdProxy.kInvalidFunction;
                    aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kTimeAccumulateNoRampStat;
                    wantsFullHistory = true;
                    wantsInterpolated = false;
                    break; 
                }

				// no functions
				//
				default:
				{
					partitionFunction = StatReferenceProxy.eFunctionIdProxy.kInvalidFunction;
					aggregationFunction = StatReferenceProxy.eFunctionIdProxy.kInvalidFunction;
					wantsFullHistory = false;
					wantsInterpolated = false;
					break;
				}
			}

            // Assemble the StatManager path and ask it to resolve it into a StatEngine path
			IStatManagerPackage.ResolvedStat resolvedStat = new IStatManagerPackage.ResolvedStat(IdToTag(ID, i_statIndex), null);

			// First try to resolve using publishers
			if (!m_statManager.ResolveStatPublisherPaths(
					 ref resolvedStat, 
					 registeredStat.StatSpec, 
					 registeredStat.StatFilterGroup))
			{
				// Next try to resolve against any registered stats
				//
				foreach (string tag in registeredStat.Tags)
				{
					resolvedStat.tag = tag;

					if (m_statManager.ResolveRegisteredPaths(ref resolvedStat))
					{
						break;
					}
				}
			}

            // We should not get here unless we failed to resolve any stats
			if (resolvedStat.statPaths == null)
			{
				throw new ServerException(
					"Valdelin.TestServer.StatManager.UnresolvedStat",
					registeredStat.StatSpec.statSourceType + ":" + registeredStat.StatSpec.statName);
			}

			// Display resolved stats for debugging
			DumpResolvedStat(resolvedStat);

			// Build the stat engine's expression tree
			{
				// Builds one or more expression trees per registered stat, each tagged with the
				// stat index as its foreign id, so engine results can be mapped back to
				// m_registeredStatList. Enumerated stats produce one tagged tree per resolved
				// path; otherwise all paths are folded under a single tagged root.
				StatReferenceProxy multipleParametersRoot = null;

				// Do not overwrite the stat engine map of stats to accumulate!!!
				if (aggregationFunction == 
						StatReferenceProxy.eFunctionIdProxy.kTimeAccumulateStat ||
					aggregationFunction == 
						StatReferenceProxy.eFunctionIdProxy.kTimeAccumulateNoRampStat)
				{
					// Multiple pass functions need an individual statistic root to enumerate
					if (!wantsEnumerated)
					{
						multipleParametersRoot = new StatReferenceProxy();
						multipleParametersRoot.SetAsFunction(
							StatReferenceProxy.FunctionIdToName(aggregationFunction), 
							(ushort) aggregationFunction);
					}

					// Process stats expected by each function
					foreach (string path in resolvedStat.statPaths)
					{
						StatReferenceProxy statRef = GetStatReference(path);

						if (wantsEnumerated)
						{
							// Stand alone stat reference, no function (required to support GetForeignId())
							statRef.SetForeignId((uint) i_statIndex);
							io_statRefList.Add(statRef);
						}
						else
						{
							// Each parameter must be a function, build one-to-many relationship with many parameters
							multipleParametersRoot.AddParameter(statRef);
						}
					}

					if (!wantsEnumerated)
					{
						// The accumulation tree is expected differently then other multiple passes:
						// Each stat is a many-to-one relationship with many roots
						multipleParametersRoot.SetForeignId((uint) i_statIndex);
						io_statRefList.Add(multipleParametersRoot);
					}
				}
				else // not kTimeAccumulateStat or kTimeAccumulateNoRampStat
				{
					// Multiple pass functions need an individual statistic root to enumerate
					if (!wantsFullHistory && aggregationFunction !=
							StatReferenceProxy.eFunctionIdProxy.kInvalidFunction)
					{
						multipleParametersRoot = new StatReferenceProxy();
						multipleParametersRoot.SetAsFunction(
							StatReferenceProxy.FunctionIdToName(aggregationFunction), 
							(ushort) aggregationFunction);
					}

					// Assemble a multiple pass tree if needed 
					StatReferenceProxy multipleResultsRoot = null;

					// With full history and no enumeration, each path's tree is wrapped under an
					// outer kAggregateSum root. For example, kMax with two interpolated paths
					// gives Sum(Max(Seq(p1)), Max(Seq(p2))).
					if (wantsFullHistory && !wantsEnumerated)
					{
						multipleResultsRoot = new StatReferenceProxy();
						multipleResultsRoot.SetAsFunction(
							StatReferenceProxy.FunctionIdToName(
							StatReferenceProxy.eFunctionIdProxy.kAggregateSum),
							(ushort) StatReferenceProxy.eFunctionIdProxy.kAggregateSum);
					}

					// Process each resolved path
					foreach (string path in resolvedStat.statPaths)
					{
						StatReferenceProxy singlePassRoot = null;

						if (partitionFunction == 
							StatReferenceProxy.eFunctionIdProxy.kInvalidFunction)
						{
							// Simply leaf parameters
							singlePassRoot = GetStatReference(path);
						}
						else
						{
							// Build one-to-one tree
							singlePassRoot = new StatReferenceProxy();

							singlePassRoot.SetAsFunction(
								StatReferenceProxy.FunctionIdToName(partitionFunction), 
								(ushort) partitionFunction);
									
							singlePassRoot.AddParameter(GetStatReference(path));
						}

						// Extend trees based on the aggregation type
						// 
						if (aggregationFunction != 
							StatReferenceProxy.eFunctionIdProxy.kInvalidFunction)
						{
							// A new aggregation root is made per path here, replacing any earlier
							// one. This is only reached with full history, where no shared root
							// was created above.
							if (wantsFullHistory)
							{
								// Build one-to-one tree
								multipleParametersRoot = new StatReferenceProxy();

								multipleParametersRoot.SetAsFunction(
									StatReferenceProxy.FunctionIdToName(aggregationFunction), 
									(ushort) aggregationFunction);
								
								multipleParametersRoot.AddParameter(singlePassRoot);

								if (wantsEnumerated)
								{
									// For stand alone stat enumerated by user
									multipleParametersRoot.SetForeignId((uint) i_statIndex);
									io_statRefList.Add(multipleParametersRoot);
								}
								else
								{
									// Build one-to-many tree
									multipleResultsRoot.AddParameter(multipleParametersRoot);
								}
							}
							else // !wantsFullHistory
							{
								multipleParametersRoot.AddParameter(singlePassRoot);
							}
						}
						else if (wantsEnumerated || multipleResultsRoot == null)
						{
							singlePassRoot.SetForeignId((uint) i_statIndex);
							io_statRefList.Add(singlePassRoot);
						}
						else
						{
							// Build one-to-many tree
							multipleResultsRoot.AddParameter(singlePassRoot);
						}
					}

					// Add any tree created from extending root with multiple pass function:
					// many-to-one
					if (!wantsFullHistory && aggregationFunction != 
						StatReferenceProxy.eFunctionIdProxy.kInvalidFunction)
					{
						multipleParametersRoot.SetForeignId((uint) i_statIndex);
						io_statRefList.Add(multipleParametersRoot);
					}
					// Add stand alone one-to-many stat if needed
					else if (!wantsEnumerated && multipleResultsRoot != null)
					{
						multipleResultsRoot.SetForeignId((uint) i_statIndex);
						io_statRefList.Add(multipleResultsRoot);
					}
				} // if optimized timeAccumulate (aka kTimeAccumulateStat)
			} // having built the stat engine's expression tree
		}
		
		// If the stat path contains a stat engine array style index update the reference and
		// if necessary cull the path as well
		//
		private StatReferenceProxy GetStatReference(string i_path)
		{
			StatReferenceProxy statRef = null;

			string truncPath = null;

			int statIndex = GetIndexFromStatEnginePath(i_path, ref truncPath);

			// A negative index means no array index was found, so the path is used as given.
			if (statIndex < 0)
			{
				statRef = new StatReferenceProxy(i_path);
			}
			else 
			{
				statRef = new StatReferenceProxy(truncPath);
				statRef.SetIndex((uint) statIndex);
			}
			
			return statRef;
		}

		private void DumpResolvedStat(IStatManagerPackage.ResolvedStat i_resolvedStat)
		{
			Console.WriteLine("\n" + "RESOLVED STAT " + i_resolvedStat.tag);

			foreach (string path in i_resolvedStat.statPaths)
			{
				Console.WriteLine("\t" + path);
			}

			Console.WriteLine(" ");
		}

		/// <summary>
		/// Find registered stat view from user
		/// Add view stats
		/// </summary>
		/// <param name="i_caption"></param>
		/// <returns></returns>

		public bool RemoveRegisteredView(string i_caption)
		{
			for (int i = 0; i < m_registeredViewList.Count; ++i)
			{
				RegisteredView registeredView = (RegisteredView)m_registeredViewList[i];

				if (registeredView != null && 
					registeredView.StatView != null &&
					registeredView.StatView.caption == i_caption)
				{
					// Track whether we have removed enabled stats
					bool removedEnabledStats = false;

					// Only enabled, not-removed specs were counted at add time, so only those have
					// their reference count lowered here.
					for (int j=0, jj=registeredView.StatView.statSpecList.Count;
						 j<jj; ++j)
					{
						StatSpec statSpec = registeredView.StatView.statSpecList[j];

						if (statSpec.enabled && !statSpec.removed)
						{
							StatFilterGroup statFilterGroup = registeredView.StatView.statFilterGroupList[j];

							int registeredStatIndex = 
								FindRegisteredStat(statSpec, statFilterGroup, false, true);

							// Tell the stat engine to stop counting this stat
							if (registeredStatIndex >= 0)
							{
								removedEnabledStats = true;
							}
						}
					}

					// The view is removed even when none of its stats were found. The return value
					// reports only whether an enabled stat lost a reference.
					m_registeredViewList.RemoveAt(i);
					registeredView.Dispose();

					return removedEnabledStats;
				}
			}

			return false;
		}

		public int AddRegisteredView(StatView i_statView)
		{
			int registeredViewIndex;

			RegisteredView registeredView = new RegisteredView(i_statView);

			int statCount = i_statView.statSpecList.Count;
			
			Console.WriteLine("Registering View: " + i_statView.caption + " " + statCount + " stats");

			for (int i = 0; i < statCount; ++i)
			{
				int registeredStatIndex = -1;

				StatSpec statSpec = i_statView.statSpecList[i];

				// add stat in the view if it is enabled
				if (statSpec.enabled)
				{
					StatFilterGroup statFilterGroup = i_statView.statFilterGroupList[i];

					registeredStatIndex = 
						AddRegisteredStat(statSpec, statFilterGroup);

					AddTag(registeredStatIndex, statSpec, i_statView.caption);
				}

				// ViewStats stays parallel to the view's spec list, with -1 marking disabled
				// specs.
				registeredView.ViewStats.Add(registeredStatIndex);
			}

			// RegisteredStats maps registered-stat index to view spec index. It is sized after
			// registration, so it covers stats this view just added.
			for (int j = 0; j < m_registeredStatList.Count; ++j)
			{
				registeredView.RegisteredStats.Add(-1);
			}

			for (int k = 0; k < statCount; ++k)
			{
				int registeredStatIndex = (int)registeredView.ViewStats[k];

				if ((registeredStatIndex < registeredView.RegisteredStats.Count) && 
					(registeredStatIndex >= 0))
				{
					registeredView.RegisteredStats[registeredStatIndex] = k;
				}
			}

			registeredViewIndex = m_registeredViewList.Add(registeredView);

			return registeredViewIndex;
		}

		public bool AddRegisteredStat(int i_viewIndex, int i_statIndex)
		{
			if (i_viewIndex < m_registeredViewList.Count)
			{
				RegisteredView registeredView = 
					(RegisteredView)m_registeredViewList[i_viewIndex];

				if (i_statIndex < registeredView.StatView.statSpecList.Count)
				{
					StatSpec statSpec = 
						registeredView.StatView.statSpecList[i_statIndex];

					StatFilterGroup statFilterGroup = 
						registeredView.StatView.statFilterGroupList[i_statIndex];

					int registerStatIndex = 
						AddRegisteredStat(statSpec, statFilterGroup);

					AddTag(registerStatIndex, statSpec, registeredView.StatView.caption);

					if (i_statIndex < registeredView.ViewStats.Count)
					{
						registeredView.ViewStats[i_statIndex] = registerStatIndex;
					}
					else
					{
						registeredView.ViewStats.Add(registerStatIndex);
					}
					
					// AddRegisteredStat(spec, group) has already grown every listed view's
					// RegisteredStats for a new stat, so this index is in range for listed views.
					registeredView.RegisteredStats[registerStatIndex] = i_statIndex;
					return true;
				}
			}

			return false;
		}
		
		public bool RemoveRegisteredStat(int i_viewIndex, int i_statIndex)
		{
			if (i_viewIndex < m_registeredViewList.Count)
			{
				RegisteredView registeredView = 
					(RegisteredView)m_registeredViewList[i_viewIndex];

				if (i_statIndex < registeredView.StatView.statSpecList.Count)
				{
					StatSpec statSpec = 
						registeredView.StatView.statSpecList[i_statIndex];

					StatFilterGroup statFilterGroup = 
						registeredView.StatView.statFilterGroupList[i_statIndex];

					if (i_statIndex < registeredView.ViewStats.Count)
					{
						registeredView.ViewStats[i_statIndex] = -1;
					}
					else
					{
						registeredView.ViewStats.Add(-1);
					}

					int registeredStatIndex = 
						FindRegisteredStat(statSpec, statFilterGroup, false, true);

					if (registeredStatIndex >= 0)
					{
						registeredView.RegisteredStats[registeredStatIndex] = -1;
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Utility methods
		/// </summary>
		/// <param name="i_statSpec"></param>
		/// <returns></returns>
		public int AddRegisteredStat(StatSpec i_statSpec, StatFilterGroup i_statFilterGroup)
		{
			int registeredStatIndex = 
				FindRegisteredStat(i_statSpec, i_statFilterGroup, true, false);

			// A new stat grows every view's reverse map by one slot, which keeps each map the same
			// length as m_registeredStatList.
			if (registeredStatIndex < 0)
			{
				// Inifitite stat engine stat references are anticipated here for future design reasons
				foreach(RegisteredView registeredView in m_registeredViewList)
				{
					registeredView.RegisteredStats.Add(-1);
				}

				// A duplicate spec and filter group reuses the existing entry and raises its
				// reference count instead of adding a new one.
				return m_registeredStatList.Add(new RegisteredStat(i_statSpec, i_statFilterGroup));
			}

			return registeredStatIndex;
		}

		public bool RemoveRegisteredStat(int i_statIndex)
		{
			if (i_statIndex < m_registeredStatList.Count)
			{
				RegisteredStat registeredStat = (RegisteredStat)m_registeredStatList[i_statIndex];
				registeredStat.DecRefCount();

				return true;
			}

			return false;
		}

		/// <summary>
		/// Utility methods
		/// </summary>

		private int FindRegisteredStat(
			StatSpec i_statSpec, 
			StatFilterGroup i_statFilterGroup, 
			bool i_incRefCount, 
			bool i_decRefCount)
		{
			for (int i = 0; i < m_registeredStatList.Count; ++i)
			{
				RegisteredStat registeredStat = (RegisteredStat)m_registeredStatList[i];

				if (registeredStat.IsIdentical(i_statSpec, i_statFilterGroup))
				{
					if (i_incRefCount)
					{
						registeredStat.IncRefCount();
					}
					else if (i_decRefCount)
					{
						registeredStat.DecRefCount();
					}

					return i;
				}
			}

			return -1;
		}

		private void AddTag(int i_statIndex, StatSpec i_statSpec, string i_viewCaption)
		{
			RegisteredStat registeredStat = (RegisteredStat)m_registeredStatList[i_statIndex];
			string vectorTag = i_statSpec.VectorTag(i_viewCaption);

			registeredStat.Tags.Add(vectorTag);
		}

		public void LogStats(StatEngineProxy.StatResponseProxy i_statResponse, TestResult i_dataStoreTestResult)
		{
			// Create strongly typed stat set from stat engine stat response packet and register stat views
			StatConsumerSkeleton.StatSet statSet = new StatConsumerSkeleton.StatSet();
			PopulateStatSet(ref statSet, i_statResponse);

			// Create list of all stat sets since last stat publication (currently only one)
			StatConsumerSkeleton.StatSetList statSetList = new StatConsumerSkeleton.StatSetList();
			statSetList.Add(statSet);

			// Log to the data store server
			bool dbLogging = m_statManager.dbLogging;
			// The shared set is written to the store only when database logging is on and a test
			// result is given. Views are told which mode applies.
			if (dbLogging && i_dataStoreTestResult != null)
			{
				i_dataStoreTestResult.LogStats(statSetList);
			}

			// Log to the UI client
			foreach (RegisteredView registeredView in m_registeredViewList)
			{
				registeredView.LogStats(statSet, m_statManager.LogStatsEvent, dbLogging);
			}
		}

		private void PopulateStatSet(ref StatConsumerSkeleton.StatSet io_statSet, StatEngineProxy.StatResponseProxy i_statResponse)
		{
			// Changes are filled first so that label publishers and the tooltip filtering that
			// follows see this response's new references.
			PopulateStatSetChanges(ref io_statSet, i_statResponse);
			PopulateStatSetValues(ref io_statSet, i_statResponse);

			if (m_labelPublishers.Count > 0)
			{
				publishLabels(ref io_statSet);
			}

			if (io_statSet.changes != null)
			{
				foreach (StatConsumerSkeleton.StatChange change in io_statSet.changes)
				{
					// Alter tooltips to remove application prefixes
					change.filterGroupToolTip = FilterAppNames(change.filterGroupToolTip);
				}
			}
		}

		private void PopulateStatSetChanges(ref StatConsumerSkeleton.StatSet io_statSet, StatEngineProxy.StatResponseProxy i_statResponse)
		{
			// Since we do not fully know the significance of newRefs packets, do not 
			// reference them before ensuring they are null
			//
            // aggregate changes for all newRefs packets; we currently have just one per client, this may change
            io_statSet.changes = new StatConsumerSkeleton.StatChangeList();

			if (i_statResponse.IsNewRefsPublished())
			{
				foreach (
					StatEngineProxy.StatResponseProxy.NewRef newRef in
					i_statResponse.m_newRefs)
				{
					// Update the data required to _decorate_ new results with the correct data
					if (newRef.m_iForeignId < m_registeredStatList.Count)
					{
						RegisteredStat stat = (RegisteredStat)m_registeredStatList[newRef.m_iForeignId];

						// build a strongly-typed description-to-be
						StatConsumerSkeleton.StatChange statChange = new StatConsumerSkeleton.StatChange();

						statChange.newIndex = statChange.resultIndex = newRef.m_iResultindex;
						statChange.statSpecIndex = newRef.m_iForeignId;

						// Indicate classification or service of stat
						StatSpec statSpec = stat.StatSpec;
						statChange.statSourceType = statSpec.statSourceType;
						statChange.statName = statSpec.statName;
						statChange.statSpecCaption = String.Empty;
						statChange.csvStatLabel = String.Empty;
						statChange.csvFunctionLabel = String.Empty;

						// Indicate status of stat
						StatFilterGroup filterGroup = stat.StatFilterGroup;

						// When the engine supplies no distribution path, the caption is built from
						// the stat's own filter group; a non-empty engine path always wins.
						if (String.Empty.Equals(newRef.m_sDistPath))
						{
							statChange.filterGroupCaption = filterGroup.BuildCaption();
						}
						else
						{
							statChange.filterGroupCaption = newRef.m_sDistPath;
						}
						
						// The tooltip falls back to the caption chosen above, so it is never empty
						// unless the caption is. It is filtered by FilterAppNames later in
						// PopulateStatSet.
						statChange.filterGroupToolTip = 
							String.Empty.Equals(newRef.m_sFullPath) ?
								statChange.filterGroupCaption :
								newRef.m_sFullPath;

						io_statSet.changes.Add(statChange);
					}
				}
			}
		}

		private void PopulateStatSetValues(ref StatConsumerSkeleton.StatSet io_statSet, StatEngineProxy.StatResponseProxy i_statResponse)
		{
			// Empty the stats element of the stat tuple, it may or may not have a
			// corresponding change element as well, query each stat once, loop on the changes!
			//
			io_statSet.stats = new StatConsumerSkeleton.StatValueList();
			
			foreach (StatEngineProxy.StatResponseProxy.Stat stat in i_statResponse.m_stats)
			{
				StatConsumerSkeleton.StatValue statValue = new StatConsumerSkeleton.StatValue();
			
				statValue.id = stat.m_iForeignId;
				
				// Display enumerated strings as US English for now
				if (stat.m_statType == (ushort)StatEngineProxy.eStatTypeSingleton.kString)
				{
					statValue.type = (int)StatConsumerSkeleton.eStatValueType.kString;
					statValue.stringValue = stat.m_stringValue;
				}
				else
				{
					statValue.type = (int)StatConsumerSkeleton.eStatValueType.kInt;
					statValue.intValue = stat.m_intValue;
				}

				statValue.timestamp = (long)stat.m_timestamp;			

				io_statSet.stats.Add(statValue);
			}

			// The set takes the timestamp of its first value, or zero when the response carries no
			// values.
			if (io_statSet.stats.Count > 0)
			{
				io_statSet.timestamp = io_statSet.stats[0].timestamp;
			}
			else
			{
				io_statSet.timestamp = 0;
			}
		}

		public void RegisterLabelPublisher(ILabelPublisher i_labelPublisher)
		{
			// Publishers are unique, so each one is called only once per response.
			if (!m_labelPublishers.Contains(i_labelPublisher))
			{
				m_labelPublishers.Add(i_labelPublisher);
			}
		}

		public void DeregisterLabelPublisher(ILabelPublisher i_labelPublisher)
		{
			m_labelPublishers.Remove(i_labelPublisher);
		}

        private void publishLabels(ref StatConsumerSkeleton.StatSet io_statSet)
		{
			foreach (ILabelPublisher labelPublisher in m_labelPublishers)
			{
				labelPublisher.PublishLabels(ref io_statSet, ID);
			}
		}

		private void deregisterLabelRequest()
		{
			foreach (ILabelPublisher labelPublisher in m_labelPublishers)
			{
				labelPublisher.DeregisterLabelRequest(ID);
			}

			m_labelPublishers.Clear();
		}

		/// <summary>
		/// Dump StatConsumerSkeleton.StatSet
		/// </summary>
		/// <param name="i_statSet"></param>
		public static void DumpStatSet(StatConsumerSkeleton.StatSet i_statSet, string i_title, bool i_showChanges, bool i_showValues)
		{
			// Read in packet of stat set
			Console.WriteLine("\n" + "\t\t<< " + i_title + " >>" + "\n" + "=================================================");
			Console.WriteLine("TimeStamp = " + i_statSet.timestamp);

			if (i_statSet.changes == null)
			{
				Console.WriteLine("NULL Change List !");
			}
			else if (i_statSet.changes.Count > 0)
			{
				Console.WriteLine(i_statSet.changes.Count + " CHANGES");

				if (i_showChanges)
				{
					int i = 0;

					foreach (StatConsumerSkeleton.StatChange change in i_statSet.changes)
					{
						Console.WriteLine("[" + i + "]");

						Console.WriteLine("newIndex = " + change.newIndex);
						Console.WriteLine("resultIndex = " + change.resultIndex);
						Console.WriteLine("statSpecIndex = " + change.statSpecIndex);

						Console.WriteLine("statSourceType = " + change.statSourceType);
						Console.WriteLine("statName = " + change.statName);
						Console.WriteLine("statSpecCaption = " + change.statSpecCaption);
						Console.WriteLine("csvStatLabel = " + change.csvStatLabel);
						Console.WriteLine("csvFunctionLabel = " + change.csvFunctionLabel);
						Console.WriteLine("filterGroupCaption = " + change.filterGroupCaption);
						Console.WriteLine("statViewToolTip = " + change.filterGroupToolTip);

						++i;
					}
				}
			}
			else
			{
				Console.WriteLine("NO CHANGES");
			}

			if (i_showValues)
			{
				Console.WriteLine("=================================================" + "\n");

				if (i_statSet.stats == null)
				{
					Console.WriteLine("NULL Value List !");
				}
				else if (i_statSet.stats.Count > 0)
				{
					int j = 0;

					foreach (StatConsumerSkeleton.StatValue value in i_statSet.stats)
					{
						Console.WriteLine("[" + j + "]" + "\t" + "ID = " + value.id + " intValue = " + value.intValue);
						++j;
					}
				}
				else
				{
					Console.WriteLine("NO VALUES");
				}
			}

			Console.WriteLine("=================================================" + "\n");
		}
	}
}
