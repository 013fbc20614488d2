
/*
 * Holds a set of TCP tuning values as one persistent object, each value kept in a typed holder
 * bound to a string key and a default. Callers obtain instances through the two static factories,
 * because the constructor is protected. The factories ask an ITransactionContext either to create
 * a new object or to resolve one by id. The constructor passes the context and id to GlobalPlugin
 * and then calls init(), which builds every holder. Each public property calls _Prefetch before it
 * reads or writes its holder, so that call always comes first. The _Metaschema XML repeats every
 * key with its default, declared range and help text and is returned by _Schema, so keys, defaults
 * and value kinds must stay in step between the code and the XML.
 */
namespace valdelin.clcs
{
	/// <summary>
	/// Each of the 53 settings has three parts that must line up: a key constant, a holder field
	/// assigned in init(), and a public property. Each property body does nothing beyond calling
	/// _Prefetch and then reading or writing the holder's Value.
	/// </summary>
	public class TCPPlugin : GlobalPlugin
	{
		/// <summary>
		/// The new modifier marks this static method as hiding an inherited member of the same
		/// name. The return type is narrowed to TCPPlugin, so callers need no cast of their own.
		/// </summary>
		new public static TCPPlugin _Create(ITransactionContext i_context)
		{
			// Passing typeof(TCPPlugin) tells the context which type to build. If the context
			// hands back an object of some other type, the cast throws InvalidCastException. A
			// null result passes through the cast unchanged and reaches the caller as null.
			return (TCPPlugin)i_context.CreateNewObject(typeof(TCPPlugin));
		}

		/// <summary>
		/// This overload follows the same pattern but passes a known object id to the context.
		/// Whether an unknown or already-used id gives a fresh object or an existing one is decided
		/// inside the context, not in this class.
		/// </summary>
		new public static TCPPlugin _Create(ITransactionContext i_context, long i_objectId)
		{
			// The same cast rule applies as in the other factory: an object of the wrong type
			// throws, and a null result is returned as null.
			return (TCPPlugin)i_context.CreateOrGetObject(typeof(TCPPlugin), i_objectId);
		}

		/// <summary>
		/// These are the key strings, one per setting. Each one is handed to its holder in init()
		/// and must equal the matching name element inside _Metaschema. If a key is renamed here
		/// but not in the XML, or the other way round, the two descriptions of that setting stop
		/// agreeing.
		/// </summary>
		public const string k_tcp_abort_on_overflow = "tcp_abort_on_overflow";
		public const string k_tcp_adv_win_scale = "tcp_adv_win_scale";
		public const string k_tcp_app_win = "tcp_app_win";
		public const string k_tcp_bic = "tcp_bic";
		public const string k_tcp_bic_fast_convergence = "tcp_bic_fast_convergence";
		public const string k_tcp_bic_low_window = "tcp_bic_low_window";
		public const string k_tcp_dsack = "tcp_dsack";
		public const string k_tcp_ecn = "tcp_ecn";
		public const string k_tcp_fack = "tcp_fack";
		public const string k_tcp_fin_timeout = "tcp_fin_timeout";
		public const string k_tcp_frto = "tcp_frto";
		public const string k_tcp_keepalive_intvl = "tcp_keepalive_intvl";
		public const string k_tcp_keepalive_probes = "tcp_keepalive_probes";
		public const string k_tcp_keepalive_time = "tcp_keepalive_time";
		public const string k_tcp_low_latency = "tcp_low_latency";
		public const string k_tcp_max_orphans = "tcp_max_orphans";
		public const string k_tcp_max_syn_backlog = "tcp_max_syn_backlog";
		public const string k_tcp_max_tw_buckets = "tcp_max_tw_buckets";
		/// <summary>
		/// The memory levels are three separate keys rather than one triple. With the defaults they
		/// are ordered 6144 &lt; 8192 &lt; 12288 pages. Each is stored on its own, so keeping low ≤
		/// pressure ≤ high is up to whoever sets them.
		/// </summary>
		public const string k_tcp_mem_low = "tcp_mem_low";
		public const string k_tcp_mem_pressure = "tcp_mem_pressure";
		public const string k_tcp_mem_high = "tcp_mem_high";
		public const string k_tcp_moderate_rcvbuf = "tcp_moderate_rcvbuf";
		public const string k_tcp_no_metrics_save = "tcp_no_metrics_save";
		public const string k_tcp_orphan_retries = "tcp_orphan_retries";
		public const string k_tcp_reordering = "tcp_reordering";
		public const string k_tcp_retrans_collapse = "tcp_retrans_collapse";
		public const string k_tcp_retries1 = "tcp_retries1";
		public const string k_tcp_retries2 = "tcp_retries2";
		public const string k_tcp_rfc1337 = "tcp_rfc1337";
		/// <summary>
		/// The receive buffer trio defaults to 4096 ≤ 32768 ≤ 174760 bytes. The XML declares the
		/// range 1 to 1048576 for each of the three.
		/// </summary>
		public const string k_tcp_rmem_min = "tcp_rmem_min";
		public const string k_tcp_rmem_default = "tcp_rmem_default";
		public const string k_tcp_rmem_max = "tcp_rmem_max";
		public const string k_tcp_sack = "tcp_sack";
		public const string k_tcp_stdurg = "tcp_stdurg";
		public const string k_tcp_synack_retries = "tcp_synack_retries";
		public const string k_tcp_syn_retries = "tcp_syn_retries";
		public const string k_tcp_timestamps = "tcp_timestamps";
		public const string k_tcp_tw_recycle = "tcp_tw_recycle";
		public const string k_tcp_tw_reuse = "tcp_tw_reuse";
		public const string k_tcp_vegas_alpha = "tcp_vegas_alpha";
		public const string k_tcp_vegas_beta = "tcp_vegas_beta";
		public const string k_tcp_vegas_cong_avoid = "tcp_vegas_cong_avoid";
		public const string k_tcp_vegas_gamma = "tcp_vegas_gamma";
		public const string k_tcp_westwood = "tcp_westwood";
		public const string k_tcp_window_scaling = "tcp_window_scaling";
		/// <summary>
		/// The send buffer trio defaults to 4096 ≤ 16384 ≤ 131072 bytes. The XML declares the same
		/// range as the receive trio, 1 to 1048576.
		/// </summary>
		public const string k_tcp_wmem_min = "tcp_wmem_min";
		public const string k_tcp_wmem_default = "tcp_wmem_default";
		public const string k_tcp_wmem_max = "tcp_wmem_max";
		public const string k_tcp_ipfrag_time = "tcp_ipfrag_time";
		/// <summary>
		/// The two port keys form an inclusive range. With the defaults it holds 61000 − 32770 + 1
		/// = 28231 ports. Both bounds are declared 1024 to 65535 in the XML, and keeping min ≤ max
		/// is left to callers.
		/// </summary>
		public const string k_tcp_port_min = "tcp_port_min";
		public const string k_tcp_port_max = "tcp_port_max";
		/// <summary>
		/// These two keys have no tcp_ prefix, unlike the rest. Their declared range, 4096 to
		/// 16777216, is far wider than that of the tcp_rmem_* and tcp_wmem_* keys.
		/// </summary>
		public const string k_rmem_max = "rmem_max";
		public const string k_wmem_max = "wmem_max";

		/// <summary>
		/// There is one holder field per key. Each starts as null and is replaced in init(), so
		/// touching one before init() has run would throw NullReferenceException. Because the
		/// fields are internal, other code in the assembly can reach them directly, without the
		/// _Prefetch call that the public properties make.
		/// </summary>
		internal PropertyBool m_tcp_abort_on_overflow = null;
		/// <summary>
		/// On/off settings use PropertyBool and numeric settings use PropertyInt, which gives 13
		/// Bool and 40 Int holders. The kind must match the PropertyBoolean or PropertyInt element
		/// used for the same name in the XML.
		/// </summary>
		internal PropertyInt m_tcp_adv_win_scale = null;
		internal PropertyInt m_tcp_app_win = null;
		/// <summary>
		/// tcp_bic, tcp_frto, tcp_low_latency, tcp_moderate_rcvbuf, tcp_vegas_cong_avoid and
		/// tcp_westwood read like switches but are held as PropertyInt with default 0. Callers
		/// therefore pass a long, not a bool, to turn them on or off.
		/// </summary>
		internal PropertyInt m_tcp_bic = null;
		internal PropertyInt m_tcp_bic_fast_convergence = null;
		internal PropertyInt m_tcp_bic_low_window = null;
		internal PropertyBool m_tcp_dsack = null;
		internal PropertyBool m_tcp_ecn = null;
		internal PropertyBool m_tcp_fack = null;
		internal PropertyInt m_tcp_fin_timeout = null;
		internal PropertyInt m_tcp_frto = null;
		internal PropertyInt m_tcp_keepalive_intvl = null;
		internal PropertyInt m_tcp_keepalive_probes = null;
		internal PropertyInt m_tcp_keepalive_time = null;
		internal PropertyInt m_tcp_low_latency = null;
		internal PropertyInt m_tcp_max_orphans = null;
		internal PropertyInt m_tcp_max_syn_backlog = null;
		internal PropertyInt m_tcp_max_tw_buckets = null;
		internal PropertyInt m_tcp_mem_low = null;
		internal PropertyInt m_tcp_mem_pressure = null;
		internal PropertyInt m_tcp_mem_high = null;
		internal PropertyInt m_tcp_moderate_rcvbuf = null;
		internal PropertyBool m_tcp_no_metrics_save = null;
		internal PropertyInt m_tcp_orphan_retries = null;
		internal PropertyInt m_tcp_reordering = null;
		internal PropertyBool m_tcp_retrans_collapse = null;
		internal PropertyInt m_tcp_retries1 = null;
		internal PropertyInt m_tcp_retries2 = null;
		internal PropertyBool m_tcp_rfc1337 = null;
		internal PropertyInt m_tcp_rmem_min = null;
		internal PropertyInt m_tcp_rmem_default = null;
		internal PropertyInt m_tcp_rmem_max = null;
		internal PropertyBool m_tcp_sack = null;
		internal PropertyBool m_tcp_stdurg = null;
		internal PropertyInt m_tcp_synack_retries = null;
		internal PropertyInt m_tcp_syn_retries = null;
		internal PropertyBool m_tcp_timestamps = null;
		internal PropertyBool m_tcp_tw_recycle = null;
		internal PropertyBool m_tcp_tw_reuse = null;
		internal PropertyInt m_tcp_vegas_alpha = null;
		internal PropertyInt m_tcp_vegas_beta = null;
		internal PropertyInt m_tcp_vegas_cong_avoid = null;
		internal PropertyInt m_tcp_vegas_gamma = null;
		internal PropertyInt m_tcp_westwood = null;
		internal PropertyBool m_tcp_window_scaling = null;
		internal PropertyInt m_tcp_wmem_min = null;
		internal PropertyInt m_tcp_wmem_default = null;
		internal PropertyInt m_tcp_wmem_max = null;
		internal PropertyInt m_tcp_ipfrag_time = null;
		internal PropertyInt m_tcp_port_min = null;
		internal PropertyInt m_tcp_port_max = null;
		internal PropertyInt m_rmem_max = null;
		internal PropertyInt m_wmem_max = null;

		/// <summary>
		/// The base constructor runs first with the context and id, and only then does init() fill
		/// the holders. Any code that GlobalPlugin's constructor runs and that reaches these fields
		/// will see them still null.
		/// </summary>
		protected TCPPlugin(ITransactionContext i_context, long i_objectId
		) : base(i_context, i_objectId)
		{ init(); }

		/// <summary>
		/// Every holder is built with the same argument order: default value, key constant, owning
		/// object (this), then false. Each default here equals the XML default for the same key, so
		/// a change to one should be mirrored in the other. Fresh holders are created on every
		/// construction, so two TCPPlugin objects never share a holder.
		/// </summary>
		private void init()
		{
			// Boolean defaults are bool literals, while numeric defaults below use the L suffix.
			// The L suffix matches the long type that the numeric properties expose.
			m_tcp_abort_on_overflow =
				new PropertyBool(false, k_tcp_abort_on_overflow, this, false);

			// The default 2 has no min or max in the XML, so any long, including a negative one,
			// can be stored here later.
			m_tcp_adv_win_scale =
				new PropertyInt(2L, k_tcp_adv_win_scale, this, false);

			// The default 31 sits at or above the declared minimum 0. The XML declares no maximum
			// for this key.
			m_tcp_app_win =
				new PropertyInt(31L, k_tcp_app_win, this, false);

			m_tcp_bic =
				new PropertyInt(0L, k_tcp_bic, this, false);

			// The default 1 marks this BIC option as on even though tcp_bic itself defaults to 0.
			m_tcp_bic_fast_convergence =
				new PropertyInt(1L, k_tcp_bic_fast_convergence, this, false);

			// The default 14 is a window size counted in packets, according to the XML help. No
			// range is declared for it.
			m_tcp_bic_low_window =
				new PropertyInt(14L, k_tcp_bic_low_window, this, false);

			m_tcp_dsack =
				new PropertyBool(true, k_tcp_dsack, this, false);

			m_tcp_ecn =
				new PropertyBool(false, k_tcp_ecn, this, false);

			m_tcp_fack =
				new PropertyBool(true, k_tcp_fack, this, false);

			// The default of 60 seconds lies inside the declared range 1 to 86400, which is one
			// day in seconds.
			m_tcp_fin_timeout =
				new PropertyInt(60L, k_tcp_fin_timeout, this, false);

			m_tcp_frto =
				new PropertyInt(0L, k_tcp_frto, this, false);

			// The keepalive interval, probe count and idle time are read together by whatever
			// applies them. Their defaults are 75 seconds, 9 probes and 7200 seconds.
			m_tcp_keepalive_intvl =
				new PropertyInt(75L, k_tcp_keepalive_intvl, this, false);

			m_tcp_keepalive_probes =
				new PropertyInt(9L, k_tcp_keepalive_probes, this, false);

			// With these defaults an idle connection gets its first probe after 7200 seconds. If
			// all 9 probes, sent 75 seconds apart, go unanswered, it is dropped after 7200 + 9 ×
			// 75 = 7875 seconds. The extra 675 seconds are the roughly 11 minutes that the help
			// text mentions.
			m_tcp_keepalive_time =
				new PropertyInt(7200L, k_tcp_keepalive_time, this, false);

			m_tcp_low_latency =
				new PropertyInt(0L, k_tcp_low_latency, this, false);

			// The default 8192 has a declared minimum of 0 and no maximum. It is a count of
			// sockets, not bytes.
			m_tcp_max_orphans =
				new PropertyInt(8192L, k_tcp_max_orphans, this, false);

			m_tcp_max_syn_backlog =
				new PropertyInt(256L, k_tcp_max_syn_backlog, this, false);

			m_tcp_max_tw_buckets =
				new PropertyInt(16384L, k_tcp_max_tw_buckets, this, false);

			// According to the help text these three values count pages. With a 4096-byte page the
			// defaults would come to 24 MiB, 32 MiB and 48 MiB, since 6144 × 4096 = 25165824
			// bytes.
			m_tcp_mem_low =
				new PropertyInt(6144L, k_tcp_mem_low, this, false);

			m_tcp_mem_pressure =
				new PropertyInt(8192L, k_tcp_mem_pressure, this, false);

			m_tcp_mem_high =
				new PropertyInt(12288L, k_tcp_mem_high, this, false);

			m_tcp_moderate_rcvbuf =
				new PropertyInt(0L, k_tcp_moderate_rcvbuf, this, false);

			m_tcp_no_metrics_save =
				new PropertyBool(false, k_tcp_no_metrics_save, this, false);

			// The default 0 sits exactly on the declared minimum, so this range cannot go any
			// lower.
			m_tcp_orphan_retries =
				new PropertyInt(0L, k_tcp_orphan_retries, this, false);

			// The default 3 lies inside the declared range 0 to 255.
			m_tcp_reordering =
				new PropertyInt(3L, k_tcp_reordering, this, false);

			m_tcp_retrans_collapse =
				new PropertyBool(true, k_tcp_retrans_collapse, this, false);

			m_tcp_retries1 =
				new PropertyInt(3L, k_tcp_retries1, this, false);

			// tcp_retries1 (default 3, declared 1 to 255) and tcp_retries2 (default 15, declared 1
			// to 1048576) are separate keys. Nothing here keeps retries1 below retries2.
			m_tcp_retries2 =
				new PropertyInt(15L, k_tcp_retries2, this, false);

			m_tcp_rfc1337 =
				new PropertyBool(false, k_tcp_rfc1337, this, false);

			m_tcp_rmem_min =
				new PropertyInt(4096L, k_tcp_rmem_min, this, false);

			m_tcp_rmem_default =
				new PropertyInt(32768L, k_tcp_rmem_default, this, false);

			// 174760 is exactly 2 × 87380, which is the doubled figure the help text gives for
			// this maximum.
			m_tcp_rmem_max =
				new PropertyInt(174760L, k_tcp_rmem_max, this, false);

			m_tcp_sack =
				new PropertyBool(true, k_tcp_sack, this, false);

			m_tcp_stdurg =
				new PropertyBool(false, k_tcp_stdurg, this, false);

			// Both SYN retry counts default to 5 and are declared 1 to 255.
			m_tcp_synack_retries =
				new PropertyInt(5L, k_tcp_synack_retries, this, false);

			m_tcp_syn_retries =
				new PropertyInt(5L, k_tcp_syn_retries, this, false);

			m_tcp_timestamps =
				new PropertyBool(true, k_tcp_timestamps, this, false);

			m_tcp_tw_recycle =
				new PropertyBool(false, k_tcp_tw_recycle, this, false);

			m_tcp_tw_reuse =
				new PropertyBool(false, k_tcp_tw_reuse, this, false);

			m_tcp_vegas_alpha =
				new PropertyInt(2L, k_tcp_vegas_alpha, this, false);

			m_tcp_vegas_beta =
				new PropertyInt(6L, k_tcp_vegas_beta, this, false);

			m_tcp_vegas_cong_avoid =
				new PropertyInt(0L, k_tcp_vegas_cong_avoid, this, false);

			m_tcp_vegas_gamma =
				new PropertyInt(2L, k_tcp_vegas_gamma, this, false);

			m_tcp_westwood =
				new PropertyInt(0L, k_tcp_westwood, this, false);

			m_tcp_window_scaling =
				new PropertyBool(true, k_tcp_window_scaling, this, false);

			m_tcp_wmem_min =
				new PropertyInt(4096L, k_tcp_wmem_min, this, false);

			m_tcp_wmem_default =
				new PropertyInt(16384L, k_tcp_wmem_default, this, false);

			m_tcp_wmem_max =
				new PropertyInt(131072L, k_tcp_wmem_max, this, false);

			// Despite the tcp_ prefix, the help text describes this as the time an IP fragment is
			// held. The default 30 lies inside the declared range 1 to 255.
			m_tcp_ipfrag_time =
				new PropertyInt(30L, k_tcp_ipfrag_time, this, false);

			// The default 32770 is above the declared floor of 1024. Paired with the default
			// maximum of 61000, it leaves 28231 usable ports.
			m_tcp_port_min =
				new PropertyInt(32770L, k_tcp_port_min, this, false);

			m_tcp_port_max =
				new PropertyInt(61000L, k_tcp_port_max, this, false);

			// The default 2621440 bytes is 2.5 MiB (2621440 / 1048576). That is larger than any
			// value allowed for tcp_rmem_max, whose declared maximum is 1048576.
			m_rmem_max =
				new PropertyInt(2621440L, k_rmem_max, this, false);

			// The default 112640 bytes is 110 KiB (112640 / 1024), which is below the 131072
			// default of tcp_wmem_max.
			m_wmem_max =
				new PropertyInt(112640L, k_wmem_max, this, false);
		}

		///<summary>
		/// Enable resetting connections if the listening service is too slow and unable to keep up and accept them
		///</summary>
		public bool tcp_abort_on_overflow
		{
			// Every getter in this class has the same two steps: _Prefetch runs first, then the
			// holder's Value is returned. The holder is never read before that call.
			get { _Prefetch(); return m_tcp_abort_on_overflow.Value; }
			// Every setter calls _Prefetch and then stores the value in the holder unchanged. This
			// class applies no bound or conversion of its own.
			set { _Prefetch(); m_tcp_abort_on_overflow.Value = value; }
		}

		///<summary>
		/// Count buffering overhead
		///</summary>
		public long tcp_adv_win_scale
		{
			// The getter returns a long. Since the XML declares no range, a negative value stored
			// earlier comes back as it was.
			get { _Prefetch(); return m_tcp_adv_win_scale.Value; }
			// No min or max is declared for this key, so this setter accepts any long.
			set { _Prefetch(); m_tcp_adv_win_scale.Value = value; }
		}

		///<summary>
		/// Bytes of the TCP window reserved for buffering overhead
		///</summary>
		public long tcp_app_win
		{
			get { _Prefetch(); return m_tcp_app_win.Value; }
			// The XML declares a minimum of 0 here, but the setter forwards negative values
			// unchanged.
			set { _Prefetch(); m_tcp_app_win.Value = value; }
		}

		///<summary>
		/// Enable BIC TCP congestion control algorithm
		///</summary>
		public long tcp_bic
		{
			get { _Prefetch(); return m_tcp_bic.Value; }
			// This is a switch held as a long. Callers typically pass 0 or 1, and the XML declares
			// no range.
			set { _Prefetch(); m_tcp_bic.Value = value; }
		}

		///<summary>
		/// Forces BIC TCP to more quickly respond to changes in congestion window
		///</summary>
		public long tcp_bic_fast_convergence
		{
			get { _Prefetch(); return m_tcp_bic_fast_convergence.Value; }
			set { _Prefetch(); m_tcp_bic_fast_convergence.Value = value; }
		}

		///<summary>
		/// Sets the threshold window (in packets) where BIC TCP starts to adjust the congestion window
		///</summary>
		public long tcp_bic_low_window
		{
			get { _Prefetch(); return m_tcp_bic_low_window.Value; }
			// The value is a packet count, and the XML declares no bound for it.
			set { _Prefetch(); m_tcp_bic_low_window.Value = value; }
		}

		///<summary>
		/// Enable  RFC2883  TCP  Duplicate  SACK support
		///</summary>
		public bool tcp_dsack
		{
			get { _Prefetch(); return m_tcp_dsack.Value; }
			// As a PropertyBool-backed property, it has only two states. There is no range to
			// respect.
			set { _Prefetch(); m_tcp_dsack.Value = value; }
		}

		///<summary>
		/// Enable RFC2884 Explicit  Congestion  Notification
		///</summary>
		public bool tcp_ecn
		{
			get { _Prefetch(); return m_tcp_ecn.Value; }
			set { _Prefetch(); m_tcp_ecn.Value = value; }
		}

		///<summary>
		/// Enable  TCP  Forward  Acknowledgement support
		///</summary>
		public bool tcp_fack
		{
			get { _Prefetch(); return m_tcp_fack.Value; }
			// Its default of true matches tcp_sack and tcp_dsack, which are also on by default.
			set { _Prefetch(); m_tcp_fack.Value = value; }
		}

		///<summary>
		/// Seconds to wait for a final FIN packet before the socket is forcibly closed
		///</summary>
		public long tcp_fin_timeout
		{
			get { _Prefetch(); return m_tcp_fin_timeout.Value; }
			// The declared range is 1 to 86400 seconds. A value of 0 or above one day is forwarded
			// here unchanged.
			set { _Prefetch(); m_tcp_fin_timeout.Value = value; }
		}

		///<summary>
		/// Enables F-RTO, an enhanced recovery algorithm for TCP retransmission timeouts
		///</summary>
		public long tcp_frto
		{
			get { _Prefetch(); return m_tcp_frto.Value; }
			set { _Prefetch(); m_tcp_frto.Value = value; }
		}

		///<summary>
		/// Seconds between TCP keep-alive probes
		///</summary>
		public long tcp_keepalive_intvl
		{
			get { _Prefetch(); return m_tcp_keepalive_intvl.Value; }
			// The declared range is 1 to 86400 seconds. Together with tcp_keepalive_probes, this
			// interval sets how long probing lasts after the idle time.
			set { _Prefetch(); m_tcp_keepalive_intvl.Value = value; }
		}

		///<summary>
		/// Maximum number of TCP keep-alive probes to send before giving up
		///</summary>
		public long tcp_keepalive_probes
		{
			get { _Prefetch(); return m_tcp_keepalive_probes.Value; }
			// The declared range is 1 to 255. A value of 0 would be forwarded unchanged.
			set { _Prefetch(); m_tcp_keepalive_probes.Value = value; }
		}

		///<summary>
		/// Connection idle seconds before TCP begins sending out keep-alive probes
		///</summary>
		public long tcp_keepalive_time
		{
			get { _Prefetch(); return m_tcp_keepalive_time.Value; }
			// The declared range is 1 to 86400 seconds. Lowering it from 7200 shortens the time to
			// the first probe by the same amount.
			set { _Prefetch(); m_tcp_keepalive_time.Value = value; }
		}

		///<summary>
		/// If set, the TCP stack makes decisions that prefer lower latency as opposed to higher throughput
		///</summary>
		public long tcp_low_latency
		{
			get { _Prefetch(); return m_tcp_low_latency.Value; }
			// It is held as a long with default 0. The XML declares no range.
			set { _Prefetch(); m_tcp_low_latency.Value = value; }
		}

		///<summary>
		/// Maximum not attached to any user file handle
		///</summary>
		public long tcp_max_orphans
		{
			get { _Prefetch(); return m_tcp_max_orphans.Value; }
			// The declared minimum is 0, with no maximum.
			set { _Prefetch(); m_tcp_max_orphans.Value = value; }
		}

		///<summary>
		/// Maximum queued connection requests with no acknowledgement from the connecting client
		///</summary>
		public long tcp_max_syn_backlog
		{
			get { _Prefetch(); return m_tcp_max_syn_backlog.Value; }
			// The declared minimum is 0, and the default is 256.
			set { _Prefetch(); m_tcp_max_syn_backlog.Value = value; }
		}

		///<summary>
		/// Maximum number of sockets in TIME_WAIT state
		///</summary>
		public long tcp_max_tw_buckets
		{
			get { _Prefetch(); return m_tcp_max_tw_buckets.Value; }
			// The declared minimum is 0, and the default is 16384.
			set { _Prefetch(); m_tcp_max_tw_buckets.Value = value; }
		}

		/// <summary>
		/// This is the lowest of the three page thresholds, with a declared minimum of 0. To keep
		/// the defaults' order, it should stay below tcp_mem_pressure (8192).
		/// </summary>
		public long tcp_mem_low
		{
			get { _Prefetch(); return m_tcp_mem_low.Value; }
			set { _Prefetch(); m_tcp_mem_low.Value = value; }
		}

		/// <summary>
		/// This is the middle page threshold. By default it sits between tcp_mem_low (6144) and
		/// tcp_mem_high (12288).
		/// </summary>
		public long tcp_mem_pressure
		{
			get { _Prefetch(); return m_tcp_mem_pressure.Value; }
			set { _Prefetch(); m_tcp_mem_pressure.Value = value; }
		}

		/// <summary>
		/// This is the highest page threshold, with a declared minimum of 0 and no maximum.
		/// </summary>
		public long tcp_mem_high
		{
			get { _Prefetch(); return m_tcp_mem_high.Value; }
			set { _Prefetch(); m_tcp_mem_high.Value = value; }
		}

		///<summary>
		/// Turns on/off receive buffer auto-tuning
		///</summary>
		public long tcp_moderate_rcvbuf
		{
			get { _Prefetch(); return m_tcp_moderate_rcvbuf.Value; }
			// The declared minimum is 0 and the default is 0, so it starts off.
			set { _Prefetch(); m_tcp_moderate_rcvbuf.Value = value; }
		}

		/// <summary>
		/// This is a boolean with default false. Its XML entry has a blank description, and its
		/// help text only repeats the key.
		/// </summary>
		public bool tcp_no_metrics_save
		{
			get { _Prefetch(); return m_tcp_no_metrics_save.Value; }
			set { _Prefetch(); m_tcp_no_metrics_save.Value = value; }
		}

		///<summary>
		/// Maximum attempts to probe the other end of a connection which has been closed by our end
		///</summary>
		public long tcp_orphan_retries
		{
			get { _Prefetch(); return m_tcp_orphan_retries.Value; }
			// The declared minimum is 0, and the default is 0.
			set { _Prefetch(); m_tcp_orphan_retries.Value = value; }
		}

		/// <summary>
		/// The declared range is 0 to 255 and the default is 3. Its XML description is blank.
		/// </summary>
		public long tcp_reordering
		{
			get { _Prefetch(); return m_tcp_reordering.Value; }
			set { _Prefetch(); m_tcp_reordering.Value = value; }
		}

		///<summary>
		/// Try to send full-sized packets during retransmit
		///</summary>
		public bool tcp_retrans_collapse
		{
			get { _Prefetch(); return m_tcp_retrans_collapse.Value; }
			set { _Prefetch(); m_tcp_retrans_collapse.Value = value; }
		}

		///<summary>
		/// Number of times TCP will attempt to retransmit a packet on an established connection normally
		///</summary>
		public long tcp_retries1
		{
			get { _Prefetch(); return m_tcp_retries1.Value; }
			// The declared range is 1 to 255.
			set { _Prefetch(); m_tcp_retries1.Value = value; }
		}

		///<summary>
		/// Maximum number of times a TCP packet is retransmitted in established state before giving up
		///</summary>
		public long tcp_retries2
		{
			get { _Prefetch(); return m_tcp_retries2.Value; }
			// The declared range is 1 to 1048576, far wider than that of tcp_retries1.
			set { _Prefetch(); m_tcp_retries2.Value = value; }
		}

		///<summary>
		/// Enable TCP behaviour conformant with RFC 1337
		///</summary>
		public bool tcp_rfc1337
		{
			get { _Prefetch(); return m_tcp_rfc1337.Value; }
			set { _Prefetch(); m_tcp_rfc1337.Value = value; }
		}

		///<summary>
		/// Minimum size of the receive buffer used by each TCP socket
		///</summary>
		public long tcp_rmem_min
		{
			get { _Prefetch(); return m_tcp_rmem_min.Value; }
			// The declared range is 1 to 1048576 bytes. To keep the default ordering, it should
			// stay at or below tcp_rmem_default.
			set { _Prefetch(); m_tcp_rmem_min.Value = value; }
		}

		///<summary>
		/// Default size of the receive buffer for a TCP socket
		///</summary>
		public long tcp_rmem_default
		{
			get { _Prefetch(); return m_tcp_rmem_default.Value; }
			// This value sits between tcp_rmem_min and tcp_rmem_max in the defaults (4096 ≤ 32768
			// ≤ 174760).
			set { _Prefetch(); m_tcp_rmem_default.Value = value; }
		}

		///<summary>
		/// Maximum size of the receive buffer used by each TCP socket
		///</summary>
		public long tcp_rmem_max
		{
			get { _Prefetch(); return m_tcp_rmem_max.Value; }
			// The declared range is 1 to 1048576 bytes. This key is separate from rmem_max, which
			// has a wider range.
			set { _Prefetch(); m_tcp_rmem_max.Value = value; }
		}

		///<summary>
		/// Enable RFC2018 TCP Selective Acknowledgements
		///</summary>
		public bool tcp_sack
		{
			get { _Prefetch(); return m_tcp_sack.Value; }
			set { _Prefetch(); m_tcp_sack.Value = value; }
		}

		///<summary>
		/// Enable the strict RFC793 interpretation of the TCP urgent pointer field
		///</summary>
		public bool tcp_stdurg
		{
			get { _Prefetch(); return m_tcp_stdurg.Value; }
			set { _Prefetch(); m_tcp_stdurg.Value = value; }
		}

		///<summary>
		/// Maximum number of times a SYN/ACK segment for a passive TCP connection will be retransmitted
		///</summary>
		public long tcp_synack_retries
		{
			get { _Prefetch(); return m_tcp_synack_retries.Value; }
			// The declared range is 1 to 255, and the default is 5.
			set { _Prefetch(); m_tcp_synack_retries.Value = value; }
		}

		///<summary>
		/// Maximum number of times initial SYNs for an active TCP connection attempt will be retransmitted
		///</summary>
		public long tcp_syn_retries
		{
			get { _Prefetch(); return m_tcp_syn_retries.Value; }
			// The declared range is 1 to 255, and the default is 5.
			set { _Prefetch(); m_tcp_syn_retries.Value = value; }
		}

		///<summary>
		/// Enable RFC1323 TCP timestamps
		///</summary>
		public bool tcp_timestamps
		{
			get { _Prefetch(); return m_tcp_timestamps.Value; }
			set { _Prefetch(); m_tcp_timestamps.Value = value; }
		}

		///<summary>
		/// Enable fast recycling of TIME-WAIT sockets
		///</summary>
		public bool tcp_tw_recycle
		{
			get { _Prefetch(); return m_tcp_tw_recycle.Value; }
			// This defaults to false, as does tcp_tw_reuse. The two are independent flags.
			set { _Prefetch(); m_tcp_tw_recycle.Value = value; }
		}

		///<summary>
		/// Allow to reuse TIME-WAIT sockets for new connections when it is safe from protocol viewpoint
		///</summary>
		public bool tcp_tw_reuse
		{
			get { _Prefetch(); return m_tcp_tw_reuse.Value; }
			set { _Prefetch(); m_tcp_tw_reuse.Value = value; }
		}

		/// <summary>
		/// The Vegas defaults are alpha 2, beta 6 and gamma 2, each with a declared minimum of 0.
		/// Their XML help only repeats the key name.
		/// </summary>
		public long tcp_vegas_alpha
		{
			get { _Prefetch(); return m_tcp_vegas_alpha.Value; }
			set { _Prefetch(); m_tcp_vegas_alpha.Value = value; }
		}

		/// <summary>
		/// With the defaults, beta (6) is larger than alpha (2). Nothing here keeps that order.
		/// </summary>
		public long tcp_vegas_beta
		{
			get { _Prefetch(); return m_tcp_vegas_beta.Value; }
			set { _Prefetch(); m_tcp_vegas_beta.Value = value; }
		}

		///<summary>
		/// Enable TCP Vegas congestion avoidance algorithm
		///</summary>
		public long tcp_vegas_cong_avoid
		{
			// This is the switch for the Vegas parameters around it. It is held as a long with
			// declared minimum 0.
			get { _Prefetch(); return m_tcp_vegas_cong_avoid.Value; }
			set { _Prefetch(); m_tcp_vegas_cong_avoid.Value = value; }
		}

		/// <summary>
		/// The declared minimum is 0, and no maximum is declared.
		/// </summary>
		public long tcp_vegas_gamma
		{
			get { _Prefetch(); return m_tcp_vegas_gamma.Value; }
			set { _Prefetch(); m_tcp_vegas_gamma.Value = value; }
		}

		///<summary>
		/// Enable TCP Westwood+ congestion control algorithm
		///</summary>
		public long tcp_westwood
		{
			get { _Prefetch(); return m_tcp_westwood.Value; }
			// It is held as a long with default 0 and declared minimum 0.
			set { _Prefetch(); m_tcp_westwood.Value = value; }
		}

		///<summary>
		/// Enable RFC1323 TCP window scaling
		///</summary>
		public bool tcp_window_scaling
		{
			get { _Prefetch(); return m_tcp_window_scaling.Value; }
			set { _Prefetch(); m_tcp_window_scaling.Value = value; }
		}

		///<summary>
		/// Minimum size of the send buffer used by each TCP socket
		///</summary>
		public long tcp_wmem_min
		{
			get { _Prefetch(); return m_tcp_wmem_min.Value; }
			// The declared range is 1 to 1048576 bytes. The default of 4096 is the smallest of the
			// send trio.
			set { _Prefetch(); m_tcp_wmem_min.Value = value; }
		}

		///<summary>
		/// The default size of the send buffer for a TCP socket
		///</summary>
		public long tcp_wmem_default
		{
			get { _Prefetch(); return m_tcp_wmem_default.Value; }
			// This value sits between tcp_wmem_min and tcp_wmem_max in the defaults (4096 ≤ 16384
			// ≤ 131072).
			set { _Prefetch(); m_tcp_wmem_default.Value = value; }
		}

		///<summary>
		/// Maximum size of the send buffer used by each TCP socket
		///</summary>
		public long tcp_wmem_max
		{
			get { _Prefetch(); return m_tcp_wmem_max.Value; }
			// The declared range is 1 to 1048576 bytes.
			set { _Prefetch(); m_tcp_wmem_max.Value = value; }
		}

		///<summary>
		/// Time in seconds to keep an IP fragment in memory
		///</summary>
		public long tcp_ipfrag_time
		{
			get { _Prefetch(); return m_tcp_ipfrag_time.Value; }
			// The declared range is 1 to 255 seconds.
			set { _Prefetch(); m_tcp_ipfrag_time.Value = value; }
		}

		///<summary>
		/// First local port allowed for TCP and UDP to use for client connection
		///</summary>
		public long tcp_port_min
		{
			get { _Prefetch(); return m_tcp_port_min.Value; }
			// The declared range is 1024 to 65535. Raising it above tcp_port_max leaves an
			// inverted range that this class does not reject.
			set { _Prefetch(); m_tcp_port_min.Value = value; }
		}

		///<summary>
		/// Last local port allowed for TCP and UDP to use for client connection
		///</summary>
		public long tcp_port_max
		{
			get { _Prefetch(); return m_tcp_port_max.Value; }
			// The declared range is 1024 to 65535. The default of 61000 is the upper end of a
			// 28231-port range.
			set { _Prefetch(); m_tcp_port_max.Value = value; }
		}

		/// <summary>
		/// Maximum TCP receive window when using SO_RCVBUF
		/// </summary>
		public long rmem_max
		{
			get { _Prefetch(); return m_rmem_max.Value; }
			// The declared range is 4096 to 16777216 bytes.
			set { _Prefetch(); m_rmem_max.Value = value; }
		}

		/// <summary>
		/// Maximum TCP send window when using SO_SNDBUF
		/// </summary>
		public long wmem_max
		{
			get { _Prefetch(); return m_wmem_max.Value; }
			// The declared range is 4096 to 16777216 bytes, the same as rmem_max.
			set { _Prefetch(); m_wmem_max.Value = value; }
		}



		/// <summary>
		/// Returns the same constant text for every instance. The schema is tied to the class, not
		/// to any one object.
		/// </summary>
		public override string _Schema
		{ get { return _Metaschema; } }

		/// <summary>
		/// These two static fields belong to the class, not to any single object. Changing either
		/// value at run time affects every TCPPlugin in the process.
		/// </summary>
		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;

		/// <summary>
		/// This is a verbatim string, so each double quote inside it is written twice. The root
		/// Node element repeats the class name and its GlobalPlugin base. Each child element's
		/// kind, name and default mirror one holder built in init(). Where min and max elements
		/// appear, they declare the allowed range. Where a description is present, it matches the
		/// property's summary.
		/// </summary>
		public const string _Metaschema =
@"<?xml version=""1.0"" encoding=""utf-16""?>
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
    <description>
    </description>
    <help><![CDATA[TCP doesn't regulate its memory allocation when the number
of pages it has allocated globally is below this number.]]></help>
  </PropertyInt>
  <PropertyInt>
    <name>tcp_mem_pressure</name>
    <default>8192</default>
    <min>0</min>
    <description>
    </description>
    <help><![CDATA[when  the amount of memory allocated by TCP exceeds
this number of pages,  TCP  moderates  its  memory  consumption.
This  memory  pressure  state is exited once the number of pages
allocated falls below the low mark.]]></help>
  </PropertyInt>
  <PropertyInt>
    <name>tcp_mem_high</name>
    <default>12288</default>
    <min>0</min>
    <description>
    </description>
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
    <description>
    </description>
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
    <description>
    </description>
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
    <description>
    </description>
    <help><![CDATA[tcp_vegas_alpha]]></help>
  </PropertyInt>
  <PropertyInt>
    <name>tcp_vegas_beta</name>
    <default>6</default>
    <min>0</min>
    <description>
    </description>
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
    <description>
    </description>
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
forging fragments and you'll be better able to service legitimate connections]]></help>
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
timestamps. In other words, this should be more than enough for most of us. ]]></help>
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
	} // end class TCPPlugin

} // end ns
// end file
