namespace ixlevik.netmanager {
    /// <summary>
    /// IDL Definition
    /// 
    /// ::este:.body.nolangused {
    ///    display:block;
    /// }
    ///
    /// ::cpp:.body.nolangused {
    ///    display:none;
    /// }
    ///
    /// ::java:.body.nolangused {
    ///    display:none;
    /// }
    ///
    /// struct StreamInfo
    /// {
    ///    long streamID;                          ///< StreamID of the stream
    ///    string name;                            ///< Name of the stream if it has one label
    ///    boolean enabled;                        ///< Is the stream enabled or not
    /// };
    ///
    /// typedef sequence<StreamInfo>  StreamInfos;
    ///
    /// struct PortStreamsInfo
    /// {
    ///    stPortAddress    portAddress;       ///< chassisIP, cardId, portId
    ///    StreamInfos      streamInfoList;    ///< StreamInfoList
    /// };
    /// </summary>
    public struct StreamInfo : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Stream id, with an optional label name and an enabled flag.
        /// </summary>
        public int streamID;

        public string name;
        public bool enabled;

        /// <summary>
        /// Stores every argument as given.
        /// </summary>
        public StreamInfo(int streamID, string name, bool enabled) {
            this.streamID = streamID;
            this.name = name;
            this.enabled = enabled;
        }
    }
}
