#region Using Directives
using System.Collections;
using valdelin.ct.Address;

#endregion
namespace valdelin
{
namespace ct
{
   // reserved interfaces are consecutive, and so are their MAC addresses: interface
   // firstInterfaceId + i has the MAC firstMac + i * increment
   public class ReservedMacRange : ReservedInterfaceRange, IReservedResourceHolder, IMacRangeHolder
   {
      /// <summary>
      /// MTU given to ranges generated from IP addresses; the same as a new MacRange's.
      /// </summary>
      public const int kDefaultMtu = 1500;

      /// <summary>
      /// MAC of the first interface; null for a range whose plugin has no MAC addresses.
      /// </summary>
      public string firstMac = null;
      public string increment = null;
      public int mtu = 0;

      public ReservedMacRange( int i_firstInterfaceId, string i_firstMac, string i_increment, int i_count, int i_mtu )
                            : base( i_firstInterfaceId, i_count )
      {
         firstMac = i_firstMac;
         increment = i_increment;
         mtu = i_mtu;
      }

      public ReservedMacRange( ReservedMacRange i_macRange )
         : this( i_macRange.firstInterfaceId, i_macRange.firstMac, i_macRange.increment, i_macRange.count, i_macRange.mtu )
      {
      }

      /// <summary>
      /// MAC at position i_index of a range: i_mac + i_index * i_increment, e.g. 00:00:00:00:00:10
      /// with increment 00:00:00:00:00:02 and index 3 gives 00:00:00:00:00:16.
      /// </summary>
      public static string CalcMacOnRangeIndex( string i_mac, string i_increment, int i_index )
      {
         BigInteger mac = Mac.AddressToNumber( i_mac );
         BigInteger inc = Mac.AddressToNumber( i_increment );
         return Mac.NumberToAddress( mac + inc * (BigInteger)i_index );
      }

      /// <summary>
      /// Builds MAC addresses out of an IP range, so that each interface's MAC carries its IP: the
      /// four octets of an IPv4 address (or, for IPv6, of the 32 bits where the increment lies)
      /// become the low four octets of the MAC, behind 00:00.
      /// </summary>
      public static ReservedMacRange GenerateMacRangeBasedOnIpRange( string i_startingIp, string i_incrementBy, string i_ipType, int i_count, int i_startInterfaceId )
      {
         string ip = IpV4.StripSlashMask( i_startingIp );
         string inc = i_incrementBy;
         if( i_ipType == "IPv6" )
         {
            AutoMacGeneration gen = new AutoMacGeneration();
            string ipV6 = IpV6.Expand( ip );
            string incV6 = IpV6.Expand( inc );
            int pos = gen.find_increment( incV6 );
            ip = gen.transform_from_ipv4_to_ipv6( ipV6, pos );
            inc = gen.transform_from_ipv4_to_ipv6( incV6, pos );
         }

         string firstMac = Mac.NumberToAddress( IpV4.AddressToNumber( ip ) );
         string incMac = Mac.NumberToAddress( IpV4.AddressToNumber( inc ) );
         return new ReservedMacRange( i_startInterfaceId, firstMac, incMac, i_count, kDefaultMtu );
      }

      public ReservedMacRange GetMacRange()
      {
         return this;
      }

      /// <summary>
      /// One ReservedResource per interface, with its MAC when the range has one.
      /// </summary>
      public new ArrayList ExpandToReservedResourceList()
      {
         ArrayList a = base.ExpandToReservedResourceList();

         if( firstMac != null )
         {
            for( int i = 0; i < a.Count; i++ )
            {
               ( (ReservedResource)a[i] ).mac = CalcMacOnRangeIndex( firstMac, increment, i );
            }
         }

         return a;
      }

      public override ReservedRange CreateCopy()
      {
         return new ReservedMacRange( this );
      }

      public override ReservedRange CreateSubRange( int i_startIndex, int i_count )
      {
         Assert.Verify( i_startIndex + i_count <= count, "Invalid sub-range" );
         string subFirstMac = ( firstMac == null ) ? null : CalcMacOnRangeIndex( firstMac, increment, i_startIndex );
         return new ReservedMacRange( firstInterfaceId + i_startIndex, subFirstMac, increment, i_count, mtu );
      }

      public override ArrayList Expand()
      {
         return ExpandToReservedResourceList();
      }

   } // class ReservedMacRange
}}
