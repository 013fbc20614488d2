namespace valdelin.tscs
{
    using valdelin.ct;

    /// <summary>
    /// A Vlan whose properties redirect to the single VLAN of the owning router instead of to its
    /// own backing fields. It reports the type name "Vlan" so that it serializes like a plain Vlan.
    /// </summary>
    internal class VlanProxy : Vlan
    {
        public override string typeName { get { return "Vlan"; } }

        public EmulatedRouterPlugin m_er = null;

        /// <summary>
        /// The router must not be null, because every property accessor dereferences it.
        /// </summary>
        public VlanProxy(EmulatedRouterPlugin i_er) { m_er = i_er; }

        /// <summary>
        /// Use EthernetPlugin or provide single range support in the base Vlan node instead.
        /// Usage of this is restricted to backward compatibility only.
        /// </summary>
        [SerializableProperty]
        public new bool enabled 
        { 
            // A read passes false and a write passes true to GetSingleVlan. These members hide the
            // base members with 'new', so code holding a Vlan or VlanSkeleton reference still
            // reaches the proxy's own base fields and not the router.
            get {return m_er.GetSingleVlan(false).enabled; }
            set {m_er.GetSingleVlan(true).enabled = value; }
        }

        /// <summary>
        /// Use EthernetPlugin or provide single range support in the base Vlan node instead.
        /// Usage of this is restricted to backward compatibility only.
        /// </summary>
        [SerializableProperty]
        public new long id 
        { 
            // Validation runs on the Vlan returned by the router, so the 1..4096 rule applies
            // there. Writes to this proxy never trigger its own handlers.
            get {return m_er.GetSingleVlan(false).id; }
            set {m_er.GetSingleVlan(true).id = value; }
        }

        /// <summary>
        /// Use EthernetPlugin or provide single range support in the base Vlan node instead.
        /// Usage of this is restricted to backward compatibility only.
        /// </summary>
        [SerializableProperty]
        public new long priority 
        { 
            // Redirected the same way as id, so the 0..7 check runs on the router's Vlan.
            get {return m_er.GetSingleVlan(false).priority; }
            set { m_er.GetSingleVlan(true).priority = value; }
        }

        /// <summary>
        /// Use EthernetPlugin or provide single range support in the base Vlan node instead.
        /// Usage of this is restricted to backward compatibility only.
        /// </summary>
        [SerializableProperty]
        public new long stepSize 
        { 
            // Redirected the same way as id.
            get {return m_er.GetSingleVlan(false).stepSize; }
            set { m_er.GetSingleVlan(true).stepSize = value; }
        }

        /// <summary>
        /// Use EthernetPlugin or provide single range support in the base Vlan node instead.
        /// Usage of this is restricted to backward compatibility only.
        /// </summary>
        [SerializableProperty]
        public new long incrementBy 
        { 
            // Redirected the same way as id.
            get {return m_er.GetSingleVlan(false).incrementBy; }
            set {m_er.GetSingleVlan(true).incrementBy = value; }
        }
    }
}
