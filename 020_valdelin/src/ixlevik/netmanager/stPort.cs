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
    /// struct stPort
    /// {
    ///    long portId;
    ///    string typeName;
    ///    string owner;
    ///    long linkState;
    ///    long speed;
    ///    long duplex;
    ///    string managerIp;
    ///    Layer1Type physicalType;
    /// };
    ///
    /// typedef sequence<stPort> stPortVector;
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
    public struct stPort : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Port id within its card; the card and chassis come from the enclosing structures.
        /// </summary>
        public int portId;

        public string typeName;
        public string owner;
        /// <summary>
        /// Link state, speed and duplex are plain integers whose codes are defined outside this
        /// type.
        /// </summary>
        public int linkState;
        public int speed;
        public int duplex;
        public string managerIp;
        /// <summary>
        /// Physical layer type of the port.
        /// </summary>
        public Layer1Type physicalType;

        /// <summary>
        /// Stores every argument as given, with no validation.
        /// </summary>
        public stPort(int portId, string typeName, string owner, int linkState, int speed, int duplex, string managerIp, Layer1Type physicalType) {
            this.portId = portId;
            this.typeName = typeName;
            this.owner = owner;
            this.linkState = linkState;
            this.speed = speed;
            this.duplex = duplex;
            this.managerIp = managerIp;
            this.physicalType = physicalType;
        }
    }
}
