using System;
using System.Collections;
using valdelin.ct;

namespace valdelin.tscs
{
	/// <summary>
	/// Acts as both the label publisher and the stat publisher for IxServer, so one instance
	/// carries the catalog side (chassis, filters, paths) and the per-request side (labels,
	/// results, value model).
	/// </summary>
	public class IxServerPublisher : ILabelPublisher, IStatPublisher, IDisposable
	{
		#region Constants
		/// <summary>
		/// Holds the strings and limits used to build and parse stat-engine paths and display tags,
		/// plus a few small helpers that the nested classes and the publisher methods share.
		/// </summary>
		public class Constants
		{
			public class AppNames
			{
				/// <summary>
				/// Inserted as the second node of every stat-engine path built here, between the
				/// chassis and the card, e.g. "chassis01/IxServer/Card2/Port1".
				/// </summary>
				public const string IxServer = "IxServer";
				/// <summary>
				/// The only publisher name SetStreamFlowInfo accepts; any other name throws.
				/// </summary>
				public const string IxRouter = "IxRouter";
			}

			/// <summary>
			/// Filter names added to every catalog item; ResolveStatFilterPaths, ResolveFlowTxStat,
			/// ResolveFlowRxStat and ResolveStreamStat branch on these exact strings, so changing
			/// one changes which branch a filter takes.
			/// </summary>
			public class FilterNames
			{
				public const string Chassis = "Chassis";
				public const string Card = "Card";
				public const string Port = "Port";
				public const string TxRxPortPair = "Tx/Rx Port Pair";
				public const string Flow = "Flow";
			}

			/// <summary>
			/// Separators and node names of stat-engine paths, which take the form
			/// chassis/app/CardN/PortM followed by a stat suffix and an optional "[index]", e.g.
			/// "chassis01/IxServer/Card2/Port1" + "/PGID:totalFrames" + "[1000]".
			/// </summary>
			public class StatEngine
			{
				public const char NodeDelim = '/';
				public const char StatDelim = ':';
				public const char Wildcard = '*';
				public const char IndexOpen = '[';
				public const char IndexClose = ']';
				public const char PrefixOpen = '<';
				public const char PrefixClose = '>';
				public const string NodeChassis = "Chassis";
				public const string NodeCard = "Card";
				public const string NodePort = "Port";
				public const string NodeStream = "Per Stream";
				public const string NodeFlow = "PGID";
				/// <summary>
				/// Appended to "chassis/IxServer" when a chassis has no known ports, so the path
				/// covers every card and port of that chassis.
				/// </summary>
				public const string CardWildcard = "/Card*/Port*";
				/// <summary>
				/// Appended to a card path when the card has no entry in the card port map.
				/// </summary>
				public const string PortWildcard = "/Port*";
				/// <summary>
				/// Used by AddAllPorts only when no chassis contributed any port path at all.
				/// </summary>
				public const string IxServerWildcard = "*/IxServer/Card*/Port*";
			}

			/// <summary>
			/// Bounds for stream ids and PGIDs; the PGID bounds become the index range of the
			/// derived flow stats and the range checked by IsValidPgid.
			/// </summary>
			public class Limits
			{
				public const int NumOfStreams = 256;
				public const int StreamIndexMin = 0;
				public const int StreamIndexMax = 255;
				public const long NumOfPGIDs = 65536;
				public const long PgidIndexMin = 0;
				public const long PgidIndexMax = 65535;
			}

			/// <summary>
			/// Pieces of the short display tags; CardPortLength is the length of the "Card" and
			/// "Port" prefixes, which BuildPortTag and ParseStatEngineFullPath strip, so
			/// "chassis01/Card2/Port1" becomes "chassis01-2-1" and a tx/rx pair tag reads
			/// "chassis01-2-1:chassis01-2-2".
			/// </summary>
			public class Tags
			{
				public const char CardPortDelim = '-';
				public const int CardPortLength = 4;
				public const char PortPairDelim = ':';
				public const char PortPairWildcard = '*';
				/// <summary>
				/// Appended to a pair label when a stream has more than one rx port, e.g.
				/// "chassis01-2-1:chassis01-2-2..".
				/// </summary>
				public const string PortPairMore = "..";
				public const string StreamStatName = "Per Stream";
				public const string FlowStatName = "PGID";
				public const string StreamLabelName = "STREAM";
			}

			/// <summary>
			/// Catalog stat names reported by IxServer; the rx flow names all begin with "PGID" and
			/// the stream names with "Per Stream", and IsFlowStat and IsStreamStat classify stats
			/// by those prefixes alone.
			/// </summary>
			public class IxServerStatNames
			{
				public const string TxStreamFrames = "Per Stream Frames Sent";
				public const string TxStreamFrameRate = "Per Stream Frames Sent Rate";
				public const string RxFlowFrames = "PGID Total Frames Rec.";
				public const string RxFlowFrameRate = "PGID Frame Rate";
				public const string RxFlowBytes = "PGID Total Byte Count";
				public const string RxFlowByteRate = "PGID Byte Rate";
				public const string RxFlowBitRate = "PGID Bit Rate";
				public const string RxFlowStandardDev = "PGID Standard Dev.";
				public const string RxFlowAvgLatency = "PGID Average Latency";
				public const string RxFlowMinLatency = "PGID Min Latency";
				public const string RxFlowMaxLatency = "PGID Max Latency";
				public const string RxFlowFirstTS = "PGID First Timestamp";
				public const string RxFlowLastTS = "PGID Last Timestamp";
			}

			/// <summary>
			/// Stat-engine suffix for each IxServer stat name above, in the same order.
			/// </summary>
			public class IxServerStatPaths
			{
				public const string TxStreamFrames = "/Per Stream:framesSent";
				public const string TxStreamFrameRate = "/Per Stream:frameRate";
				public const string RxFlowFrames = "/PGID:totalFrames";
				public const string RxFlowFrameRate = "/PGID:frameRate";
				public const string RxFlowBytes = "/PGID:totalByteCount";
				public const string RxFlowByteRate = "/PGID:byteRate";
				public const string RxFlowBitRate = "/PGID:bitRate";
				public const string RxFlowStandardDev = "/PGID:standardDeviation";
				public const string RxFlowAvgLatency = "/PGID:averageLatency";
				public const string RxFlowMinLatency = "/PGID:minLatency";
				public const string RxFlowMaxLatency = "/PGID:maxLatency";
				public const string RxFlowFirstTS = "/PGID:firstTimestamp";
				public const string RxFlowLastTS = "/PGID:lastTimestamp";
			}

			/// <summary>
			/// Stats that the IxServer catalog does not report; CheckStreamFlow creates them by
			/// cloning the stream frame and frame-rate stats, so they share the stream stat's
			/// engine path.
			/// </summary>
			public class AddOnStatNames
			{
				/// <summary>
				/// Also begins with "PGID", so IsFlowStat is true for it; ResolveStatSpecPaths
				/// tests the add-on id range before IsFlowStat so it is not resolved as an rx flow
				/// stat.
				/// </summary>
				public const string TxFlowFrames = "PGID Total Frames Sent";
				public const string TxFlowFrameRate = "PGID Tx Frame Rate";
				public const string RxFlowFramesLoss = "PGID Total Frames Loss";
			}

			/// <summary>
			/// Ids for the add-on stats; they are consecutive and ResolveStatSpecPaths recognises
			/// an add-on stat by testing that its id lies between TxFlowFrames and RxFlowFramesLoss
			/// inclusive.
			/// </summary>
			public class AddOnStatIds
			{
				public const long TxFlowFrames = 0x01000000;
				public const long TxFlowFrameRate = 0x01000001;
				public const long RxFlowFramesLoss = 0x01000002;
			}

			public class AddOnStatPaths
			{
				public const string TxFlowFrames = "/PGID:frameSent";
				public const string TxFlowFrameRate = "/PGID:txFrameRate";
				public const string RxFlowFramesLoss = "/PGID:framesLoss";
			}

			/// <summary>
			/// Prefix test on the name; "Per Stream Frames Sent" and "Per Stream Frames Sent Rate"
			/// both match.
			/// </summary>
			public static bool IsStreamStat(string i_statName)
			{
				return i_statName.StartsWith(Tags.StreamStatName);
			}

			/// <summary>
			/// Prefix test on "PGID"; true for the IxServer rx flow stats and for the add-on names
			/// as well.
			/// </summary>
			public static bool IsFlowStat(string i_statName)
			{
				return i_statName.StartsWith(Tags.FlowStatName);
			}

			/// <summary>
			/// Accepts 0 through 65535 inclusive; negative PGIDs from the flow table are skipped by
			/// every caller that checks this.
			/// </summary>
			public static bool IsValidPgid(int i_pgid)
			{
				return (i_pgid >= 0 && i_pgid <= Limits.PgidIndexMax);
			}
			
			/// <summary>
			/// Splits on '/' and rebuilds the path with the app name placed after the first node;
			/// "chassis01/Card2/Port1" with "IxServer" gives "chassis01/IxServer/Card2/Port1", and
			/// a path with no '/' such as "chassis01" gives "chassis01/IxServer".
			/// </summary>
			public static string AppendAppNameToChassis(string i_path, string i_appName)
			{
				string[] nodes = i_path.Split(StatEngine.NodeDelim);
				string path = nodes[0] + StatEngine.NodeDelim + i_appName;

				for (int i = 1; i < nodes.Length; i++)
				{
					path += StatEngine.NodeDelim + nodes[i];
				}

				return path;
			}
		}
		#endregion // Constants

		#region Public StatLabel Definitions
		/// <summary>
		/// Describes one resolved stat spec: its stat index (from the request tag), its category
		/// and type, a row caption fixed by the type, and three lists filled in step by
		/// AddColumnLabels so that entry i of the column, PGID and rx-port lists all describe the
		/// same column.
		/// </summary>
		public class StatLabel
		{
			#region Stream Label
			/// <summary>
			/// Exact match against the two stream stat names; any other name yields
			/// NumOfLabelTypes, which this class uses as "no type".
			/// </summary>
			public static eLabelType GetStreamLabelType(string i_statName)
			{
				// stream stats
				if (i_statName.Equals(Constants.IxServerStatNames.TxStreamFrames))
				{
					return eLabelType.TxStreamFrames;
				}
				else if (i_statName.Equals(Constants.IxServerStatNames.TxStreamFrameRate))
				{
					return eLabelType.TxStreamFrameRate;
				}

				return eLabelType.NumOfLabelTypes;
			}
			#endregion // Stream Label

			#region Flow Label
			/// <summary>
			/// Maps the three add-on stat ids to label types; any other id yields NumOfLabelTypes.
			/// </summary>
			public static eLabelType GetFlowLabelType(long i_statId)
			{
				// tx flow stats
				switch (i_statId)
				{
				case Constants.AddOnStatIds.TxFlowFrames:
					{
						return eLabelType.TxFlowFrames;
					}
				case Constants.AddOnStatIds.TxFlowFrameRate:
					{
						return eLabelType.TxFlowFrameRate;
					}
				case Constants.AddOnStatIds.RxFlowFramesLoss:
					{
						return eLabelType.RxFlowFramesLoss;
					}
				}

				return eLabelType.NumOfLabelTypes;
			}

			/// <summary>
			/// Only the two tx add-on names are mapped here; the frame-loss add-on name is handled
			/// by GetRxFlowLabelType.
			/// </summary>
			public static eLabelType GetFlowLabelType(string i_statName)
			{
				// tx flow stats
				switch (i_statName)
				{
				case Constants.AddOnStatNames.TxFlowFrames:
					{
						return eLabelType.TxFlowFrames;
					}
				case Constants.AddOnStatNames.TxFlowFrameRate:
					{
						return eLabelType.TxFlowFrameRate;
					}

				}

				return eLabelType.NumOfLabelTypes;
			}

			/// <summary>
			/// Covers every IxServer rx flow stat plus the frame-loss add-on, which is an rx-side
			/// value; unmatched names yield NumOfLabelTypes.
			/// </summary>
			public static eLabelType GetRxFlowLabelType(string i_statName)
			{
				// rx flow stats
				switch (i_statName)
				{
				case Constants.IxServerStatNames.RxFlowFrames:
					{
						return eLabelType.RxFlowFrames;
					}
				case Constants.IxServerStatNames.RxFlowFrameRate:
					{
						return eLabelType.RxFlowFrameRate;
					}
				case Constants.IxServerStatNames.RxFlowBytes:
					{
						return eLabelType.RxFlowBytes;
					}
				case Constants.IxServerStatNames.RxFlowByteRate:
					{
						return eLabelType.RxFlowByteRate;
					}
				case Constants.IxServerStatNames.RxFlowBitRate:
					{
						return eLabelType.RxFlowBitRate;
					}
				case Constants.IxServerStatNames.RxFlowStandardDev:
					{
						return eLabelType.RxFlowStandardDev;
					}
				case Constants.IxServerStatNames.RxFlowAvgLatency:
					{
						return eLabelType.RxFlowAvgLatency;
					}
				case Constants.IxServerStatNames.RxFlowMinLatency:
					{
						return eLabelType.RxFlowMinLatency;
					}
				case Constants.IxServerStatNames.RxFlowMaxLatency:
					{
						return eLabelType.RxFlowMaxLatency;
					}
				case Constants.IxServerStatNames.RxFlowFirstTS:
					{
						return eLabelType.RxFlowFirstTS;
					}
				case Constants.IxServerStatNames.RxFlowLastTS:
					{
						return eLabelType.RxFlowLastTS;
					}
				case Constants.AddOnStatNames.RxFlowFramesLoss:
					{
						return eLabelType.RxFlowFramesLoss;
					}
				}

				return eLabelType.NumOfLabelTypes;
			}
			#endregion // Flow Label

			#region Row Label
			#region Constants
			/// <summary>
			/// Captions shown as the row (filter group caption) of a change; tx stream and tx flow
			/// types share the same text.
			/// </summary>
			public class RowLabels
			{
				public const string TxStreamFrames = "Tx Frames";
				public const string TxStreamFrameRate = "Tx Frame Rate";
				public const string TxFlowFrames = "Tx Frames";
				public const string TxFlowFrameRate = "Tx Frame Rate";
				public const string RxFlowFrames = "Rx Frames";
				public const string RxFlowFrameRate = "Rx Frame Rate";
				public const string RxFlowBytes = "Rx Byte Count";
				public const string RxFlowByteRate = "Rx Byte Rate";
				public const string RxFlowBitRate = "Rx Bit Rate";
				public const string RxFlowStandardDev = "Rx Standard Dev.";
				public const string RxFlowAvgLatency = "Rx Average Latency";
				public const string RxFlowMinLatency = "Rx Min Latency";
				public const string RxFlowMaxLatency = "Rx Max Latency";
				public const string RxFlowFirstTS = "Rx First Timestamp";
				public const string RxFlowLastTS = "Rx Last Timestamp";
				public const string RxFlowFramesLoss = "Rx Frames Loss";
			}

			/// <summary>
			/// Ordered exactly as eLabelType so GetRowLabel can index it by the enum value; adding
			/// a label type needs a caption inserted at the same position here.
			/// </summary>
			private static string[] m_rowLabels =
			{
				RowLabels.TxStreamFrames, 
				RowLabels.TxStreamFrameRate, 
				RowLabels.TxFlowFrames, 
				RowLabels.TxFlowFrameRate, 
				RowLabels.RxFlowFrames, 
				RowLabels.RxFlowFrameRate, 
				RowLabels.RxFlowBytes, 
				RowLabels.RxFlowByteRate, 
				RowLabels.RxFlowBitRate, 
				RowLabels.RxFlowStandardDev, 
				RowLabels.RxFlowAvgLatency, 
				RowLabels.RxFlowMinLatency, 
				RowLabels.RxFlowMaxLatency, 
				RowLabels.RxFlowFirstTS, 
				RowLabels.RxFlowLastTS, 
				RowLabels.RxFlowFramesLoss
			};
			#endregion // Constants

			/// <summary>
			/// Indexes the caption table by enum value, e.g. RxFlowBytes (6) gives "Rx Byte Count";
			/// NumOfLabelTypes (16) equals the table length, so the sentinel returns null.
			/// </summary>
			public static string GetRowLabel(eLabelType i_type)
			{
				if ((int)i_type < m_rowLabels.Length)
				{
					return m_rowLabels[(int)i_type];
				}

				return null;
			}
			#endregion // Row Label

			#region Column Label
			/// <summary>
			/// Parses a full stat-engine path of the form
			/// chassis/app/CardN/PortM/.../category/index. For
			/// "chassis01/IxServer/Card2/Port3/PGID/1000" it sets io_port to
			/// "chassis01/Card2/Port3", io_portTag to "chassis01-2-3", io_index to 1000 and returns
			/// Flow. With four or five nodes io_index becomes -1 and the result is Unknown; with
			/// three or fewer nodes the ref arguments are left unchanged.
			/// </summary>
			public static eLabelCategory ParseStatEngineFullPath(string i_path, ref string io_port, ref string io_portTag, ref int io_index)
			{
				eLabelCategory category = eLabelCategory.Unknown;

				string[] fullPath = i_path.Split(Constants.StatEngine.NodeDelim);

				//chassis/appName/chId/cardId/portId
				if (fullPath.Length > 3)
				{
					// The app node (index 1) is dropped so io_port matches the port strings held
					// in the IxRouter stream tables.
					io_port = fullPath[0] + Constants.StatEngine.NodeDelim + fullPath[2] + Constants.StatEngine.NodeDelim + fullPath[3];
					// Substring(4) strips the "Card" and "Port" prefixes, so both the card and
					// port nodes must be at least four characters long.
					io_portTag = fullPath[0] + Constants.Tags.CardPortDelim + fullPath[2].Substring(Constants.Tags.CardPortLength) + Constants.Tags.CardPortDelim + fullPath[3].Substring(Constants.Tags.CardPortLength);

					if (fullPath.Length > 5)
					{
						// The last node is read as a base-10 integer; Convert.ToInt32 throws a
						// FormatException if it is not numeric. It holds a PGID for flow paths and
						// a stream id for stream paths.
						io_index = Convert.ToInt32(fullPath[fullPath.Length-1], 10);
						// The node before the index names the category, which publishChangeSet
						// uses to pick the rx-flow or the stream handling.
						category = GetLabelCategory(fullPath[fullPath.Length-2]);
					}
					else
					{
						io_index = -1;
					}
				}

				return category;
			}

			/// <summary>
			/// Exact match on a node name; only "PGID" and "Per Stream" are recognised.
			/// </summary>
			public static eLabelCategory GetLabelCategory(string i_path)
			{
				if (i_path.Equals(Constants.Tags.FlowStatName))
				{
					return eLabelCategory.Flow;
				}
				else if (i_path.Equals(Constants.Tags.StreamStatName))
				{
					return eLabelCategory.Stream;
				}

				return eLabelCategory.Unknown;
			}
			#endregion // Column Label

			#region Member Variables
			/// <summary>
			/// Stat index decoded from the request tag by addStatLabel; it is also the key in the
			/// publisher's label table and becomes the statSpecIndex of expanded changes.
			/// </summary>
			private int m_index;
			private eLabelCategory m_category;
			private eLabelType m_type;
			private string m_rowLabel;
			/// <summary>
			/// Column labels, PGIDs and rx ports stay null until the first AddColumnLabels call,
			/// which creates all three at once.
			/// </summary>
			private ArrayList m_columnLabels;
			private ArrayList m_pgids;
			private ArrayList m_rxPorts;
			#endregion // Member Variables
			
			#region Constructors
			public StatLabel(int i_index, eLabelCategory i_category, eLabelType i_type)
			{
				m_index = i_index;
				m_category = i_category;
				m_type = i_type;
				// The row caption is fixed from the type at construction and is null for the
				// NumOfLabelTypes sentinel.
				m_rowLabel = GetRowLabel(m_type);
				m_columnLabels = null;
				m_pgids = null;
				m_rxPorts = null;
			}
			#endregion // Constructors

			#region Accessors
			public int Index
			{
				get
				{
					return m_index;
				}
			}

			public eLabelCategory Category
			{
				get
				{
					return m_category;
				}
			}

			public eLabelType Type
			{
				get
				{
					return m_type;
				}
			}

			public string RowLabel
			{
				get
				{
					return m_rowLabel;
				}
			}

			public ArrayList ColumnLabels
			{
				get
				{
					return m_columnLabels;
				}
			}

			public ArrayList PgidList
			{
				get
				{
					return m_pgids;
				}
			}

			public ArrayList RxPorts
			{
				get
				{
					return m_rxPorts;
				}
			}

			#endregion // Accessors

			/// <summary>
			/// Adds this label to the stream's list for its tx-frames, tx-frame-rate or frame-loss
			/// type, which lets StreamInfo.BuildFlowChangeList later find the columns to expand;
			/// other types are ignored, and StreamInfo skips a label that is already listed.
			/// </summary>
			public void RegisterStream(StreamInfo i_stream)
			{
				switch (m_type)
				{
				case eLabelType.TxFlowFrames:
					{
						i_stream.AddTxFramesStat(this);
						break;
					}
				case eLabelType.TxFlowFrameRate:
					{
						i_stream.AddTxFrameRateStat(this);
						break;
					}
				case eLabelType.RxFlowFramesLoss:
					{
						i_stream.AddRxFrameLossStat(this);
						break;
					}
				}
			}

			/// <summary>
			/// Adds one column per rx port of the stream, formatted "[txTag:rxTag]flowName-pgid";
			/// for tx "chassis01/Card2/Port1", rx ports Port2 and Port3, PGID 1000 and flow
			/// "TOS-1000" that yields "[chassis01-2-1:chassis01-2-2]TOS-1000-1000" and the same
			/// with "-2-3".
			/// </summary>
			public void AddColumnLabels(int i_pgid, string i_flowName, StreamInfo i_stream)
			{
				if (m_columnLabels == null)
				{
					m_columnLabels = new ArrayList();
					m_pgids = new ArrayList();
					m_rxPorts = new ArrayList();
				}

				foreach (string tag in i_stream.RxTags)
				{
					m_columnLabels.Add("[" + i_stream.TxTag + Constants.Tags.PortPairDelim + tag + "]" + i_flowName + "-" + i_pgid);
					m_pgids.Add(i_pgid);
				}

				// RxPorts and RxTags are filled in the same order by StreamInfo, so adding all rx
				// ports here keeps the three lists aligned entry for entry.
				m_rxPorts.AddRange(i_stream.RxPorts);
			}
			
			/// <summary>
			/// Same as the other overload but keeps only the columns whose "txTag:rxTag" pair is
			/// one of the filter's values; a null or empty filter falls back to adding every rx
			/// port.
			/// </summary>
			public void AddColumnLabels(int i_pgid, string i_flowName, StatFilter i_txRxPortPair, StreamInfo i_stream)
			{
				if (i_txRxPortPair == null || i_txRxPortPair.valueList == null || i_txRxPortPair.valueList.Count <= 0)
				{
					AddColumnLabels(i_pgid, i_flowName, i_stream);
					return;
				}

				if (m_columnLabels == null)
				{
					m_columnLabels = new ArrayList();
					m_pgids = new ArrayList();
					m_rxPorts = new ArrayList();
				}

				ArrayList portPairs = new ArrayList();
				foreach (string tag in i_stream.RxTags)
				{
					portPairs.Add(i_stream.TxTag + Constants.Tags.PortPairDelim + tag);
				}

				int numOfFilterValues = i_txRxPortPair.valueList.Count;

				// Columns follow the stream's rx-port order rather than the filter order, and the
				// break means a pair listed twice in the filter still produces one column.
				foreach (string portPair in portPairs)
				{
					for (int i = 0; i < numOfFilterValues; i++)
					{
						if (portPair == i_txRxPortPair.valueList[i])
						{
							m_columnLabels.Add("[" + portPair + "]" + i_flowName + "-" + i_pgid);
							m_pgids.Add(i_pgid);
							// The rx port comes from the pair lookup, so the rx-port list gets
							// exactly one entry per added column and stays aligned with the column
							// and PGID lists.
							m_rxPorts.Add(i_stream.GetPortPair(portPair).Rx);
							break;
						}
					}
				}
			}

			#region Public Constants
			/// <summary>
			/// Category parsed from the node before the index in a stat-engine path.
			/// </summary>
			public enum eLabelCategory
			{
				Unknown,
				Stream,
				Flow,
			}

			/// <summary>
			/// Order must match the caption table m_rowLabels; NumOfLabelTypes is the count and
			/// also serves as the "no type" result of the lookup methods.
			/// </summary>
			public enum eLabelType
			{
				TxStreamFrames,
				TxStreamFrameRate,
				TxFlowFrames,
				TxFlowFrameRate,
				RxFlowFrames,
				RxFlowFrameRate,
				RxFlowBytes,
				RxFlowByteRate,
				RxFlowBitRate,
				RxFlowStandardDev,
				RxFlowAvgLatency,
				RxFlowMinLatency,
				RxFlowMaxLatency,
				RxFlowFirstTS,
				RxFlowLastTS,
				RxFlowFramesLoss,
				NumOfLabelTypes
			}
			#endregion // Public Constants
		}
		#endregion // Public StatLabel Definitions

		#region Public StatValue Definitions
		/// <summary>
		/// One integer reading with its timestamp, tagged with the kind of value it holds.
		/// </summary>
		public class StatValue
		{
			#region Member Variables
			private eStatType m_statType;
			private long m_intValue;
			private long m_timeStamp;
			#endregion // Member Variables

			#region Constructor
			public StatValue(eStatType i_statType)
			{
				m_statType = i_statType;
				m_intValue = 0;
				m_timeStamp = 0;
			}

			public StatValue(eStatType i_statType, long i_intValue, long i_timeStamp)
			{
				m_statType = i_statType;
				m_intValue = i_intValue;
				m_timeStamp = i_timeStamp;
			}
			#endregion // Constructor

			#region Accessors
			public eStatType StatType
			{
				get
				{
					return m_statType;
				}
			}

			public long IntValue
			{
				get
				{
					return m_intValue;
				}
				set
				{
					m_intValue = value;
				}
			}

			public long TimeStamp
			{
				get
				{
					return m_timeStamp;
				}
				set
				{
					m_timeStamp = value;
				}
			}
			#endregion // Accessors

			/// <summary>
			/// Clears the list and adds one value per eStatType in enum order, so list position
			/// equals (int)eStatType, which CalcValue's accessors rely on; returns the count, 3.
			/// </summary>
			public static int InitValues(ref ArrayList io_values)
			{
				io_values.Clear();
				for (int i = 0; i < (int)eStatType.NumOfStatTypes; i++)
				{
					io_values.Add(new StatValue((eStatType)i));
				}

				return (int)eStatType.NumOfStatTypes;
			}

			/// <summary>
			/// Only frame counts, frame rates and frame loss have calculated counterparts; bytes,
			/// latencies, deviations and timestamps map to NumOfStatTypes, which publishChangeSet
			/// treats as "no calculated result".
			/// </summary>
			public static eStatType LabelTypeToValueType(StatLabel.eLabelType i_labelType)
			{
				switch (i_labelType)
				{
				case StatLabel.eLabelType.TxStreamFrames:
				case StatLabel.eLabelType.TxFlowFrames:
				case StatLabel.eLabelType.RxFlowFrames:
					{
						return eStatType.Frames;
					}
				case StatLabel.eLabelType.TxStreamFrameRate:
				case StatLabel.eLabelType.TxFlowFrameRate:
				case StatLabel.eLabelType.RxFlowFrameRate:
					{
						return eStatType.FrameRate;
					}
				case StatLabel.eLabelType.RxFlowFramesLoss:
					{
						return eStatType.FramesLoss;
					}
				}

				return eStatType.NumOfStatTypes;
			}
			
			public void ClearValue()
			{
				m_intValue = 0;
				m_timeStamp = 0;
			}
			#region Public Constants
			/// <summary>
			/// NumOfStatTypes is both the count used by InitValues and the "not calculated" result
			/// of LabelTypeToValueType.
			/// </summary>
			public enum eStatType
			{
				Frames,
				FrameRate,
				FramesLoss,
				NumOfStatTypes,
			}

			#endregion // Public Constants
		}

		/// <summary>
		/// Frames, frame rate and frame loss stored in a list indexed by eStatType. The setters
		/// replace the object in a slot rather than copying into it, so after updateFlowTxFrameRate
		/// one StatValue instance can be shared by a stream and all of its flows.
		/// </summary>
		public class CalcValue
		{
			#region Constructor
			public CalcValue()
			{
				m_values = new ArrayList();
				StatValue.InitValues(ref m_values);
	        }
			#endregion // Constructor

			#region Accessors
			public StatValue Frames
			{
				get 
				{ 
					return (StatValue)m_values[(int)StatValue.eStatType.Frames]; 
				}
				set 
				{ 
					m_values[(int)StatValue.eStatType.Frames] = value; 
				}
			}

			public StatValue FrameRate
			{
				get 
				{ 
					return (StatValue)m_values[(int)StatValue.eStatType.FrameRate]; 
				}
				set 
				{ 
					m_values[(int)StatValue.eStatType.FrameRate] = value; 
				}
			}

			public StatValue FramesLoss
			{
				get 
				{ 
					return (StatValue)m_values[(int)StatValue.eStatType.FramesLoss]; 
				}
				set 
				{ 
					m_values[(int)StatValue.eStatType.FramesLoss] = value; 
				}
			}
			#endregion // Accessors

			/// <summary>
			/// Zeroes each value in place; a shared instance is therefore zeroed for every holder
			/// at once.
			/// </summary>
			public void ClearValues()
			{
				foreach (StatValue value in m_values)
				{
					value.ClearValue();
				}
			}

			#region Member Variables
			private ArrayList m_values;
			#endregion // Member Variables
		}

		/// <summary>
		/// Values for one PGID: one tx CalcValue, one rx CalcValue per rx port in the order given,
		/// a table from rx-port string to its CalcValue, and a reference to whichever rx Frames
		/// value currently has the highest count.
		/// </summary>
		public class FlowValue
		{
			#region Constructor
			public FlowValue(int i_pgid, ArrayList i_rxPorts)
			{
				m_pgid = i_pgid;
				m_txValues = new CalcValue();
				m_rxValues = new ArrayList();
				m_rxPortToValues = new Hashtable();

				CalcValue calcValue;

				// List position of each rx entry is its rx index; FlowRxResult and FlowChangeSet
				// store that position, obtained through GetRxIndex.
				foreach (string rxPort in i_rxPorts)
				{
					calcValue = new CalcValue();
					m_rxValues.Add(calcValue);
					m_rxPortToValues[rxPort] = calcValue;
				}

				// The maximum starts as the first rx port's Frames object, read at index 0, so the
				// flow expects at least one rx port.
				m_rxFramesMax = ((CalcValue)m_rxValues[0]).Frames;
			}
			#endregion // Constructor

			#region Accessors
			public int Pgid
			{
				get
				{
					return m_pgid;
				}
			}

			public CalcValue Tx
			{
				get
				{
					return m_txValues;
				}
				set
				{
					m_txValues = value;
				}
			}

			public StatValue RxFramesMax
			{
				get
				{
					return m_rxFramesMax;
				}
			}
			#endregion // Accessors

			/// <summary>
			/// Returns the list position of the port's rx entry, or -1 when the port is not an rx
			/// port of this flow.
			/// </summary>
			public int GetRxIndex(string rxPort)
			{
				if (m_rxPortToValues.ContainsKey(rxPort))
				{
					CalcValue calcValue = (CalcValue)(m_rxPortToValues[rxPort]);
					return m_rxValues.IndexOf(calcValue); 
				}

				return -1;
			}

			public CalcValue GetRxValue(int i_index)
			{
				return (CalcValue)m_rxValues[i_index];
			}

			/// <summary>
			/// Copies the incoming reading into the existing rx Frames object, so references held
			/// elsewhere see the update. The maximum only moves to an entry with a higher count:
			/// with rx A at 500 and rx B at 520 it ends on B, and if the entry it points at later
			/// drops it still points there.
			/// </summary>
			public void SetRxFrames(int i_index, StatConsumerSkeleton.StatValue i_frames)
			{
				StatValue currentFrames = ((CalcValue)m_rxValues[i_index]).Frames;

				currentFrames.IntValue = i_frames.intValue;
				currentFrames.TimeStamp = i_frames.timestamp;

				if (currentFrames.IntValue > m_rxFramesMax.IntValue)
				{
					m_rxFramesMax = currentFrames;
				}
			}

			/// <summary>
			/// Copies the incoming rate into the rx slot; rates do not affect the maximum.
			/// </summary>
			public void SetRxFrameRate(int i_index, StatConsumerSkeleton.StatValue i_frameRate)
			{
				StatValue currentRate = ((CalcValue)m_rxValues[i_index]).FrameRate;

				currentRate.IntValue = i_frameRate.intValue;
				currentRate.TimeStamp = i_frameRate.timestamp;
			}

			public void ClearValues()
			{
				ClearTxValues();
				ClearRxValues();
			}

			public void ClearTxValues()
			{
				m_txValues.ClearValues();
			}

			public void ClearRxValues()
			{
				// The maximum is one of the rx Frames objects, so it is zeroed again by the loop;
				// clearing it first keeps it zero even if it had been pointed elsewhere.
				m_rxFramesMax.ClearValue();

				foreach (CalcValue rxValue in m_rxValues)
				{
					rxValue.ClearValues();
				}
			}

			/// <summary>
			/// Tx frames must be adjusted before loss is computed, since loss is tx minus rx.
			/// </summary>
			public void SyncTxRxValues(double i_streamRate)
			{
				SyncTxRxFrames(i_streamRate);
				CalculateRxFramesLoss();
			}

			/// <summary>
			/// Extends the tx frame count to the timestamp of the highest rx reading using the
			/// stream rate; with tx 10000 at 1000, max rx at 1500 and rate 100, the gap is 500 and
			/// 100*500/1000 adds 50, giving 10050 stamped 1500. A non-positive gap leaves tx
			/// unchanged.
			/// </summary>
			private void SyncTxRxFrames(double i_streamRate)
			{
				StatValue txFrames = m_txValues.Frames;

				long time = m_rxFramesMax.TimeStamp - txFrames.TimeStamp;

				if (time > 0)
				{
					txFrames.IntValue += (long)(i_streamRate * time / 1000.0);
					txFrames.TimeStamp = m_rxFramesMax.TimeStamp;
				}

				// sanity check
				if (txFrames.IntValue < m_rxFramesMax.IntValue)
				{
					txFrames.IntValue = m_rxFramesMax.IntValue;
					txFrames.TimeStamp = m_rxFramesMax.TimeStamp;
				}
			}

			/// <summary>
			/// Loss per rx port is tx minus that port's frames, stamped with the rx timestamp; tx
			/// 10050 and rx 10020 give 30.
			/// </summary>
			private void CalculateRxFramesLoss()
			{
				StatValue txFrames = m_txValues.Frames;
				StatValue rxFrames;

				foreach (CalcValue rxValue in m_rxValues)
				{
					rxFrames = rxValue.Frames;

					rxValue.FramesLoss.IntValue = txFrames.IntValue - rxFrames.IntValue;
					rxValue.FramesLoss.TimeStamp = rxFrames.TimeStamp;
				}
			}

			#region Member Variables
			private int m_pgid;
			private CalcValue m_txValues;
			private ArrayList m_rxValues;
			private Hashtable m_rxPortToValues;
			private StatValue m_rxFramesMax;
			#endregion // Member Variables
		}

		/// <summary>
		/// One extra or rewritten change produced when a stream change is expanded into flow
		/// columns: the label, the flow's values, the row caption, the column text and, for frame
		/// loss, the rx index.
		/// </summary>
		public class FlowChangeSet
		{
			#region Constructor
			public FlowChangeSet(StatLabel i_label, FlowValue i_value, string i_row, string i_column)
			{
				m_label = i_label;
				m_value = i_value;
				m_row = i_row;
				m_column = i_column;
				// Value type is derived from the label type, so a label for a stat with no
				// calculated counterpart gives NumOfStatTypes here.
				m_type = StatValue.LabelTypeToValueType(m_label.Type);
				m_rxIndex = -1;
			}

			public FlowChangeSet(StatLabel i_label, FlowValue i_value, string i_row, string i_column, int i_rxIndex)
			{
				m_label = i_label;
				m_value = i_value;
				m_row = i_row;
				m_column = i_column;
				m_type = StatValue.LabelTypeToValueType(m_label.Type);
				m_rxIndex = i_rxIndex;
			}
			#endregion // Constructor

			#region Accessors
			public StatLabel Label
			{
				get
				{
					return m_label;
				}
			}
			
			public FlowValue Value
			{
				get
				{
					return m_value;
				}
			}

			public string Row
			{
				get
				{
					return m_row;
				}
			}
			
			public string Column
			{
				get
				{
					return m_column;
				}
			}
			
			public StatValue.eStatType Type
			{
				get
				{
					return m_type;
				}
			}

			public int RxIndex
			{
				get 
				{
					return m_rxIndex; 
				}
			}
			#endregion // Accessors

			#region Member Variables
			private StatLabel m_label;
			private FlowValue m_value;
			private string m_row;
			private string m_column;
			private StatValue.eStatType m_type;
			private int m_rxIndex;
			#endregion // Member Variables
		}

		/// <summary>
		/// Tx totals for one stream plus one FlowValue per PGID, kept both in PGID-list order and
		/// in a table keyed by PGID; every flow gets the stream's full rx-port list.
		/// </summary>
		public class StreamValue
		{
			#region Constructor
			public StreamValue(StreamInfo i_stream)
			{
				m_txValues = new CalcValue();
				m_flowValues = new ArrayList();
				m_pgidToValues = new Hashtable();

				ArrayList pgids = i_stream.PgidIndexList;
				FlowValue flowValue;

				foreach (int pgid in pgids)
				{
					// StreamInfo refuses a stream with no valid PGID range, so this loop creates
					// at least one flow, which updateFlowTxFrames relies on when it divides by the
					// flow count.
					flowValue = new FlowValue(pgid, i_stream.RxPorts);
					m_flowValues.Add(flowValue);
					m_pgidToValues[pgid] = flowValue;
				}
			}
			#endregion // Constructor

			#region Accessors
			public CalcValue Tx
			{
				get
				{
					return m_txValues;
				}
				set
				{
					m_txValues = value;
				}
			}

			public ArrayList Flows
			{
				get
				{
					return m_flowValues;
				}
				set
				{
					m_flowValues = value;
				}
			}

			#endregion // Accessors

			public FlowValue GetFlowValueByPgid(int i_pgid)
			{
				if (m_pgidToValues.ContainsKey(i_pgid))
				{
					return (FlowValue)m_pgidToValues[i_pgid];
				}

				return null;
			}

			/// <summary>
			/// Stores the stream's tx frame total and then splits it across the flows.
			/// </summary>
			public void UpdateTxFrames(StatConsumerSkeleton.StatValue i_frames)
			{
				Tx.Frames.IntValue = i_frames.intValue;
				Tx.Frames.TimeStamp = i_frames.timestamp;

				updateFlowTxFrames(Tx.Frames);
			}
			
			public void UpdateTxFrameRate(StatConsumerSkeleton.StatValue i_frameRate)
			{
				Tx.FrameRate.IntValue = i_frameRate.intValue;
				Tx.FrameRate.TimeStamp = i_frameRate.timestamp;
				
				updateFlowTxFrameRate(Tx.FrameRate);
			}

			/// <summary>
			/// Splits the total evenly and gives the remainder to the first flows: a total of 10
			/// over 3 flows gives 4, 3 and 3, each stamped with the stream timestamp.
			/// </summary>
			private void updateFlowTxFrames(StatValue i_frames)
			{
				int num = m_flowValues.Count;

				long avgFrames = i_frames.IntValue / num;
				int numOfExtra = (int)(i_frames.IntValue % num);
				
				for (int i = 0; i < num; i++)
				{
					if (i < numOfExtra)
					{
						((FlowValue)m_flowValues[i]).Tx.Frames.IntValue = avgFrames + 1;
					}
					else
					{
						((FlowValue)m_flowValues[i]).Tx.Frames.IntValue = avgFrames;
					}
					((FlowValue)m_flowValues[i]).Tx.Frames.TimeStamp = i_frames.TimeStamp;
				}
			}

			/// <summary>
			/// Each flow's tx rate slot is set to the stream's own rate object, not a share of it,
			/// so every flow reports the full stream rate and clearing one flow's tx values zeroes
			/// the stream rate too.
			/// </summary>
			private void updateFlowTxFrameRate(StatValue i_frameRate)
			{
				foreach (FlowValue value in m_flowValues)
				{
					value.Tx.FrameRate = i_frameRate;
				}
			}

			public void ClearValues()
			{
				m_txValues.ClearValues();
				ClearFlowValues();
			}

			public void ClearFlowValues()
			{
				foreach (FlowValue flowValue in m_flowValues)
				{
					flowValue.ClearValues();
				}
			}

			/// <summary>
			/// Passes the stream line rate to every flow's extrapolation and loss step.
			/// </summary>
			public void SyncTxRxValues(double i_streamRate)
			{
				foreach (FlowValue flowValue in m_flowValues)
				{
					flowValue.SyncTxRxValues(i_streamRate);
				}
			}

			#region Member Variables
			private CalcValue m_txValues;
			private ArrayList m_flowValues;
			private Hashtable m_pgidToValues;
			#endregion // Member Variables
		}
		#endregion // Public StatValue Definitions

		#region Public StatResult Definitions
		/// <summary>
		/// One entry of the published stat list: ID is the stat spec index written into the
		/// outgoing value, Index is the position of the matching value in the incoming list. The
		/// base class passes the incoming value through unchanged.
		/// </summary>
		public class StatResult
		{
			protected int m_id;
			protected long m_index;
			protected StatConsumerSkeleton.StatValue m_value;

			public StatResult(int i_id, long i_index)
			{
				m_id = i_id;
				m_index = i_index;
				m_value = null;
			}
			
			public int ID
			{
				set
				{
					m_id = value;
				}

				get
				{
					return m_id;
				}
			}
			
			public long Index
			{
				set
				{
					m_index = value;
				}

				get
				{
					return m_index;
				}
			}

			/// <summary>
			/// copyStatSetValues only calls SetValue on results that are not read-only.
			/// </summary>
			public virtual bool ReadOnly
			{
				get
				{
					return false;
				}
			}

			public virtual StatConsumerSkeleton.StatValue GetValue()
			{
				return m_value;
			}

			public virtual void SetValue(StatConsumerSkeleton.StatValue i_value)
			{
				m_value = i_value;
			}
		}

		/// <summary>
		/// Result tied to a calculated value type. SetValue keeps the incoming object and then
		/// pushes it into the model through the hooks; GetValue first refreshes that object from
		/// the model for frames and frame rate, and returns it unchanged for other types.
		/// </summary>
		public class CalcResult : StatResult
		{
			protected StatValue.eStatType m_type;

			public CalcResult(int i_id, long i_index, StatValue.eStatType i_type) : base(i_id, i_index)
			{
				m_type = i_type;
				// Gives read-only subclasses an object to fill, since SetValue never runs for
				// them.
				m_value = new StatConsumerSkeleton.StatValue();
			}
			
			public StatValue.eStatType Type
			{
				get
				{
					return m_type;
				}
			}

			public override StatConsumerSkeleton.StatValue GetValue()
			{
				switch (m_type)
				{
				case StatValue.eStatType.Frames:
					{
						GetValueFrames();
						break;
					}
				case StatValue.eStatType.FrameRate:
					{
						GetValueFrameRate();
						break;
					}
				}

				return m_value;
			}

			public override void SetValue(StatConsumerSkeleton.StatValue i_value)
			{
				m_value = i_value;

				switch (m_type)
				{
				case StatValue.eStatType.Frames:
					{
						SetValueFrames(i_value);
						break;
					}
				case StatValue.eStatType.FrameRate:
					{
						SetValueFrameRate(i_value);
						break;
					}
				}
			}

			protected virtual void GetValueFrames()
			{
			}

			protected virtual void GetValueFrameRate()
			{
			}


			protected virtual void SetValueFrames(StatConsumerSkeleton.StatValue i_value)
			{
			}

			protected virtual void SetValueFrameRate(StatConsumerSkeleton.StatValue i_value)
			{
			}
		}

		/// <summary>
		/// Pushes the stream's incoming tx frames or rate into StreamValue, which redistributes
		/// them to the flows; on the way out only intValue is refreshed and the timestamp stays as
		/// received.
		/// </summary>
		public class StreamTxResult : CalcResult
		{
			private StreamValue m_streamValue;

			public StreamTxResult(int i_id, long i_index, StatValue.eStatType i_type, StreamValue i_streamValue) : base(i_id, i_index, i_type)
			{
				m_streamValue = i_streamValue;
			}

			protected override void GetValueFrames()
			{
				m_value.intValue = m_streamValue.Tx.Frames.IntValue;
			}

			protected override void GetValueFrameRate()
			{
				m_value.intValue = m_streamValue.Tx.FrameRate.IntValue;
			}
			
			protected override void SetValueFrames(StatConsumerSkeleton.StatValue i_value)
			{
				m_streamValue.UpdateTxFrames(i_value);
			}

			protected override void SetValueFrameRate(StatConsumerSkeleton.StatValue i_value)
			{
				m_streamValue.UpdateTxFrameRate(i_value);
			}
		}

		/// <summary>
		/// Shares the flow reference between the tx and rx flow results.
		/// </summary>
		public class FlowResult : CalcResult
		{
			protected FlowValue m_flowValue;

			public FlowResult(int i_id, long i_index, StatValue.eStatType i_type, FlowValue i_flowValue) : base(i_id, i_index, i_type)
			{
				m_flowValue = i_flowValue;
			}
		}

		/// <summary>
		/// Read-only: its value is computed from the stream total split across flows and extended
		/// by SyncTxRxFrames, so the incoming list never feeds it.
		/// </summary>
		public class FlowTxResult : FlowResult
		{
			public FlowTxResult(int i_id, long i_index, StatValue.eStatType i_type, FlowValue i_flowValue) : base(i_id, i_index, i_type, i_flowValue)
			{
			}

			public override bool ReadOnly
			{
				get
				{
					return true;
				}
			}

			public override void SetValue(StatConsumerSkeleton.StatValue i_value)
			{
				return;
			}

			protected override void GetValueFrames()
			{
				m_value.intValue = m_flowValue.Tx.Frames.IntValue;
				m_value.timestamp = m_flowValue.Tx.Frames.TimeStamp;
			}

			protected override void GetValueFrameRate()
			{
				m_value.intValue = m_flowValue.Tx.FrameRate.IntValue;
				m_value.timestamp = m_flowValue.Tx.FrameRate.TimeStamp;
			}
		}

		/// <summary>
		/// For frames and rate it stores the incoming reading into the flow's rx slot and returns
		/// it unchanged; for frame loss it is read-only and reports the loss computed by
		/// CalculateRxFramesLoss.
		/// </summary>
		public class FlowRxResult : FlowResult
		{
			private int m_rxIndex;

			public FlowRxResult(int i_id, long i_index, StatValue.eStatType i_type, FlowValue i_flowValue, int i_rxIndex) : base(i_id, i_index, i_type, i_flowValue)
			{
				m_rxIndex = i_rxIndex;
			}
			
			public override bool ReadOnly
			{
				get
				{
					return (StatValue.eStatType.FramesLoss == m_type);
				}
			}

			/// <summary>
			/// Only frame loss is recomputed; frames and rate return the object stored by SetValue.
			/// </summary>
			public override StatConsumerSkeleton.StatValue GetValue()
			{
				if (m_type == StatValue.eStatType.FramesLoss)
				{
					GetValueFrameLoss();
				}

				return m_value;
			}

			protected virtual void GetValueFrameLoss()
			{
				StatValue value = m_flowValue.GetRxValue(m_rxIndex).FramesLoss;

				m_value.intValue = value.IntValue;
				m_value.timestamp = value.TimeStamp;
			}

			protected override void SetValueFrames(StatConsumerSkeleton.StatValue i_value)
			{
				m_flowValue.SetRxFrames(m_rxIndex, i_value);
			}

			protected override void SetValueFrameRate(StatConsumerSkeleton.StatValue i_value)
			{
				m_flowValue.SetRxFrameRate(m_rxIndex, i_value);
			}
		}
		#endregion // Public StatResult Definitions

		#region Private Definitions
		/// <summary>
		/// A load module reported for a chassis: name, XML path and card ids; m_ports starts empty
		/// and is filled by ChassisInfo.PopulateLoadModulePortList.
		/// </summary>
		public class LoadModuleInfo
		{
			public LoadModuleInfo(ixlevik.netmanager.stLoadModule i_loadModule)
			{
				m_name = i_loadModule.name;
				m_xmlPath = i_loadModule.xmlPath;
				CopyCardList(i_loadModule.cardList);
				m_ports = new ArrayList();
			}
			
			private void CopyCardList(int[] i_cardList)
			{
				m_cards = new ArrayList();
				// i holds the array length and n is the index.
				for (int i = i_cardList.Length, n = 0; n < i; n++)
				{
					m_cards.Add(i_cardList[n]);
				}
			}

			#region Public Member Variables
			public string m_name;
			public string m_xmlPath;
			public ArrayList m_cards;
			public ArrayList m_ports;
			#endregion // Public Member Variables
		}

		/// <summary>
		/// Copy of one catalog stat; the engine path is forced to start with '/' or ':' so it can
		/// be appended directly to a port path, e.g. "framesSent" becomes ":framesSent" while
		/// "/PGID:totalFrames" is kept.
		/// </summary>
		public class CatalogStatInfo
		{
			public CatalogStatInfo(ixlevik.netmanager.stCatalogStat i_catalogStat)
			{
				m_name = i_catalogStat.name;
				m_description = i_catalogStat.description;
				m_statId = i_catalogStat.statId;
				// Reads the first character, so the incoming path must be non-empty.
				if (i_catalogStat.statEnignePath[0].Equals('/') || i_catalogStat.statEnignePath[0].Equals(Constants.StatEngine.StatDelim))
				{
					m_statEnignePath = i_catalogStat.statEnignePath;
				}
				else
				{
					m_statEnignePath = Constants.StatEngine.StatDelim + i_catalogStat.statEnignePath;
				}
				m_statValueType = (int)i_catalogStat.statValueType;
				m_statType = (int)i_catalogStat.statType;
				m_indexMin = i_catalogStat.indexMin;
				m_indexMax = i_catalogStat.indexMax;
			}

			public string m_name;
			public string m_description;
			public long m_statId;
			public string m_statEnignePath;
			public long m_statValueType;
			public long m_statType;
			public long m_indexMin;
			public long m_indexMax;
		}

		/// <summary>
		/// Copy of one catalog item and its stats; an item that carries a "Per Stream" frames or
		/// frame-rate stat is marked as stream/flow capable and gets the derived flow stats
		/// appended.
		/// </summary>
		public class CatalogItemInfo
		{
			public CatalogItemInfo(ixlevik.netmanager.stCatalogItem i_catalogItem)
			{
				m_moduleName = i_catalogItem.moduleName;
				m_sourceType = i_catalogItem.sourceType;
				m_description = i_catalogItem.description;
				m_itemId = i_catalogItem.itemId;
				m_isStreamFlow = false;

				CopyCatalogStats(i_catalogItem.statList);
			}
			
			private void CopyCatalogStats(ixlevik.netmanager.stCatalogStat[] i_catalogStatList)
			{
				m_stats = new ArrayList();
				for (int i=i_catalogStatList.Length, n=0; n<i; n++)
				{
					m_stats.Add(new CatalogStatInfo(i_catalogStatList[n]));
					CheckStreamFlow(i_catalogStatList[n]);
				}
			}

			/// <summary>
			/// Clones the stream stat so the derived stats inherit its engine path, value type and
			/// stat type, then replaces name, description, id and index range with the PGID range.
			/// Tx stream frames yields two stats (tx flow frames and rx flow frame loss), tx stream
			/// frame rate yields one; each is appended right after the stat it came from.
			/// </summary>
			private void CheckStreamFlow(ixlevik.netmanager.stCatalogStat i_catalogStat)
			{
				if (i_catalogStat.name.Equals(Constants.IxServerStatNames.TxStreamFrames))
				{
					m_isStreamFlow = true;

					CatalogStatInfo newStat = new CatalogStatInfo(i_catalogStat);
					newStat.m_name = Constants.AddOnStatNames.TxFlowFrames;
					newStat.m_description = Constants.AddOnStatNames.TxFlowFrames;
					newStat.m_statId = Constants.AddOnStatIds.TxFlowFrames;
					newStat.m_indexMin = Constants.Limits.PgidIndexMin;
					newStat.m_indexMax = Constants.Limits.PgidIndexMax;

					m_stats.Add(newStat);

					newStat = new CatalogStatInfo(i_catalogStat);
					newStat.m_name = Constants.AddOnStatNames.RxFlowFramesLoss;
					newStat.m_description = Constants.AddOnStatNames.RxFlowFramesLoss;
					newStat.m_statId = Constants.AddOnStatIds.RxFlowFramesLoss;
					newStat.m_indexMin = Constants.Limits.PgidIndexMin;
					newStat.m_indexMax = Constants.Limits.PgidIndexMax;

					m_stats.Add(newStat);
				}
				else if (i_catalogStat.name.Equals(Constants.IxServerStatNames.TxStreamFrameRate))
				{
					m_isStreamFlow = true;

					CatalogStatInfo newStat = new CatalogStatInfo(i_catalogStat);
					newStat.m_name = Constants.AddOnStatNames.TxFlowFrameRate;
					newStat.m_description = Constants.AddOnStatNames.TxFlowFrameRate;
					newStat.m_statId = Constants.AddOnStatIds.TxFlowFrameRate;
					newStat.m_indexMin = Constants.Limits.PgidIndexMin;
					newStat.m_indexMax = Constants.Limits.PgidIndexMax;

					m_stats.Add(newStat);
				}
			}

			#region Public Member Variables
			public string m_moduleName;
			public string m_sourceType;
			public string m_description;
			public long m_itemId;
			public ArrayList m_stats;
			public bool m_isStreamFlow;
			#endregion // Public Member Variables
		}

		/// <summary>
		/// One chassis: its IP, its card/port topology from ChassisConfig, and the load modules,
		/// catalog items and port paths filled by later calls.
		/// </summary>
		public class ChassisInfo
		{
			public ChassisInfo(ChassisConfig i_chassisConfig, string i_chassisIP)
			{
				m_IP = i_chassisIP;
				i_chassisConfig.GetChassisTopology(m_IP, out m_topology);

				m_loadModules = null;
				m_catalogItems = null;
				m_portPaths = null;
			}

			public void CopyLoadModules(ixlevik.netmanager.stLoadModule[] i_loadModuleList)
			{
				m_loadModules = new ArrayList();
				for (int i = i_loadModuleList.Length, n = 0; n < i; n++)
				{
					m_loadModules.Add(new LoadModuleInfo(i_loadModuleList[n]));
				}
			}
			
			public void CopyCatalogItems(ixlevik.netmanager.stCatalogItem[] i_catalogItemList)
			{
				m_catalogItems = new ArrayList();
				for (int i = i_catalogItemList.Length, n = 0; n < i; n++)
				{
					m_catalogItems.Add(new CatalogItemInfo(i_catalogItemList[n]));
				}
			}

			/// <summary>
			/// For each load module, finds the first of its card ids (1-based) whose topology slot
			/// has the module's type name, and sets the module's ports to 1..N from that card's
			/// port count; the break means that one card decides the port list used for all the
			/// module's cards. Card ids past the topology are skipped, and a module with no match
			/// keeps an empty port list. Requires CopyLoadModules first.
			/// </summary>
			public void PopulateLoadModulePortList()
			{
				int chassisCardId;
				int numPorts;
				foreach (LoadModuleInfo loadModule in m_loadModules)
				{
					foreach (int cardId in loadModule.m_cards)
					{
						chassisCardId = cardId - 1;
						if (chassisCardId < m_topology.chcardVector.Length)
						{
							if (loadModule.m_name.Equals(m_topology.chcardVector[chassisCardId].typeName))
							{
								numPorts = m_topology.chcardVector[chassisCardId].chportVector.Length;

								loadModule.m_ports.Clear();
								for (int portIndex = 1; portIndex <= numPorts; portIndex++)
								{
									loadModule.m_ports.Add(portIndex);
								}
								break;
							}
						}
					}
				}
			}

			/// <summary>
			/// Adds the chassis IP to the chassis filter, "ip/CardN" to the card filter and
			/// "ip/CardN/PortM" to the port filter for every card and port of the named module, and
			/// the IxServer form "ip/IxServer/CardN/PortM" to io_portPaths. Filter values carry no
			/// app node; ResolveStatFilterPaths puts it back with AppendAppNameToChassis. The
			/// chassis value is added even when no module matches.
			/// </summary>
			public void PopulateFilterList(string i_moduleName, ref StatFilter io_filterChassis, ref StatFilter io_filterCard, ref StatFilter io_filterPort, ref ArrayList io_portPaths)
			{
				string chassisPath = m_IP;
				io_filterChassis.valueList.Add(chassisPath);

				string cardPath;
				string portStatPath;
				string portFilterPath;

				foreach (LoadModuleInfo loadModule in m_loadModules)
				{
					if (i_moduleName.Equals(loadModule.m_name))
					{
						foreach (int cardId in loadModule.m_cards)
						{
							cardPath = chassisPath + Constants.StatEngine.NodeDelim + Constants.StatEngine.NodeCard + cardId;
							io_filterCard.valueList.Add(cardPath);

							portStatPath = chassisPath + Constants.StatEngine.NodeDelim + Constants.AppNames.IxServer + Constants.StatEngine.NodeDelim + Constants.StatEngine.NodeCard + cardId;

							foreach (int portId in loadModule.m_ports)
							{
								portFilterPath = cardPath + Constants.StatEngine.NodeDelim + Constants.StatEngine.NodePort + portId;
								io_filterPort.valueList.Add(portFilterPath);

								portFilterPath = portStatPath + Constants.StatEngine.NodeDelim + Constants.StatEngine.NodePort + portId;
								io_portPaths.Add(portFilterPath);
							}
						}
					}
				}
			}

			/// <summary>
			/// Lists every card and port in the topology as "ip/IxServer/CardN/PortM", storing each
			/// card's list in the shared io_cards table under its card path and returning all of
			/// this chassis's ports, which are also kept for AddAllPorts.
			/// </summary>
			public ArrayList BuildPortMap(ref Hashtable io_cards)
			{
				m_portPaths = new ArrayList();

				for (int c = m_topology.chcardVector.Length, ci=0; ci<c; ci++)
				{
					int cardId = ci+1;
					string cardPath = m_IP + Constants.StatEngine.NodeDelim + Constants.AppNames.IxServer + Constants.StatEngine.NodeDelim + Constants.StatEngine.NodeCard + cardId;
					ArrayList ports = new ArrayList();
					io_cards[cardPath] = ports;

					for (int p = m_topology.chcardVector[ci].chportVector.Length, port=0; port<p; port++)
					{
						int portId = port + 1;
						string portPath = cardPath + Constants.StatEngine.NodeDelim + Constants.StatEngine.NodePort + portId;
						ports.Add(portPath);
					}
					m_portPaths.AddRange(ports);
				}

				return m_portPaths;
			}

			public ArrayList PortPaths
			{
				get
				{
					return m_portPaths;
				}
			}

			#region Public Member Variables
			public string m_IP;
			private valdelin.IChassisConfigPackage.chChassis m_topology;
			public ArrayList m_loadModules;
			public ArrayList m_catalogItems;
			public ArrayList m_portPaths;
			#endregion // Public Member Variables
		}

		/// <summary>
		/// One catalog entry per source type across all chassis: the first chassis's item info is
		/// kept and later chassis with the same source type are only added to the list; m_portPaths
		/// is filled while the filters are populated.
		/// </summary>
		public class UniqueCatalogItem
		{
			public UniqueCatalogItem(CatalogItemInfo i_catalogItemInfo, ChassisInfo i_chassisInfo)
			{
				m_catalogItemInfo = i_catalogItemInfo;
				m_chassisList = new ArrayList();
				m_chassisList.Add(i_chassisInfo);
				m_portPaths = new ArrayList();
			}

			#region Public Member Variables
			public CatalogItemInfo m_catalogItemInfo;
			public ArrayList m_chassisList;
			public ArrayList m_portPaths;
			#endregion // Public Member Variables
		}

		/// <summary>
		/// Inclusive PGID range; AppendIndexList for 1000..1001 adds 1000 and 1001.
		/// </summary>
		public class PgidRange
		{
			public PgidRange(int i_firstIndex, int i_lastIndex)
			{
				m_first = i_firstIndex;
				m_last = i_lastIndex;
			}

			public void AppendIndexList(ref ArrayList io_pgidList)
			{
				for (int index = m_first; index <= m_last; index++)
				{
					io_pgidList.Add(index);
				}
			}

			private int m_first;
			private int m_last;
		}

		public class PortPair
		{
			public PortPair(string i_txPort, string i_rxPort)
			{
				m_txPort = i_txPort;
				m_rxPort = i_rxPort;
			}

			/// <summary>
			/// Builds a pair from a tag by splitting on '-' and ':'; "chassis01-2-1:chassis01-2-2"
			/// gives six parts, tx "/chassis01/2/1" and rx "/chassis01/2/2". Fewer than six parts
			/// leaves both null and Valid false.
			/// </summary>
			public PortPair(string i_tag)
			{
				string[] tags = i_tag.Split(Constants.Tags.CardPortDelim, Constants.Tags.PortPairDelim);

				if (tags.Length >= 6)
				{
					m_txPort = Constants.StatEngine.NodeDelim	+ tags[0] + Constants.StatEngine.NodeDelim + tags[1] + Constants.StatEngine.NodeDelim + tags[2];
					m_rxPort = Constants.StatEngine.NodeDelim	+ tags[3] + Constants.StatEngine.NodeDelim + tags[4] + Constants.StatEngine.NodeDelim + tags[5];
				}
				else
				{
					m_txPort = null;
					m_rxPort = null;
				}
			}

			public string Tx
			{
				get
				{
					return m_txPort;
				}
			}
			
			public string Rx
			{
				get
				{
					return m_rxPort;
				}
			}

			public bool Valid
			{
				get
				{
					return (null != m_txPort && null != m_rxPort);
				}
			}

			private string m_txPort;
			private string m_rxPort;
		}

		/// <summary>
		/// One IxRouter stream: id, line rate, tx port, rx ports with their tags and pair tags,
		/// PGIDs, the value model, and the labels registered for its tx-frames, tx-rate and
		/// frame-loss stats.
		/// </summary>
		public class StreamInfo
		{
			/// <summary>
			/// Id followed by tx port, e.g. 100 and "chassis01/Card2/Port1" give
			/// "100chassis01/Card2/Port1"; the stream table and GetStreamByTxPortAndId both use
			/// this form.
			/// </summary>
			public static string MakeKey(string i_txPort, int i_id)
			{
				return (i_id.ToString() + i_txPort);
			}

			public StreamInfo(StatManagerSkeleton.StreamInfo i_stream)
			{
				m_id = i_stream.id;
				m_lineRate = i_stream.lineRate;
				m_txPort = i_stream.txPort;
				// The tx tag must exist before CopyRxPorts, because AddPortPair builds pair tags
				// from it, and the PGIDs and rx ports must exist before StreamValue is built from
				// them.
				m_txTag = BuildPortTag(m_txPort);
				m_key = MakeKey(m_txPort, m_id);
				CopyRxPorts(i_stream.rxPortList);
				CopyPgidRanges(i_stream.pgidRangeList);
				m_values = new StreamValue(this);
				m_txFramesStats = new ArrayList();
				m_txFrameRateStats = new ArrayList();
				m_rxFrameLossStats = new ArrayList();
			}

			/// <summary>
			/// Rx ports, rx tags and pair tags are appended in the same order, so entry i of each
			/// describes the same rx port.
			/// </summary>
			private void CopyRxPorts(StatManagerSkeleton.PortList i_portList)
			{
				m_rxPorts = new ArrayList();
				m_rxTags = new ArrayList();
				m_portPairs = new ArrayList();
				m_tagToPortPair = new Hashtable();
				
				foreach (string port in i_portList)
				{
					m_rxPorts.Add(port);
					AddPortPair(port);
					m_rxTags.Add(BuildPortTag(port));
				}
			}

			/// <summary>
			/// Keeps the first node whole and strips four characters from each later node:
			/// "chassis01/Card2/Port1" becomes "chassis01-2-1".
			/// </summary>
			private string BuildPortTag(string i_port)
			{
				string[] name = i_port.Split(Constants.StatEngine.NodeDelim);
				string tag = name[0];
				for (int i = 1; i < name.Length; i++)
				{
					tag += Constants.Tags.CardPortDelim;
					tag += name[i].Substring(Constants.Tags.CardPortLength);
				}

				return tag;
			}

			/// <summary>
			/// The pair tag "txTag:rxTag" is both listed for the port-pair filter and mapped to a
			/// PortPair holding the full port paths.
			/// </summary>
			private void AddPortPair(string i_rxPort)
			{
				string tag = m_txTag + Constants.Tags.PortPairDelim + BuildPortTag(i_rxPort);
				
				m_portPairs.Add(tag);
				m_tagToPortPair[tag] = new PortPair(m_txPort, i_rxPort);
			}

			/// <summary>
			/// Ranges with a negative start or an end before the start are dropped; if none remain
			/// the stream is rejected with a ServerException, so every accepted stream has at least
			/// one PGID.
			/// </summary>
			private void CopyPgidRanges(StatManagerSkeleton.PgidRangeList i_pgidRangeList)
			{
				m_pgids = new ArrayList();

				foreach (StatManagerSkeleton.PgidRange range in i_pgidRangeList)
				{
					if (range.firstIndex >= 0 && range.lastIndex >= range.firstIndex)
					{
						m_pgids.Add(new PgidRange(range.firstIndex, range.lastIndex));
					}
				}

				if (m_pgids.Count <= 0)
				{
					throw new ServerException("Valdelin.TestServer.StatManager.StatRegistrationError", new string[]{"STREAM#"+m_id, "NO PGID"});
				}

				BuildPgidLists();
			}

			private void BuildPgidLists()
			{
				m_pgidIndexList = new ArrayList();

				foreach (PgidRange range in m_pgids)
				{
					range.AppendIndexList(ref m_pgidIndexList);
				}
			}
			public PortPair GetPortPair(string i_tag)
			{
				if (m_tagToPortPair.ContainsKey(i_tag))
				{
					return (PortPair)m_tagToPortPair[i_tag];
				}

				return null;
			}
			/// <summary>
			/// Linear scan of the expanded PGID list.
			/// </summary>
			public bool Contains(int i_pgid)
			{
				foreach (int pgid in m_pgidIndexList)
				{
					if (i_pgid == pgid)
					{
						return true;
					}
				}

				return false;
			}
			#region Accessors

			public string Key
			{
				get
				{
					return m_key;
				}
			}

			public int Id
			{
				get
				{
					return m_id;
				}
			}
			
			public double LineRate
			{
				get
				{
					return m_lineRate;
				}
			}
			
			public string TxPort
			{
				get
				{
					return m_txPort;
				}
			}

			public string TxTag
			{
				get
				{
					return m_txTag;
				}
			}
			
			public ArrayList RxPorts
			{
				get
				{
					return m_rxPorts;
				}
			}

			public ArrayList RxTags
			{
				get
				{
					return m_rxTags;
				}
			}

			public ArrayList PortPairs
			{
				get
				{
					return m_portPairs;
				}
			}
			
			public ArrayList PgidIndexList
			{
				get
				{
					return m_pgidIndexList;
				}
			}

			public StreamValue Values
			{
				get
				{
					return m_values;
				}
			}
			
			public ArrayList TxFramesStats
			{
				get
				{
					return m_txFramesStats;
				}
			}

			public ArrayList TxFrameRateStats
			{
				get
				{
					return m_txFrameRateStats;
				}
			}

			public ArrayList RxFrameLossStats
			{
				get
				{
					return m_rxFrameLossStats;
				}
			}

			#endregion // Accessors

			public string GetRxPortPairLabel(string i_rxPortTag)
			{
				return (TxTag + Constants.Tags.PortPairDelim + i_rxPortTag);
			}

			/// <summary>
			/// One rx port gives "tx:rx", several give "tx:firstRx..", none give "tx:*".
			/// </summary>
			public string GetStreamTxPortPairLabel(string i_txPortTag)
			{
				if (m_rxTags.Count == 1)
				{
					return (m_txTag + Constants.Tags.PortPairDelim + m_rxTags[0]);
				}
				
				if (m_rxTags.Count > 1)
				{
					return (m_txTag + Constants.Tags.PortPairDelim + m_rxTags[0] + Constants.Tags.PortPairMore);
				}

				return (m_txTag + Constants.Tags.PortPairDelim + Constants.Tags.PortPairWildcard);
			}
			
			/// <summary>
			/// E.g. "[chassis01-2-1:chassis01-2-2..]STREAM100" for stream 100 with two rx ports.
			/// </summary>
			public string GetStreamTxLabel(string i_txPortTag)
			{
				return ("[" + GetStreamTxPortPairLabel(i_txPortTag) + "]" + Constants.Tags.StreamLabelName + m_id);
			}

			public void SyncTxRxValues()
			{
				m_values.SyncTxRxValues(m_lineRate);
			}

			/// <summary>
			/// Zeroes values and forgets registered labels, so the next resolve must register them
			/// again.
			/// </summary>
			public void ClearValues()
			{
				m_values.ClearValues();
				m_txFramesStats.Clear();
				m_txFrameRateStats.Clear();
				m_rxFrameLossStats.Clear();
			}

			public void AddTxFramesStat(StatLabel i_label)
			{
				if (!m_txFramesStats.Contains(i_label))
				{
					m_txFramesStats.Add(i_label);
				}
			}

			public void AddTxFrameRateStat(StatLabel i_label)
			{
				if (!m_txFrameRateStats.Contains(i_label))
				{
					m_txFrameRateStats.Add(i_label);
				}
			}

			public void AddRxFrameLossStat(StatLabel i_label)
			{
				if (!m_rxFrameLossStats.Contains(i_label))
				{
					m_rxFrameLossStats.Add(i_label);
				}
			}

			/// <summary>
			/// Picks the labels registered for the given add-on stat and makes one FlowChangeSet
			/// per distinct column, looking up the flow by that column's PGID and the rx index by
			/// its rx port. Columns are the table keys, so a column seen under two labels keeps the
			/// first; an unknown stat name or no registered labels gives an empty table.
			/// </summary>
			public Hashtable BuildFlowChangeList(string i_statName)
			{
				ArrayList statsList = null;
				string type = string.Empty;
 
				switch (i_statName)
				{
				case Constants.AddOnStatNames.TxFlowFrames:
					{
						statsList = m_txFramesStats;
						type = StatLabel.RowLabels.TxFlowFrames;
						break;
					}
				case Constants.AddOnStatNames.RxFlowFramesLoss:
					{
						statsList = m_rxFrameLossStats;
						type = StatLabel.RowLabels.RxFlowFramesLoss;
						break;
					}
				case Constants.AddOnStatNames.TxFlowFrameRate:
					{
						statsList = m_txFrameRateStats;
						type = StatLabel.RowLabels.TxFlowFrameRate;
						break;
					}
				}
 
				Hashtable flowList = new Hashtable();

				if (null != statsList && statsList.Count > 0)
				{
					FlowValue flow;
					string column;
					int pgid;

					foreach (StatLabel label in statsList)
					{
						for (int index = 0, count = label.ColumnLabels.Count; index < count;  index++)
						{
							column = label.ColumnLabels[index].ToString();

							if (!flowList.ContainsKey(column))
							{
								pgid = (int)label.PgidList[index];
								
								flow = m_values.GetFlowValueByPgid(pgid);
								if (flow != null)
								{
									// The label's column, PGID and rx-port lists are aligned by
									// index, which is why the same index picks all three.
									flowList[column] = new FlowChangeSet(label, flow, type, column, flow.GetRxIndex(label.RxPorts[index].ToString()));
								}
							}
						}
					}
				}

				return flowList;
			}

			#region Member Variables
			private string m_key;
			private int m_id;
			private double m_lineRate;
			private string m_txPort;
			private string m_txTag;
			private ArrayList m_rxPorts;
			private ArrayList m_rxTags;
			private ArrayList m_portPairs;
			private Hashtable m_tagToPortPair;
			private ArrayList m_pgids;
			private ArrayList m_pgidIndexList;
			private StreamValue m_values;
			private ArrayList m_txFramesStats;
			private ArrayList m_txFrameRateStats;
			private ArrayList m_rxFrameLossStats;
			#endregion // Member Variables
		}

		/// <summary>
		/// All IxRouter streams, with lookups by stream key and by PGID; a PGID claimed by two
		/// streams maps to the later one.
		/// </summary>
		public class StreamTable
		{
			public StreamTable(StatManagerSkeleton.StreamInfoList i_streamTable)
			{
				m_streams = new ArrayList();
				m_keyToStreamTable = new Hashtable();
				m_pgidToStreamTable = new Hashtable();

				StreamInfo streamInfo;
				foreach (StatManagerSkeleton.StreamInfo stream in i_streamTable)
				{
					streamInfo = new StreamInfo(stream);
					m_streams.Add(streamInfo);
		   			
					m_keyToStreamTable[streamInfo.Key] = streamInfo;

					foreach (int pgid in streamInfo.PgidIndexList)
					{
						m_pgidToStreamTable[pgid] = streamInfo;
					}
				}
			}

			/// <summary>
			/// Nulls the collections after clearing them, so a cleared table cannot be used again.
			/// </summary>
			public void Clear()
			{
				if (m_streams != null)
				{
					m_streams.Clear();
					m_streams = null;
				}

				if (m_keyToStreamTable != null)
				{
					m_keyToStreamTable.Clear();
					m_keyToStreamTable = null;
				}

				if (m_pgidToStreamTable != null)
				{
					m_pgidToStreamTable.Clear();
					m_pgidToStreamTable = null;
				}
			}

			public StreamInfo GetStreamByKey(string i_key)
			{
				if (m_keyToStreamTable.ContainsKey(i_key))
				{
					return (StreamInfo)m_keyToStreamTable[i_key];
				}

				return null;
			}

			public StreamInfo GetStreamByPgid(int i_pgid)
			{
				if (m_pgidToStreamTable.ContainsKey(i_pgid))
				{
					return (StreamInfo)m_pgidToStreamTable[i_pgid];
				}

				return null;
			}

			#region Accessors
			public ArrayList Streams
			{
				get
				{
					return m_streams;
				}
			}
			#endregion //Accessors

			public void ClearValues()
			{
				foreach (StreamInfo stream in m_streams)
				{
					stream.ClearValues();
				}
			}

			public void SyncTxRxValues()
			{
				foreach (StreamInfo stream in m_streams)
				{
					stream.SyncTxRxValues();
				}
			}

			#region Member Variables
			private ArrayList m_streams;
			private Hashtable m_keyToStreamTable;
			private Hashtable m_pgidToStreamTable;
			#endregion // Member Variables
		}

		/// <summary>
		/// Flow names in first-seen order without duplicates, a name-to-PGID-list table and a
		/// PGID-to-name table; a PGID listed twice keeps the later name.
		/// </summary>
		public class FlowTable
		{
			public FlowTable(StatManagerSkeleton.FlowInfoList i_flowTable)
			{
				m_flowNames = new ArrayList();
				m_nameToIdTable = new Hashtable();
				m_idToNameTable = new Hashtable();

				ArrayList ids;
				ArrayList newIds;
				foreach (StatManagerSkeleton.FlowInfo flow in i_flowTable)
				{
					if (!m_flowNames.Contains(flow.name))
					{
						m_flowNames.Add(flow.name);
					}

					m_idToNameTable[flow.pgid] = flow.name;

					if (m_nameToIdTable.ContainsKey(flow.name))
					{
						ids = (ArrayList)m_nameToIdTable[flow.name];

						if (ids == null)
						{
							ids = new ArrayList();
							ids.Add(flow.pgid);

							m_nameToIdTable[flow.name] = ids;
						}
						else
						{
							ids.Add(flow.pgid);
						}
					}
					else
					{
						newIds = new ArrayList();
						newIds.Add(flow.pgid);

						m_nameToIdTable[flow.name] = newIds;
					}
				}
			}
			public ArrayList GetPgid(string i_name)
			{
				if (m_nameToIdTable.ContainsKey(i_name))
				{
					return (ArrayList)m_nameToIdTable[i_name];
				}

				return null;
			}

			/// <summary>
			/// An unknown PGID falls back to its number as text, so column labels still get a flow
			/// part.
			/// </summary>
			public string GetName(int i_id)
			{
				if (m_idToNameTable.ContainsKey(i_id))
				{
					return (m_idToNameTable[i_id]).ToString();
				}

				return i_id.ToString();
			}

			public void Clear()
			{
				if (m_flowNames != null)
				{
					m_flowNames.Clear();
					m_flowNames = null;
				}

				if (m_nameToIdTable != null)
				{
					m_nameToIdTable.Clear();
					m_nameToIdTable = null;
				}

				if (m_idToNameTable != null)
				{
					m_idToNameTable.Clear();
					m_idToNameTable = null;
				}
			}

			#region Accessors
			public ArrayList Names
			{
				get
				{
					return m_flowNames;
				}
			}
			#endregion // Accessors

			#region Member Variables
			private ArrayList m_flowNames;
			private Hashtable m_nameToIdTable;
			private Hashtable m_idToNameTable;
			#endregion // Member Variables
		}

		/// <summary>
		/// Stream and flow tables from one publisher, built together and cleared together.
		/// </summary>
		public class StreamFlowInfo
		{
			public StreamFlowInfo(string i_name, StatManagerSkeleton.StreamInfoList i_streamTable, StatManagerSkeleton.FlowInfoList i_flowTable)
			{
				m_name = i_name;
				m_streamTable = new StreamTable(i_streamTable);
				m_flowTable = new FlowTable(i_flowTable);
			}

			public void Clear()
			{
				m_name = null;

				if (m_streamTable != null)
				{
					m_streamTable.Clear();
					m_streamTable = null;
				}

				if (m_flowTable != null)
				{
					m_flowTable.Clear();
					m_flowTable = null;
				}
			}

			#region Accessors
			public string Name
			{
				get
				{
					return m_name;
				}
			}

			public StreamTable StreamTable
			{
				get
				{
					return m_streamTable;
				}
			}

			public FlowTable FlowTable
			{
				get
				{
					return m_flowTable;
				}
			}
			#endregion // Accessors

			#region Member Variables
			private string m_name;
			private StreamTable m_streamTable;
			private FlowTable m_flowTable;
			#endregion // Member Variables
		}
		#endregion // Private Definitions

		#region Public Members
		//
		//  cons, des
		//
		public IxServerPublisher(string i_name, ChassisConfig i_chassisConfig, StatManager i_statManager)
		{
			// m_requestId of -1 means no label request is registered; the two counters start at
			// zero and track indices of changes added during publishing.
			m_statManager = i_statManager;
			m_name = i_name;
			m_chassisConfig = i_chassisConfig;
			m_chassisList = new ArrayList();
			m_chassisPortMap = new Hashtable();
			m_cardPortMap = new Hashtable();
			m_catalogItems = new ArrayList();
			m_ixRouterStreamFlowInfo = null;
			m_requestId = -1;
			m_labels = new Hashtable();
			m_results = new ArrayList();
			m_streamResults = new ArrayList();
			m_addedResultsCount = 0;
			m_nextResponseIndex = 0;
		}

		public void Dispose()
		{
			// Clears and nulls every collection and the stream/flow info, leaving the instance
			// unusable.
			Dispose(true);
		}

		protected virtual void Dispose(bool i_disposing)
		{
			if (i_disposing)
			{
				m_name = null;

				if (m_chassisList != null)
				{
					m_chassisList.Clear();
					m_chassisList = null;
				}

				if (m_chassisPortMap != null)
				{
					m_chassisPortMap.Clear();
					m_chassisPortMap = null;
				}

				if (m_cardPortMap != null)
				{
					m_cardPortMap.Clear();
					m_cardPortMap = null;
				}

				if (m_catalogItems != null)
				{
					m_catalogItems.Clear();
					m_catalogItems = null;
				}

				if (m_ixRouterStreamFlowInfo != null)
				{
					m_ixRouterStreamFlowInfo.Clear();
					m_ixRouterStreamFlowInfo = null;
				}

				if (m_labels != null)
				{
					m_labels.Clear();
					m_labels = null;
				}

				if (m_results != null)
				{
					m_results.Clear();
					m_results = null;
				}

				if (m_streamResults != null)
				{
					m_streamResults.Clear();
					m_streamResults = null;
				}
			}
		}

		//
		// IStatPublisher methods
		//

		public string Name
		{
			get
			{
				return m_name;
			}

			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Rebuilds the chassis list, the port maps and the merged catalog items in that order,
		/// since each step reads the previous one, then emits one catalog item per source type with
		/// all its stats, derived flow stats included, and its filters.
		/// </summary>
		public void PopulateStatCatalog(StatManagerSkeleton.MAIStatCatalogItemList i_statCatalog)
		{
			BuildChassisList();
			BuildPortMap();
			BuildUniqueCatalogItems();

			foreach (UniqueCatalogItem item in m_catalogItems)
			{
				StatCatalogItem statItem = new StatCatalogItem();
				i_statCatalog.Add(statItem);

				statItem.LocalPublisher = this;
				statItem.statPublisher = "IxServer";
				statItem.statSourceType = item.m_catalogItemInfo.m_sourceType;

				foreach (CatalogStatInfo stat in item.m_catalogItemInfo.m_stats)
				{
					StatCatalogStat newStat = new StatCatalogStat();

					statItem.statList.Add(newStat);

					newStat.name = stat.m_name;
					newStat.valueType = stat.m_statValueType;
					newStat.statType = stat.m_statType;
					newStat.indexMin = stat.m_indexMin;
					newStat.indexMax = stat.m_indexMax;
				}
				// Filling filters also stores each item's port paths, which ResolveStatSpecPaths
				// later hands to the filter resolution.
				populateStatFilterList(ref statItem, item);
			}
		}

		//
		//	class helper methods
		//
		private void BuildChassisList()
		{
			// ChassisConfig fills the chassis list and then each chassis's stat catalog.
			m_chassisList.Clear();

			m_chassisConfig.GetIxServerChassisInfo(ref m_chassisList);

			foreach(ChassisInfo chassisInfo in m_chassisList)
			{
				m_chassisConfig.GetIxServerStatCatalog(chassisInfo);
			}
		}

		private void BuildPortMap()
		{
			m_chassisPortMap.Clear();
			string chassisKey;

			foreach(ChassisInfo chassisInfo in m_chassisList)
			{
				// Key "ip/IxServer" is what AppendAppNameToChassis makes from a chassis filter
				// value, so GetPortsByChassis finds these lists. The card map is shared across
				// chassis and only overwritten per key, not cleared.
				chassisKey = chassisInfo.m_IP + Constants.StatEngine.NodeDelim + Constants.AppNames.IxServer;
				m_chassisPortMap[chassisKey] = chassisInfo.BuildPortMap(ref m_cardPortMap);
			}
		}

		private void BuildUniqueCatalogItems()
		{
			m_catalogItems.Clear();

			foreach (ChassisInfo chassis in m_chassisList)
			{
				foreach (CatalogItemInfo item in chassis.m_catalogItems)
				{
					AddUniqueCatalogItem(item, chassis);
				}
			}
		}

		/// <summary>
		/// Merges by source type with a linear search; a new source type starts a new entry.
		/// </summary>
		private void AddUniqueCatalogItem(CatalogItemInfo i_catalogItem, ChassisInfo i_chassis)
		{
			foreach (UniqueCatalogItem uniqueItem in m_catalogItems)
			{
				if (i_catalogItem.m_sourceType.Equals(uniqueItem.m_catalogItemInfo.m_sourceType))
				{
					uniqueItem.m_chassisList.Add(i_chassis);
					return;
				}
			}

			m_catalogItems.Add(new UniqueCatalogItem(i_catalogItem, i_chassis));
		}

		/// <summary>
		/// Every item gets Chassis, Card and Port filters; stream/flow items also get Tx/Rx Port
		/// Pair and Flow filters, whose values come from the IxRouter info and stay empty if
		/// SetStreamFlowInfo has not run yet.
		/// </summary>
		private void populateStatFilterList(ref StatCatalogItem io_statCatalogItem, UniqueCatalogItem i_catalogItem)
		{
			StatFilter filterChassis = new StatFilter();
			io_statCatalogItem.statFilterList.Add(filterChassis);
			filterChassis.name = Constants.FilterNames.Chassis;

			StatFilter filterCard = new StatFilter();
			io_statCatalogItem.statFilterList.Add(filterCard);
			filterCard.name = Constants.FilterNames.Card;

			StatFilter filterPort = new StatFilter();
			io_statCatalogItem.statFilterList.Add(filterPort);
			filterPort.name = Constants.FilterNames.Port;

			foreach(ChassisInfo chassisInfo in i_catalogItem.m_chassisList)
			{
				chassisInfo.PopulateFilterList(i_catalogItem.m_catalogItemInfo.m_moduleName, ref filterChassis, ref filterCard, ref filterPort, ref i_catalogItem.m_portPaths);
			}

			if (i_catalogItem.m_catalogItemInfo.m_isStreamFlow)
			{
				StatFilter filterPortPair = new StatFilter();
				io_statCatalogItem.statFilterList.Add(filterPortPair);
				filterPortPair.name = Constants.FilterNames.TxRxPortPair;

				StatFilter filterFlow = new StatFilter();
				io_statCatalogItem.statFilterList.Add(filterFlow);
				filterFlow.name = Constants.FilterNames.Flow;

				populateIxRouterFilters(ref filterPortPair, ref filterFlow);
			}
		}

		private void populateIxRouterFilters(ref StatFilter io_filterPortPair, ref StatFilter io_filterFlow)
		{
			if (null != m_ixRouterStreamFlowInfo)
			{
				foreach (StreamInfo stream in m_ixRouterStreamFlowInfo.StreamTable.Streams)
				{
					foreach (string portPair in stream.PortPairs)
					{
						io_filterPortPair.valueList.Add(portPair);
					}
				}

				foreach (string name in m_ixRouterStreamFlowInfo.FlowTable.Names)
				{
					io_filterFlow.valueList.Add(name);
				}
			}
		}

		#region Resolve Stat Path
		/// <summary>
		/// Stream and flow stats with IxRouter info give complete paths, which are copied as they
		/// are; other stats give suffixes that are crossed with port paths from the filters. An
		/// empty result leaves statPaths null.
		/// </summary>
		public void ResolveStatEnginePaths(ref IStatManagerPackage.ResolvedStat io_resolvedStat, StatSpec i_statSpec,  StatFilterGroup i_statFilterGroup)
		{
			bool isComplete = false;
			// get port path by stat filter group
			ArrayList portPaths = null;

			ArrayList statSpecPaths = ResolveStatSpecPaths(i_statSpec, i_statFilterGroup, ref isComplete, io_resolvedStat.tag, ref portPaths);

			if (isComplete)
			{
				io_resolvedStat.statPaths = CopyStatPaths(statSpecPaths);
			}
			else
			{
				ArrayList statFilterPaths = ResolveStatFilterPaths(i_statSpec, i_statFilterGroup, portPaths);

				io_resolvedStat.statPaths = CombineStatPaths(statFilterPaths, statSpecPaths);
			}
		}

		/// <summary>
		/// Finds the catalog item by source type and the stat by name, and throws a ServerException
		/// if either is missing. With IxRouter info, add-on stats, rx flow stats and stream stats
		/// produce complete paths and register a label; otherwise the engine path is returned as a
		/// suffix, indexed for array stats.
		/// </summary>
		private ArrayList ResolveStatSpecPaths(StatSpec i_statSpec, StatFilterGroup i_statFilterGroup, ref bool io_isComplete, string i_tag, ref ArrayList io_portPaths)
		{
			io_isComplete = false;
			io_portPaths = null;
			ArrayList statSpecPaths;

			foreach (UniqueCatalogItem uniqueCatalogItem in m_catalogItems)
			{
				if (i_statSpec.statSourceType == uniqueCatalogItem.m_catalogItemInfo.m_sourceType)
				{
					io_portPaths = uniqueCatalogItem.m_portPaths;

					foreach (CatalogStatInfo stat in uniqueCatalogItem.m_catalogItemInfo.m_stats)
					{
						if (i_statSpec.statName == stat.m_name)
						{
							statSpecPaths = null;

							string statEnginePath = stat.m_statEnignePath;

							if (isStreamInfoReady())
							{
								// Checked before IsFlowStat because the add-on names also begin
								// with "PGID".
								if (stat.m_statId <= Constants.AddOnStatIds.RxFlowFramesLoss && stat.m_statId >= Constants.AddOnStatIds.TxFlowFrames)
								{
									switch (stat.m_statId)
									{
									case Constants.AddOnStatIds.TxFlowFrames:
									case Constants.AddOnStatIds.TxFlowFrameRate:
										{
											StatLabel label = addStatLabel(i_tag, StatLabel.eLabelCategory.Flow, StatLabel.GetFlowLabelType(stat.m_statId));

											statSpecPaths = ResolveFlowTxStat(statEnginePath, i_statFilterGroup, m_ixRouterStreamFlowInfo, label);
											io_isComplete = true;

											break;
										}
									case Constants.AddOnStatIds.RxFlowFramesLoss:
										{
											StatLabel label = addStatLabel(i_tag, StatLabel.eLabelCategory.Flow, StatLabel.GetFlowLabelType(stat.m_statId));

											// Frame loss resolves through the same tx path builder
											// as tx frames, since both derived stats were cloned
											// from the stream frame stat and read the stream's tx
											// counter.
											statSpecPaths = ResolveFlowTxStat(statEnginePath, i_statFilterGroup, m_ixRouterStreamFlowInfo, label);
											io_isComplete = true;

											break;
										}
									}
								}
								else if (Constants.IsFlowStat(stat.m_name))
								{
									// The label is kept in the label table for publishChangeSet;
									// rx flow stats need no column lists.
									addStatLabel(i_tag, StatLabel.eLabelCategory.Flow, StatLabel.GetRxFlowLabelType(stat.m_name));
									
									statSpecPaths = ResolveFlowRxStat(statEnginePath, i_statFilterGroup, m_ixRouterStreamFlowInfo);
									io_isComplete = true;
								}
								else if (Constants.IsStreamStat(stat.m_name))
								{
									addStatLabel(i_tag, StatLabel.eLabelCategory.Stream, StatLabel.GetStreamLabelType(stat.m_name));

									statSpecPaths = ResolveStreamStat(statEnginePath, i_statFilterGroup, m_ixRouterStreamFlowInfo);
									io_isComplete = true;
								}
							}

							// Reached for every stat when IxRouter info is missing, including
							// stream and flow stats.
							if (!io_isComplete)
							{
								statSpecPaths = new ArrayList();

								if ((int)StatSpec.eStatTypeEnum.kArray == (int)i_statSpec.statType)
								{
									//saValue
									if(i_statSpec.indexLast > i_statSpec.index)
									{
										// Array specs expand index..indexLast inclusive: ":x" with
										// index 2 and indexLast 4 gives ":x[2]", ":x[3]" and
										// ":x[4]"; indexLast not above index gives one path.
										for (long i = i_statSpec.index; i <= i_statSpec.indexLast; i++)
										{
											statSpecPaths.Add(statEnginePath + Constants.StatEngine.IndexOpen + i + Constants.StatEngine.IndexClose);
										}
									}
									else
									{
										statSpecPaths.Add(statEnginePath + Constants.StatEngine.IndexOpen + i_statSpec.index + Constants.StatEngine.IndexClose);
									}
								}
								else
								{
									//saSimple
									statSpecPaths.Add(statEnginePath);
								}
							}

							return statSpecPaths;
						}
					}
				}
			}

			throw new ServerException("Valdelin.TestServer.StatManager.StatRegistrationError", new string[]{i_statSpec.statSourceType, i_statSpec.statName});
		}

		private ArrayList ResolveStatFilterPaths(StatSpec i_statSpec, StatFilterGroup i_statFilterGroup, ArrayList i_portPaths)
		{
			ArrayList statFilterPaths = new ArrayList();

			int filters = i_statFilterGroup.statFilterList.Count;

			if (filters > 0)
			{
				for (int filterIndex = 0; filterIndex < filters; filterIndex++)
				{
					StatFilter filter = i_statFilterGroup.statFilterList[filterIndex];
					int values = 0;
					int count = filter.valueList.Count;
						
					switch (filter.name)
					{
					case Constants.FilterNames.Chassis:
						{
							for(values=0; values<count; values++)
							{
								// Filter values carry no app node, so it is inserted before the
								// port map lookup.
								string chassisPath = Constants.AppendAppNameToChassis(filter.valueList[values], Constants.AppNames.IxServer);

								ArrayList ports = GetPortsByChassis(chassisPath);
								if (ports != null && ports.Count > 0)
								{
									foreach (string port in ports)
									{
										statFilterPaths.Add(port);
									}
								}
								else
								{
									chassisPath += Constants.StatEngine.CardWildcard;
									statFilterPaths.Add(chassisPath);
								}
							}

							break;
						}
					case Constants.FilterNames.Card:
						{
							for(values=0; values<count; values++)
							{
								string cardPath = Constants.AppendAppNameToChassis(filter.valueList[values], Constants.AppNames.IxServer);

								ArrayList ports = GetPortsByCard(cardPath);
								if (ports != null && ports.Count > 0)
								{
									foreach (string port in ports)
									{
										statFilterPaths.Add(port);
									}
								}
								else
								{
									cardPath += Constants.StatEngine.PortWildcard;
									statFilterPaths.Add(cardPath);
								}
							}

							break;
						}
					case Constants.FilterNames.Port:
						{
							for(values=0; values<count; values++)
							{
								string portPath = Constants.AppendAppNameToChassis(filter.valueList[values], Constants.AppNames.IxServer);

								statFilterPaths.Add(portPath);
							}

							break;
						}
					default:
						{
							AddCatalogFilterPorts(i_portPaths, ref statFilterPaths);

							break;
						}
					}
				}
			}
			else
			{
				AddCatalogFilterPorts(i_portPaths, ref statFilterPaths);
			}

			return statFilterPaths;
		}

		/// <summary>
		/// Cross product in filter-major order: filters A, B and suffixes s1, s2 give A+s1, A+s2,
		/// B+s1, B+s2; null if either list is empty.
		/// </summary>
		private string[] CombineStatPaths(ArrayList i_statFilterPaths, ArrayList i_statSpecPaths)
		{
			if (i_statSpecPaths.Count > 0 && i_statFilterPaths.Count > 0)
			{
				string[] statPaths = new string[i_statFilterPaths.Count * i_statSpecPaths.Count];

				int index = 0;

				foreach(string filterPath in i_statFilterPaths)
				{
					foreach(string specPath in i_statSpecPaths)
					{
						statPaths[index++] = filterPath + specPath;
					}
				}

				return statPaths;
			}

			return null;
		}

		/// <summary>
		/// Converts to an array, returning null when there are no paths.
		/// </summary>
		private string[] CopyStatPaths(ArrayList i_statPaths)
		{
			if (i_statPaths.Count > 0)
			{
				string[] statPaths = new string[i_statPaths.Count];

				int index = 0;
				foreach(string statPath in i_statPaths)
				{
					statPaths[index++] = statPath;
				}

				return statPaths;
			}

			return null;
		}
		/// <summary>
		/// Uses each chassis's port list from BuildPortMap, or a card/port wildcard under that
		/// chassis when it has none; with no chassis at all it adds one wildcard covering every
		/// chassis.
		/// </summary>
		private void AddAllPorts(ref ArrayList io_ports)
		{
			ArrayList chassisPorts;
			string portStatPath;

			foreach (ChassisInfo ci in m_chassisList)
			{
				chassisPorts = ci.PortPaths;

				if (chassisPorts != null && chassisPorts.Count > 0)
				{
					io_ports.AddRange(chassisPorts);
				}
				else
				{
					portStatPath = ci.m_IP + Constants.StatEngine.NodeDelim + Constants.AppNames.IxServer + Constants.StatEngine.CardWildcard;
					io_ports.Add(portStatPath);
				}
			}

			if (io_ports.Count <= 0)
			{
				io_ports.Add(Constants.StatEngine.IxServerWildcard);
			}
		}

		/// <summary>
		/// Prefers the catalog item's own port paths and falls back to every known port.
		/// </summary>
		private void AddCatalogFilterPorts(ArrayList i_portPaths, ref ArrayList io_ports)
		{
			if (i_portPaths != null && i_portPaths.Count > 0)
			{
				io_ports.AddRange(i_portPaths);
			}
			else
			{
				AddAllPorts(ref io_ports);
			}
		}

		private ArrayList GetPortsByChassis(string i_chassis)
		{
			if (m_chassisPortMap.ContainsKey(i_chassis))
			{
				return (ArrayList)m_chassisPortMap[i_chassis];
			}

			return null;
		}

		private ArrayList GetPortsByCard(string i_card)
		{
			if (m_cardPortMap.ContainsKey(i_card))
			{
				return (ArrayList)m_cardPortMap[i_card];
			}

			return null;
		}
		#endregion // Resolve Stat Path

		/// <summary>
		/// Does nothing if any resolved stat tag already starts with this publisher's name;
		/// otherwise adds one source entry whose paths are the chassis IPs from the last
		/// BuildChassisList.
		/// </summary>
		public void registerStatSources(ref ArrayList io_resolvedStatList)
		{
			foreach (IStatManagerPackage.ResolvedStat resolvedStat in io_resolvedStatList)
			{
				if (resolvedStat.tag.StartsWith(m_name))
				{
					return;
				}
			}

			IStatManagerPackage.ResolvedStat statSource = new valdelin.IStatManagerPackage.ResolvedStat(m_name, null);
			statSource.statPaths = new string[m_chassisList.Count];
			
			int index=0;
			foreach (ChassisInfo chassis in m_chassisList)
			{
				statSource.statPaths[index++] = chassis.m_IP;
			}

			io_resolvedStatList.Add(statSource);
		}
		#endregion // Public Members
		#region IxServer stream & flow methods
		/********************************************************************/
		/*				IxServer stream & flow methods 						*/
		/********************************************************************/
		public void SetStreamFlowInfo(string i_publisher, StatManagerSkeleton.StreamInfoList i_streamTable, StatManagerSkeleton.FlowInfoList i_flowTable)
		{
			// Only IxRouter stream/flow data is accepted; any other publisher name throws.
			if (i_publisher.Equals(Constants.AppNames.IxRouter))
			{
				SetStreamFlowInfo(ref m_ixRouterStreamFlowInfo, i_publisher, i_streamTable, i_flowTable);
			}
			else
			{
				throw new ServerException("Valdelin.TestServer.StatManager.StatRegistrationError", new string[]{"Unknown stream flow publisher", i_publisher});
			}
		}

		/// <summary>
		/// Clears the previous tables before replacing them.
		/// </summary>
		private void SetStreamFlowInfo(ref StreamFlowInfo io_streamFlowInfo, string i_publisher, StatManagerSkeleton.StreamInfoList i_streamTable, StatManagerSkeleton.FlowInfoList i_flowTable)
		{
			if (io_streamFlowInfo != null)
			{
				io_streamFlowInfo.Clear();
			}

			io_streamFlowInfo = new StreamFlowInfo(i_publisher, i_streamTable, i_flowTable);
		}

		/// <summary>
		/// Every stream/flow resolution and value calculation is gated on this.
		/// </summary>
		private bool isStreamInfoReady()
		{
			return (null != m_ixRouterStreamFlowInfo);
		}

		#region Resolve Stream/Flow StatSpecPath
		/// <summary>
		/// Narrows streams by the port-pair filter, then builds tx paths either for the flows named
		/// in the Flow filter, with columns limited to the filtered pairs, or for every PGID of
		/// every remaining stream.
		/// </summary>
		private ArrayList ResolveFlowTxStat(string i_statSpecPath, StatFilterGroup i_statFilterGroup, StreamFlowInfo i_streamFlowInfo, StatLabel i_statLabel)
		{
			ArrayList streams = i_streamFlowInfo.StreamTable.Streams;
			
			StatFilter txRxPortPair = i_statFilterGroup.FindFilter(Constants.FilterNames.TxRxPortPair);
			if (txRxPortPair != null)
			{
				streams = GetStreamsByPortPairs(streams, txRxPortPair.valueList);
			}

			StatFilter flow = i_statFilterGroup.FindFilter(Constants.FilterNames.Flow);
			if (flow != null )
			{
				return GetFlowTxPathsByFlows(i_statSpecPath, streams, flow.valueList, i_streamFlowInfo.FlowTable, i_statLabel, txRxPortPair);
			}
			else
			{
				return GetFlowTxPaths(i_statSpecPath, streams, i_statLabel);
			}
		}

		/// <summary>
		/// Rx flow paths point at rx ports indexed by PGID; the Flow filter narrows both streams
		/// and PGIDs, and the port-pair filter limits paths to each matching pair's rx port.
		/// </summary>
		private ArrayList ResolveFlowRxStat(string i_statSpecPath, StatFilterGroup i_statFilterGroup, StreamFlowInfo i_streamFlowInfo)
		{
			ArrayList streams = i_streamFlowInfo.StreamTable.Streams;
			ArrayList pgids = null;

			StatFilter flow = i_statFilterGroup.FindFilter(Constants.FilterNames.Flow);
			if (flow != null )
			{
				pgids = new ArrayList();
				streams = GetStreamsAndPgidsByFlows(ref pgids, streams, flow.valueList, i_streamFlowInfo.FlowTable);
			}
			
			StatFilter txRxPortPair = i_statFilterGroup.FindFilter(Constants.FilterNames.TxRxPortPair);
			if (txRxPortPair != null)
			{
				return GetFlowRxPathsByPortPairsAndPgids(i_statSpecPath, streams, txRxPortPair.valueList, pgids);
			}
			else if (pgids != null)
			{
				return GetFlowRxPathsByPgids(i_statSpecPath, streams, pgids);
			}
			else
			{
				return GetFlowRxPaths(i_statSpecPath, streams);
			}
		}
			
		/// <summary>
		/// One path per selected stream, at its tx port indexed by stream id; each filter narrows
		/// the list, and the stream lookups can return a stream more than once.
		/// </summary>
		private ArrayList ResolveStreamStat(string i_statSpecPath, StatFilterGroup i_statFilterGroup, StreamFlowInfo i_streamFlowInfo)
		{
			ArrayList streams = i_streamFlowInfo.StreamTable.Streams;

			StatFilter txRxPortPair = i_statFilterGroup.FindFilter(Constants.FilterNames.TxRxPortPair);
			if (txRxPortPair != null)
			{
				streams = GetStreamsByPortPairs(streams, txRxPortPair.valueList);
			}

			StatFilter flow = i_statFilterGroup.FindFilter(Constants.FilterNames.Flow);
			if (flow != null)
			{
				streams = GetStreamsByFlows(streams, flow.valueList, i_streamFlowInfo.FlowTable);
			}
			
			return GetStreamPaths(i_statSpecPath, streams);
		}
		#endregion // Resolve Stream/Flow StatSpecPath
			
		#region Get Stat Paths
		/// <summary>
		/// Each stream is registered with the label after its columns are added, so
		/// BuildFlowChangeList can find the label later.
		/// </summary>
		private ArrayList GetFlowTxPaths(string i_statSpecPath, ArrayList i_streams, StatLabel i_statLabel)
		{
			ArrayList paths = new ArrayList();

			foreach (StreamInfo stream in i_streams)
			{
				GetFlowTxStatPaths(ref paths, i_statSpecPath, stream, i_statLabel);
				i_statLabel.RegisterStream(stream);
			}

			return paths;
		}

		/// <summary>
		/// Adds one path and one set of columns per PGID; the path is the stream's tx counter
		/// indexed by stream id, so every PGID of the stream repeats the same path and the per-flow
		/// split happens later in StreamValue.
		/// </summary>
		private void GetFlowTxStatPaths(ref ArrayList io_paths, string i_statSpecPath, StreamInfo i_stream, StatLabel i_statLabel)
		{
			foreach (int pgid in i_stream.PgidIndexList)
			{
				io_paths.Add(GetPortStatIndexPath(i_statSpecPath, i_stream.TxPort, i_stream.Id));
				i_statLabel.AddColumnLabels(pgid, GetFlowNameByPgid(pgid), i_stream);
			}
		}

		private ArrayList GetFlowRxPathsByPgids(string i_statSpecPath, ArrayList i_streams, ArrayList i_pgids)
		{
			ArrayList paths = new ArrayList();

			foreach (StreamInfo stream in i_streams)
			{
				GetFlowRxStatPathsByPgids(ref paths, i_statSpecPath, stream, i_pgids);
			}

			return paths;
		}
	
		private ArrayList GetFlowRxPaths(string i_statSpecPath, ArrayList i_streams)
		{
			ArrayList paths = new ArrayList();

			foreach (StreamInfo stream in i_streams)
			{
				GetFlowRxStatPaths(ref paths, i_statSpecPath, stream);
			}

			return paths;
		}

		/// <summary>
		/// Keeps the stream's PGIDs that were requested, in the stream's order, then emits paths
		/// rx-port-major: for rx P2, P3 and PGIDs 1000, 1001 the order is P2[1000], P2[1001],
		/// P3[1000], P3[1001].
		/// </summary>
		private void GetFlowRxStatPathsByPgids(ref ArrayList io_paths, string i_statSpecPath, StreamInfo i_stream, ArrayList i_pgids)
		{
			ArrayList rxPorts = i_stream.RxPorts;
			ArrayList pgids = i_stream.PgidIndexList;
			ArrayList filterPgids = new ArrayList();
			foreach (int pgid in pgids)
			{
				if (i_pgids.Contains(pgid))
				{
					filterPgids.Add(pgid);
				}
			}

			foreach (string rxPort in rxPorts)
			{
				foreach (int pgid in filterPgids)
				{
					io_paths.Add(GetPortStatIndexPath(i_statSpecPath, rxPort, pgid));
				}
			}
		}

		private void GetFlowRxStatPaths(ref ArrayList io_paths, string i_statSpecPath, StreamInfo i_stream)
		{
			ArrayList rxPorts = i_stream.RxPorts;
			ArrayList pgids = i_stream.PgidIndexList;

			foreach (string rxPort in rxPorts)
			{
				foreach (int pgid in pgids)
				{
					io_paths.Add(GetPortStatIndexPath(i_statSpecPath, rxPort, pgid));
				}
			}
		}

		private ArrayList GetStreamPaths(string i_statSpecPath, ArrayList i_streams)
		{
			ArrayList paths = new ArrayList();

			foreach (StreamInfo stream in i_streams)
			{
				paths.Add(GetPortStatIndexPath(i_statSpecPath, stream.TxPort, stream.Id));
			}

			return paths;
		}
		#endregion // Get Stat Paths

		#region Get Tx/Rx Path
		/// <summary>
		/// Same as GetPortStatIndexPath with a "&lt;n&gt;" prefix, e.g. prefix 3 gives
		/// "&lt;3&gt;chassis01/IxServer/...[i]".
		/// </summary>
		private string GetPrefixStatIndexPath(int i_prefix, string i_statSpecPath, string i_port, int i_index)
		{
			return (Constants.StatEngine.PrefixOpen + i_prefix.ToString() + Constants.StatEngine.PrefixClose
				+ Constants.AppendAppNameToChassis(i_port, Constants.AppNames.IxServer) 
				+ i_statSpecPath + Constants.StatEngine.IndexOpen + i_index + Constants.StatEngine.IndexClose);
		}

		/// <summary>
		/// E.g. "chassis01/Card2/Port1", suffix ":s" and index 100 give
		/// "chassis01/IxServer/Card2/Port1:s[100]".
		/// </summary>
		private string GetPortStatIndexPath(string i_statSpecPath, string i_port, int i_index)
		{
			return (Constants.AppendAppNameToChassis(i_port, Constants.AppNames.IxServer) 
				+ i_statSpecPath + Constants.StatEngine.IndexOpen + i_index + Constants.StatEngine.IndexClose);
		}
		#endregion // Get Tx/Rx Path

		#region Get Streams, Flows, Pgids
		/// <summary>
		/// For each pair value in filter order, takes the first stream that owns that pair tag; a
		/// stream matching several pair values appears once per match.
		/// </summary>
		private ArrayList GetStreamsByPortPairs(ArrayList i_streams, PropertyStringList i_portPairs)
		{
			ArrayList streams = new ArrayList();
			int portPairs = i_portPairs.Count;

			for (int pp = 0; pp < portPairs; pp++)
			{
				string portPair = i_portPairs[pp];

				foreach (StreamInfo stream in i_streams)
				{
					PortPair pair = stream.GetPortPair(portPair);

					if (pair != null)
					{
						streams.Add(stream);
						break;
					}
				}
			}

			return streams;
		}

		/// <summary>
		/// For each flow name and each of its valid PGIDs, takes the first stream containing that
		/// PGID; a stream can be added once per matching PGID.
		/// </summary>
		private ArrayList GetStreamsByFlows(ArrayList i_streams, PropertyStringList i_flows, FlowTable i_flowTable)
		{
			ArrayList streams = new ArrayList();

			int flows = i_flows.Count;

			for (int f = 0; f < flows; f++)
			{
				string flow = i_flows[f];
				ArrayList pgids = i_flowTable.GetPgid(flow);

				if (pgids != null && pgids.Count > 0)
				{
					foreach (int pgid in pgids)
					{
						if (Constants.IsValidPgid(pgid))
						{
							foreach (StreamInfo stream in i_streams)
							{
								if (stream.Contains(pgid))
								{
									streams.Add(stream);
									break;
								}
							}
						}
					}
				}
			}

			return streams;
		}

		/// <summary>
		/// Like GetStreamsByFlows but adds each stream once, and collects into io_pgids only the
		/// PGIDs that some stream contains.
		/// </summary>
		private ArrayList GetStreamsAndPgidsByFlows(ref ArrayList io_pgids, ArrayList i_streams, PropertyStringList i_flows, FlowTable i_flowTable)
		{
			ArrayList streams = new ArrayList();

			int flows = i_flows.Count;

			for (int f = 0; f < flows; f++)
			{
				string flow = i_flows[f];
				ArrayList pgids = i_flowTable.GetPgid(flow);

				if (pgids != null && pgids.Count > 0)
				{
					foreach (int pgid in pgids)
					{
						if (Constants.IsValidPgid(pgid))
						{
							foreach (StreamInfo stream in i_streams)
							{
								if (stream.Contains(pgid))
								{
									if (!streams.Contains(stream))
									{
										streams.Add(stream);
									}
									io_pgids.Add(pgid);

									break;
								}
							}
						}
					}
				}
			}

			return streams;
		}

		/// <summary>
		/// For each PGID of each named flow, the first stream containing it contributes one tx
		/// path, its columns filtered by port pair, and its label registration.
		/// </summary>
		private ArrayList GetFlowTxPathsByFlows(string i_statSpecPath, ArrayList i_streams, PropertyStringList i_flows, FlowTable i_flowTable, StatLabel i_statLabel, StatFilter i_txRxPortPair)
		{
			ArrayList paths = new ArrayList();

			int flows = i_flows.Count;

			for (int f = 0; f < flows; f++)
			{
				string flow = i_flows[f];
				ArrayList pgids = i_flowTable.GetPgid(flow);

				if (pgids != null && pgids.Count > 0)
				{
					foreach (int pgid in pgids)
					{
						if (Constants.IsValidPgid(pgid))
						{
							foreach (StreamInfo stream in i_streams)
							{
								if (stream.Contains(pgid))
								{
									paths.Add(GetPortStatIndexPath(i_statSpecPath, stream.TxPort, stream.Id));
									i_statLabel.AddColumnLabels(pgid, GetFlowNameByPgid(pgid), i_txRxPortPair, stream);
									i_statLabel.RegisterStream(stream);

									break;
								}
							}
						}
					}
				}
			}

			return paths;
		}

		/// <summary>
		/// For each pair value, the first stream owning it contributes paths at that pair's rx
		/// port, for all of the stream's PGIDs or only the requested ones it contains.
		/// </summary>
		private ArrayList GetFlowRxPathsByPortPairsAndPgids(string i_statSpecPath, ArrayList i_streams, PropertyStringList i_portPairs, ArrayList i_pgids)
		{
			ArrayList paths = new ArrayList();

			int numPortPairs = i_portPairs.Count;

			for (int pp = 0; pp < numPortPairs; pp++)
			{
				string portPair = i_portPairs[pp];

				foreach (StreamInfo stream in i_streams)
				{
					PortPair pair = stream.GetPortPair(portPair);
					
					if (pair != null)
					{
						if (i_pgids == null)
						{
							foreach (int pgid in stream.PgidIndexList)
							{
								paths.Add(GetPortStatIndexPath(i_statSpecPath, pair.Rx, pgid));
							}
						}
						else
						{
							foreach (int pgid in i_pgids)
							{
								if (stream.Contains(pgid))
								{
									paths.Add(GetPortStatIndexPath(i_statSpecPath, pair.Rx, pgid));
								}
							}
						}

						break;
					}
				}
			}

			return paths;
		}

		/// <summary>
		/// Labels and results are cleared whether or not the id matches the current request.
		/// </summary>
		public void DeregisterLabelRequest(int i_requestId)
		{
			if (i_requestId == m_requestId)
			{
				m_requestId = -1;
			}
			
			m_labels.Clear();
			ClearResultValues();
		}

		/// <summary>
		/// A new request id discards the previous request's labels and registers this publisher
		/// once for that id.
		/// </summary>
		private void registerLabelRequest(int i_requestId)
		{
			if (i_requestId != m_requestId)
			{
				m_labels.Clear();
				m_requestId = i_requestId;
				// register Publisher
				m_statManager.RegisterLabelPublisher(m_requestId, this);
			}
		}

		/// <summary>
		/// RegisteredStatRequest.TagToId splits the tag into a request id and a stat index; a
		/// negative request id gives no label and null, and a label for an existing stat index
		/// replaces the old one.
		/// </summary>
		private StatLabel addStatLabel(string i_tag, StatLabel.eLabelCategory i_category, StatLabel.eLabelType i_type)
		{
			int requestId = -1;
			int statIndex = RegisteredStatRequest.TagToId(ref requestId, i_tag);

			if (requestId >= 0)
			{
				registerLabelRequest(requestId);

				StatLabel label = new StatLabel(statIndex, i_category, i_type);
				m_labels[statIndex] = label;

				return label;
			}

			return null;
		}

		private StatLabel getStatLabel(int i_index)
		{
			if (m_labels.ContainsKey(i_index))
			{
				return (StatLabel)m_labels[i_index];
			}

			return null;
		}

		/// <summary>
		/// Builds the rx pair label from the stream that owns the PGID.
		/// </summary>
		private string getRxPortLabel(int i_pgid, string i_rxPort, string i_rxPortTag)
		{
			StreamInfo stream = GetStreamByPgid(i_pgid);

			if (stream != null)
			{
				return stream.GetRxPortPairLabel(i_rxPortTag);
			}

			return (100 + i_rxPortTag);
		}

		/// <summary>
		/// Builds the stream label from the stream found by tx port and id.
		/// </summary>
		private string getStreamTxLabel(int i_id, string i_txPort, string i_txPortTag)
		{
			StreamInfo stream = GetStreamByTxPortAndId(i_txPort, i_id);
			if (stream != null)
			{
				return stream.GetStreamTxLabel(i_txPortTag);
			}

			return ("[" + i_txPortTag + ':' + '*' + "]" + Constants.Tags.StreamLabelName + i_id);
		}

		/// <summary>
		/// The key is built the same way as StreamInfo.MakeKey; IxRouter info must be set.
		/// </summary>
		public StreamInfo GetStreamByTxPortAndId(string i_txPort, int i_id)
		{
			return m_ixRouterStreamFlowInfo.StreamTable.GetStreamByKey(StreamInfo.MakeKey(i_txPort, i_id));
		}

		public StreamInfo GetStreamByPgid(int i_pgid)
		{
			return m_ixRouterStreamFlowInfo.StreamTable.GetStreamByPgid(i_pgid);
		}

		public ArrayList GetPgidListByFlowName(string i_name)
		{
			return m_ixRouterStreamFlowInfo.FlowTable.GetPgid(i_name);
		}

		public string GetFlowNameByPgid(int i_pgid)
		{
			return m_ixRouterStreamFlowInfo.FlowTable.GetName(i_pgid);
		}

		/// <summary>
		/// Only the current request is handled; labels are rewritten on every call, and values are
		/// recomputed only when IxRouter info exists.
		/// </summary>
		public void PublishLabels(ref StatConsumerSkeleton.StatSet io_statSet, int i_requestId)
		{
			if (i_requestId == m_requestId)
			{
				publishChangeSet(ref io_statSet);

				if (isStreamInfoReady())
				{
					publishValues(ref io_statSet);
				}
			}
		}

		/// <summary>
		/// Rewrites the labels of each change and builds m_results with exactly one entry per
		/// original change in change order, then appends results for any added flow changes,
		/// matching the order refreshChangeSet gives the changes. Without IxRouter info it only
		/// relabels.
		/// </summary>
		private void publishChangeSet(ref StatConsumerSkeleton.StatSet io_statSet)
		{
			if (io_statSet.changes != null)
			{
				int changeNum = io_statSet.changes.Count;
				
				if (changeNum > 0)
				{
					// for add-on stats
					ArrayList addedChanges = new ArrayList();
					ArrayList addedResults = new ArrayList();

					StatConsumerSkeleton.StatChange preChange = io_statSet.changes[changeNum-1];

					// The last change's newIndex plus one is the first index free for added
					// changes.
					m_nextResponseIndex = (int)preChange.newIndex + 1;

					StatConsumerSkeleton.StatChange statChange;
					if (isStreamInfoReady())
					{
						for (int index = 0; index < changeNum; index++)
						{
							bool resultAdded = false;

							statChange = io_statSet.changes[index];

							StatLabel label = getStatLabel((int)statChange.statSpecIndex);
							if (label != null)
							{
								statChange.filterGroupCaption = label.RowLabel;
									
								string port = null;
								string portTag = null;
								int pgid = -1;
								// At this point the tooltip holds the full stat-engine path; pgid
								// receives the trailing index, which is a PGID for flow paths and
								// a stream id for stream paths.
								StatLabel.eLabelCategory category = StatLabel.ParseStatEngineFullPath(statChange.filterGroupToolTip, ref port, ref portTag, ref pgid);

								StatValue.eStatType valueType = StatValue.LabelTypeToValueType(label.Type);

								StreamInfo stream = null;
								Hashtable flowList = null;
								FlowValue flowValue = null;
								StreamTxResult streamResult = null;

								switch (category)
								{
								case StatLabel.eLabelCategory.Flow:
									{
										// rx stat
										stream = GetStreamByPgid(pgid);
										if (stream == null)
										{
											break;
										}
										
										// The tooltip becomes "[txTag:rxTag]flowName-pgid".
										statChange.filterGroupToolTip = "[" + getRxPortLabel(pgid, port, portTag) + "]" + GetFlowNameByPgid(pgid) + '-' + pgid;

										// Stats without a calculated counterpart keep their
										// relabelled change and get a pass-through result.
										if (StatValue.eStatType.NumOfStatTypes.Equals(valueType))
										{
											break;
										}

										flowValue = stream.Values.GetFlowValueByPgid(pgid);
										if (flowValue == null)
										{
											break;
										}
										
										// The stat spec index becomes the outgoing ID and newIndex
										// selects the incoming value this result reads.
										m_results.Add(new FlowRxResult((int)statChange.statSpecIndex, statChange.newIndex, valueType, flowValue, flowValue.GetRxIndex(port)));
										resultAdded = true;

										break;
									}
								case StatLabel.eLabelCategory.Stream:
									{
										// tx stat
										stream = GetStreamByTxPortAndId(port, pgid);
										if (stream == null)
										{
											break;
										}
										
										streamResult = new StreamTxResult((int)statChange.statSpecIndex, statChange.newIndex, valueType, stream.Values);

										// Kept in the stream-result list so copyStatSetValues
										// feeds the stream totals every cycle, even when this
										// change is replaced by flow columns.
										m_streamResults.Add(streamResult);
										
										// Non-empty only for add-on flow stats whose labels were
										// registered with this stream during resolution.
										flowList = stream.BuildFlowChangeList(statChange.statName);
										if (null != flowList && flowList.Count > 0)
										{
											addChangeSetAndResults(ref statChange, ref addedChanges, ref addedResults, flowList, statChange.statName, true);

											// Tx flow frames and frame loss come from the same
											// stream counter, so expanding either also emits the
											// columns of the other.
											string secondType = null;
											if (statChange.statName == Constants.AddOnStatNames.TxFlowFrames)
											{
												secondType = Constants.AddOnStatNames.RxFlowFramesLoss;
											}
											else if (statChange.statName == Constants.AddOnStatNames.RxFlowFramesLoss)
											{
												secondType = Constants.AddOnStatNames.TxFlowFrames;
											}

											if (secondType != null)
											{
												flowList = stream.BuildFlowChangeList(secondType);
												if (null != flowList && flowList.Count > 0)
												{
													addChangeSetAndResults(ref statChange, ref addedChanges, ref addedResults, flowList, secondType, false);
												}
											}
										}
										else
										{
											// No flow columns: the change stays one stream change,
											// renamed to the IxServer stream stat and labelled
											// with the stream label.
											alterStreamChangeSet(ref statChange, stream, portTag);
											m_results.Add(streamResult);
										}

										resultAdded = true;
										
										break;
									}
								}
								
							}

							// Fallback keeps one result per original change so result positions
							// stay aligned with change positions.
							if (!resultAdded)
							{
								m_results.Add(new StatResult((int)statChange.statSpecIndex, statChange.newIndex));
							}
						}
						
						// Must follow the loop because it shifts the original indices and appends
						// the added changes.
						refreshChangeSet(ref io_statSet, addedChanges);

						if (addedResults.Count > 0)
						{
							m_results.AddRange(addedResults);
						}
					}
					else
					{
						for (int index = 0; index < changeNum; index++)
						{
							statChange = io_statSet.changes[index];
							// alter change label
							alterChangeSetLabel(ref statChange);
						}
					}
				}
			}
		}

		/// <summary>
		/// The first column, when i_first is set, reuses the incoming change and adds its result to
		/// m_results; every other column becomes a new change with indices counted from the first
		/// free index plus changes added earlier. E.g. next index 10, 0 added in earlier publishes
		/// and 2 already added now give 12, 13. Hashtable enumeration order is not defined, so
		/// which column reuses the incoming change is not fixed.
		/// </summary>
		private void addChangeSetAndResults(ref StatConsumerSkeleton.StatChange io_statChange, ref ArrayList io_addedChanges, ref ArrayList io_addedResults, Hashtable i_flowChangeList, string i_statName, bool i_first)
		{
			int resultIndex = m_nextResponseIndex + m_addedResultsCount + io_addedChanges.Count;
			bool first = i_first;

			IDictionaryEnumerator e = i_flowChangeList.GetEnumerator();
			while (e.MoveNext())
			{
				FlowChangeSet flowChangeSet = (FlowChangeSet)e.Value;
				if (null != flowChangeSet)
				{
					if (first)
					{
						io_statChange.statSpecIndex = flowChangeSet.Label.Index;
						io_statChange.filterGroupToolTip = flowChangeSet.Row;
						io_statChange.filterGroupToolTip = flowChangeSet.Column;
						m_results.Add(new FlowTxResult(flowChangeSet.Label.Index, io_statChange.newIndex, flowChangeSet.Type, flowChangeSet.Value));

						first = false;
					}
					else
					{
						StatConsumerSkeleton.StatChange newChange = new StatConsumerSkeleton.StatChange();

						newChange.newIndex = newChange.resultIndex = resultIndex;
						resultIndex++;

						newChange.statSourceType = io_statChange.statSourceType;
						newChange.statName = i_statName;
						newChange.statSpecIndex = flowChangeSet.Label.Index;
						newChange.filterGroupCaption = flowChangeSet.Row;
						newChange.filterGroupToolTip = flowChangeSet.Column;

						io_addedChanges.Add(newChange);

						if (Constants.AddOnStatNames.RxFlowFramesLoss == i_statName)
						{
							// These results are read-only, so the Index passed here never selects
							// an incoming value.
							io_addedResults.Add(new FlowRxResult(flowChangeSet.Label.Index, io_statChange.newIndex, flowChangeSet.Type, flowChangeSet.Value, flowChangeSet.RxIndex));
						}
						else
						{
							io_addedResults.Add(new FlowTxResult(flowChangeSet.Label.Index, io_statChange.newIndex, flowChangeSet.Type, flowChangeSet.Value));
						}
					}
				}
			}
		}

		/// <summary>
		/// Add-on tx names map back to the IxServer stream names; other names are kept as they are.
		/// </summary>
		private void alterStreamChangeSet(ref StatConsumerSkeleton.StatChange io_statChange, StreamInfo i_stream, string i_txPortTag)
		{
			if (io_statChange.statName.Equals(Constants.AddOnStatNames.TxFlowFrames))
			{
				io_statChange.statName = Constants.IxServerStatNames.TxStreamFrames;
			}
			else if (io_statChange.statName.Equals(Constants.AddOnStatNames.TxFlowFrameRate))
			{
				io_statChange.statName = Constants.IxServerStatNames.TxStreamFrameRate;
			}			
			io_statChange.filterGroupToolTip = i_stream.GetStreamTxLabel(i_txPortTag);
		}

		/// <summary>
		/// Without IxRouter info the caption becomes "sourceType:statName" and the tooltip is
		/// wrapped in brackets.
		/// </summary>
		private void alterChangeSetLabel(ref StatConsumerSkeleton.StatChange io_statChange)
		{
			io_statChange.filterGroupCaption = io_statChange.statSourceType + ':' + io_statChange.statName;
			io_statChange.filterGroupToolTip = '[' + io_statChange.filterGroupToolTip + ']';
		}

		/// <summary>
		/// Shifts the original changes by the count of changes added in earlier publishes, then
		/// appends the new ones and increases that count; the count persists until
		/// ClearResultValues.
		/// </summary>
		private void refreshChangeSet(ref StatConsumerSkeleton.StatSet io_statSet, ArrayList i_addedChanges)
		{
			StatConsumerSkeleton.StatChangeList changes = new StatConsumerSkeleton.StatChangeList();

			foreach (StatConsumerSkeleton.StatChange change in io_statSet.changes)
			{
				change.newIndex += m_addedResultsCount;
				change.resultIndex += m_addedResultsCount;
				changes.Add(change);
			}

			foreach (StatConsumerSkeleton.StatChange change in i_addedChanges)
			{
				changes.Add(change);
				m_addedResultsCount++;
			}
			
			io_statSet.changes = changes;			
		}

		/// <summary>
		/// Order matters: incoming values go into the model first, then tx frames are extended and
		/// loss derived, and only then is the output list rebuilt.
		/// </summary>
		private void publishValues(ref StatConsumerSkeleton.StatSet io_statSet)
		{
			copyStatSetValues(io_statSet.stats);
			SyncTxRxValues();
			refreshStatSetValues(ref io_statSet);
		}

		/// <summary>
		/// Writable results take the incoming value at their Index; stream totals are pushed last,
		/// splitting tx frames across flows after the rx readings are in.
		/// </summary>
		private void copyStatSetValues(StatConsumerSkeleton.StatValueList i_stats)
		{
			foreach (StatResult statResult in m_results)
			{
				if (!statResult.ReadOnly)
				{
					statResult.SetValue(i_stats[(int)statResult.Index]);
				}
			}

			// update stream value
			foreach (StreamTxResult streamResult in m_streamResults)
			{
				streamResult.SetValue(i_stats[(int)streamResult.Index]);
			}
		}

		/// <summary>
		/// Replaces the outgoing list with one value per result in m_results order, each tagged
		/// with the result's stat spec index.
		/// </summary>
		private void refreshStatSetValues(ref StatConsumerSkeleton.StatSet io_statSet)
		{
			io_statSet.stats = new StatConsumerSkeleton.StatValueList();
			StatConsumerSkeleton.StatValue newValue;

			foreach (StatResult statResult in m_results)
			{
				newValue = statResult.GetValue();
				newValue.id = statResult.ID;
				io_statSet.stats.Add(newValue);
			}
		}

		/// <summary>
		/// Resets the index counters, drops all results, and zeroes stream values and label
		/// registrations; requires IxRouter info to be set.
		/// </summary>
		public void ClearResultValues()
		{
			m_addedResultsCount = 0;
			m_nextResponseIndex = 0;
			m_results.Clear();
			m_streamResults.Clear();

			m_ixRouterStreamFlowInfo.StreamTable.ClearValues();
		}

		public void SyncTxRxValues()
		{
			m_ixRouterStreamFlowInfo.StreamTable.SyncTxRxValues();
		}

		#endregion // Get Streams, Flows, Pgids

		#endregion // IxServer stream & flow methods

		#region Class UnitTest method
		/********************************************************************/
		/*				Class unit test method 								*/
		/********************************************************************/
		public void CreateUnitTestInfo(string i_name)
		{
			// STREAM Table
			StatManagerSkeleton.StreamInfoList streams = new StatManagerSkeleton.StreamInfoList();

			// Builds two streams with two PGIDs each, and four flows named one per PGID, then
			// installs them; the name passed must be "IxRouter" or SetStreamFlowInfo throws.
			StatManagerSkeleton.StreamInfo info = new StatManagerSkeleton.StreamInfo();

			info.id = 100;
			info.lineRate = 100;
			info.txPort = "chassis01/Card2/Port1";

			info.rxPortList = new StatManagerSkeleton.PortList();
			info.rxPortList.Add("chassis01/Card2/Port2");
			info.rxPortList.Add("chassis01/Card2/Port3");

			info.pgidRangeList = new StatManagerSkeleton.PgidRangeList();
			StatManagerSkeleton.PgidRange range = new StatManagerSkeleton.PgidRange();
			range.firstIndex = 1000;
			range.lastIndex = 1001;
			info.pgidRangeList.Add(range);

			streams.Add(info);

			info = new StatManagerSkeleton.StreamInfo();

			info.id = 101;
			info.lineRate = 200;
			info.txPort = "chassis01/Card2/Port2";

			info.rxPortList = new StatManagerSkeleton.PortList();
			info.rxPortList.Add("chassis01/Card2/Port1");
			info.rxPortList.Add("chassis01/Card2/Port3");

			info.pgidRangeList = new StatManagerSkeleton.PgidRangeList();
			range = new StatManagerSkeleton.PgidRange();
			range.firstIndex = 2000;
			range.lastIndex = 2001;
			info.pgidRangeList.Add(range);

			streams.Add(info);

			// FLOW Table
			//
			StatManagerSkeleton.FlowInfoList flows = new StatManagerSkeleton.FlowInfoList();

			StatManagerSkeleton.FlowInfo flow = new StatManagerSkeleton.FlowInfo();
			flow.name = "TOS-1000";
			flow.pgid = 1000;
			
			flows.Add(flow);

			flow = new StatManagerSkeleton.FlowInfo();
			flow.name = "TOS-1001";
			flow.pgid = 1001;
			
			flows.Add(flow);

			flow = new StatManagerSkeleton.FlowInfo();
			flow.name = "VLAN-2000";
			flow.pgid = 2000;
			
			flows.Add(flow);

			flow = new StatManagerSkeleton.FlowInfo();
			flow.name = "VLAN-2001";
			flow.pgid = 2001;
			
			flows.Add(flow);

			SetStreamFlowInfo(i_name, streams, flows);
		}
		#endregion // Class unit test method

		#region Private Members
		private StatManager m_statManager;
		private string m_name;
		private ChassisConfig m_chassisConfig;
		private ArrayList m_chassisList;
		/// <summary>
		/// Port lists keyed by "ip/IxServer", filled by BuildPortMap and read by GetPortsByChassis.
		/// </summary>
		private Hashtable m_chassisPortMap;
		/// <summary>
		/// Port lists keyed by card path, shared across chassis.
		/// </summary>
		private Hashtable m_cardPortMap;
		private ArrayList m_catalogItems;
		private StreamFlowInfo m_ixRouterStreamFlowInfo;
		private int m_requestId;
		/// <summary>
		/// Labels of the current request keyed by stat index, filled during resolution and read by
		/// publishChangeSet.
		/// </summary>
		private Hashtable m_labels;
		/// <summary>
		/// One result per original change followed by results for added changes, rebuilt on each
		/// publish until cleared.
		/// </summary>
		private ArrayList m_results;
		private ArrayList m_streamResults;
		/// <summary>
		/// Number of changes added by earlier publishes; used to shift original indices and to
		/// number new ones.
		/// </summary>
		private int m_addedResultsCount;
		private int m_nextResponseIndex;
		#endregion // Private Members
	}
}
