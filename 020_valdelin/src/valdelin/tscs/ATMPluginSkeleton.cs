/*
 * Defines the configuration surface of an ATM plugin: schema-backed scalar properties, two typed
 * range lists, change events, and the static metadata that ties them to an XML schema. The XML in
 * kMetaSchema is parsed into a schema node chained to the base skeleton's schema. The constructor
 * then looks up each property's Schema in that node's property map by name and wraps it in a
 * property holder. Each scalar setter compares the values, calls Changing handlers directly,
 * stores the value, and then hands Changed handlers to the current ExecContext. Remote method
 * lookup uses a table copied from the base skeleton in the static constructor, and the legacy
 * per-field ATM and PVC properties stay abstract for subclasses.
 */
namespace valdelin.tscs
{
    using valdelin.ct;
    using valdelin.scs;
    using System.Collections.Generic;
    using System.Collections;
    /// <summary>
    /// Abstract base whose property holders each keep their Schema entry and this object as parent.
    /// Holders are created in the constructor, read and written through the public properties, and
    /// released in Dispose. Any new property therefore needs all three places plus a matching entry
    /// in kMetaSchema.
    /// </summary>
    public abstract class ATMPluginSkeleton : SonetATMBasePlugin
    {
        /// <summary>
        /// Holder for the enabled flag, started as true to match the schema default. Every holder
        /// field here is null until the constructor body runs, which happens after the base
        /// constructor has returned.
        /// </summary>
        protected PropertyBool m_enabled = null;
        /// <summary>
        /// Interface type string; the schema lists kUNI and kNNI as choices, and the constructor
        /// starts it at kUNI.
        /// </summary>
        protected PropertyString m_atmInterfaceType = null;
        /// <summary>
        /// Coset flag, started as false to match the schema default.
        /// </summary>
        protected PropertyBool m_cosetEnable = null;
        /// <summary>
        /// Filler cell string; the schema lists kUnassigned and kIdle, and the constructor starts
        /// it at kUnassigned.
        /// </summary>
        protected PropertyString m_fillerCell = null;
        /// <summary>
        /// Pattern matching flag, started as true to match the schema default.
        /// </summary>
        protected PropertyBool m_atmPatternMatching = null;
        /// <summary>
        /// Reassembly timeout, in seconds per the schema description, with a schema range of 0 to
        /// 100; the constructor seeds it with 10.
        /// </summary>
        protected PropertyInt m_reassemblyTimeout = null;
        /// <summary>
        /// Typed AtmRange list, created once in the constructor and exposed only through a getter,
        /// so callers change its contents rather than replace it.
        /// </summary>
        protected MAIAtmRangeList m_atmRangeList = null;
        /// <summary>
        /// Typed PvcRange list with the same lifetime rules as the AtmRange list.
        /// </summary>
        protected MAIPvcRangeList m_pvcRangeList = null;
        
        /// <summary>
        /// Builds every holder from the shared meta schema, pairing each one with its schema entry
        /// and this instance as parent. The literal starting values repeat the schema defaults:
        /// true, kUNI, false, kUnassigned, true and 10.
        /// </summary>
        public ATMPluginSkeleton() : base()
        {
          // The static schema is already built here because static initialization finishes before
          // any instance is created. A key missing from a non-generic SortedList yields null, so a
          // misspelled name would pass a null Schema to the holder rather than fail at this line.
          System.Collections.SortedList propertyMap = ms_metaSchema.GetPropertyMap();
          m_enabled = new PropertyBool(true, (Schema)(propertyMap["enabled"]),this);
          m_atmInterfaceType = new PropertyString("kUNI", (Schema)(propertyMap["atmInterfaceType"]),this);
          m_cosetEnable = new PropertyBool(false, (Schema)(propertyMap["cosetEnable"]),this);
          m_fillerCell = new PropertyString("kUnassigned", (Schema)(propertyMap["fillerCell"]),this);
          m_atmPatternMatching = new PropertyBool(true, (Schema)(propertyMap["atmPatternMatching"]),this);
          // 10L is the schema default of 10 seconds and lies inside the 0 to 100 range.
          m_reassemblyTimeout = new PropertyInt(10L, (Schema)(propertyMap["reassemblyTimeout"]),this);
          // The list wrappers take only a schema and a parent; their element type is fixed inside
          // each wrapper class.
          m_atmRangeList = new MAIAtmRangeList((Schema)(propertyMap["atmRangeList"]),this);
          m_pvcRangeList = new MAIPvcRangeList((Schema)(propertyMap["pvcRangeList"]),this);
        
      }
        
        /// <summary>
        /// Shared by every instance and returned by the schema property. It is built from
        /// kMetaSchema with the base skeleton's schema as parent. Reading
        /// SonetATMBasePluginSkeleton.ms_metaSchema here makes that class complete its static setup
        /// first.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, SonetATMBasePluginSkeleton.ms_metaSchema);
        
        /// <summary>
        /// Disposes base resources first, then each holder in declaration order. The whole body is
        /// skipped when the inherited m_disposed flag is already true; this method only reads that
        /// flag.
        /// </summary>
        public override void Dispose()
        {
          if (!m_disposed)
          {
            base.Dispose();
            m_enabled.Dispose();
            m_atmInterfaceType.Dispose();
            m_cosetEnable.Dispose();
            m_fillerCell.Dispose();
            m_atmPatternMatching.Dispose();
            m_reassemblyTimeout.Dispose();
            m_atmRangeList.Dispose();
            m_pvcRangeList.Dispose();
          }
        }
        /// <summary>
        /// Returns the static schema node, so every instance reports the same object.
        /// </summary>
        public override SchemaNode schema
        {
          get
          {
            return ms_metaSchema;
          }
        }
        
        /// <summary>
        /// All the scalar properties follow this setter sequence. It boxes the old value and
        /// returns early on equality, so no event fires. Otherwise it calls Changing handlers
        /// unless the current ExecContext disables events, stores the value, then passes Changed
        /// handlers to ProcessEvent. Example: with enabled true, assigning true does nothing;
        /// assigning false sends Changing with old true and new false, stores false, then hands
        /// Changed the same pair.
        /// </summary>
        [SerializableProperty()]
        public bool enabled
        {
          get
          {
            return m_enabled.v;
          }
          set
          {
            // Boxed so it can be compared through object.Equals and carried inside the
            // ValueChangeEvent.
            object oldValue = m_enabled.v;
            if (object.Equals(oldValue, value)) return;
            // Changing handlers run before the store, so a handler reading this property still
            // sees the old value. If a handler throws, the assignment is never made.
            if (m_EventEnabledChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                m_EventEnabledChanging(this, new ValueChangeEvent(m_enabled.Name, oldValue, value));
            }
            m_enabled.v = value;
            // Unlike the Changing branch, this check does not read DisableEvents; what happens to
            // the handler is left to ProcessEvent.
            if (m_EventEnabledChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(m_EventEnabledChanged, this, new ValueChangeEvent(m_enabled.Name, oldValue, value));
            }
          }
        }
        
        /// <summary>
        /// The setter does not check the value against the kUNI and kNNI choices in kMetaSchema.
        /// Because object.Equals on strings is ordinal and case-sensitive, writing kuni over kUNI
        /// counts as a change and fires both events.
        /// </summary>
        [SerializableProperty()]
        public string atmInterfaceType
        {
          get
          {
            return m_atmInterfaceType.v;
          }
          set
          {
            object oldValue = m_atmInterfaceType.v;
            // Two nulls compare equal here, so assigning null over a null value fires nothing.
            if (object.Equals(oldValue, value)) return;
            if (m_EventAtmInterfaceTypeChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                m_EventAtmInterfaceTypeChanging(this, new ValueChangeEvent(m_atmInterfaceType.Name, oldValue, value));
            }
            m_atmInterfaceType.v = value;
            if (m_EventAtmInterfaceTypeChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(m_EventAtmInterfaceTypeChanged, this, new ValueChangeEvent(m_atmInterfaceType.Name, oldValue, value));
            }
          }
        }
        
        /// <summary>
        /// Starts false; the setter uses the same compare, Changing, store, Changed order as
        /// enabled.
        /// </summary>
        [SerializableProperty()]
        public bool cosetEnable
        {
          get
          {
            return m_cosetEnable.v;
          }
          set
          {
            // Boxed bool; Equals compares the flag values, so only an actual flip passes the early
            // return.
            object oldValue = m_cosetEnable.v;
            if (object.Equals(oldValue, value)) return;
            if (m_EventCosetEnableChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                m_EventCosetEnableChanging(this, new ValueChangeEvent(m_cosetEnable.Name, oldValue, value));
            }
            m_cosetEnable.v = value;
            if (m_EventCosetEnableChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(m_EventCosetEnableChanged, this, new ValueChangeEvent(m_cosetEnable.Name, oldValue, value));
            }
          }
        }
        
        /// <summary>
        /// Schema choices are kUnassigned and kIdle, matched case-sensitively just like
        /// atmInterfaceType.
        /// </summary>
        [SerializableProperty()]
        public string fillerCell
        {
          get
          {
            return m_fillerCell.v;
          }
          set
          {
            object oldValue = m_fillerCell.v;
            // An unchanged string returns here before any handler or the holder is touched.
            if (object.Equals(oldValue, value)) return;
            if (m_EventFillerCellChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                m_EventFillerCellChanging(this, new ValueChangeEvent(m_fillerCell.Name, oldValue, value));
            }
            m_fillerCell.v = value;
            if (m_EventFillerCellChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(m_EventFillerCellChanged, this, new ValueChangeEvent(m_fillerCell.Name, oldValue, value));
            }
          }
        }
        
        /// <summary>
        /// Starts true; follows the same event sequence as the other flags.
        /// </summary>
        [SerializableProperty()]
        public bool atmPatternMatching
        {
          get
          {
            return m_atmPatternMatching.v;
          }
          set
          {
            object oldValue = m_atmPatternMatching.v;
            if (object.Equals(oldValue, value)) return;
            if (m_EventAtmPatternMatchingChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                m_EventAtmPatternMatchingChanging(this, new ValueChangeEvent(m_atmPatternMatching.Name, oldValue, value));
            }
            m_atmPatternMatching.v = value;
            if (m_EventAtmPatternMatchingChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(m_EventAtmPatternMatchingChanged, this, new ValueChangeEvent(m_atmPatternMatching.Name, oldValue, value));
            }
          }
        }
        
        /// <summary>
        /// The holder's v is assigned a long and read back as a long, so both sides of the
        /// comparison are boxed longs and Equals compares numbers. Setting 10 over 10 is a no-op,
        /// while going from 10 to 20 fires both events with old 10 and new 20. This setter does not
        /// enforce the schema range of 0 to 100.
        /// </summary>
        [SerializableProperty()]
        public long reassemblyTimeout
        {
          get
          {
            return m_reassemblyTimeout.v;
          }
          set
          {
            object oldValue = m_reassemblyTimeout.v;
            if (object.Equals(oldValue, value)) return;
            if (m_EventReassemblyTimeoutChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                m_EventReassemblyTimeoutChanging(this, new ValueChangeEvent(m_reassemblyTimeout.Name, oldValue, value));
            }
            // The store happens between the two notifications, so Changed consumers read the new
            // value through the getter.
            m_reassemblyTimeout.v = value;
            if (m_EventReassemblyTimeoutChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(m_EventReassemblyTimeoutChanged, this, new ValueChangeEvent(m_reassemblyTimeout.Name, oldValue, value));
            }
          }
        }
        
        /// <summary>
        /// Strongly typed view over PropertyObjectList whose element type is fixed to AtmRange in
        /// the base constructor call. Each member narrows a parameter or result and forwards to the
        /// base. Callers that hold the list as the base type reach the untyped members instead.
        /// </summary>
        public class MAIAtmRangeList : PropertyObjectList
        {
            public MAIAtmRangeList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, typeof(AtmRange), false, i_parent)
            {
            }
            /// <summary>
            /// Hides the base indexer. The getter casts the result, so a stored element that is not
            /// an AtmRange throws InvalidCastException, while null passes through unchanged.
            /// </summary>
            public new AtmRange this[int i_index]
            {
              get
              {
                return (AtmRange)(base[i_index]);
              }
              set
              {
                base[i_index] = value;
              }
            }
            /// <summary>
            /// Forwards unchanged, so bounds checks and duplicate handling are whatever
            /// PropertyObjectList does.
            /// </summary>
            public void Insert(int i_index, AtmRange i_value)
            {
              base.Insert(i_index, i_value);
            }
            /// <summary>
            /// Returns the index reported by the base Add.
            /// </summary>
            public int Add(AtmRange i_value)
            {
              return base.Add(i_value);
            }
            /// <summary>
            /// Only narrows the argument type; equality and lookup come from the base list.
            /// </summary>
            public bool Contains(AtmRange i_value)
            {
              return base.Contains(i_value);
            }
            public int IndexOf(AtmRange i_value)
            {
              return base.IndexOf(i_value);
            }
            /// <summary>
            /// Forwards to the base Remove; what happens for an element not in the list is decided
            /// there.
            /// </summary>
            public void Remove(AtmRange i_value)
            {
              base.Remove(i_value);
            }
        }
        
        /// <summary>
        /// Returns the same instance on every call, and changes go through its members. The schema
        /// declares it a sync node list of AtmRange.
        /// </summary>
        [SerializableProperty()]
        public MAIAtmRangeList atmRangeList
        {
          get
          {
            return m_atmRangeList;
          }
        }
        
        /// <summary>
        /// PvcRange counterpart of MAIAtmRangeList, with the element type fixed in the base
        /// constructor call.
        /// </summary>
        public class MAIPvcRangeList : PropertyObjectList
        {
            public MAIPvcRangeList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, typeof(PvcRange), false, i_parent)
            {
            }
            /// <summary>
            /// Casts to PvcRange with the same InvalidCastException and null behavior as the
            /// AtmRange indexer.
            /// </summary>
            public new PvcRange this[int i_index]
            {
              get
              {
                return (PvcRange)(base[i_index]);
              }
              set
              {
                base[i_index] = value;
              }
            }
            public void Insert(int i_index, PvcRange i_value)
            {
              base.Insert(i_index, i_value);
            }
            /// <summary>
            /// Returns the index reported by the base Add.
            /// </summary>
            public int Add(PvcRange i_value)
            {
              return base.Add(i_value);
            }
            public bool Contains(PvcRange i_value)
            {
              return base.Contains(i_value);
            }
            public int IndexOf(PvcRange i_value)
            {
              return base.IndexOf(i_value);
            }
            public void Remove(PvcRange i_value)
            {
              base.Remove(i_value);
            }
        }
        
        /// <summary>
        /// Read-only access to the single PvcRange list created in the constructor; the schema
        /// declares it a sync node list.
        /// </summary>
        [SerializableProperty()]
        public MAIPvcRangeList pvcRangeList
        {
          get
          {
            return m_pvcRangeList;
          }
        }
        
        /// <summary>
        /// Looks up the shared table by fingerprint. Hashtable returns null for a missing key, so
        /// the result is null; a null fingerprint throws ArgumentNullException.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
          return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        /// <summary>
        /// Instance form of the same lookup. Both read the static table, so every instance resolves
        /// a fingerprint to the same method.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
          return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        /// <summary>
        /// Adds no matching of its own and returns whatever the base decides.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
        /// <summary>
        /// Builds a new ClassInfo on every read, chained to the base skeleton's info. It names
        /// ATMPlugin at version 1, with a superclass version list holding a single ATMPlugin
        /// version 1 entry.
        /// </summary>
        public static valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            get
            {
                System.Collections.ArrayList superClassVersions = new System.Collections.ArrayList();
                superClassVersions.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("ATMPlugin", 1, false));
                return new valdelin.ct.PackageManager.ClassInfo(SonetATMBasePluginSkeleton._classInfo, typeof(ATMPlugin), "ATMPlugin", 1, false, superClassVersions, "");
            }
        }
        /// <summary>
        /// Legacy scalar left for subclasses to implement. Per its attribute and schema it stands
        /// for firstVpi of the first PvcRange element, with range 0 to 255 and default 0. Being
        /// obsolete without the error flag, using it produces a compiler warning.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents firstVpi for the first element in PvcRange list")]
        public abstract long firstVpi
        {
          get;
          set;
        }
        /// <summary>
        /// Schema range 0 to 256, default 1; stands for vpiStep of the first PvcRange element.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents vpiStep for the first element in PvcRange list")]
        public abstract long vpiStep
        {
          get;
          set;
        }
        /// <summary>
        /// Schema range 0 to 256, default 1.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents vpiCount for the first element in PvcRange list")]
        public abstract long vpiCount
        {
          get;
          set;
        }
        /// <summary>
        /// Schema range 32 to 65535, default 32, so the lowest allowed value is also the default.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents firstVci for the first element in PvcRange list")]
        public abstract long firstVci
        {
          get;
          set;
        }
        /// <summary>
        /// Schema range 0 to 65502, default 1.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents vciStep for the first element in PvcRange list")]
        public abstract long vciStep
        {
          get;
          set;
        }
        /// <summary>
        /// Schema range 0 to 65502, default 4063.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents vciCount for the first element in PvcRange list")]
        public abstract long vciCount
        {
          get;
          set;
        }
        /// <summary>
        /// Per the schema, the VCI moves on every addressPerVci addresses; range 0 to 65535,
        /// default 1.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents addressPerVci for the first element in PvcRange list")]
        public abstract long addressPerVci
        {
          get;
          set;
        }
        /// <summary>
        /// Per the schema, the VPI moves on every addressPerVpi addresses; range 0 to 65535,
        /// default 1.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents addressPerVpi for the first element in PvcRange list")]
        public abstract long addressPerVpi
        {
          get;
          set;
        }
        /// <summary>
        /// Schema choices are 0 for VCI, 1 for VPI and 2 for Both, default 2. As a plain long,
        /// nothing at this level limits it to those values.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("PvcRange list must be used instead. Represents atmPvcIncrMode for the first element in PvcRange list")]
        public abstract long atmPvcIncrMode
        {
          get;
          set;
        }
        /// <summary>
        /// Typed as a string although the schema choices are the numeric strings 1 to 4 and 6 to
        /// 10; the default is 1.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("AtmRange list must be used instead. Represents encapsulation for the first element in AtmRange list")]
        public abstract string encapsulation
        {
          get;
          set;
        }
        /// <summary>
        /// Base MAC string used when addresses are created, per the schema; the schema default is
        /// aa:bb:cc:00:00:00.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("AtmRange list must be used instead. Represents mac for the first element in AtmRange list")]
        public abstract string mac
        {
          get;
          set;
        }
        /// <summary>
        /// MAC-formatted step added per created address, per the schema; the schema default is
        /// 00:00:00:00:00:01.
        /// </summary>
        [SerializableProperty()]
        [System.ObsoleteAttribute("AtmRange list must be used instead. Represents incrementBy for the first element in AtmRange list")]
        public abstract string incrementBy
        {
          get;
          set;
        }
        
        /// <summary>
        /// Custom accessors marked Synchronized lock on this instance, so concurrent subscribe and
        /// unsubscribe calls do not lose each other's handlers. Delegate.Remove yields null once
        /// the last handler is gone, which is why the setters test for null.
        /// </summary>
        public event ValueChangeHandler EventEnabledChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventEnabledChanging = (ValueChangeHandler)System.Delegate.Combine(m_EventEnabledChanging, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventEnabledChanging = (ValueChangeHandler)System.Delegate.Remove(m_EventEnabledChanging, value);
            }
        }
        /// <summary>
        /// Backing delegate for the enabled Changing event; null means no subscribers.
        /// </summary>
        private ValueChangeHandler m_EventEnabledChanging = null;
        
        /// <summary>
        /// Handlers added here are not called directly by the setter but passed to
        /// ExecContext.ProcessEvent after the store.
        /// </summary>
        public event ValueChangeHandler EventEnabledChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventEnabledChanged = (ValueChangeHandler)System.Delegate.Combine(m_EventEnabledChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventEnabledChanged = (ValueChangeHandler)System.Delegate.Remove(m_EventEnabledChanged, value);
            }
        }
        /// <summary>
        /// Backing delegate for the enabled Changed event; null means no subscribers.
        /// </summary>
        private ValueChangeHandler m_EventEnabledChanged = null;
        
        /// <summary>
        /// Raised before the interface type is stored, and only when the current context does not
        /// disable events.
        /// </summary>
        public event ValueChangeHandler EventAtmInterfaceTypeChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventAtmInterfaceTypeChanging = (ValueChangeHandler)System.Delegate.Combine(m_EventAtmInterfaceTypeChanging, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventAtmInterfaceTypeChanging = (ValueChangeHandler)System.Delegate.Remove(m_EventAtmInterfaceTypeChanging, value);
            }
        }
        private ValueChangeHandler m_EventAtmInterfaceTypeChanging = null;
        
        /// <summary>
        /// Handed to ProcessEvent after the new interface type is stored.
        /// </summary>
        public event ValueChangeHandler EventAtmInterfaceTypeChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventAtmInterfaceTypeChanged = (ValueChangeHandler)System.Delegate.Combine(m_EventAtmInterfaceTypeChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventAtmInterfaceTypeChanged = (ValueChangeHandler)System.Delegate.Remove(m_EventAtmInterfaceTypeChanged, value);
            }
        }
        private ValueChangeHandler m_EventAtmInterfaceTypeChanged = null;
        
        /// <summary>
        /// Raised before the coset flag is stored, and only when events are not disabled.
        /// </summary>
        public event ValueChangeHandler EventCosetEnableChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventCosetEnableChanging = (ValueChangeHandler)System.Delegate.Combine(m_EventCosetEnableChanging, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventCosetEnableChanging = (ValueChangeHandler)System.Delegate.Remove(m_EventCosetEnableChanging, value);
            }
        }
        private ValueChangeHandler m_EventCosetEnableChanging = null;
        
        /// <summary>
        /// Handed to ProcessEvent after the coset flag is stored.
        /// </summary>
        public event ValueChangeHandler EventCosetEnableChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventCosetEnableChanged = (ValueChangeHandler)System.Delegate.Combine(m_EventCosetEnableChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventCosetEnableChanged = (ValueChangeHandler)System.Delegate.Remove(m_EventCosetEnableChanged, value);
            }
        }
        private ValueChangeHandler m_EventCosetEnableChanged = null;
        
        /// <summary>
        /// Raised before the filler cell value is stored, and only when events are not disabled.
        /// </summary>
        public event ValueChangeHandler EventFillerCellChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventFillerCellChanging = (ValueChangeHandler)System.Delegate.Combine(m_EventFillerCellChanging, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventFillerCellChanging = (ValueChangeHandler)System.Delegate.Remove(m_EventFillerCellChanging, value);
            }
        }
        private ValueChangeHandler m_EventFillerCellChanging = null;
        
        /// <summary>
        /// Handed to ProcessEvent after the filler cell value is stored.
        /// </summary>
        public event ValueChangeHandler EventFillerCellChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventFillerCellChanged = (ValueChangeHandler)System.Delegate.Combine(m_EventFillerCellChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventFillerCellChanged = (ValueChangeHandler)System.Delegate.Remove(m_EventFillerCellChanged, value);
            }
        }
        private ValueChangeHandler m_EventFillerCellChanged = null;
        
        /// <summary>
        /// Raised before the pattern matching flag is stored, and only when events are not
        /// disabled.
        /// </summary>
        public event ValueChangeHandler EventAtmPatternMatchingChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventAtmPatternMatchingChanging = (ValueChangeHandler)System.Delegate.Combine(m_EventAtmPatternMatchingChanging, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventAtmPatternMatchingChanging = (ValueChangeHandler)System.Delegate.Remove(m_EventAtmPatternMatchingChanging, value);
            }
        }
        private ValueChangeHandler m_EventAtmPatternMatchingChanging = null;
        
        /// <summary>
        /// Handed to ProcessEvent after the pattern matching flag is stored.
        /// </summary>
        public event ValueChangeHandler EventAtmPatternMatchingChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventAtmPatternMatchingChanged = (ValueChangeHandler)System.Delegate.Combine(m_EventAtmPatternMatchingChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventAtmPatternMatchingChanged = (ValueChangeHandler)System.Delegate.Remove(m_EventAtmPatternMatchingChanged, value);
            }
        }
        private ValueChangeHandler m_EventAtmPatternMatchingChanged = null;
        
        /// <summary>
        /// Raised before the timeout is stored, and only when events are not disabled.
        /// </summary>
        public event ValueChangeHandler EventReassemblyTimeoutChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventReassemblyTimeoutChanging = (ValueChangeHandler)System.Delegate.Combine(m_EventReassemblyTimeoutChanging, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventReassemblyTimeoutChanging = (ValueChangeHandler)System.Delegate.Remove(m_EventReassemblyTimeoutChanging, value);
            }
        }
        private ValueChangeHandler m_EventReassemblyTimeoutChanging = null;
        
        /// <summary>
        /// Handed to ProcessEvent after the timeout is stored.
        /// </summary>
        public event ValueChangeHandler EventReassemblyTimeoutChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_EventReassemblyTimeoutChanged = (ValueChangeHandler)System.Delegate.Combine(m_EventReassemblyTimeoutChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_EventReassemblyTimeoutChanged = (ValueChangeHandler)System.Delegate.Remove(m_EventReassemblyTimeoutChanged, value);
            }
        }
        private ValueChangeHandler m_EventReassemblyTimeoutChanged = null;
        
        /// <summary>
        /// XML description of the ATMPlugin node, fed to ms_metaSchema. Each name element must
        /// match a key the constructor reads from the property map, and its default must match the
        /// constructor literal. Ranges and choices declared here are not re-checked by the setters
        /// in this class. As a const, it is copied at compile time into any assembly that
        /// references it.
        /// </summary>
        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"ATMPlugin\" baseType=\"SonetATMBasePlugin\">\r\n                <help>ATM Plugin configures ATM settings on ATM ports.</help>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents firstVpi for the first element in PvcRange list</obsolete>\r\n                    <name>firstVpi</name>\r\n                    <default>0</default>\r\n                    <min>0</min>\r\n                    <max>255</max>\r\n                    <description>First ATM VPI value to use.</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents vpiStep for the first element in PvcRange list</obsolete>\r\n                    <name>vpiStep</name>\r\n                    <default>1</default>\r\n                    <min>0</min>\r\n                    <max>256</max>\r\n                    <description>Step size for VPI increment</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents vpiCount for the first element in PvcRange list</obsolete>\r\n                    <name>vpiCount</name>\r\n                    <default>1</default>\r\n                    <min>0</min>\r\n                    <max>256</max>\r\n                    <description>Number of VPIs</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents firstVci for the first element in PvcRange list</obsolete>\r\n                    <name>firstVci</name>\r\n                    <default>32</default>\r\n                    <min>32</min>\r\n                    <max>65535</max>\r\n                    <description>First ATM VCI value to use</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents vciStep for the first element in PvcRange list</obsolete>\r\n                    <name>vciStep</name>\r\n                    <default>1</default>\r\n                    <min>0</min>\r\n                    <max>65502</max>\r\n                    <description>Step size for VCI increment</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents vciCount for the first element in PvcRange list</obsolete>\r\n                    <name>vciCount</name>\r\n                    <default>4063</default>\r\n                    <min>0</min>\r\n                    <max>65502</max>\r\n                    <description>Number of VCIs</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents addressPerVci for the first element in PvcRange list</obsolete>\r\n                    <name>addressPerVci</name>\r\n                    <default>1</default>\r\n                    <min>0</min>\r\n                    <max>65535</max>\r\n                    <description>Increment VCI every 'addressPerVci' addresses</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents addressPerVpi for the first element in PvcRange list</obsolete>\r\n                    <name>addressPerVpi</name>\r\n                    <default>1</default>\r\n                    <min>0</min>\r\n                    <max>65535</max>\r\n                    <description>Increment VPI every 'addressPerVpi' addresses</description>\r\n                </PropertyInt>\r\n                \r\n                <PropertyInt>\r\n                    <obsolete>PvcRange list must be used instead. Represents atmPvcIncrMode for the first element in PvcRange list</obsolete>\r\n                    <name>atmPvcIncrMode</name>\r\n                    <description>Values can be kAtmPvcIncrVciFirst,kAtmPvcIncrVpiFirst,kAtmPvcIncrBoth</description>\r\n                    <default>2</default>\r\n                    <choices>\r\n                        <choice name=\"VCI\" value=\"0\" />\r\n                        <choice name=\"VPI\" value=\"1\" />\r\n                        <choice name=\"Both\" value=\"2\" />\r\n                    </choices>\r\n                </PropertyInt>  \r\n                \r\n                <PropertyString>\r\n                    <obsolete>AtmRange list must be used instead. Represents encapsulation for the first element in AtmRange list</obsolete>\r\n                    <name>encapsulation</name>\r\n                    <description>The type of ATM transport encapsulation</description>\r\n                    <default>1</default>\r\n                    <choices>\r\n                        <choice name=\"VC Mux IPv4 Routed\" value=\"1\" />\r\n                        <choice name=\"VC Mux Bridged Ethernet (FCS)\" value=\"2\" />\r\n                        <choice name=\"VC Mux Bridged Ethernet (no FCS)\" value=\"3\" />\r\n                        <choice name=\"VC Mux IPv6 Routed\" value=\"4\" />\r\n                        <choice name=\"LLC Routed AAL5 Snap\" value=\"6\" />\r\n                        <choice name=\"LLC Bridged Ethernet (FCS)\" value=\"7\" />\r\n                        <choice name=\"LLC Bridged Ethernet (no FCS)\" value=\"8\" />\r\n                        <choice name=\"LLC Encap PPP\" value=\"9\" />\r\n                        <choice name=\"VC Mux PPP\" value=\"10\" />\r\n                    </choices>\r\n                </PropertyString> \r\n            \r\n                <PropertyString>\r\n                    <obsolete>AtmRange list must be used instead. Represents mac for the first element in AtmRange list</obsolete>\r\n                    <name>mac</name>\r\n                    <default>aa:bb:cc:00:00:00</default>\r\n                    <description>base value used when the plugin creates a mac addresses.</description>\r\n                </PropertyString>\r\n                \r\n                <PropertyString>\r\n                    <obsolete>AtmRange list must be used instead. Represents incrementBy for the first element in AtmRange list</obsolete>\r\n                    <name>incrementBy</name>\r\n                    <default>00:00:00:00:00:01</default>\r\n                    <description>Incrementor used when the plugin creates a range of macs.</description>\r\n                </PropertyString>\r\n                \r\n                <PropertyBoolean>\r\n                    <name>enabled</name>\r\n                    <default>true</default>\r\n                    <description>True enables the plugin, false disables the plugin.</description>\r\n                </PropertyBoolean>\r\n                \r\n                <PropertyString>\r\n                    <name>atmInterfaceType</name>\r\n                    <description>May take the following values: kUNI, kNNI</description>\r\n                    <default>kUNI</default>\r\n                    <choices>\r\n                        <choice value=\"kUNI\" name=\"UNI\" />\r\n                        <choice value=\"kNNI\" name=\"NNI\" />\r\n                    </choices>\r\n                </PropertyString>  \r\n                \r\n                <PropertyBoolean>\r\n                    <name>cosetEnable</name>\r\n                    <default>false</default>\r\n                    <description>Enable Coset(header error correction) if true, disable if false.</description>\r\n                </PropertyBoolean> \r\n                 \r\n                <PropertyString>\r\n                    <name>fillerCell</name>\r\n                    <description>May take the following values: kUnassigned, kIdle</description>\r\n                    <default>kUnassigned</default>\r\n                    <choices>\r\n                        <choice value=\"kUnassigned\" name=\"Unassigned\" />\r\n                        <choice value=\"kIdle\" name=\"Idle\" />\r\n                    </choices>\r\n                </PropertyString>      \r\n                \r\n                <PropertyBoolean>\r\n                    <name>atmPatternMatching</name>\r\n                    <default>true</default>\r\n                    <description>Enable atm Pattern matching if true, disable if false.</description>\r\n                </PropertyBoolean> \r\n                \r\n                <PropertyInt>\r\n                    <name>reassemblyTimeout</name>\r\n                    <default>10</default>\r\n                    <min>0</min>\r\n                    <max>100</max>\r\n                    <description>Value of reassembly timeout in seconds.</description>\r\n                </PropertyInt>  \r\n                \r\n                <PropertyNodeList nodeType=\"AtmRange\" type=\"sync\">\r\n                    <name>atmRangeList</name>\r\n                    <help>The list of atm ranges. See the AtmRange for details.</help>\r\n                </PropertyNodeList>\r\n                \r\n                <PropertyNodeList nodeType=\"PvcRange\" type=\"sync\">\r\n                    <name>pvcRangeList</name>\r\n                    <help>The list of pvc ranges. See the PvcRange for details.</help>\r\n                </PropertyNodeList>\r\n                \r\n            </Node>\r\n            \r\n        ";
        /// <summary>
        /// Fingerprint-to-XRemoteMethod table; being readonly, it can only be assigned in the
        /// static constructor.
        /// </summary>
        protected static readonly System.Collections.Hashtable ms_Methods = null;
        /// <summary>
        /// Runs after the static field initializers, so ms_metaSchema already exists.
        /// Hashtable.Clone makes a shallow copy: keys added to this table stay out of the base
        /// table, but the XRemoteMethod objects are shared.
        /// </summary>
        static ATMPluginSkeleton()
        {
          ms_Methods = (System.Collections.Hashtable)SonetATMBasePluginSkeleton.ms_Methods.Clone();
        }
        }
        }
