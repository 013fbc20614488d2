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
    public struct PortStreamsInfo : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Port address that the listed streams belong to.
        /// </summary>
        public stPortAddress portAddress;

        /// <summary>
        /// Stream entries for this port; the array is kept by reference.
        /// </summary>
        public StreamInfo [] streamInfoList;

        public PortStreamsInfo(stPortAddress portAddress, StreamInfo [] streamInfoList) {
            this.portAddress = portAddress;
            this.streamInfoList = streamInfoList;
        }
    }
}
