namespace ixlevik.netmanager {
    /// <summary>
    /// IDL Definition
    /// 
    /// struct PortInformation
    /// {
    ///    long portId;
    ///    string typeName;
    ///    string owner;
    ///    long linkState;
    ///    long speed;
    ///    long duplex;
    ///    string managerIp;
    ///    Layer1Type physicalType;
    ///    PortCpuStatus portStatus;
    /// };
    /// </summary>
    public struct PortInformation : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Carries the same fields as stPort plus a port CPU status.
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
        /// CPU status of the port.
        /// </summary>
        public PortCpuStatus portStatus;

        /// <summary>
        /// Stores every argument as given.
        /// </summary>
        public PortInformation(int portId, string typeName, string owner, int linkState, int speed, int duplex, string managerIp, Layer1Type physicalType, PortCpuStatus portStatus) {
            this.portId = portId;
            this.typeName = typeName;
            this.owner = owner;
            this.linkState = linkState;
            this.speed = speed;
            this.duplex = duplex;
            this.managerIp = managerIp;
            this.physicalType = physicalType;
            this.portStatus = portStatus;
        }
    }
}
