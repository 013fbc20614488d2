namespace ixlevik.netmanager.MultiNicPackage {
    
    /// <summary>
    /// IDL Definition
    /// 
    /// struct stNic
    /// {
    ///     long nicId;
    ///     string typeName;
    ///     long linkState;
    ///     long speed;
    ///     long duplex;
    ///     Layer1Type physicalType;
    /// };
    /// 
    /// typedef sequence<stNic> stNicVector;
    /// </summary>		
    public struct stNic : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// NIC id; the other fields mirror stPort but have no owner or manager address.
        /// </summary>
        public int nicId;

        public string typeName;
        public int linkState;
        public int speed;
        public int duplex;
        public Layer1Type physicalType;

        /// <summary>
        /// Stores every argument as given.
        /// </summary>
        public stNic(int nicId, string typeName, int linkState, int speed, int duplex, Layer1Type physicalType) {
            this.nicId = nicId;
            this.typeName = typeName;
            this.linkState = linkState;
            this.speed = speed;
            this.duplex = duplex;
            this.physicalType = physicalType;
        }
    }
}
