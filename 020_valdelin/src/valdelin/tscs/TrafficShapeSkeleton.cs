/*
 * Defines the state of a TrafficShape: three integer durations, standby, sustain and offline,
 * whose ranges and defaults are declared in kMetaSchema and held in PropertyInt objects built from
 * that schema's property map. Each setter skips an unchanged value, raises its Changing event
 * directly unless the current ExecContext disables events, stores the value, then hands its
 * Changed event to ExecContext.CurrentContext.ProcessEvent. No remote methods are added: the
 * dispatch table is a clone of XProtocolObjectSkeleton's. Dispose releases the base object first
 * and then the three properties.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	/// <exclude/>
	public abstract class TrafficShapeSkeleton : XProtocolObject
	{
		/// <exclude/>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""TrafficShape"" baseType=""XProtocolObject"">
            	<PropertyInt>
            		<name>standbyDuration</name>
            		<description>The duration to wait prior to run the activity relative to start of test (in seconds)</description>
            		<minValue>0</minValue>
            		<maxValue>3600000</maxValue>
            		<default>0</default>
            	</PropertyInt>
            
            	<PropertyInt>
            		<name>sustainDuration</name>
            		<description>The duration to run traffic (seconds)</description>
            		<minValue>10</minValue>
            		<maxValue>3600000</maxValue>
            		<default>20</default>
            	</PropertyInt>
            	
            	<PropertyInt>
            		<name>offlineDuration</name>
            		<description>The duration to stay offline prior to next iteration (in seconds)</description>
            		<minValue>0</minValue>
            		<maxValue>3600000</maxValue>
            		<default>0</default>
            	</PropertyInt>
            	
            </Node> 
        ";

		/// <exclude/>
		public static readonly SchemaNode ms_metaSchema;

		/// <exclude/>
		protected static readonly Hashtable ms_Methods;

    /// <exclude/>
		protected PropertyInt m_standbyDuration = null;
    /// <exclude/>
		protected PropertyInt m_sustainDuration = null;
    /// <exclude/>
		protected PropertyInt m_offlineDuration = null;

    // =====================================================================
		/// <exclude/>
		public event ValueChangeHandler EventStandbyDurationChanging;

		// =====================================================================
		/// <exclude/>
		public event ValueChangeHandler EventStandbyDurationChanged;

		// =====================================================================
		/// <exclude/>
		public event ValueChangeHandler EventSustainDurationChanging;

		// =====================================================================
		/// <exclude/>
		public event ValueChangeHandler EventSustainDurationChanged;

		// =====================================================================
		/// <exclude/>
		public event ValueChangeHandler EventOfflineDurationChanging;

		// =====================================================================
		/// <exclude/>
		public event ValueChangeHandler EventOfflineDurationChanged;

		// =====================================================================

		/// <exclude/>
		static TrafficShapeSkeleton()
		{
			// XProtocolObjectSkeleton's schema is the parent, matching baseType in kMetaSchema.
			ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

			ms_Methods = null;
			// Cloned so this type has a table of its own, even though it registers no methods.
			ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
		}

		/// <exclude/>
		public TrafficShapeSkeleton()
		{
			// Keys are the name entries in kMetaSchema; a key renamed only there would hand a null
			// Schema to the PropertyInt below.
			SortedList propertyMap = ms_metaSchema.GetPropertyMap();

            
			m_standbyDuration = new PropertyInt(0, (Schema) propertyMap["standbyDuration"], this);
			// The initial values 0, 20 and 0 equal the default entries in kMetaSchema; changing
			// one without the other makes a new object disagree with its schema.
			m_sustainDuration = new PropertyInt(20, (Schema) propertyMap["sustainDuration"], this);
			m_offlineDuration = new PropertyInt(0, (Schema) propertyMap["offlineDuration"], this);
		}

		//========================================================================
		/// <exclude/>
		public override void Dispose()
		{
			// The property objects are disposed only while m_disposed is false, and after
			// base.Dispose.
			if (m_disposed == false)
			{
				base.Dispose();
				m_standbyDuration.Dispose();
				m_sustainDuration.Dispose();
				m_offlineDuration.Dispose();
			}
		}

		/// <exclude/>
		public override SchemaNode schema
		{
			get
			{
				return ms_metaSchema;
			}
		}

    /// <exclude/>
    // property standbyDuration
    [SerializableProperty()]
    public Int64 standbyDuration
    {
      get 
      {
        return m_standbyDuration.v;
      }

      set
      {
          // object.Equals compares the two Int64 values, so setting 0 when standbyDuration is
          // already 0 returns with no event at all.
          object oldValue = m_standbyDuration.v;
          if(object.Equals(oldValue, value))
          {
              return;
          }

          // Changing fires synchronously before the store and is suppressed when the current
          // context disables events; Changed below is not checked against DisableEvents here but
          // goes through ProcessEvent.
          if ((EventStandbyDurationChanging!= null) && !ExecContext.CurrentContext.DisableEvents)
          {
            EventStandbyDurationChanging(this, new ValueChangeEvent(m_standbyDuration.Name,oldValue, value));
          }

        m_standbyDuration.v = value;

        if (EventStandbyDurationChanged != null)
        {
          // The event carries both the old and new value, and handlers see the new value already
          // stored.
          ExecContext.CurrentContext.ProcessEvent(EventStandbyDurationChanged, this, new ValueChangeEvent(m_standbyDuration.Name, oldValue, value));
        }
      }
    }
    // end standbyDuration
    /// <exclude/>
    // property sustainDuration
    [SerializableProperty()]
    public Int64 sustainDuration
    {
      get 
      {
        return m_sustainDuration.v;
      }

      set
      {
          // Same order as standbyDuration: compare, Changing event, store, Changed event; a setter
          // whose value is unchanged raises neither event.
          object oldValue = m_sustainDuration.v;
          if(object.Equals(oldValue, value))
          {
              return;
          }

          if ((EventSustainDurationChanging!= null) && !ExecContext.CurrentContext.DisableEvents)
          {
            EventSustainDurationChanging(this, new ValueChangeEvent(m_sustainDuration.Name,oldValue, value));
          }

        m_sustainDuration.v = value;

        if (EventSustainDurationChanged != null)
        {
          ExecContext.CurrentContext.ProcessEvent(EventSustainDurationChanged, this, new ValueChangeEvent(m_sustainDuration.Name, oldValue, value));
        }
      }
    }
    // end sustainDuration
    /// <exclude/>
    // property offlineDuration
    [SerializableProperty()]
    public Int64 offlineDuration
    {
      get 
      {
        return m_offlineDuration.v;
      }

      set
      {
          // Same order again; an offlineDuration of 0, the default, is stored like any other
          // value.
          object oldValue = m_offlineDuration.v;
          if(object.Equals(oldValue, value))
          {
              return;
          }

          if ((EventOfflineDurationChanging!= null) && !ExecContext.CurrentContext.DisableEvents)
          {
            EventOfflineDurationChanging(this, new ValueChangeEvent(m_offlineDuration.Name,oldValue, value));
          }

        m_offlineDuration.v = value;

        if (EventOfflineDurationChanged != null)
        {
          ExecContext.CurrentContext.ProcessEvent(EventOfflineDurationChanged, this, new ValueChangeEvent(m_offlineDuration.Name, oldValue, value));
        }
      }
    }
    // end offlineDuration

    // =====================================================================
    // Local method dispatch table
		/// <exclude/>
		public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			// A fingerprint not in the table gives null.
			return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
		}
       
    /// <exclude/>
		public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			// Overrides the base lookup, so a call made through a base reference searches this
			// type's table.
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}
		
		//========================================================================
		/// <exclude/>
		public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
		{

			// Adds no matching of its own; the answer is the base class's.
			return base.EventMatcher(i_context);
		}
		#region PackageManger information
		/// <exclude/>
		public static new valdelin.ct.PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList typeArray = new ArrayList();
                // Registers type TrafficShape at version 1 under XProtocolObjectSkeleton's class
                // info.
                typeArray.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("TrafficShape", 1, false));

				return new valdelin.ct.PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,
					typeof(TrafficShape), "TrafficShape", 1, false, typeArray, "");
			}
		}
		#endregion
	}
}
