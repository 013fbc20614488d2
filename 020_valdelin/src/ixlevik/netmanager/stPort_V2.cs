namespace ixlevik.netmanager {
    /// <summary>
    /// IDL Definition
    /// 
    /// ::este:.body.nolangused
    /// {
    ///    display:block;
    /// }
    ///
    /// ::cpp:.body.nolangused
    /// {
    ///    display:none;
    /// }
    ///
    /// ::java:.body.nolangused
    /// {
    ///    display:none;
    /// }
    ///
    /// struct stPort_V2
    /// {
    ///    long portId;
    ///    string typeName;
    ///    string owner;
    ///    long linkState;
    ///    long speed;
    ///    long duplex;
    ///    string managerIp;
    ///    Layer1Type physicalType;
    ///    boolean captureState;
    ///    boolean transmitState;
    /// };
    ///
    /// typedef sequence<stPort_V2> stPortVector_V2;
    ///
    /// struct stCard
    /// {
    ///    long cardId;
    ///    string typeName;
    ///    long cardVersion;
    ///    long fpgaVersion;
    ///    stPortVector portVector;
    /// };
    /// 
    /// typedef sequence<stCard> stCardVector;
    /// typedef sequence<wstring> wstrVector;
    ///
    /// struct stChassis
    /// {
    ///    long chassisId;
    ///    string chassisName;
    ///    string managementIp;
    ///    string typeName;
    ///    long sequenceNumber;
    ///    stCardVector cardVector;
    ///    boolean master;
    /// };
    ///
    /// struct stChassis_V2
    /// {
    ///    long chassisId;
    ///    string chassisName;
    ///    string managementIp;
    ///    string typeName;
    ///    long sequenceNumber;
    ///    stCardVector cardVector;
    ///    boolean master;
    ///    long timeSource;
    /// };
    ///
    /// typedef sequence<stPort> stPortVector;
    /// typedef sequence<stChassis> seqTopologyVector;
    /// typedef sequence<stChassis_V2> seqTopologyVector_V2;
    /// struct CardDetail
    /// {
    ///    CardAddress caddr;
    ///    seqStrings cdetail;
    /// };
    ///
    /// struct chassisChain
    /// {
    ///    string chassisIP;
    ///    long cableLength;
    /// };
    /// </summary>
    public struct stPort_V2 : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Carries the same fields as stPort plus captureState and transmitState.
        /// </summary>
        public int portId;

        public string typeName;
        public string owner;
        public int linkState;
        public int speed;
        public int duplex;
        public string managerIp;
        public Layer1Type physicalType;
        /// <summary>
        /// Capture and transmit state flags for the port.
        /// </summary>
        public bool captureState;
        public bool transmitState;

        /// <summary>
        /// Stores every argument as given.
        /// </summary>
        public stPort_V2(int portId, string typeName, string owner, int linkState, int speed, int duplex, string managerIp, Layer1Type physicalType, bool captureState, bool transmitState) {
            this.portId = portId;
            this.typeName = typeName;
            this.owner = owner;
            this.linkState = linkState;
            this.speed = speed;
            this.duplex = duplex;
            this.managerIp = managerIp;
            this.physicalType = physicalType;
            this.captureState = captureState;
            this.transmitState = transmitState;
        }
    }
}
