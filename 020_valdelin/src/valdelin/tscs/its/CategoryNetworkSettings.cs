/*
 * Declares the TCP tuning variables of the network settings category as integers keyed by their
 * 'enable-…' names, each with a starting default.
 */
namespace valdelin.tscs.its
{
    public class CategoryNetworkSettings : VarList
    {
        public const string kTcpRetransmitRetries = "enable-tcp-retransmit-retries";
        public const string kTcpMssTx             = "enable-tcp-mss-tx";
        public const string kTcpSynAckRetries     = "enable-tcp-synack-retries"; 
        public const string kTcpKeepAliveProbes   = "enable-tcp-keepalive-probes";
        public const string kTcpKeepAliveInterval = "enable-tcp-keepalive-interval";
        public const string kTcpKeepAliveTime     = "enable-tcp-keepalive-time";
        public const string kTcpTransmitBufferSizeMax = "enable-tcp-transmit-buffersize-max";
        public const string kTcpTransmitBufferSizeDef = "enable-tcp-transmit-buffersize-def";
        public const string kTcpTransmitBufferSizeMin = "enable-tcp-transmit-buffersize-min";
        public const string kTcpReceiveBufferSizeMax  = "enable-tcp-receive-buffersize-max";
        public const string kTcpReceiveBufferSizeDef  = "enable-tcp-receive-buffersize-def";
        public const string kTcpReceiveBufferSizeMin  = "enable-tcp-receive-buffersize-min";
        public const string kTcpOptimalMss        = "enable-tcp-optimal-mss";
        public const string kTcpSynRetries        = "enable-tcp-syn-retries";
        public const string kTcpEcn               = "enable-tcp-ecn"; 
        public const string kTcpTimestamp         = "enable-tcp-timestamp";
        public const string kTcpRetransmitRetries2 = "enable-tcp-retransmit-retries2";
        public const string kTcpFinTimeout         = "enable-tcp-fin-timeout";

        /// <summary>
        /// Each buffer-size triple is listed as max, default, min, and its defaults keep min ≤
        /// default ≤ max: transmit 4096 ≤ 16384 ≤ 131072 and receive 4096 ≤ 87380 ≤ 174760.
        /// </summary>
        public CategoryNetworkSettings()
        {
            this.addVar(kTcpRetransmitRetries,  3);
            // kTcpMssTx and kTcpOptimalMss start at 0, as does the ECN switch, while the timestamp
            // switch starts at 1.
            this.addVar(kTcpMssTx,              0);
            this.addVar(kTcpSynAckRetries,      5);
            this.addVar(kTcpKeepAliveProbes,    9);
            this.addVar(kTcpKeepAliveInterval,  75);
            // Keepalive time defaults to 7200, with 9 probes and an interval of 75; changing these
            // numbers changes only the stored defaults.
            this.addVar(kTcpKeepAliveTime,      7200);
            this.addVar(kTcpTransmitBufferSizeMax, 131072);
            this.addVar(kTcpTransmitBufferSizeDef, 16384);
            this.addVar(kTcpTransmitBufferSizeMin, 4096);
            this.addVar(kTcpReceiveBufferSizeMax,  174760);
            this.addVar(kTcpReceiveBufferSizeDef,  87380);
            this.addVar(kTcpReceiveBufferSizeMin,  4096);
            this.addVar(kTcpOptimalMss,         0);
            this.addVar(kTcpSynRetries,         5);
            this.addVar(kTcpEcn,                0);      
            this.addVar(kTcpTimestamp,          1);
            // The two retransmit-retry variables are separate entries with their own keys and
            // defaults, 3 and 15.
            this.addVar(kTcpRetransmitRetries2,  15);
            this.addVar(kTcpFinTimeout,         60);
        }
    }
}
