namespace valdelin.tscs
{
    using System;
    using System.Collections;

    using valdelin.ct;
    using valdelin.tscs;

    public partial class StatPublisher : IStatPublisher, System.IDisposable
    {
        /// <summary>
        /// Serves as both the source type and the stat name of the run-state catalog item. It is
        /// also the exact, case-sensitive name that ResolveStatEnginePaths compares against to
        /// choose run-state resolution.
        /// </summary>
        private const string m_runState = "Run State";
        private string m_name;
        /// <summary>
        /// Starts at 1 and advances on every dynamic resolution without ever being reset, so the
        /// first request gets Dynamic1 and the second Dynamic2.
        /// </summary>
        private int m_dynamicCounter = 1;

        public StatPublisher( string i_name )
        {
            m_name = i_name;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Dispose(false) does nothing, and disposing only drops the name. Catalog items or
        /// registrations made by this instance afterwards carry a null publisher name.
        /// </summary>
        protected virtual void Dispose(bool i_disposing)
        {
            if (i_disposing)
            {
                m_name = null;
            }
        }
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
        /// Prints the tag, then "sourceType:statName", then the index range only for array stats,
        /// then four flags. After that each filter follows with its values numbered from zero, for
        /// example "[1]Chassis1/Card2" for the Card filter's second value. An empty filter list
        /// prints "NO FILTERS" instead, and a blank line ends the dump.
        /// </summary>
        static public void DumpStat( string i_tag,
                                     StatSpec i_statSpec,
                                     StatFilterGroup i_statFilterGroup )
        {
            int n;
            int i;
            StatFilter statFilter;
            int valueCount;
            int j;
            Console.WriteLine(i_tag + "\n\t" + i_statSpec.statSourceType + ":" + i_statSpec.statName);
            if( i_statSpec.statType == (long)IStatSpecPackage.eStatType.kArray )
            {
                Console.WriteLine("ARRAY [" + i_statSpec.index + "-" + i_statSpec.indexLast + "]");
            }

            Console.WriteLine("ENABLED " + i_statSpec.enabled);
            Console.WriteLine("ENUMERATED " + i_statSpec.enumerated);
            Console.WriteLine("INTERPOLATED " + i_statSpec.interpolated);
            Console.WriteLine("REMOVED " + i_statSpec.removed);

            // print filters

            n = i_statFilterGroup.statFilterList.Count;
            if( n > 0 )
            {
                for( i = 0; i < n; i++ )
                {
                    statFilter = i_statFilterGroup.statFilterList[i];
                    Console.WriteLine("FILTER " + statFilter.name);

                    valueCount = statFilter.valueList.Count;
                    for( j = 0; j < valueCount; j++ )
                    {
                        Console.WriteLine("[" + j + "]" + statFilter.valueList[j] );
                    }
                }
            }
            else
            {
                Console.WriteLine("NO FILTERS");
            }


            Console.WriteLine("");

        }
        // host StatCatalog

        public void PopulateStatCatalog( /* out */ StatManagerSkeleton.MAIStatCatalogItemList i_statCatalog )
        {
            StatCatalogItem statCatalogItem;
            StatCatalogStat statCatalogStat;

            statCatalogItem = new StatCatalogItem();
            i_statCatalog.Add(statCatalogItem);

            statCatalogItem.LocalPublisher = this;
            statCatalogItem.statPublisher = m_name;
            statCatalogItem.statSourceType = "Dynamic Source";

            statCatalogStat = new StatCatalogStat();
            statCatalogItem.statList.Add(statCatalogStat);
            statCatalogStat.name = "ArrayCounter";
            statCatalogStat.valueType = (long)IStatCatalogStatPackage.eValueType.kCounter;
            statCatalogStat.statType = (long)IStatSpecPackage.eStatType.kArray;
            statCatalogStat.indexMin = 0;
            // The catalog advertises ArrayCounter indexes 0 to 10000 and SmallArray indexes 0 to
            // 1000. Resolution does not check a request against these bounds.
            statCatalogStat.indexMax = 10 * 1000;

            statCatalogStat = new StatCatalogStat();
            statCatalogItem.statList.Add(statCatalogStat);
            statCatalogStat.name = "SmallArray";
            statCatalogStat.valueType = (long)IStatCatalogStatPackage.eValueType.kCounter;
            statCatalogStat.statType = (long)IStatSpecPackage.eStatType.kArray;
            statCatalogStat.indexMin = 0;
            statCatalogStat.indexMax = 1 * 1000;

            // Filters attach to the item as a whole, so both array counters share the same
            // Chassis, Card and Port choices.
            populateCommonStatFilterList( ref statCatalogItem );

            // run state
            statCatalogItem = new StatCatalogItem();
            i_statCatalog.Add(statCatalogItem);

            statCatalogItem.LocalPublisher = this;
            statCatalogItem.statPublisher = m_name;
            // Because the run-state item's stat name equals m_runState, a request for it takes the
            // run-state branch of ResolveStatEnginePaths rather than the dynamic one.
            statCatalogItem.statSourceType = m_runState;

            statCatalogStat = new StatCatalogStat();
            statCatalogItem.statList.Add(statCatalogStat);
            statCatalogStat.name = m_runState;
            statCatalogStat.valueType = (long)IStatCatalogStatPackage.eValueType.kCounter;
            statCatalogStat.statType = (long)IStatSpecPackage.eStatType.kDefault;

            populateCommonStatFilterList( ref statCatalogItem );
        
        }
        /// <summary>
        /// Appends three new filters on each call: Chassis with one value, Card with two and Port
        /// with six. Each value is a slash-joined hierarchy path. Calling it twice on one item
        /// would add the filters twice.
        /// </summary>
        void populateCommonStatFilterList( ref StatCatalogItem io_statCatalogItem )
        {
            StatFilter filter;

            // chassis
            filter = new StatFilter();
            io_statCatalogItem.statFilterList.Add(filter);
            filter.name = "Chassis";
            filter.valueList.Add("Chassis1");

            // card
            filter = new StatFilter();
            io_statCatalogItem.statFilterList.Add(filter);
            filter.name = "Card";
            filter.valueList.Add("Chassis1/Card1");
            filter.valueList.Add("Chassis1/Card2");

            // port
            filter = new StatFilter();
            io_statCatalogItem.statFilterList.Add(filter);
            filter.name = "Port";
            filter.valueList.Add("Chassis1/Card1/Port1");
            filter.valueList.Add("Chassis1/Card1/Port2");
            filter.valueList.Add("Chassis1/Card1/Port3");
            filter.valueList.Add("Chassis1/Card2/Port1");
            filter.valueList.Add("Chassis1/Card2/Port2");
            filter.valueList.Add("Chassis1/Card2/Port3");
        }

        // resolve StatEngine paths

        void ResolveOSPFStatPaths( ref IStatManagerPackage.ResolvedStat io_resolvedStat,
                                   StatSpec i_statSpec,
                                   StatFilterGroup i_statFilterGroup )
        {
            StatFilter statFilter;
            int valueCount, j;

            if (i_statSpec.statSourceType.Equals("OSPFv3") == true)
            {
                io_resolvedStat.statPaths = new string[1];
                io_resolvedStat.statPaths[0] = "127.0.0.1/Card1/Port1/IxRouter/OSPFv3:" + i_statSpec.statName;
            }
            else
            if (i_statSpec.statSourceType.Equals("OSPFv3 Router") == true)
            {
                // Only the RouterID filter matters here, and any other filters in the group are
                // ignored. Each RouterID value yields one path, so values "1" and "2" give paths
                // ending "RouterID-1:name" and "RouterID-2:name".
                statFilter = i_statFilterGroup.FindFilter("RouterID");
                if (statFilter != null)
                {
                    valueCount = statFilter.valueList.Count;
                    if (valueCount > 0)
                    {

                        io_resolvedStat.statPaths = new string[valueCount];
                        for (j = 0; j < valueCount; j++)
                        {
                            io_resolvedStat.statPaths[j] = "127.0.0.1/Card1/Port1/IxRouter/OSPFv3/RouterID-" + statFilter.valueList[j] + ":" + i_statSpec.statName;
                        }
                        // Returning here skips the wildcard fallback below, which only runs when
                        // RouterID is absent or has no values.
                        return;
                    }
                }

                // no valid filters, build path with wildcards
                io_resolvedStat.statPaths = new string[1];
                // A missing or empty RouterID filter falls back to one wildcard path covering
                // every router.
                io_resolvedStat.statPaths[0] = "127.0.0.1/Card1/Port1/IxRouter/OSPFv3/RouterID*:" + i_statSpec.statName;

            }
            else
            if (i_statSpec.statSourceType.Equals("OSPFv3 Router Neighbor") == true)
            {
                statFilter = i_statFilterGroup.FindFilter("RouterID");
                if (statFilter != null)
                {
                    valueCount = statFilter.valueList.Count;
                    if (valueCount > 0)
                    {
                        io_resolvedStat.statPaths = new string[valueCount];
                        for (j = 0; j < valueCount; j++)
                        {
                            // Pins the router per filter value but always wildcards the neighbor,
                            // so one path covers all neighbors of that router.
                            io_resolvedStat.statPaths[j] = "127.0.0.1/Card1/Port1/IxRouter/OSPFv3/RouterID-" + statFilter.valueList[j] + "/NeighborID*:" + i_statSpec.statName;
                        }
                        return;
                    }
                }

                // no valid filters, build path with wildcards
                io_resolvedStat.statPaths = new string[1];
                io_resolvedStat.statPaths[0] = "127.0.0.1/Card1/Port1/IxRouter/OSPFv3/RouterID*/NeighborID*:" + i_statSpec.statName;

            }
            else
            {
                // Any other source type fails the request, passing the resolved stat's tag as the
                // message argument.
                throw new ServerException("Valdelin.TestServer.StatManager.UnresolvedStat",
                      new object[] { io_resolvedStat.tag });
            }

        }

        void ResolveRunStatePaths( ref IStatManagerPackage.ResolvedStat io_resolvedStat,
                                   StatSpec i_statSpec,
                                   StatFilterGroup i_statFilterGroup )
        {
            // Ignores the spec and the filters entirely and always yields exactly four paths,
            // runState1 through runState4, on the same aggregate source.
            const int maxPath = 4;

            io_resolvedStat.statPaths = new string[maxPath];
            for (int i = 0; i < maxPath; i++)
            {
                io_resolvedStat.statPaths[i] = "127.0.0.1/runStateAgg:runState" + (i + 1);
            }
        }


        /// <summary>
        /// Every request gets a dynamic source of its own on the local stat engine, numbered in
        /// the order of resolution; an array stat gives one path per index from index to
        /// indexLast, for example "127.0.0.1/Dynamic1:SmallArray[0]".
        /// </summary>
        void ResolveDynamicStatPaths( ref IStatManagerPackage.ResolvedStat io_resolvedStat,
                                      StatSpec i_statSpec,
                                      StatFilterGroup i_statFilterGroup )
        {
            // The counter is read before incrementing and advances once per call, not once per
            // index, so all paths of one array request share a single Dynamic number.
            string path = "127.0.0.1/Dynamic" + m_dynamicCounter++ + ":" + i_statSpec.statName;

            if( i_statSpec.statType == (long)IStatSpecPackage.eStatType.kArray )
            {
                // Guards against a reversed range. Index 0 with indexLast 2 gives three paths, [0]
                // to [2], each stored at offset i minus index. Index 5 with indexLast 2 makes last
                // 5, so exactly one path "[5]" is produced.
                long last = Math.Max(i_statSpec.index, i_statSpec.indexLast);
                io_resolvedStat.statPaths = new string[last - i_statSpec.index + 1];
                for (long i = i_statSpec.index; i <= last; i++)
                {
                    io_resolvedStat.statPaths[i - i_statSpec.index] = path + "[" + i + "]";
                }
            }
            else
            {
                io_resolvedStat.statPaths = new string[1];
                io_resolvedStat.statPaths[0] = path;
            }
        }

        /// <summary>
        /// Order matters: the "OSPF" prefix is tested first, so a matching name never reaches the
        /// run-state or dynamic branches. Every remaining name, including the catalog's
        /// ArrayCounter and SmallArray, resolves to a dynamic path.
        /// </summary>
        public void ResolveStatEnginePaths( /* out */ ref IStatManagerPackage.ResolvedStat io_resolvedStat,
                                            StatSpec i_statSpec,
                                            StatFilterGroup i_statFilterGroup )
        {
            // dispath call to method resolving OSPF stat paths
            if (i_statSpec.statName.StartsWith("OSPF"))
            {
                ResolveOSPFStatPaths(ref io_resolvedStat, i_statSpec, i_statFilterGroup);
            }
            else if (i_statSpec.statName == m_runState)
            {
                ResolveRunStatePaths(ref io_resolvedStat, i_statSpec, i_statFilterGroup);
            }
            else
            {
                ResolveDynamicStatPaths(ref io_resolvedStat, i_statSpec, i_statFilterGroup);
            }
        }

        // Register Server-hosted stat source

        public void registerStatSources( ref System.Collections.ArrayList io_resolvedStatList )
        {
            // Scans for an entry whose tag equals this publisher's name. A match returns with the
            // list unchanged, so repeated calls register the publisher only once.
            foreach (IStatManagerPackage.ResolvedStat resolvedStat in io_resolvedStatList)
            {
                if (resolvedStat.tag.Equals(m_name))
                {
                    // I'm already in the list
                    return;
                }
            }
            {
                // I'm not in the list, add myself
                IStatManagerPackage.ResolvedStat resolvedStat;
                resolvedStat = new IStatManagerPackage.ResolvedStat(m_name, null);
                resolvedStat.statPaths = new string[1];
                resolvedStat.statPaths[0] = "127.0.0.1";
                io_resolvedStatList.Add(resolvedStat);
            }
        }
    }
}
