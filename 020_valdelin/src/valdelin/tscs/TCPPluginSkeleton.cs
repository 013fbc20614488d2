/*
 * Holds a set of TCP and socket tuning settings on top of the GlobalPlugin base. An embedded XML
 * schema declares 53 settings, 13 boolean and 40 integer, each with a default, help text and, for
 * some integers, a minimum and maximum. Each setting lives in a PropertyBool or PropertyInt
 * wrapper tied to its schema entry. The static constructor parses the schema once, chained to the
 * base schema, and copies the base remote-method table. Each instance constructor then creates
 * every wrapper with its starting value. Public properties read and write the wrappers, raising a
 * Changing event before the store and handing a Changed event to the current ExecContext after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;

using valdelin.ct;
using valdelin.tscs;
using valdelin.scs;

namespace valdelin.tscs
{
		/// <summary>
		/// Abstract, so only derived types are ever built. It overrides schema, Dispose,
		/// GetRemoteMethod and EventMatcher from GlobalPlugin, while its static schema, method
		/// table and class info are built from GlobalPluginSkeleton's statics rather than from
		/// GlobalPlugin directly.
		/// </summary>
		public abstract class TCPPluginSkeleton : GlobalPlugin
	{
		/// <summary>
		/// Hides the inherited static of the same name. This keeps
		/// GlobalPluginSkeleton.ms_metaSchema available as the parent that this schema is chained
		/// to in the static constructor, while the schema property returns this one.
		/// </summary>
		public new static readonly SchemaNode ms_metaSchema;

		/// <summary>
		/// One PropertyBoolean or PropertyInt element per setting, each with a name, a default, a
		/// description, help text and, for some integers, min and max. The name text is the key the
		/// instance constructor uses to fetch each setting's schema, and the default text matches
		/// the literal passed to each wrapper there. The Node element names the type TCPPlugin with
		/// GlobalPlugin as its base type. Because this is a verbatim string, each doubled quote
		/// stands for a single quote in the XML.
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8"" ?> 
            <Node nodeType=""TCPPlugin"" baseType=""GlobalPlugin"">
            	<help>For setting all the TCP options on the port</help>
                <PropertyBoolean>
                    <name>tcp_abort_on_overflow</name>
                    <default>false</default>
                    <description>Enable resetting connections if the listening service is too slow and unable to keep up and accept them</description>
                    <help><![CDATA[Enable  resetting  connections  if  the listening service is too
            slow and unable to keep up and accept them.  It is  not  enabled
            by  default.  It means that if overflow occurred due to a burst,
            the connection will recover.  Enable this option _only_  if  you
            are  really  sure  that  the listening daemon cannot be tuned to
            accept connections faster.  Enabling this option  can  harm  the
            clients of your server.]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_adv_win_scale</name>
                    <default>2</default>
                    <description>Count buffering overhead</description>
                    <help><![CDATA[Count buffering overhead]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_app_win</name>
                    <default>31</default>
                    <min>0</min>
                    <description>Bytes of the TCP window reserved for buffering overhead</description>
                    <help><![CDATA[This variable defines how many  bytes  of  the  TCP  window  are
            reserved for buffering overhead.
            A maximum of (window/2^tcp_app_win, mss) bytes in the window are
            reserved for the application buffer.  A value of 0 implies  that
            no amount is reserved.  The default value is 31.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_bic</name>
                    <default>0</default>
                    <description>Enable BIC TCP congestion control algorithm</description>
                    <help><![CDATA[BIC-TCP is a sender-side only change that ensures a linear RTT
            fairness under large windows while offering both scalability and
            bounded TCP-friendliness. The protocol combines two schemes
            called additive increase and binary search increase. When the
            congestion window is large, additive increase with a large
            increment ensures linear RTT fairness as well as good
            scalability. Under small congestion windows, binary search
            increase provides TCP friendliness.
            Default: 0]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_bic_fast_convergence</name>
                    <default>1</default>
                    <description>Forces BIC TCP to more quickly respond to changes in congestion window</description>
                    <help><![CDATA[Forces BIC TCP to more quickly respond to changes in congestion
            window. Allows two flows sharing the same connection to converge
            more rapidly.
            Default: 1]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_bic_low_window</name>
                    <default>14</default>
                    <description>Sets the threshold window (in packets) where BIC TCP starts to adjust the congestion window</description>
                    <help><![CDATA[Sets the threshold window (in packets) where BIC TCP starts to
            adjust the congestion window. Below this threshold BIC TCP behaves
            the same as the default TCP Reno.
            Default: 14]]></help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>tcp_dsack</name>
                    <default>true</default>
                    <description>Enable  RFC2883  TCP  Duplicate  SACK support</description>
                    <help><![CDATA[Enable  RFC2883  TCP  Duplicate  SACK support.  It is enabled by
            default.]]></help>
                </PropertyBoolean>
                <PropertyBoolean>
                    <name>tcp_ecn</name>
                    <default>false</default>
                    <description>Enable RFC2884 Explicit  Congestion  Notification</description>
                    <help><![CDATA[Enable RFC2884 Explicit  Congestion  Notification.   It  is  not
            enabled by default.  When enabled, connectivity to some destina-
            tions could be affected due to older, misbehaving routers  along
            the path causing connections to be dropped.]]></help>
                </PropertyBoolean>
                <PropertyBoolean>
                    <name>tcp_fack</name>
                    <default>true</default>
                    <description>Enable  TCP  Forward  Acknowledgement support</description>
                    <help><![CDATA[Enable  TCP  Forward  Acknowledgement support.  It is enabled by
            default.]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_fin_timeout</name>
                    <default>60</default>
                    <min>1</min>
                    <max>86400</max>
                    <description>Seconds to wait for a final FIN packet before the socket is forcibly closed</description>
                    <help><![CDATA[How many seconds to wait for  a  final  FIN  packet  before  the
            socket  is forcibly closed.  This is strictly a violation of the
            TCP specification, but  required  to  prevent  denial-of-service
            (DoS)  attacks.   The  default  value in 2.4 kernels is 60, down
            from 180 in 2.2.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_frto</name>
                    <default>0</default>
                    <description>Enables F-RTO, an enhanced recovery algorithm for TCP retransmission timeouts</description>
                    <help><![CDATA[Enables F-RTO, an enhanced recovery algorithm for TCP retransmission
            timeouts.  It is particularly beneficial in wireless environments
            where packet loss is typically due to random radio interference
            rather than intermediate router congestion.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_keepalive_intvl</name>
                    <default>75</default>
                    <min>1</min>
                    <max>86400</max>
                    <description>Seconds between TCP keep-alive probes</description>
                    <help><![CDATA[The number  of  seconds  between  TCP  keep-alive  probes.   The
            default value is 75 seconds.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_keepalive_probes</name>
                    <default>9</default>
                    <min>1</min>
                    <max>255</max>
                    <description>Maximum number of TCP keep-alive probes to send before giving up</description>
                    <help><![CDATA[The  maximum number of TCP keep-alive probes to send before giv-
            ing up and killing the connection if  no  response  is  obtained
            from the other end.  The default value is 9.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_keepalive_time</name>
                    <default>7200</default>
                    <min>1</min>
                    <max>86400</max>
                    <description>Connection idle seconds before TCP begins sending out keep-alive probes</description>
                    <help><![CDATA[The  number  of seconds a connection needs to be idle before TCP
            begins sending out keep-alive probes.  Keep-alives are only sent
            when  the  SO_KEEPALIVE  socket  option is enabled.  The default
            value is 7200 seconds (2 hours).  An idle connection  is  termi-
            nated  after approximately an additional 11 minutes (9 probes an
            interval of 75 seconds apart) when keep-alive is enabled.
            Note that underlying connection tracking mechanisms and applica-
            tion timeouts may be much shorter.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_low_latency</name>
                    <default>0</default>
                    <description>If set, the TCP stack makes decisions that prefer lower latency as opposed to higher throughput</description>
                    <help><![CDATA[If set, the TCP stack makes decisions that prefer lower
            latency as opposed to higher throughput.  By default, this
            option is not set meaning that higher throughput is preferred.
            An example of an application where this default should be
            changed would be a Beowulf compute cluster.
            Default: 0]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_max_orphans</name>
                    <default>8192</default>
                    <min>0</min>
                    <description>Maximum not attached to any user file handle</description>
                    <help><![CDATA[The  maximum  number  of orphaned (not attached to any user file
            handle) TCP sockets allowed in the system.  When this number  is
            exceeded,  the  orphaned  connection  is  reset and a warning is
            printed.  This limit exists only to prevent simple DoS  attacks.
            Lowering this limit is not recommended. Network conditions might
            require you to increase the number of orphans allowed, but  note
            that  each orphan can eat up to ~64K of unswappable memory.  The
            default initial value is  set  equal  to  the  kernel  parameter
            NR_FILE.  This initial default is adjusted depending on the mem-
            ory in the system.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_max_syn_backlog</name>
                    <default>256</default>
                    <min>0</min>
                    <description>Maximum queued connection requests with no acknowledgement from the connecting client</description>
                    <help><![CDATA[The maximum number of  queued  connection  requests  which  have
            still  not  received  an  acknowledgement  from  the  connecting
            client.  If this number is exceeded, the kernel will begin drop-
            ping  requests.   The  default value of 256 is increased to 1024
            when the memory present in the system is adequate or greater (>=
            128Mb),  and reduced to 128 for those systems with very low mem-
            ory (<= 32Mb).  It is recommended  that  if  this  needs  to  be
            increased  above  1024,  TCP_SYNQ_HSIZE  in include/net/tcp.h be
            modified to keep TCP_SYNQ_HSIZE*16<=tcp_max_syn_backlog, and the
            kernel be recompiled.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_max_tw_buckets</name>
                    <default>16384</default>
                    <min>0</min>
                    <description>Maximum number of sockets in TIME_WAIT state</description>
                    <help><![CDATA[The  maximum number of sockets in TIME_WAIT state allowed in the
            system.  This limit exists only to prevent simple  DoS  attacks.
            The default value of NR_FILE*2 is adjusted depending on the mem-
            ory in the system.  If this number is exceeded,  the  socket  is
            closed and a warning is printed.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_mem_low</name>
                    <default>6144</default>
                    <min>0</min>
                    <description></description>
                    <help><![CDATA[TCP doesn't regulate its memory allocation when the number
            of pages it has allocated globally is below this number.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_mem_pressure</name>
                    <default>8192</default>
                    <min>0</min>
                    <description></description>
                    <help><![CDATA[when  the amount of memory allocated by TCP exceeds
            this number of pages,  TCP  moderates  its  memory  consumption.
            This  memory  pressure  state is exited once the number of pages
            allocated falls below the low mark.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_mem_high</name>
                    <default>12288</default>
                    <min>0</min>
                    <description></description>
                    <help><![CDATA[the maximum number of  pages,  globally,  that  TCP  will
            allocate.   This value overrides any other limits imposed by the
            kernel.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_moderate_rcvbuf</name>
                    <default>0</default>
                    <min>0</min>
                    <description>Turns on/off receive buffer auto-tuning</description>
                    <help><![CDATA[Turns on/off receive buffer auto-tuning]]></help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>tcp_no_metrics_save</name>
                    <default>false</default>
                    <description></description>
                    <help><![CDATA[tcp_no_metrics_save]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_orphan_retries</name>
                    <default>0</default>
                    <min>0</min>
                    <description>Maximum attempts to probe the other end of a connection which has been closed by our end</description>
                    <help><![CDATA[The maximum number of attempts made to probe the other end of  a
            connection  which has been closed by our end.  The default value
            is 8.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_reordering</name>
                    <default>3</default>
                    <min>0</min>
                    <max>255</max>
                    <description></description>
                    <help><![CDATA[The maximum a packet can be reordered in  a  TCP  packet  stream
            without TCP assuming packet loss and going into slow start.  The
            default is 3.  It is not advisable to change this number.   This
            is  a  packet  reordering  detection metric designed to minimize
            unnecessary back off and retransmits provoked by  reordering  of
            packets on a connection.]]></help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>tcp_retrans_collapse</name>
                    <default>true</default>
                    <description>Try to send full-sized packets during retransmit</description>
                    <help><![CDATA[Try  to  send  full-sized  packets  during  retransmit.  This is
            enabled by default.]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_retries1</name>
                    <default>3</default>
                    <min>1</min>
                    <max>255</max>
                    <description>Number of times TCP will attempt to retransmit a packet on an established connection normally</description>
                    <help><![CDATA[The number of times TCP will attempt to retransmit a  packet  on
            an  established connection normally, without the extra effort of
            getting the network layers involved.  Once we exceed this number
            of retransmits, we first have the network layer update the route
            if possible before each new retransmit.  The default is the  RFC
            specified minimum of 3.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_retries2</name>
                    <default>15</default>
                    <min>1</min>
                    <max>1048576</max>
                    <description>Maximum number of times a TCP packet is retransmitted in established state before giving up</description>
                    <help><![CDATA[The  maximum  number  of  times a TCP packet is retransmitted in
            established state before giving up.  The default  value  is  15,
            which  corresponds  to a duration of approximately between 13 to
            30  minutes,  depending  on  the  retransmission  timeout.   The
            RFC1122  specified  minimum  limit  of  100 seconds is typically
            deemed too short.]]></help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>tcp_rfc1337</name>
                    <default>false</default>
                    <description>Enable TCP behaviour conformant with RFC 1337</description>
                    <help><![CDATA[Enable TCP behaviour conformant with  RFC  1337.   This  is  not
            enabled  by  default.  When not enabled, if a RST is received in
            TIME_WAIT state, we close the socket immediately without waiting
            for the end of the TIME_WAIT period.]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_rmem_min</name>
                    <default>4096</default>
                    <min>1</min>
                    <max>1048576</max>
                    <description>Minimum size of the receive buffer used by each TCP socket</description>
                    <help><![CDATA[minimum  size  of  the  receive  buffer used by each TCP
            socket.  The default value is 4K, and is  lowered  to  PAGE_SIZE
            bytes  in low memory systems.  This value is used to ensure that
            in memory pressure mode, allocations below this size will  still
            succeed.   This  is  not  used  to bound the size of the receive
            buffer declared using SO_RCVBUF on a socket.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_rmem_default</name>
                    <default>32768</default>
                    <min>1</min>
                    <max>1048576</max>
                    <description>Default size of the receive buffer for a TCP socket</description>
                    <help><![CDATA[the default size of  the  receive  buffer  for  a  TCP
            socket.   This  value overwrites the initial default buffer size
            from the generic global net.core.rmem_default  defined  for  all
            protocols.   The default value is 87380 bytes, and is lowered to
            43689 in low memory systems.  If larger receive buffer sizes are
            desired, this value should be increased (to affect all sockets).
            To employ large  TCP  windows,  the  net.ipv4.tcp_window_scaling
            must be enabled (default).]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_rmem_max</name>
                    <default>174760</default>
                    <min>1</min>
                    <max>1048576</max>
                    <description>Maximum size of the receive buffer used by each TCP socket</description>
                    <help><![CDATA[the  maximum size of the receive buffer used by each TCP
            socket.    This   value   does   not   override    the    global
            net.core.rmem_max.   This  is  not used to limit the size of the
            receive buffer  declared  using  SO_RCVBUF  on  a  socket.   The
            default value of 87380*2 bytes is lowered to 87380 in low memory
            systems.]]></help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>tcp_sack</name>
                    <default>true</default>
                    <description>Enable RFC2018 TCP Selective Acknowledgements</description>
                    <help><![CDATA[Enable RFC2018 TCP Selective Acknowledgements.  It is enabled by
            default.]]></help>
                </PropertyBoolean>
                <PropertyBoolean>
                    <name>tcp_stdurg</name>
                    <default>false</default>
                    <description>Enable the strict RFC793 interpretation of the TCP urgent pointer field</description>
                    <help><![CDATA[Enable  the  strict  RFC793  interpretation  of  the TCP urgent-
            pointer field.  The default is to use the BSD-compatible  inter-
            pretation  of  the  urgent-pointer,  pointing  to the first byte
            after the urgent data.  The RFC793 interpretation is to have  it
            point to the last byte of urgent data.  Enabling this option may
            lead to interoperatibility problems.]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_synack_retries</name>
                    <default>5</default>
                    <min>1</min>
                    <max>255</max>
                    <description>Maximum number of times a SYN/ACK segment for a passive TCP connection will be retransmitted</description>
                    <help><![CDATA[The maximum number of times a SYN/ACK segment for a passive  TCP
            connection  will  be  retransmitted.   This number should not be
            higher than 255. The default value is 5.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_syn_retries</name>
                    <default>5</default>
                    <min>1</min>
                    <max>255</max>
                    <description>Maximum number of times initial SYNs for an active TCP connection attempt will be retransmitted</description>
                    <help><![CDATA[The maximum number of times initial SYNs for an active TCP  con-
            nection attempt will be retransmitted.  This value should not be
            higher than 255.  The default value is 5, which  corresponds  to
            approximately 180 seconds.]]></help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>tcp_timestamps</name>
                    <default>true</default>
                    <description>Enable RFC1323 TCP timestamps</description>
                    <help><![CDATA[Enable RFC1323 TCP timestamps.  This is enabled by default.]]></help>
                </PropertyBoolean>
                <PropertyBoolean>
                    <name>tcp_tw_recycle</name>
                    <default>false</default>
                    <description>Enable fast recycling of TIME-WAIT sockets</description>
                    <help><![CDATA[Enable  fast  recycling of TIME-WAIT sockets.  It is not enabled
            by default.  Enabling this option is not recommended since  this
            causes  problems when working with NAT (Network Address Transla-
            tion).]]></help>
                </PropertyBoolean>
                <PropertyBoolean>
                    <name>tcp_tw_reuse</name>
                    <default>false</default>
                    <description>Allow to reuse TIME-WAIT sockets for new connections when it is safe from protocol viewpoint</description>
                    <help><![CDATA[Allow to reuse TIME-WAIT sockets for new connections when it is
            safe from protocol viewpoint. Default value is 0.
            It should not be changed without advice/request of technical
            experts.]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_vegas_alpha</name>
                    <default>2</default>
                    <min>0</min>
                    <description></description>
                    <help><![CDATA[tcp_vegas_alpha]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_vegas_beta</name>
                    <default>6</default>
                    <min>0</min>
                    <description></description>
                    <help><![CDATA[tcp_vegas_beta]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_vegas_cong_avoid</name>
                    <default>0</default>
                    <min>0</min>
                    <description>Enable TCP Vegas congestion avoidance algorithm</description>
                    <help><![CDATA[Enable TCP Vegas congestion avoidance algorithm.
            TCP Vegas is a sender-side only change to TCP that anticipates
            the onset of congestion by estimating the bandwidth. TCP Vegas
            adjusts the sending rate by modifying the congestion
            window. TCP Vegas should provide less packet loss, but it is
            not as aggressive as TCP Reno.
            Default:0]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_vegas_gamma</name>
                    <default>2</default>
                    <min>0</min>
                    <description></description>
                    <help><![CDATA[tcp_vegas_gamma]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_westwood</name>
                    <default>0</default>
                    <min>0</min>
                    <description>Enable TCP Westwood+ congestion control algorithm</description>
                    <help><![CDATA[Enable TCP Westwood+ congestion control algorithm.
            TCP Westwood+ is a sender-side only modification of the TCP Reno
            protocol stack that optimizes the performance of TCP congestion
            control. It is based on end-to-end bandwidth estimation to set
            congestion window and slow start threshold after a congestion
            episode. Using this estimation, TCP Westwood+ adaptively sets a
            slow start threshold and a congestion window which takes into
            account the bandwidth used  at the time congestion is experienced.
            TCP Westwood+ significantly increases fairness wrt TCP Reno in
            wired networks and throughput over wireless links.
            Default: 0]]></help>
                </PropertyInt>
                <PropertyBoolean>
                    <name>tcp_window_scaling</name>
                    <default>true</default>
                    <description>Enable RFC1323 TCP window scaling</description>
                    <help><![CDATA[Enable RFC1323 TCP window scaling.  It is  enabled  by  default.
            This  feature  allows the use of a large window (> 64K) on a TCP
            connection, should the other end support it.  Normally,  the  16
            bit window length field in the TCP header limits the window size
            to less than 64K bytes.  If larger windows are desired, applica-
            tions can increase the size of their socket buffers and the win-
            dow scaling option will be employed.  If  tcp_window_scaling  is
            disabled,  TCP will not negotiate the use of window scaling with
            the other end during connection setup.]]></help>
                </PropertyBoolean>
                <PropertyInt>
                    <name>tcp_wmem_min</name>
                    <default>4096</default>
                    <min>1</min>
                    <max>1048576</max>
                    <description>Minimum size of the send buffer used by each TCP socket</description>
                    <help><![CDATA[minimum size of the send buffer used by each  TCP  socket.
            The  default  value  is  4K bytes.  This value is used to ensure
            that in memory pressure mode, allocations below this  size  will
            still  succeed.   This is not used to bound the size of the send
            buffer declared using SO_SNDBUF on a socket.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_wmem_default</name>
                    <default>16384</default>
                    <min>1</min>
                    <max>1048576</max>
                    <description>The default size of the send buffer for a TCP socket</description>
                    <help><![CDATA[the default size of the send buffer for a TCP  socket.
            This  value  overwrites the initial default buffer size from the
            generic global net.core.wmem_default defined for all  protocols.
            The default value is 16K bytes.  If larger send buffer sizes are
            desired, this value should be increased (to affect all sockets).
            To    employ    large   TCP   windows,   the   sysctl   variable
            net.ipv4.tcp_window_scaling must be enabled (default).]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_wmem_max</name>
                    <default>131072</default>
                    <min>1</min>
                    <max>1048576</max>
                    <description>Maximum size of the send buffer used by each TCP socket</description>
                    <help><![CDATA[the maximum size of the  send  buffer  used  by  each  TCP
            socket.     This    value   does   not   override   the   global
            net.core.wmem_max.  This is not used to limit the  size  of  the
            send  buffer  declared using SO_SNDBUF on a socket.  The default
            value is 128K bytes.  It is lowered to 64K depending on the mem-
            ory available in the system.]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_ipfrag_time</name>
                    <default>30</default>
                    <min>1</min>
                    <max>255</max>
                    <description>Time in seconds to keep an IP fragment in memory</description>
                    <help><![CDATA[The number of seconds the kernel should keep IP fragments before discarding 
            them. Thirty seconds is usually a good time. Decrease this if attackers are 
            forging fragments and you'll be better able to service legitimate connections]]>
                    </help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_port_min</name>
                    <default>32770</default>
                    <min>1024</min>
                    <max>65535</max>
                    <description>First local port allowed for TCP and UDP to use for client connection</description>
                    <help><![CDATA[The ip_local_port_range variable consists of two integers which tells the 
            kernel which ports to use for client connections. This means, all connections 
            going from our box to some other box and where we are the client. The first port 
            is the lower bound and the second one is the upper bound.
            The default value in this variable depends on how much memory you have. If 
            you have more than 128 megabytes of physical memory, the lower bound will be 
            32768 and the upper bound will be 61000. If the computer has less than 128 
            megabytes of physical memory, the lower bound will be 1024 and the upper bound 
            will be 4999, or even less. 
            This number defines the possible active connections which this system can 
            issue simultaneously (ie, at the same time) to other systems that does not 
            support the TCP extension timestamps. 
            If you have tcp_tw_recycle enabled (the default behaviour) range 1024-4999 is 
            enough to issue up to 2000 connections per second to systems supporting 
            timestamps. In other words, this should be more than enough for most of us. ]]>
                    </help>
                </PropertyInt>
                <PropertyInt>
                    <name>tcp_port_max</name>
                    <default>61000</default>
                    <min>1024</min>
                    <max>65535</max>
                    <description>Last local port allowed for TCP and UDP to use for client connection</description>
                    <help><![CDATA[Last local port allowed for TCP and UDP to use for client connection]]></help>
                </PropertyInt>
                <PropertyInt>
                    <name>rmem_max</name>
                    <default>2621440</default>
                    <min>4096</min>
                    <max>16777216</max>
                    <description>Maximum TCP receive window when using SO_RCVBUF</description>
                    <help><![CDATA[Contains the maximum socket receive buffer size in bytes which a user may
                    set by using the SO_RCVBUF socket option.]]></help>
                </PropertyInt>  
               <PropertyInt>
                    <name>wmem_max</name>
                    <default>112640</default>
                    <min>4096</min>
                    <max>16777216</max>
                    <description>Maximum TCP send window when using SO_SNDBUF</description>
                    <help><![CDATA[Contains the maximum socket send buffer size in bytes which a user may
                    set by using the SO_SNDBUF socket option.]]></help>
                </PropertyInt>
                
            </Node>
            
        ";

		/// <summary>
		/// Remote methods keyed by fingerprint string, each value an XRemoteMethod. It is static
		/// and shared by every instance, so the static and instance lookup methods near the end
		/// read the same table.
		/// </summary>
		protected static readonly Hashtable ms_Methods;

		/// <summary>
		/// Each setting has a Changing and Changed pair, named after the setting. Changing is
		/// invoked directly from the setter before the store. Changed is handed to
		/// ExecContext.CurrentContext.ProcessEvent after the store. Both carry a ValueChangeEvent
		/// with the wrapper's name, the old value and the new value. Neither event is raised when a
		/// setter receives the boolean value it already holds.
		/// </summary>
		public event ValueChangeHandler EventTcp_abort_on_overflowChanging;
		public event ValueChangeHandler EventTcp_abort_on_overflowChanged;
		public event ValueChangeHandler EventTcp_adv_win_scaleChanging;
		public event ValueChangeHandler EventTcp_adv_win_scaleChanged;
		public event ValueChangeHandler EventTcp_app_winChanging;
		public event ValueChangeHandler EventTcp_app_winChanged;
		public event ValueChangeHandler EventTcp_bicChanging;
		public event ValueChangeHandler EventTcp_bicChanged;
		public event ValueChangeHandler EventTcp_bic_fast_convergenceChanging;
		public event ValueChangeHandler EventTcp_bic_fast_convergenceChanged;
		public event ValueChangeHandler EventTcp_bic_low_windowChanging;
		public event ValueChangeHandler EventTcp_bic_low_windowChanged;
		public event ValueChangeHandler EventTcp_dsackChanging;
		public event ValueChangeHandler EventTcp_dsackChanged;
		public event ValueChangeHandler EventTcp_ecnChanging;
		public event ValueChangeHandler EventTcp_ecnChanged;
		public event ValueChangeHandler EventTcp_fackChanging;
		public event ValueChangeHandler EventTcp_fackChanged;
		public event ValueChangeHandler EventTcp_fin_timeoutChanging;
		public event ValueChangeHandler EventTcp_fin_timeoutChanged;
		public event ValueChangeHandler EventTcp_frtoChanging;
		public event ValueChangeHandler EventTcp_frtoChanged;
		public event ValueChangeHandler EventTcp_keepalive_intvlChanging;
		public event ValueChangeHandler EventTcp_keepalive_intvlChanged;
		public event ValueChangeHandler EventTcp_keepalive_probesChanging;
		public event ValueChangeHandler EventTcp_keepalive_probesChanged;
		public event ValueChangeHandler EventTcp_keepalive_timeChanging;
		public event ValueChangeHandler EventTcp_keepalive_timeChanged;
		public event ValueChangeHandler EventTcp_low_latencyChanging;
		public event ValueChangeHandler EventTcp_low_latencyChanged;
		public event ValueChangeHandler EventTcp_max_orphansChanging;
		public event ValueChangeHandler EventTcp_max_orphansChanged;
		public event ValueChangeHandler EventTcp_max_syn_backlogChanging;
		public event ValueChangeHandler EventTcp_max_syn_backlogChanged;
		public event ValueChangeHandler EventTcp_max_tw_bucketsChanging;
		public event ValueChangeHandler EventTcp_max_tw_bucketsChanged;
		public event ValueChangeHandler EventTcp_mem_lowChanging;
		public event ValueChangeHandler EventTcp_mem_lowChanged;
		public event ValueChangeHandler EventTcp_mem_pressureChanging;
		public event ValueChangeHandler EventTcp_mem_pressureChanged;
		public event ValueChangeHandler EventTcp_mem_highChanging;
		public event ValueChangeHandler EventTcp_mem_highChanged;
		public event ValueChangeHandler EventTcp_moderate_rcvbufChanging;
		public event ValueChangeHandler EventTcp_moderate_rcvbufChanged;
		public event ValueChangeHandler EventTcp_no_metrics_saveChanging;
		public event ValueChangeHandler EventTcp_no_metrics_saveChanged;
		public event ValueChangeHandler EventTcp_orphan_retriesChanging;
		public event ValueChangeHandler EventTcp_orphan_retriesChanged;
		public event ValueChangeHandler EventTcp_reorderingChanging;
		public event ValueChangeHandler EventTcp_reorderingChanged;
		public event ValueChangeHandler EventTcp_retrans_collapseChanging;
		public event ValueChangeHandler EventTcp_retrans_collapseChanged;
		public event ValueChangeHandler EventTcp_retries1Changing;
		public event ValueChangeHandler EventTcp_retries1Changed;
		public event ValueChangeHandler EventTcp_retries2Changing;
		public event ValueChangeHandler EventTcp_retries2Changed;
		public event ValueChangeHandler EventTcp_rfc1337Changing;
		public event ValueChangeHandler EventTcp_rfc1337Changed;
		public event ValueChangeHandler EventTcp_rmem_minChanging;
		public event ValueChangeHandler EventTcp_rmem_minChanged;
		public event ValueChangeHandler EventTcp_rmem_defaultChanging;
		public event ValueChangeHandler EventTcp_rmem_defaultChanged;
		public event ValueChangeHandler EventTcp_rmem_maxChanging;
		public event ValueChangeHandler EventTcp_rmem_maxChanged;
		public event ValueChangeHandler EventTcp_sackChanging;
		public event ValueChangeHandler EventTcp_sackChanged;
		public event ValueChangeHandler EventTcp_stdurgChanging;
		public event ValueChangeHandler EventTcp_stdurgChanged;
		public event ValueChangeHandler EventTcp_synack_retriesChanging;
		public event ValueChangeHandler EventTcp_synack_retriesChanged;
		public event ValueChangeHandler EventTcp_syn_retriesChanging;
		public event ValueChangeHandler EventTcp_syn_retriesChanged;
		public event ValueChangeHandler EventTcp_timestampsChanging;
		public event ValueChangeHandler EventTcp_timestampsChanged;
		public event ValueChangeHandler EventTcp_tw_recycleChanging;
		public event ValueChangeHandler EventTcp_tw_recycleChanged;
		public event ValueChangeHandler EventTcp_tw_reuseChanging;
		public event ValueChangeHandler EventTcp_tw_reuseChanged;
		public event ValueChangeHandler EventTcp_vegas_alphaChanging;
		public event ValueChangeHandler EventTcp_vegas_alphaChanged;
		public event ValueChangeHandler EventTcp_vegas_betaChanging;
		public event ValueChangeHandler EventTcp_vegas_betaChanged;
		public event ValueChangeHandler EventTcp_vegas_cong_avoidChanging;
		public event ValueChangeHandler EventTcp_vegas_cong_avoidChanged;
		public event ValueChangeHandler EventTcp_vegas_gammaChanging;
		public event ValueChangeHandler EventTcp_vegas_gammaChanged;
		public event ValueChangeHandler EventTcp_westwoodChanging;
		public event ValueChangeHandler EventTcp_westwoodChanged;
		public event ValueChangeHandler EventTcp_window_scalingChanging;
		public event ValueChangeHandler EventTcp_window_scalingChanged;
		public event ValueChangeHandler EventTcp_wmem_minChanging;
		public event ValueChangeHandler EventTcp_wmem_minChanged;
		public event ValueChangeHandler EventTcp_wmem_defaultChanging;
		public event ValueChangeHandler EventTcp_wmem_defaultChanged;
		public event ValueChangeHandler EventTcp_wmem_maxChanging;
		public event ValueChangeHandler EventTcp_wmem_maxChanged;
		public event ValueChangeHandler EventTcp_ipfrag_timeChanging;
		public event ValueChangeHandler EventTcp_ipfrag_timeChanged;
		public event ValueChangeHandler EventTcp_port_minChanging;
		public event ValueChangeHandler EventTcp_port_minChanged;
		public event ValueChangeHandler EventTcp_port_maxChanging;
		public event ValueChangeHandler EventTcp_port_maxChanged;
		/// <summary>
		/// These two pairs lack the Tcp prefix because their settings are rmem_max and wmem_max.
		/// Those are separate schema entries from tcp_rmem_max and tcp_wmem_max, with their own
		/// defaults and bounds.
		/// </summary>
		public event ValueChangeHandler EventRmem_maxChanging;
		public event ValueChangeHandler EventRmem_maxChanged;
		public event ValueChangeHandler EventWmem_maxChanging;
		public event ValueChangeHandler EventWmem_maxChanged;


		/// <summary>
		/// Backing wrappers that hold the live values; each public property reads and writes its
		/// wrapper's v member. They start null and are all assigned in the instance constructor, so
		/// every accessor depends on that constructor having completed. Boolean settings use
		/// PropertyBool and all others use PropertyInt, matching the element type in kMetaSchema.
		/// </summary>
		protected PropertyBool m_tcp_abort_on_overflow = null;
		protected PropertyInt m_tcp_adv_win_scale = null;
		protected PropertyInt m_tcp_app_win = null;
		protected PropertyInt m_tcp_bic = null;
		protected PropertyInt m_tcp_bic_fast_convergence = null;
		protected PropertyInt m_tcp_bic_low_window = null;
		protected PropertyBool m_tcp_dsack = null;
		protected PropertyBool m_tcp_ecn = null;
		protected PropertyBool m_tcp_fack = null;
		protected PropertyInt m_tcp_fin_timeout = null;
		protected PropertyInt m_tcp_frto = null;
		protected PropertyInt m_tcp_keepalive_intvl = null;
		protected PropertyInt m_tcp_keepalive_probes = null;
		protected PropertyInt m_tcp_keepalive_time = null;
		protected PropertyInt m_tcp_low_latency = null;
		protected PropertyInt m_tcp_max_orphans = null;
		protected PropertyInt m_tcp_max_syn_backlog = null;
		protected PropertyInt m_tcp_max_tw_buckets = null;
		protected PropertyInt m_tcp_mem_low = null;
		protected PropertyInt m_tcp_mem_pressure = null;
		protected PropertyInt m_tcp_mem_high = null;
		protected PropertyInt m_tcp_moderate_rcvbuf = null;
		protected PropertyBool m_tcp_no_metrics_save = null;
		protected PropertyInt m_tcp_orphan_retries = null;
		protected PropertyInt m_tcp_reordering = null;
		protected PropertyBool m_tcp_retrans_collapse = null;
		protected PropertyInt m_tcp_retries1 = null;
		protected PropertyInt m_tcp_retries2 = null;
		protected PropertyBool m_tcp_rfc1337 = null;
		protected PropertyInt m_tcp_rmem_min = null;
		protected PropertyInt m_tcp_rmem_default = null;
		protected PropertyInt m_tcp_rmem_max = null;
		protected PropertyBool m_tcp_sack = null;
		protected PropertyBool m_tcp_stdurg = null;
		protected PropertyInt m_tcp_synack_retries = null;
		protected PropertyInt m_tcp_syn_retries = null;
		protected PropertyBool m_tcp_timestamps = null;
		protected PropertyBool m_tcp_tw_recycle = null;
		protected PropertyBool m_tcp_tw_reuse = null;
		protected PropertyInt m_tcp_vegas_alpha = null;
		protected PropertyInt m_tcp_vegas_beta = null;
		protected PropertyInt m_tcp_vegas_cong_avoid = null;
		protected PropertyInt m_tcp_vegas_gamma = null;
		protected PropertyInt m_tcp_westwood = null;
		protected PropertyBool m_tcp_window_scaling = null;
		protected PropertyInt m_tcp_wmem_min = null;
		protected PropertyInt m_tcp_wmem_default = null;
		protected PropertyInt m_tcp_wmem_max = null;
		protected PropertyInt m_tcp_ipfrag_time = null;
		protected PropertyInt m_tcp_port_min = null;
		protected PropertyInt m_tcp_port_max = null;
		/// <summary>
		/// These two are distinct from m_tcp_rmem_max and m_tcp_wmem_max. Their schema bounds are
		/// 4096 to 16777216 rather than 1 to 1048576. Their defaults are 2621440 and 112640 rather
		/// than 174760 and 131072.
		/// </summary>
		protected PropertyInt m_rmem_max = null;
		protected PropertyInt m_wmem_max = null;


		/// <summary>
		/// The runtime runs this once, before the first instance is created or any static member is
		/// read. The instance constructor can therefore rely on ms_metaSchema already being parsed.
		/// </summary>
		static TCPPluginSkeleton()
		{
			// Parses the XML with the base plugin's schema as parent. The result is both what the
			// schema property returns and what the instance constructor queries for each setting.
			// Any exception thrown while building it surfaces as a TypeInitializationException on
			// first use of the class, after which the type cannot be used.
			ms_metaSchema = new SchemaNode(TCPPluginSkeleton.kMetaSchema, valdelin.ct.GlobalPluginSkeleton.ms_metaSchema);

			ms_Methods = null;
			// Takes a shallow copy of the base table. Entries added to this table do not show up
			// in the base one, while the XRemoteMethod objects themselves are shared. Nothing in
			// this class adds entries, so lookups return what the base table held at the moment of
			// copying. A method registered in the base table afterwards is not seen here.
			ms_Methods = (Hashtable)valdelin.ct.GlobalPluginSkeleton.ms_Methods.Clone();
		}

		/// <summary>
		/// Base construction runs first. After that, every wrapper is created from its schema entry
		/// and starting value, and each is passed this instance.
		/// </summary>
		public TCPPluginSkeleton() : base()
		{
			// The map is keyed by the name text of each schema entry. The non-generic SortedList
			// indexer returns null for an absent key, so a string below that does not exactly
			// match a schema name passes a null Schema to its wrapper rather than failing here.
			// The keys below must stay identical to the schema names.
			SortedList sl = ms_metaSchema.GetPropertyMap();

			// The first argument repeats the schema's default, and the two are separate sources.
			// Changing a default therefore means editing both places; for example, tcp_app_win is
			// 31 in the XML and 31 here.
			m_tcp_abort_on_overflow = new PropertyBool(false, (Schema)sl["tcp_abort_on_overflow"], this);
			m_tcp_adv_win_scale = new PropertyInt(2, (Schema)sl["tcp_adv_win_scale"], this);
			m_tcp_app_win = new PropertyInt(31, (Schema)sl["tcp_app_win"], this);
			m_tcp_bic = new PropertyInt(0, (Schema)sl["tcp_bic"], this);
			m_tcp_bic_fast_convergence = new PropertyInt(1, (Schema)sl["tcp_bic_fast_convergence"], this);
			m_tcp_bic_low_window = new PropertyInt(14, (Schema)sl["tcp_bic_low_window"], this);
			m_tcp_dsack = new PropertyBool(true, (Schema)sl["tcp_dsack"], this);
			m_tcp_ecn = new PropertyBool(false, (Schema)sl["tcp_ecn"], this);
			m_tcp_fack = new PropertyBool(true, (Schema)sl["tcp_fack"], this);
			m_tcp_fin_timeout = new PropertyInt(60, (Schema)sl["tcp_fin_timeout"], this);
			m_tcp_frto = new PropertyInt(0, (Schema)sl["tcp_frto"], this);
			m_tcp_keepalive_intvl = new PropertyInt(75, (Schema)sl["tcp_keepalive_intvl"], this);
			m_tcp_keepalive_probes = new PropertyInt(9, (Schema)sl["tcp_keepalive_probes"], this);
			m_tcp_keepalive_time = new PropertyInt(7200, (Schema)sl["tcp_keepalive_time"], this);
			m_tcp_low_latency = new PropertyInt(0, (Schema)sl["tcp_low_latency"], this);
			m_tcp_max_orphans = new PropertyInt(8192, (Schema)sl["tcp_max_orphans"], this);
			m_tcp_max_syn_backlog = new PropertyInt(256, (Schema)sl["tcp_max_syn_backlog"], this);
			m_tcp_max_tw_buckets = new PropertyInt(16384, (Schema)sl["tcp_max_tw_buckets"], this);
			m_tcp_mem_low = new PropertyInt(6144, (Schema)sl["tcp_mem_low"], this);
			m_tcp_mem_pressure = new PropertyInt(8192, (Schema)sl["tcp_mem_pressure"], this);
			m_tcp_mem_high = new PropertyInt(12288, (Schema)sl["tcp_mem_high"], this);
			m_tcp_moderate_rcvbuf = new PropertyInt(0, (Schema)sl["tcp_moderate_rcvbuf"], this);
			m_tcp_no_metrics_save = new PropertyBool(false, (Schema)sl["tcp_no_metrics_save"], this);
			m_tcp_orphan_retries = new PropertyInt(0, (Schema)sl["tcp_orphan_retries"], this);
			m_tcp_reordering = new PropertyInt(3, (Schema)sl["tcp_reordering"], this);
			m_tcp_retrans_collapse = new PropertyBool(true, (Schema)sl["tcp_retrans_collapse"], this);
			m_tcp_retries1 = new PropertyInt(3, (Schema)sl["tcp_retries1"], this);
			m_tcp_retries2 = new PropertyInt(15, (Schema)sl["tcp_retries2"], this);
			m_tcp_rfc1337 = new PropertyBool(false, (Schema)sl["tcp_rfc1337"], this);
			m_tcp_rmem_min = new PropertyInt(4096, (Schema)sl["tcp_rmem_min"], this);
			m_tcp_rmem_default = new PropertyInt(32768, (Schema)sl["tcp_rmem_default"], this);
			m_tcp_rmem_max = new PropertyInt(174760, (Schema)sl["tcp_rmem_max"], this);
			m_tcp_sack = new PropertyBool(true, (Schema)sl["tcp_sack"], this);
			m_tcp_stdurg = new PropertyBool(false, (Schema)sl["tcp_stdurg"], this);
			m_tcp_synack_retries = new PropertyInt(5, (Schema)sl["tcp_synack_retries"], this);
			m_tcp_syn_retries = new PropertyInt(5, (Schema)sl["tcp_syn_retries"], this);
			m_tcp_timestamps = new PropertyBool(true, (Schema)sl["tcp_timestamps"], this);
			m_tcp_tw_recycle = new PropertyBool(false, (Schema)sl["tcp_tw_recycle"], this);
			m_tcp_tw_reuse = new PropertyBool(false, (Schema)sl["tcp_tw_reuse"], this);
			m_tcp_vegas_alpha = new PropertyInt(2, (Schema)sl["tcp_vegas_alpha"], this);
			m_tcp_vegas_beta = new PropertyInt(6, (Schema)sl["tcp_vegas_beta"], this);
			m_tcp_vegas_cong_avoid = new PropertyInt(0, (Schema)sl["tcp_vegas_cong_avoid"], this);
			m_tcp_vegas_gamma = new PropertyInt(2, (Schema)sl["tcp_vegas_gamma"], this);
			m_tcp_westwood = new PropertyInt(0, (Schema)sl["tcp_westwood"], this);
			m_tcp_window_scaling = new PropertyBool(true, (Schema)sl["tcp_window_scaling"], this);
			m_tcp_wmem_min = new PropertyInt(4096, (Schema)sl["tcp_wmem_min"], this);
			m_tcp_wmem_default = new PropertyInt(16384, (Schema)sl["tcp_wmem_default"], this);
			m_tcp_wmem_max = new PropertyInt(131072, (Schema)sl["tcp_wmem_max"], this);
			m_tcp_ipfrag_time = new PropertyInt(30, (Schema)sl["tcp_ipfrag_time"], this);
			m_tcp_port_min = new PropertyInt(32770, (Schema)sl["tcp_port_min"], this);
			m_tcp_port_max = new PropertyInt(61000, (Schema)sl["tcp_port_max"], this);
			// The last two wrappers come at the end, matching their position in the schema. Their
			// defaults, 2621440 and 112640, lie inside the schema range of 4096 to 16777216.
			m_rmem_max = new PropertyInt(2621440, (Schema)sl["rmem_max"], this);
			m_wmem_max = new PropertyInt(112640, (Schema)sl["wmem_max"], this);
		}

		/// <summary>
		/// Releases every setting wrapper. When the inherited m_disposed flag is already set, the
		/// method returns without touching anything; this method itself never sets the flag.
		/// </summary>
		public override void Dispose()
		{
			if (m_disposed)
				return;
			// Base disposal runs before any wrapper is released, so base teardown still sees live
			// settings.
			base.Dispose();

			// Wrappers are disposed in schema order. If one Dispose call throws, the wrappers
			// after it in this list are not disposed.
			m_tcp_abort_on_overflow.Dispose();
			m_tcp_adv_win_scale.Dispose();
			m_tcp_app_win.Dispose();
			m_tcp_bic.Dispose();
			m_tcp_bic_fast_convergence.Dispose();
			m_tcp_bic_low_window.Dispose();
			m_tcp_dsack.Dispose();
			m_tcp_ecn.Dispose();
			m_tcp_fack.Dispose();
			m_tcp_fin_timeout.Dispose();
			m_tcp_frto.Dispose();
			m_tcp_keepalive_intvl.Dispose();
			m_tcp_keepalive_probes.Dispose();
			m_tcp_keepalive_time.Dispose();
			m_tcp_low_latency.Dispose();
			m_tcp_max_orphans.Dispose();
			m_tcp_max_syn_backlog.Dispose();
			m_tcp_max_tw_buckets.Dispose();
			m_tcp_mem_low.Dispose();
			m_tcp_mem_pressure.Dispose();
			m_tcp_mem_high.Dispose();
			m_tcp_moderate_rcvbuf.Dispose();
			m_tcp_no_metrics_save.Dispose();
			m_tcp_orphan_retries.Dispose();
			m_tcp_reordering.Dispose();
			m_tcp_retrans_collapse.Dispose();
			m_tcp_retries1.Dispose();
			m_tcp_retries2.Dispose();
			m_tcp_rfc1337.Dispose();
			m_tcp_rmem_min.Dispose();
			m_tcp_rmem_default.Dispose();
			m_tcp_rmem_max.Dispose();
			m_tcp_sack.Dispose();
			m_tcp_stdurg.Dispose();
			m_tcp_synack_retries.Dispose();
			m_tcp_syn_retries.Dispose();
			m_tcp_timestamps.Dispose();
			m_tcp_tw_recycle.Dispose();
			m_tcp_tw_reuse.Dispose();
			m_tcp_vegas_alpha.Dispose();
			m_tcp_vegas_beta.Dispose();
			m_tcp_vegas_cong_avoid.Dispose();
			m_tcp_vegas_gamma.Dispose();
			m_tcp_westwood.Dispose();
			m_tcp_window_scaling.Dispose();
			m_tcp_wmem_min.Dispose();
			m_tcp_wmem_default.Dispose();
			m_tcp_wmem_max.Dispose();
			m_tcp_ipfrag_time.Dispose();
			m_tcp_port_min.Dispose();
			m_tcp_port_max.Dispose();
			m_rmem_max.Dispose();
			m_wmem_max.Dispose();
		}

		/// <summary>
		/// Returns the static schema shared by every instance. Callers asking an instance for its
		/// schema therefore get the TCP entries chained onto the base schema, not the base schema
		/// alone.
		/// </summary>
		public override SchemaNode schema
		{
			get { return ms_metaSchema; }
		}


		/// <summary>
		/// Boolean setting, default false. Every property after this one repeats the same setter
		/// sequence with its own wrapper and events.
		/// </summary>
		[SerializableProperty] public bool tcp_abort_on_overflow
		{
			get { return m_tcp_abort_on_overflow.v; }
			set
			{	object oldValue = m_tcp_abort_on_overflow.v;
				// The old value is boxed and compared with the boxed new value by Object.Equals.
				// Writing false while the setting already holds false returns here, with no store
				// and no events.
				if (Object.Equals(oldValue, value))
					return;

				// Changing handlers run only when there is a subscriber and the current context
				// has not disabled events. They run before the store, so a handler reading
				// tcp_abort_on_overflow still sees the old value. An exception from a handler
				// propagates out of the setter and leaves the old value in place.
				if (EventTcp_abort_on_overflowChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_abort_on_overflowChanging(this, new ValueChangeEvent(m_tcp_abort_on_overflow.Name, oldValue, value));

				// The store happens whether or not the Changing event ran. DisableEvents
				// suppresses that notification, not the change itself.
				m_tcp_abort_on_overflow.v = value;
				// This check does not consult DisableEvents. A fresh ValueChangeEvent goes to
				// ProcessEvent, which decides how the Changed event is delivered. Trace: changing
				// false to true sends an event carrying the setting's name, false and true.
				if (EventTcp_abort_on_overflowChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_abort_on_overflowChanged, this, new ValueChangeEvent(m_tcp_abort_on_overflow.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Integer setting exposed as long, default 2, with no min or max in the schema. The setter
		/// applies no range of its own: writing -1 goes straight to the wrapper, with
		/// EventTcp_adv_win_scaleChanging raised first if events are enabled.
		/// </summary>
		[SerializableProperty] public long tcp_adv_win_scale
		{
			get { return m_tcp_adv_win_scale.v; }
			set
			{	object oldValue = m_tcp_adv_win_scale.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_adv_win_scaleChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_adv_win_scaleChanging(this, new ValueChangeEvent(m_tcp_adv_win_scale.Name, oldValue, value));

				m_tcp_adv_win_scale.v = value;
				if (EventTcp_adv_win_scaleChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_adv_win_scaleChanged, this, new ValueChangeEvent(m_tcp_adv_win_scale.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 31; the schema gives a minimum of 0 and no maximum. The setter makes no bounds
		/// check, so -5 reaches m_tcp_app_win.v unchanged from here, and Changing handlers see old
		/// 31 and new -5. Whether the wrapper accepts that value is up to PropertyInt.
		/// </summary>
		[SerializableProperty] public long tcp_app_win
		{
			get { return m_tcp_app_win.v; }
			set
			{	object oldValue = m_tcp_app_win.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_app_winChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_app_winChanging(this, new ValueChangeEvent(m_tcp_app_win.Name, oldValue, value));

				m_tcp_app_win.v = value;
				if (EventTcp_app_winChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_app_winChanged, this, new ValueChangeEvent(m_tcp_app_win.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Stored as an integer, with default 0 and no schema bounds. Changing 0 to 1 raises
		/// EventTcp_bicChanging with old 0 and new 1, stores 1, then passes EventTcp_bicChanged to
		/// ProcessEvent.
		/// </summary>
		[SerializableProperty] public long tcp_bic
		{
			get { return m_tcp_bic.v; }
			set
			{	object oldValue = m_tcp_bic.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_bicChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_bicChanging(this, new ValueChangeEvent(m_tcp_bic.Name, oldValue, value));

				m_tcp_bic.v = value;
				if (EventTcp_bicChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_bicChanged, this, new ValueChangeEvent(m_tcp_bic.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 1, no schema bounds. As with every integer setting here, the getter returns the
		/// wrapper's value as long, and the setter boxes the incoming long for the comparison and
		/// for both event payloads.
		/// </summary>
		[SerializableProperty] public long tcp_bic_fast_convergence
		{
			get { return m_tcp_bic_fast_convergence.v; }
			set
			{	object oldValue = m_tcp_bic_fast_convergence.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_bic_fast_convergenceChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_bic_fast_convergenceChanging(this, new ValueChangeEvent(m_tcp_bic_fast_convergence.Name, oldValue, value));

				m_tcp_bic_fast_convergence.v = value;
				if (EventTcp_bic_fast_convergenceChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_bic_fast_convergenceChanged, this, new ValueChangeEvent(m_tcp_bic_fast_convergence.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 14, no schema bounds. This setter does not read tcp_bic, so the threshold can be
		/// changed while that setting is 0; the two values are stored and notified independently.
		/// </summary>
		[SerializableProperty] public long tcp_bic_low_window
		{
			get { return m_tcp_bic_low_window.v; }
			set
			{	object oldValue = m_tcp_bic_low_window.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_bic_low_windowChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_bic_low_windowChanging(this, new ValueChangeEvent(m_tcp_bic_low_window.Name, oldValue, value));

				m_tcp_bic_low_window.v = value;
				if (EventTcp_bic_low_windowChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_bic_low_windowChanged, this, new ValueChangeEvent(m_tcp_bic_low_window.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default true. Clearing it raises EventTcp_dsackChanging with old true and new
		/// false while the getter still returns true. Writing true to a fresh instance stops at the
		/// equality check, and no event fires.
		/// </summary>
		[SerializableProperty] public bool tcp_dsack
		{
			get { return m_tcp_dsack.v; }
			set
			{	object oldValue = m_tcp_dsack.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_dsackChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_dsackChanging(this, new ValueChangeEvent(m_tcp_dsack.Name, oldValue, value));

				m_tcp_dsack.v = value;
				if (EventTcp_dsackChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_dsackChanged, this, new ValueChangeEvent(m_tcp_dsack.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default false. Enabling it touches no other wrapper and raises no other
		/// setting's events, so tcp_dsack, tcp_sack and tcp_fack keep their values.
		/// </summary>
		[SerializableProperty] public bool tcp_ecn
		{
			get { return m_tcp_ecn.v; }
			set
			{	object oldValue = m_tcp_ecn.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_ecnChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_ecnChanging(this, new ValueChangeEvent(m_tcp_ecn.Name, oldValue, value));

				m_tcp_ecn.v = value;
				if (EventTcp_ecnChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_ecnChanged, this, new ValueChangeEvent(m_tcp_ecn.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default true. Subscribers to EventTcp_fackChanged are reached only through
		/// ProcessEvent, which controls their timing. EventTcp_fackChanging subscribers run inside
		/// this setter call.
		/// </summary>
		[SerializableProperty] public bool tcp_fack
		{
			get { return m_tcp_fack.v; }
			set
			{	object oldValue = m_tcp_fack.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_fackChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_fackChanging(this, new ValueChangeEvent(m_tcp_fack.Name, oldValue, value));

				m_tcp_fack.v = value;
				if (EventTcp_fackChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_fackChanged, this, new ValueChangeEvent(m_tcp_fack.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Seconds, default 60; the schema bounds it to 1 through 86400, and this setter does not
		/// check those bounds. Trace 60 to 120: oldValue holds 60, the Changing event carries 60
		/// and 120, m_tcp_fin_timeout.v becomes 120, and the Changed event carries the same pair.
		/// </summary>
		[SerializableProperty] public long tcp_fin_timeout
		{
			get { return m_tcp_fin_timeout.v; }
			set
			{	object oldValue = m_tcp_fin_timeout.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_fin_timeoutChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_fin_timeoutChanging(this, new ValueChangeEvent(m_tcp_fin_timeout.Name, oldValue, value));

				m_tcp_fin_timeout.v = value;
				if (EventTcp_fin_timeoutChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_fin_timeoutChanged, this, new ValueChangeEvent(m_tcp_fin_timeout.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 0, no schema bounds. Values are passed to the wrapper exactly as given.
		/// </summary>
		[SerializableProperty] public long tcp_frto
		{
			get { return m_tcp_frto.v; }
			set
			{	object oldValue = m_tcp_frto.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_frtoChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_frtoChanging(this, new ValueChangeEvent(m_tcp_frto.Name, oldValue, value));

				m_tcp_frto.v = value;
				if (EventTcp_frtoChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_frtoChanged, this, new ValueChangeEvent(m_tcp_frto.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Seconds between probes, default 75, schema range 1 to 86400. It works with
		/// tcp_keepalive_probes: with both defaults, 9 probes at 75 seconds add 675 seconds. This
		/// class never computes that figure or cross-checks the two settings.
		/// </summary>
		[SerializableProperty] public long tcp_keepalive_intvl
		{
			get { return m_tcp_keepalive_intvl.v; }
			set
			{	object oldValue = m_tcp_keepalive_intvl.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_keepalive_intvlChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_keepalive_intvlChanging(this, new ValueChangeEvent(m_tcp_keepalive_intvl.Name, oldValue, value));

				m_tcp_keepalive_intvl.v = value;
				if (EventTcp_keepalive_intvlChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_keepalive_intvlChanged, this, new ValueChangeEvent(m_tcp_keepalive_intvl.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 9, schema range 1 to 255. Raising it to 12 with the default 75-second interval
		/// stretches the probe phase from 675 to 900 seconds. Only this wrapper changes, and only
		/// this setting's two events fire.
		/// </summary>
		[SerializableProperty] public long tcp_keepalive_probes
		{
			get { return m_tcp_keepalive_probes.v; }
			set
			{	object oldValue = m_tcp_keepalive_probes.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_keepalive_probesChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_keepalive_probesChanging(this, new ValueChangeEvent(m_tcp_keepalive_probes.Name, oldValue, value));

				m_tcp_keepalive_probes.v = value;
				if (EventTcp_keepalive_probesChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_keepalive_probesChanged, this, new ValueChangeEvent(m_tcp_keepalive_probes.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Idle seconds before probing, default 7200, schema range 1 to 86400. By the schema help's
		/// account, with the other two keepalive defaults an idle connection ends about 7200 + 675
		/// = 7875 seconds after going idle. Here the value is only stored and notified.
		/// </summary>
		[SerializableProperty] public long tcp_keepalive_time
		{
			get { return m_tcp_keepalive_time.v; }
			set
			{	object oldValue = m_tcp_keepalive_time.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_keepalive_timeChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_keepalive_timeChanging(this, new ValueChangeEvent(m_tcp_keepalive_time.Name, oldValue, value));

				m_tcp_keepalive_time.v = value;
				if (EventTcp_keepalive_timeChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_keepalive_timeChanged, this, new ValueChangeEvent(m_tcp_keepalive_time.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Integer flag, default 0, no schema bounds. This setter stores whatever long it is given,
		/// not just 0 or 1.
		/// </summary>
		[SerializableProperty] public long tcp_low_latency
		{
			get { return m_tcp_low_latency.v; }
			set
			{	object oldValue = m_tcp_low_latency.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_low_latencyChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_low_latencyChanging(this, new ValueChangeEvent(m_tcp_low_latency.Name, oldValue, value));

				m_tcp_low_latency.v = value;
				if (EventTcp_low_latencyChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_low_latencyChanged, this, new ValueChangeEvent(m_tcp_low_latency.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Count, default 8192, schema minimum 0 and no maximum. The property is long, so the
		/// setter signature accepts any long value; any limit beyond that is left to PropertyInt.
		/// </summary>
		[SerializableProperty] public long tcp_max_orphans
		{
			get { return m_tcp_max_orphans.v; }
			set
			{	object oldValue = m_tcp_max_orphans.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_max_orphansChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_max_orphansChanging(this, new ValueChangeEvent(m_tcp_max_orphans.Name, oldValue, value));

				m_tcp_max_orphans.v = value;
				if (EventTcp_max_orphansChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_max_orphansChanged, this, new ValueChangeEvent(m_tcp_max_orphans.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Queue length, default 256, schema minimum 0. A value of 0 is inside the schema range and
		/// goes through the usual sequence of Changing, store and Changed.
		/// </summary>
		[SerializableProperty] public long tcp_max_syn_backlog
		{
			get { return m_tcp_max_syn_backlog.v; }
			set
			{	object oldValue = m_tcp_max_syn_backlog.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_max_syn_backlogChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_max_syn_backlogChanging(this, new ValueChangeEvent(m_tcp_max_syn_backlog.Name, oldValue, value));

				m_tcp_max_syn_backlog.v = value;
				if (EventTcp_max_syn_backlogChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_max_syn_backlogChanged, this, new ValueChangeEvent(m_tcp_max_syn_backlog.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 16384, schema minimum 0, no maximum. As with tcp_max_orphans, the setter neither
		/// scales nor validates the count.
		/// </summary>
		[SerializableProperty] public long tcp_max_tw_buckets
		{
			get { return m_tcp_max_tw_buckets.v; }
			set
			{	object oldValue = m_tcp_max_tw_buckets.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_max_tw_bucketsChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_max_tw_bucketsChanging(this, new ValueChangeEvent(m_tcp_max_tw_buckets.Name, oldValue, value));

				m_tcp_max_tw_buckets.v = value;
				if (EventTcp_max_tw_bucketsChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_max_tw_bucketsChanged, this, new ValueChangeEvent(m_tcp_max_tw_buckets.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Page count, default 6144, schema minimum 0. It forms a trio with tcp_mem_pressure (8192)
		/// and tcp_mem_high (12288), whose defaults rise in that order. This setter does not
		/// compare against the other two, so writing 9000 here is stored even though it exceeds the
		/// pressure value.
		/// </summary>
		[SerializableProperty] public long tcp_mem_low
		{
			get { return m_tcp_mem_low.v; }
			set
			{	object oldValue = m_tcp_mem_low.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_mem_lowChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_mem_lowChanging(this, new ValueChangeEvent(m_tcp_mem_low.Name, oldValue, value));

				m_tcp_mem_low.v = value;
				if (EventTcp_mem_lowChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_mem_lowChanged, this, new ValueChangeEvent(m_tcp_mem_low.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 8192, between the low and high defaults. Each of the three memory setters raises
		/// only its own events, so a subscriber that needs all three values must listen to all
		/// three Changed events.
		/// </summary>
		[SerializableProperty] public long tcp_mem_pressure
		{
			get { return m_tcp_mem_pressure.v; }
			set
			{	object oldValue = m_tcp_mem_pressure.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_mem_pressureChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_mem_pressureChanging(this, new ValueChangeEvent(m_tcp_mem_pressure.Name, oldValue, value));

				m_tcp_mem_pressure.v = value;
				if (EventTcp_mem_pressureChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_mem_pressureChanged, this, new ValueChangeEvent(m_tcp_mem_pressure.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 12288, schema minimum 0 and no maximum. Lowering it to 4096 is stored without
		/// touching tcp_mem_low or tcp_mem_pressure.
		/// </summary>
		[SerializableProperty] public long tcp_mem_high
		{
			get { return m_tcp_mem_high.v; }
			set
			{	object oldValue = m_tcp_mem_high.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_mem_highChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_mem_highChanging(this, new ValueChangeEvent(m_tcp_mem_high.Name, oldValue, value));

				m_tcp_mem_high.v = value;
				if (EventTcp_mem_highChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_mem_highChanged, this, new ValueChangeEvent(m_tcp_mem_high.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Integer on/off value, default 0, schema minimum 0. Any non-negative long falls inside
		/// the schema range, not only 0 and 1.
		/// </summary>
		[SerializableProperty] public long tcp_moderate_rcvbuf
		{
			get { return m_tcp_moderate_rcvbuf.v; }
			set
			{	object oldValue = m_tcp_moderate_rcvbuf.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_moderate_rcvbufChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_moderate_rcvbufChanging(this, new ValueChangeEvent(m_tcp_moderate_rcvbuf.Name, oldValue, value));

				m_tcp_moderate_rcvbuf.v = value;
				if (EventTcp_moderate_rcvbufChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_moderate_rcvbufChanged, this, new ValueChangeEvent(m_tcp_moderate_rcvbuf.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default false. Its schema entry has an empty description, and its help text is
		/// just the name.
		/// </summary>
		[SerializableProperty] public bool tcp_no_metrics_save
		{
			get { return m_tcp_no_metrics_save.v; }
			set
			{	object oldValue = m_tcp_no_metrics_save.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_no_metrics_saveChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_no_metrics_saveChanging(this, new ValueChangeEvent(m_tcp_no_metrics_save.Name, oldValue, value));

				m_tcp_no_metrics_save.v = value;
				if (EventTcp_no_metrics_saveChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_no_metrics_saveChanged, this, new ValueChangeEvent(m_tcp_no_metrics_save.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 0 both here and in the constructor, schema minimum 0. Writing 4 raises
		/// EventTcp_orphan_retriesChanging with 0 and 4 before the store.
		/// </summary>
		[SerializableProperty] public long tcp_orphan_retries
		{
			get { return m_tcp_orphan_retries.v; }
			set
			{	object oldValue = m_tcp_orphan_retries.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_orphan_retriesChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_orphan_retriesChanging(this, new ValueChangeEvent(m_tcp_orphan_retries.Name, oldValue, value));

				m_tcp_orphan_retries.v = value;
				if (EventTcp_orphan_retriesChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_orphan_retriesChanged, this, new ValueChangeEvent(m_tcp_orphan_retries.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 3, schema range 0 to 255. A write of 256 lies outside that range; this setter
		/// does not check it and forwards it to m_tcp_reordering.v.
		/// </summary>
		[SerializableProperty] public long tcp_reordering
		{
			get { return m_tcp_reordering.v; }
			set
			{	object oldValue = m_tcp_reordering.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_reorderingChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_reorderingChanging(this, new ValueChangeEvent(m_tcp_reordering.Name, oldValue, value));

				m_tcp_reordering.v = value;
				if (EventTcp_reorderingChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_reorderingChanged, this, new ValueChangeEvent(m_tcp_reordering.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default true. Turning it off raises EventTcp_retrans_collapseChanging with true
		/// and false, then stores false.
		/// </summary>
		[SerializableProperty] public bool tcp_retrans_collapse
		{
			get { return m_tcp_retrans_collapse.v; }
			set
			{	object oldValue = m_tcp_retrans_collapse.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_retrans_collapseChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_retrans_collapseChanging(this, new ValueChangeEvent(m_tcp_retrans_collapse.Name, oldValue, value));

				m_tcp_retrans_collapse.v = value;
				if (EventTcp_retrans_collapseChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_retrans_collapseChanged, this, new ValueChangeEvent(m_tcp_retrans_collapse.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 3, schema range 1 to 255. It is independent of tcp_retries2 (default 15), and
		/// this setter does not require it to stay at or below that value.
		/// </summary>
		[SerializableProperty] public long tcp_retries1
		{
			get { return m_tcp_retries1.v; }
			set
			{	object oldValue = m_tcp_retries1.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_retries1Changing != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_retries1Changing(this, new ValueChangeEvent(m_tcp_retries1.Name, oldValue, value));

				m_tcp_retries1.v = value;
				if (EventTcp_retries1Changed != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_retries1Changed, this, new ValueChangeEvent(m_tcp_retries1.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 15, schema range 1 to 1048576, much wider than tcp_retries1's range of 1 to 255.
		/// Changing 15 to 8 raises the Changing event with 15 and 8, then stores 8.
		/// </summary>
		[SerializableProperty] public long tcp_retries2
		{
			get { return m_tcp_retries2.v; }
			set
			{	object oldValue = m_tcp_retries2.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_retries2Changing != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_retries2Changing(this, new ValueChangeEvent(m_tcp_retries2.Name, oldValue, value));

				m_tcp_retries2.v = value;
				if (EventTcp_retries2Changed != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_retries2Changed, this, new ValueChangeEvent(m_tcp_retries2.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default false. Setting true stores it after the Changing event and reports the
		/// change through ProcessEvent.
		/// </summary>
		[SerializableProperty] public bool tcp_rfc1337
		{
			get { return m_tcp_rfc1337.v; }
			set
			{	object oldValue = m_tcp_rfc1337.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_rfc1337Changing != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_rfc1337Changing(this, new ValueChangeEvent(m_tcp_rfc1337.Name, oldValue, value));

				m_tcp_rfc1337.v = value;
				if (EventTcp_rfc1337Changed != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_rfc1337Changed, this, new ValueChangeEvent(m_tcp_rfc1337.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Bytes, default 4096, schema range 1 to 1048576. It is the first of three receive-buffer
		/// values with defaults 4096, 32768 and 174760; none of their setters checks the order
		/// among them.
		/// </summary>
		[SerializableProperty] public long tcp_rmem_min
		{
			get { return m_tcp_rmem_min.v; }
			set
			{	object oldValue = m_tcp_rmem_min.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_rmem_minChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_rmem_minChanging(this, new ValueChangeEvent(m_tcp_rmem_min.Name, oldValue, value));

				m_tcp_rmem_min.v = value;
				if (EventTcp_rmem_minChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_rmem_minChanged, this, new ValueChangeEvent(m_tcp_rmem_min.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 32768, with the same 1 to 1048576 range as its two neighbours. Writing 65536
		/// raises EventTcp_rmem_defaultChanging with 32768 and 65536.
		/// </summary>
		[SerializableProperty] public long tcp_rmem_default
		{
			get { return m_tcp_rmem_default.v; }
			set
			{	object oldValue = m_tcp_rmem_default.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_rmem_defaultChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_rmem_defaultChanging(this, new ValueChangeEvent(m_tcp_rmem_default.Name, oldValue, value));

				m_tcp_rmem_default.v = value;
				if (EventTcp_rmem_defaultChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_rmem_defaultChanged, this, new ValueChangeEvent(m_tcp_rmem_default.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 174760 bytes, which the schema help gives as 87380 times 2; range 1 to 1048576.
		/// This is a different setting from rmem_max, with its own wrapper, events and narrower
		/// range.
		/// </summary>
		[SerializableProperty] public long tcp_rmem_max
		{
			get { return m_tcp_rmem_max.v; }
			set
			{	object oldValue = m_tcp_rmem_max.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_rmem_maxChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_rmem_maxChanging(this, new ValueChangeEvent(m_tcp_rmem_max.Name, oldValue, value));

				m_tcp_rmem_max.v = value;
				if (EventTcp_rmem_maxChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_rmem_maxChanged, this, new ValueChangeEvent(m_tcp_rmem_max.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default true. It is changed and notified on its own, with no link in this class
		/// to tcp_dsack or tcp_fack.
		/// </summary>
		[SerializableProperty] public bool tcp_sack
		{
			get { return m_tcp_sack.v; }
			set
			{	object oldValue = m_tcp_sack.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_sackChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_sackChanging(this, new ValueChangeEvent(m_tcp_sack.Name, oldValue, value));

				m_tcp_sack.v = value;
				if (EventTcp_sackChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_sackChanged, this, new ValueChangeEvent(m_tcp_sack.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default false. The store and both events follow only when the new value differs
		/// from the one held.
		/// </summary>
		[SerializableProperty] public bool tcp_stdurg
		{
			get { return m_tcp_stdurg.v; }
			set
			{	object oldValue = m_tcp_stdurg.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_stdurgChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_stdurgChanging(this, new ValueChangeEvent(m_tcp_stdurg.Name, oldValue, value));

				m_tcp_stdurg.v = value;
				if (EventTcp_stdurgChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_stdurgChanged, this, new ValueChangeEvent(m_tcp_stdurg.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 5, schema range 1 to 255, the same as tcp_syn_retries. The two are separate
		/// wrappers with separate events.
		/// </summary>
		[SerializableProperty] public long tcp_synack_retries
		{
			get { return m_tcp_synack_retries.v; }
			set
			{	object oldValue = m_tcp_synack_retries.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_synack_retriesChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_synack_retriesChanging(this, new ValueChangeEvent(m_tcp_synack_retries.Name, oldValue, value));

				m_tcp_synack_retries.v = value;
				if (EventTcp_synack_retriesChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_synack_retriesChanged, this, new ValueChangeEvent(m_tcp_synack_retries.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 5, which the schema help relates to roughly 180 seconds of retrying. Writing 3
		/// fires EventTcp_syn_retriesChanging with 5 and 3, then stores 3.
		/// </summary>
		[SerializableProperty] public long tcp_syn_retries
		{
			get { return m_tcp_syn_retries.v; }
			set
			{	object oldValue = m_tcp_syn_retries.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_syn_retriesChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_syn_retriesChanging(this, new ValueChangeEvent(m_tcp_syn_retries.Name, oldValue, value));

				m_tcp_syn_retries.v = value;
				if (EventTcp_syn_retriesChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_syn_retriesChanged, this, new ValueChangeEvent(m_tcp_syn_retries.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default true. Clearing it leaves every other setting, tcp_tw_recycle included,
		/// as it was.
		/// </summary>
		[SerializableProperty] public bool tcp_timestamps
		{
			get { return m_tcp_timestamps.v; }
			set
			{	object oldValue = m_tcp_timestamps.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_timestampsChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_timestampsChanging(this, new ValueChangeEvent(m_tcp_timestamps.Name, oldValue, value));

				m_tcp_timestamps.v = value;
				if (EventTcp_timestampsChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_timestampsChanged, this, new ValueChangeEvent(m_tcp_timestamps.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default false. Nothing in this setter reads or changes tcp_tw_reuse.
		/// </summary>
		[SerializableProperty] public bool tcp_tw_recycle
		{
			get { return m_tcp_tw_recycle.v; }
			set
			{	object oldValue = m_tcp_tw_recycle.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_tw_recycleChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_tw_recycleChanging(this, new ValueChangeEvent(m_tcp_tw_recycle.Name, oldValue, value));

				m_tcp_tw_recycle.v = value;
				if (EventTcp_tw_recycleChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_tw_recycleChanged, this, new ValueChangeEvent(m_tcp_tw_recycle.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default false. Enabling it fires EventTcp_tw_reuseChanging with false and true
		/// before the store.
		/// </summary>
		[SerializableProperty] public bool tcp_tw_reuse
		{
			get { return m_tcp_tw_reuse.v; }
			set
			{	object oldValue = m_tcp_tw_reuse.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_tw_reuseChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_tw_reuseChanging(this, new ValueChangeEvent(m_tcp_tw_reuse.Name, oldValue, value));

				m_tcp_tw_reuse.v = value;
				if (EventTcp_tw_reuseChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_tw_reuseChanged, this, new ValueChangeEvent(m_tcp_tw_reuse.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 2, schema minimum 0, no maximum. Each of the four vegas settings (alpha 2, beta
		/// 6, gamma 2, cong_avoid 0) is stored and notified on its own.
		/// </summary>
		[SerializableProperty] public long tcp_vegas_alpha
		{
			get { return m_tcp_vegas_alpha.v; }
			set
			{	object oldValue = m_tcp_vegas_alpha.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_vegas_alphaChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_vegas_alphaChanging(this, new ValueChangeEvent(m_tcp_vegas_alpha.Name, oldValue, value));

				m_tcp_vegas_alpha.v = value;
				if (EventTcp_vegas_alphaChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_vegas_alphaChanged, this, new ValueChangeEvent(m_tcp_vegas_alpha.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 6, above alpha's default of 2. This setter does not compare the two, so a beta
		/// below alpha is accepted.
		/// </summary>
		[SerializableProperty] public long tcp_vegas_beta
		{
			get { return m_tcp_vegas_beta.v; }
			set
			{	object oldValue = m_tcp_vegas_beta.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_vegas_betaChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_vegas_betaChanging(this, new ValueChangeEvent(m_tcp_vegas_beta.Name, oldValue, value));

				m_tcp_vegas_beta.v = value;
				if (EventTcp_vegas_betaChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_vegas_betaChanged, this, new ValueChangeEvent(m_tcp_vegas_beta.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Integer flag, default 0, schema minimum 0. Turning it on by writing 1 leaves alpha, beta
		/// and gamma unchanged.
		/// </summary>
		[SerializableProperty] public long tcp_vegas_cong_avoid
		{
			get { return m_tcp_vegas_cong_avoid.v; }
			set
			{	object oldValue = m_tcp_vegas_cong_avoid.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_vegas_cong_avoidChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_vegas_cong_avoidChanging(this, new ValueChangeEvent(m_tcp_vegas_cong_avoid.Name, oldValue, value));

				m_tcp_vegas_cong_avoid.v = value;
				if (EventTcp_vegas_cong_avoidChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_vegas_cong_avoidChanged, this, new ValueChangeEvent(m_tcp_vegas_cong_avoid.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 2, schema minimum 0, no maximum. The new value reaches both events as a boxed
		/// long.
		/// </summary>
		[SerializableProperty] public long tcp_vegas_gamma
		{
			get { return m_tcp_vegas_gamma.v; }
			set
			{	object oldValue = m_tcp_vegas_gamma.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_vegas_gammaChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_vegas_gammaChanging(this, new ValueChangeEvent(m_tcp_vegas_gamma.Name, oldValue, value));

				m_tcp_vegas_gamma.v = value;
				if (EventTcp_vegas_gammaChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_vegas_gammaChanged, this, new ValueChangeEvent(m_tcp_vegas_gamma.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Integer flag, default 0, schema minimum 0. The setters for tcp_bic, tcp_vegas_cong_avoid
		/// and tcp_westwood do not exclude one another, so all three can be non-zero at once.
		/// </summary>
		[SerializableProperty] public long tcp_westwood
		{
			get { return m_tcp_westwood.v; }
			set
			{	object oldValue = m_tcp_westwood.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_westwoodChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_westwoodChanging(this, new ValueChangeEvent(m_tcp_westwood.Name, oldValue, value));

				m_tcp_westwood.v = value;
				if (EventTcp_westwoodChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_westwoodChanged, this, new ValueChangeEvent(m_tcp_westwood.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Boolean, default true. Clearing it leaves the buffer-size settings holding their values.
		/// </summary>
		[SerializableProperty] public bool tcp_window_scaling
		{
			get { return m_tcp_window_scaling.v; }
			set
			{	object oldValue = m_tcp_window_scaling.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_window_scalingChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_window_scalingChanging(this, new ValueChangeEvent(m_tcp_window_scaling.Name, oldValue, value));

				m_tcp_window_scaling.v = value;
				if (EventTcp_window_scalingChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_window_scalingChanged, this, new ValueChangeEvent(m_tcp_window_scaling.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Send-buffer minimum in bytes, default 4096, range 1 to 1048576. It mirrors tcp_rmem_min
		/// by name but is stored and notified separately.
		/// </summary>
		[SerializableProperty] public long tcp_wmem_min
		{
			get { return m_tcp_wmem_min.v; }
			set
			{	object oldValue = m_tcp_wmem_min.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_wmem_minChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_wmem_minChanging(this, new ValueChangeEvent(m_tcp_wmem_min.Name, oldValue, value));

				m_tcp_wmem_min.v = value;
				if (EventTcp_wmem_minChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_wmem_minChanged, this, new ValueChangeEvent(m_tcp_wmem_min.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 16384, half of tcp_rmem_default's 32768. Writing 32768 raises the Changing event
		/// with 16384 and 32768.
		/// </summary>
		[SerializableProperty] public long tcp_wmem_default
		{
			get { return m_tcp_wmem_default.v; }
			set
			{	object oldValue = m_tcp_wmem_default.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_wmem_defaultChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_wmem_defaultChanging(this, new ValueChangeEvent(m_tcp_wmem_default.Name, oldValue, value));

				m_tcp_wmem_default.v = value;
				if (EventTcp_wmem_defaultChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_wmem_defaultChanged, this, new ValueChangeEvent(m_tcp_wmem_default.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 131072 bytes, which is 128 times 1024; range 1 to 1048576. This is a different
		/// setting from wmem_max further down.
		/// </summary>
		[SerializableProperty] public long tcp_wmem_max
		{
			get { return m_tcp_wmem_max.v; }
			set
			{	object oldValue = m_tcp_wmem_max.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_wmem_maxChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_wmem_maxChanging(this, new ValueChangeEvent(m_tcp_wmem_max.Name, oldValue, value));

				m_tcp_wmem_max.v = value;
				if (EventTcp_wmem_maxChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_wmem_maxChanged, this, new ValueChangeEvent(m_tcp_wmem_max.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Seconds, default 30, schema range 1 to 255. A write of 0 falls below the schema minimum
		/// and is not rejected by this setter.
		/// </summary>
		[SerializableProperty] public long tcp_ipfrag_time
		{
			get { return m_tcp_ipfrag_time.v; }
			set
			{	object oldValue = m_tcp_ipfrag_time.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_ipfrag_timeChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_ipfrag_timeChanging(this, new ValueChangeEvent(m_tcp_ipfrag_time.Name, oldValue, value));

				m_tcp_ipfrag_time.v = value;
				if (EventTcp_ipfrag_timeChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_ipfrag_timeChanged, this, new ValueChangeEvent(m_tcp_ipfrag_time.Name, oldValue, value));
			}
		}

		/// <summary>
		/// First local port, default 32770, schema range 1024 to 65535. With tcp_port_max at its
		/// default of 61000, the range covers 61000 - 32770 + 1 = 28231 ports. This setter does not
		/// check that the minimum stays at or below the maximum.
		/// </summary>
		[SerializableProperty] public long tcp_port_min
		{
			get { return m_tcp_port_min.v; }
			set
			{	object oldValue = m_tcp_port_min.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_port_minChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_port_minChanging(this, new ValueChangeEvent(m_tcp_port_min.Name, oldValue, value));

				m_tcp_port_min.v = value;
				if (EventTcp_port_minChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_port_minChanged, this, new ValueChangeEvent(m_tcp_port_min.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 61000, with the same 1024 to 65535 range as tcp_port_min. Writing 30000 while
		/// tcp_port_min holds 32770 is stored as given, leaving the minimum above the maximum.
		/// </summary>
		[SerializableProperty] public long tcp_port_max
		{
			get { return m_tcp_port_max.v; }
			set
			{	object oldValue = m_tcp_port_max.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventTcp_port_maxChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventTcp_port_maxChanging(this, new ValueChangeEvent(m_tcp_port_max.Name, oldValue, value));

				m_tcp_port_max.v = value;
				if (EventTcp_port_maxChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventTcp_port_maxChanged, this, new ValueChangeEvent(m_tcp_port_max.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Bytes, default 2621440, which is 2.5 times 1048576; schema range 4096 to 16777216. Its
		/// events are EventRmem_maxChanging and EventRmem_maxChanged, not the pair for
		/// tcp_rmem_max.
		/// </summary>
		[SerializableProperty] public long rmem_max
		{
			get { return m_rmem_max.v; }
			set
			{	object oldValue = m_rmem_max.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventRmem_maxChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventRmem_maxChanging(this, new ValueChangeEvent(m_rmem_max.Name, oldValue, value));

				m_rmem_max.v = value;
				if (EventRmem_maxChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventRmem_maxChanged, this, new ValueChangeEvent(m_rmem_max.Name, oldValue, value));
			}
		}

		/// <summary>
		/// Default 112640 bytes, which is 110 times 1024; schema range 4096 to 16777216. It is the
		/// last schema entry and the last wrapper released in Dispose.
		/// </summary>
		[SerializableProperty] public long wmem_max
		{
			get { return m_wmem_max.v; }
			set
			{	object oldValue = m_wmem_max.v;
				if (Object.Equals(oldValue, value))
					return;

				if (EventWmem_maxChanging != null && !ExecContext.CurrentContext.DisableEvents)
					EventWmem_maxChanging(this, new ValueChangeEvent(m_wmem_max.Name, oldValue, value));

				m_wmem_max.v = value;
				if (EventWmem_maxChanged != null)
					ExecContext.CurrentContext.ProcessEvent(EventWmem_maxChanged, this, new ValueChangeEvent(m_wmem_max.Name, oldValue, value));
			}
		}


		/// <summary>
		/// Hides the base static of the same name and looks the fingerprint up in this class's
		/// copied table. The non-generic Hashtable indexer returns null for an unknown key, so an
		/// unknown fingerprint yields null. A null fingerprint makes the indexer throw
		/// ArgumentNullException.
		/// </summary>
		public static new XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		/// <summary>
		/// Instance form of the same lookup. Both forms read the one static table, so every
		/// instance resolves a given fingerprint to the same object.
		/// </summary>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		/// <summary>
		/// Adds no matching rule of its own and returns the base result unchanged.
		/// </summary>
		public override bool EventMatcher(XmlRequestContext i_context)
		{
			return base.EventMatcher(i_context);
		}


		/// <summary>
		/// Describes this type for the package manager. It links to the base skeleton's class info,
		/// names the TCPPlugin type, and lists one type version.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				// Each read builds a new list and a new ClassInfo, and reads the base class info
				// again, so two reads never return the same object.
				ArrayList lTypeVersions = new ArrayList();
				// Version 1 here matches the version argument passed to ClassInfo on the return
				// line.
				lTypeVersions.Add(new PackageManager.UserDefinedTypeVersion("TCPPlugin", 1, false));

				return new PackageManager.ClassInfo(GlobalPluginSkeleton._classInfo, typeof(TCPPlugin), "TCPPlugin", 1, false, lTypeVersions, "");
			}
		}
	}
}
