/*
 * Publishes per-interface IP statistics: it offers them in a stat catalog and turns requested
 * stats into stat engine paths. The constructor builds two fixed tables from catalog stat names to
 * engine stat names. It also keeps a shared nested filter table and a StatManager.
 * PopulateStatCatalog writes "IP" filter values in the form id/CardN/PortN/address, and
 * ResolveStatEnginePaths parses that same form back, so the two must stay in step. Resolved paths
 * are connected through the StatManager, and registerStatSources registers the table's top-level
 * ids with it.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.IStatManagerPackage;

namespace valdelin.tscs
{
  public class PerIfStatPublisher : IStatPublisher, IDisposable
  {
    string m_name;
    // get the mapping between the names of the stats that we have been asked about
    // and the stat engine names
    Hashtable m_ipv4Mappings;  
    Hashtable m_ipv6Mappings;  
    /// <summary>
    /// Nested tables, read by casting each level: string id, then int card, then int port, then
    /// string address, mapping finally to a string publisher index. The object is shared with the
    /// caller, so entries the caller adds later are seen here.
    /// </summary>
    Hashtable m_filterMappings;  //mapping between filter names and the corresponding filter values
    StatManager m_statManager;

    /// <summary>
    /// The ref parameters are only read, and the caller's variables are never reassigned. The keys
    /// added below are all distinct, so Hashtable.Add does not throw on a duplicate.
    /// </summary>
    public  PerIfStatPublisher(string i_name, ref Hashtable filterMappings, ref StatManager statManager)
    {
      m_statManager = statManager;
      m_filterMappings = filterMappings;

      // populate the mapping of ipv4 stats
      m_ipv4Mappings = new Hashtable();
      // Each key is the name shown in the catalog and matched against StatSpec.statName. Each
      // value is the engine stat name placed after ':' in the resolved path.
      m_ipv4Mappings.Add("IP Packets Sent" , "IpPktsSent");
      m_ipv4Mappings.Add("IP Packets Received" , "IpPktsRcvd");
      m_ipv4Mappings.Add("IP Bytes Sent" , "IpBytesSent");
      m_ipv4Mappings.Add("IP Bytes Received" , "IpBytesRcvd");
      m_ipv4Mappings.Add("IP Reassembly Timeout" , "IpReasmTimeout");
      m_ipv4Mappings.Add("IP Fragments Received" , "IpFragsRcvd");
      m_ipv4Mappings.Add("IP ARP Requests Sent" , "ArpReqsSent");
      m_ipv4Mappings.Add("IP ARP Requests Received" , "ArpReqsRcvd");
      m_ipv4Mappings.Add("IP ARP Replies Sent" , "ArpReplySent");
      m_ipv4Mappings.Add("IP ARP Replies Received" , "ArpReplyRcvd");
      m_ipv4Mappings.Add("IP Tcp SYN Sent" , "TcpSyncSent");
      m_ipv4Mappings.Add("IP Tcp SYN Received" , "TcpSyncRcv");
      m_ipv4Mappings.Add("IP Tcp SYN-ACK Sent" , "TcpSyncAckSent");
      m_ipv4Mappings.Add("IP Tcp FIN Sent" , "TcpFinSent");
      m_ipv4Mappings.Add("IP Tcp FIN Received" , "TcpFinRcv");
      m_ipv4Mappings.Add("IP Tcp FIN-ACK Sent" , "TcpFinAckSent");
      m_ipv4Mappings.Add("IP Tcp FIN_ACK Received" , "TcpFinAckRcv");
      m_ipv4Mappings.Add("IP Tcp Resets Sent" , "TcpRstSent");
      m_ipv4Mappings.Add("IP Tcp Resets Received" , "TcpRstRcv");
      m_ipv4Mappings.Add("IP Tcp Bytes Sent" , "TcpBytesSent");
      m_ipv4Mappings.Add("IP Tcp Bytes Received" , "TcpByteskRcv");

      // populate the mapping of ipv6 stats
      m_ipv6Mappings = new Hashtable();
      m_ipv6Mappings.Add("IPv6 Packets Sent" , "Ip6PktsSent");
      m_ipv6Mappings.Add("IPv6 Packets Received" , "Ip6PktsRcvd");
      m_ipv6Mappings.Add("IPv6 Bytes Sent" , "Ip6BytesSent");
      m_ipv6Mappings.Add("IPv6 Bytes Received" , "Ip6BytesRcvd");
      m_ipv6Mappings.Add("IPv6 Reassembly Timeout" , "Ip6ReasmTimeout");
      m_ipv6Mappings.Add("IPv6 Fragments Received" , "Ip6FragsRcvd");
      m_ipv6Mappings.Add("IPv6 Nd6NeighSoliSent" , "Nd6NeighSoliSent");
      m_ipv6Mappings.Add("IPv6 Nd6NeighSoliRcvd" , "Nd6NeighSoliRcvd");
      m_ipv6Mappings.Add("IPv6 Nd6NeighAdvSent" , "Nd6NeighAdvSent");
      m_ipv6Mappings.Add("IPv6 Nd6NeighAdvRcvd" , "Nd6NeighAdvRcvd");
      m_ipv6Mappings.Add("IPv6 Tcp SYN Sent" , "Tcp6SyncSent");
      m_ipv6Mappings.Add("IPv6 Tcp SYN Received" , "Tcp6SyncRcv");
      m_ipv6Mappings.Add("IPv6 Tcp SYN-ACK Sent" , "Tcp6SyncAckSent");
      m_ipv6Mappings.Add("IPv6 Tcp FIN Sent" , "Tcp6FinSent");
      m_ipv6Mappings.Add("IPv6 Tcp FIN Received" , "Tcp6FinRcv");
      m_ipv6Mappings.Add("IPv6 Tcp FIN-ACK Sent" , "TcpFin6AckSent");
      m_ipv6Mappings.Add("IPv6 Tcp FIN_ACK Received" , "Tcp6FinAckRcv");
      m_ipv6Mappings.Add("IPv6 Tcp Resets Sent" , "Tcp6RstSent");
      m_ipv6Mappings.Add("IPv6 Tcp Resets Received" , "Tcp6RstRcv");
      m_ipv6Mappings.Add("IPv6 Tcp Bytes Sent" , "Tcp6BytesSent");
      m_ipv6Mappings.Add("IPv6 Tcp Bytes Received" , "Tcp6ByteskRcv");

      m_name = i_name;
    }

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Only the name is released. The shared tables and the StatManager belong to the caller and
    /// are left alone.
    /// </summary>
    protected virtual void Dispose(bool i_disposing)
    {
      if (i_disposing)
      {
        m_name = null;
      }
    }

    // IStatPublisher implementation
    
    public string Name
    {
      get {return m_name;}
      set {m_name = value;}
    }

    /// <summary>
    /// Adds one catalog item per address family, all pointing back to this publisher. Stats are
    /// listed in Hashtable key order, which is not the order they were added in.
    /// </summary>
    public void PopulateStatCatalog(StatManagerSkeleton.MAIStatCatalogItemList i_statCatalog)
    {
      Console.WriteLine("Starting populating the Catalog");
      // define ipv4 stats
      StatCatalogItem catalogItem = new StatCatalogItem();
      i_statCatalog.Add(catalogItem);
      catalogItem.LocalPublisher = this;
      catalogItem.statSourceType = "IPv4 configured address";

      foreach (string statName in m_ipv4Mappings.Keys)
      {
        // define the source type, the stats name and its value type and stat type
        StatCatalogStat stat = new StatCatalogStat();
        catalogItem.statList.Add(stat);
        stat.name = statName;
        stat.valueType = 0;
        stat.statType = 0;
      }

      // finish with the filters - id and ipaddress
      populateCommonStatFilterList(ref catalogItem, "ipv4");

      // define ipv6 stats
      catalogItem = new StatCatalogItem();
      i_statCatalog.Add(catalogItem);
      catalogItem.LocalPublisher = this;
      catalogItem.statSourceType = "IPv6 configured address";

      foreach (string statName in m_ipv6Mappings.Keys)
      {
        // define the source type, the stats name and its value type and stat type
        StatCatalogStat stat = new StatCatalogStat();
        catalogItem.statList.Add(stat);
        stat.name = statName;
        stat.valueType = 0;
        stat.statType = 0;
      }
      // finish with the filters - id and ipaddress
      populateCommonStatFilterList(ref catalogItem, "ipv6");

      Console.WriteLine("Stopping populating the Catalog");
    }


    private void populateCommonStatFilterList(ref StatCatalogItem io_statCatalogItem, string type)
    {
      StatFilter filter = new StatFilter();
      io_statCatalogItem.statFilterList.Add(filter);
      filter.name = "IP";
      foreach (string id in m_filterMappings.Keys)
      {
        // Each foreach casts its keys to the stated type, so a key or level of another type throws
        // InvalidCastException.
        foreach (int card in ((Hashtable)m_filterMappings[id]).Keys)
        {
          foreach (int port in ((Hashtable)((Hashtable)m_filterMappings[id])[card]).Keys)
          {
            foreach (string ipAddr in ((Hashtable)((Hashtable)((Hashtable)m_filterMappings[id])[card])[port]).Keys)
            {
              if ((type == "ipv4" && ipAddr.IndexOf('.') >=0 ) || 
                  (type == "ipv6" && ipAddr.IndexOf(':') >=0 ))
              {
                filter.valueList.Add(id + "/Card" + card + "/Port" + port + "/" + ipAddr);
              }
            }
          }
        }
      }
    }


    /// <summary>
    /// Builds one engine path per "IP" filter value whose id, card, port and address are all still
    /// in the filter table and whose stat name is known. An unknown source type returns without
    /// touching io_resolvedStat.
    /// </summary>
    public void ResolveStatEnginePaths(ref ResolvedStat io_resolvedStat, StatSpec i_statSpec, StatFilterGroup i_statFilterGroup)
    {
      string statName = i_statSpec.statName;
      string statSourceType = i_statSpec.statSourceType;

      Hashtable ipMappings = null;
      switch (statSourceType)
      {
      case "IPv4 configured address":
        ipMappings = m_ipv4Mappings;
        break;
      case "IPv6 configured address":
        ipMappings = m_ipv6Mappings;
        break;
      default:
        return;
      }
      
      ArrayList statsPathList = new ArrayList();
      StatFilter ipFilter = i_statFilterGroup.FindFilter("IP");
      for (int i = 0; i < ipFilter.valueList.Count; i++)
      {
        string filter = ipFilter.valueList[i];
        // The split assumes ids and addresses contain no '/'. Otherwise tokens[3] would not be the
        // address.
        string[] tokens = filter.Split('/');
        string id = tokens[0];
        // Substring(4) strips the four-letter prefix, so "Card3" parses to 3. A non-numeric
        // remainder makes Int32.Parse throw.
        int card = Int32.Parse(tokens[1].Substring(4)); // this removes the word "Card"
        int port = Int32.Parse(tokens[2].Substring(4)); // this removes the word "Port"
        string ipAddr = tokens[3];
        // The Hashtable indexer returns null for a missing key, so a value that no longer matches
        // the table is skipped rather than failing. The boxed int key matches the int keys stored
        // at that level.
        Hashtable cardHashtable = (Hashtable)m_filterMappings[id];
        if (cardHashtable == null)
        {
          continue;
        }
        Hashtable portHashtable = (Hashtable)cardHashtable[card];
        if (portHashtable == null)
        {
          continue;
        }
        Hashtable ipAddrHashtable = (Hashtable)portHashtable[port];
        if (ipAddrHashtable == null)
        {
          continue;
        }
        string pubIdx = (string)ipAddrHashtable[ipAddr];
        if (pubIdx == null)
        {
          continue;
        }
        // Depends only on the requested stat. An unknown name skips every filter value and yields
        // no paths.
        string enginePath = (string)ipMappings[statName];
        if (enginePath == null)
        {
          continue;
        }
        // ok, we got a match. add it
        string engineFullPath = id + "/Card" + card + "/Port" + port + "/ProcPublisher/statpublisher/net/per_if_stats[" + pubIdx + "]:" + enginePath;
        m_statManager.connectToSource(engineFullPath);
        statsPathList.Add(engineFullPath);
      }
      // When nothing matched, statPaths keeps whatever value it had before rather than becoming an
      // empty array.
      int numOfPaths = statsPathList.Count;
      if (numOfPaths > 0)
      {
        io_resolvedStat.statPaths = new string[numOfPaths];
        for (int i = 0; i < numOfPaths; i++)
        {
          io_resolvedStat.statPaths[i] = (string)statsPathList[i];
        }
      }
    }

    /// <summary>
    /// Sends a single connect request whose paths are the filter table's top-level ids, not full
    /// engine paths. An empty table sends a zero-length path array.
    /// </summary>
    public void registerStatSources()
    {
      ArrayList ipPublisherList = new ArrayList();
      foreach (string ip in m_filterMappings.Keys)
      {
        ipPublisherList.Add(ip);
      }

      // Register with stat manager
      ResolvedStat connectedStat = new ResolvedStat("PerIfStatPublisherConnectRequest", null);
      connectedStat.statPaths = new String[ipPublisherList.Count];
      int pubIdx = 0;
      foreach (string ip in ipPublisherList)
      {
        connectedStat.statPaths[pubIdx++] = ip;
      }
      m_statManager.RegisterStatEnginePaths(new ResolvedStat[] { connectedStat });
    }
  }
}
