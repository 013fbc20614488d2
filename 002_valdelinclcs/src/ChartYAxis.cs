using System;
using valdelin.clcs;

namespace valdelin.clcs
{
    //====================================================================
    /// <summary>
    /// This class implements the flavor of the chartY axis to handle chart Y axis.
    /// </summary>
    //====================================================================
    public class ChartYAxis : ChartAxis
    {
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property yAxisExtent
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown</para><para>
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new const string k_yAxisExtent = "yAxisExtent";
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property yAxisRange
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown</para><para>
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new const string k_yAxisRange = "yAxisRange";
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property yAxisRangeMax
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown</para><para>
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new const string k_yAxisRangeMax = "yAxisRangeMax";
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property yAxisRangeMin
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown</para><para>
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new const string k_yAxisRangeMin = "yAxisRangeMin";
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property autoScale
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown</para><para>
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new const string k_autoScale = "autoScale";
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property logScale
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown</para><para>
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new const string k_logScale = "logScale";
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property yAxisScrollScale
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown</para><para>
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new const string k_yAxisScrollScale = "yAxisScrollScale";
        /// <summary>
        /// Constructor for an existing remote instance of this class
        /// </summary>
        /// <param name="i_context">the Context of this object</param>
        /// <remarks><para>
        /// Use this for creating a new object locally having an id allocated
        /// by the remote backend.
        /// </para></remarks>
        //--------------------------------------------------------------------
        public static ChartYAxis _Create( ITransactionContext i_context )
        {
            // The cast holds only if the context builds an instance of the requested type; any
            // other result throws an InvalidCastException here.
            return (ChartYAxis) i_context.CreateNewObject( typeof(ChartYAxis) );
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Constructor for an existing remote instance of this class.
        /// </summary>
        /// <param name="i_context">the Context of this object</param>
        /// <param name="i_objectId">id of the object tocreate</param>
        /// <remarks><para>
        /// Use this for creating a new or get an existing object instance
        /// locally with the id allocated by the remote backend.
        /// </para></remarks>
        //--------------------------------------------------------------------
        public static ChartYAxis _Create( ITransactionContext i_context, long i_objectId)
        {
            // Calling this twice with the same id goes through CreateOrGetObject, so it may return
            // an existing local instance instead of a new one.
            return (ChartYAxis) i_context.CreateOrGetObject( typeof(ChartYAxis), i_objectId );
        }

        /// <summary>
        /// Each field stays null until init runs, so these must not be read before the constructor
        /// finishes.
        /// </summary>
        internal PropertyInt m_yAxisExtent = null;
        internal PropertyString m_yAxisRange = null;
        internal PropertyInt m_yAxisRangeMax = null;
        internal PropertyInt m_yAxisRangeMin = null;
        internal PropertyBool m_autoScale = null;
        internal PropertyBool m_logScale = null;
        internal PropertyBool m_yAxisScrollScale = null;
        //--------------------------------------------------------------------
        /// <summary>
        /// Constructor for an existing remote instance of this class
        /// </summary>
        /// <param name="i_context">the Context of this object</param>
        /// <param name="i_objectId">id of the object tocreate</param>
        /// <remarks><para>
        /// Use this for creating a new object locally having an id allocated
        /// by the remote backend.
        /// </para></remarks>
        //--------------------------------------------------------------------
        protected ChartYAxis( ITransactionContext i_context, long i_objectId )
            : base( i_context, i_objectId )
        {
            // init runs after the base constructor, so the base part is set up before these
            // properties are created and tied to this object.
            init();
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Initializer for all the member variables
        /// </summary>
        /// <remarks><para>
        /// To be used in constructor only
        /// </para></remarks>
        //--------------------------------------------------------------------
        private void init()
        {
            // Each default here is kept equal to the <default> in _Metaschema (85, "Auto", 100, 0,
            // true); changing one side alone leaves a fresh local object disagreeing with the
            // schema the server sees.
            m_yAxisExtent = new PropertyInt( 85, k_yAxisExtent, this, false );
            // Per the schema help the range mode is one of Auto, Fixed or Normalize; the setter
            // does no check, so any other string is passed through unchanged.
            m_yAxisRange = new PropertyString( "Auto", k_yAxisRange, this, false );
            // The max and min bounds are described in the schema as applying to a fixed range;
            // nothing here keeps min below max, so a caller setting both must keep that order
            // itself.
            m_yAxisRangeMax = new PropertyInt( 100, k_yAxisRangeMax, this, false );
            m_yAxisRangeMin = new PropertyInt( 0, k_yAxisRangeMin, this, false );
            // autoScale and logScale take no explicit default in the constructor call and have no
            // <default> in the schema, so their starting value is whatever PropertyBool gives by
            // default.
            m_autoScale = new PropertyBool( k_autoScale, this, false );
            m_logScale = new PropertyBool( k_logScale, this, false );
            // Scroll scaling starts as true to match the schema default, although the schema marks
            // the property hidden ("h") and deprecated.
            m_yAxisScrollScale = new PropertyBool( true, k_yAxisScrollScale, this, false );
        }
        #region Client Interface

        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property yAxisExtent
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new  long yAxisExtent
        {
            get 
            {
                // Every getter and setter calls _Prefetch before touching the value, so a read
                // never returns a local default when the server value has not yet been loaded.
                _Prefetch();
                return m_yAxisExtent.Value; 
            }
            set 
            {
                _Prefetch();
                // yAxisExtent is a long, while the schema caps it from 0 to 500; this setter does
                // no range check of its own.
                m_yAxisExtent.Value = value; 
            }
            
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property yAxisRange
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new  string yAxisRange
        {
            get 
            {
                _Prefetch();
                return m_yAxisRange.Value; 
            }
            set 
            {
                _Prefetch();
                m_yAxisRange.Value = value; 
            }
            
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property yAxisRangeMax
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new  long yAxisRangeMax
        {
            get 
            {
                _Prefetch();
                return m_yAxisRangeMax.Value; 
            }
            set 
            {
                _Prefetch();
                m_yAxisRangeMax.Value = value; 
            }
            
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property yAxisRangeMin
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new  long yAxisRangeMin
        {
            get 
            {
                _Prefetch();
                return m_yAxisRangeMin.Value; 
            }
            set 
            {
                _Prefetch();
                m_yAxisRangeMin.Value = value; 
            }
            
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property autoScale
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new  bool autoScale
        {
            get 
            {
                _Prefetch();
                return m_autoScale.Value; 
            }
            set 
            {
                _Prefetch();
                m_autoScale.Value = value; 
            }
            
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property logScale
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new  bool logScale
        {
            get 
            {
                _Prefetch();
                return m_logScale.Value; 
            }
            set 
            {
                _Prefetch();
                m_logScale.Value = value; 
            }
            
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property yAxisScrollScale
        /// </summary>
        /// <remarks><para>
        /// ScpiName:unknown
        /// </para></remarks>
        //--------------------------------------------------------------------
        public new  bool yAxisScrollScale
        {
            get 
            {
                _Prefetch();
                return m_yAxisScrollScale.Value; 
            }
            set 
            {
                _Prefetch();
                m_yAxisScrollScale.Value = value; 
            }
            
        }
        #region Metadata definition
        /// <summary>
        /// This string hides the base ChartAxis schema through "new"; it lists only the properties
        /// added here and names ChartAxis as baseType, so base properties come from the parent
        /// schema.
        /// </summary>
        public new const string _Metaschema = 
            @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""ChartYAxis"" baseType=""ChartAxis"">
  <help>X Axis Properties for StatViewer Charts</help>
  <PropertyInt permission=""h"">
    <name>yAxisExtent</name>
    <category>YAxis</category>
    <description>
    </description>
    <default>85</default>
    <min>0</min>
    <max>500</max>
    <visible>type==YAxis</visible>
    <help>Deprecated</help>
  </PropertyInt>
  <PropertyString permission=""rw"">
    <name>yAxisRange</name>
    <displayName>Range</displayName>
    <category>YAxis</category>
    <description>
    </description>
    <default>Auto</default>
    <visible>type==YAxis</visible>
    <help>Y Axis Range options: Auto, Fixed, or Normalize</help>
  </PropertyString>
  <PropertyInt permission=""rw"">
    <name>yAxisRangeMax</name>
    <displayName>Range Max</displayName>
    <category>YAxis</category>
    <description>
    </description>
    <default>100</default>
    <visible>type==YAxis</visible>
    <help>Y Axis maximum value for fixed range</help>
  </PropertyInt>
  <PropertyInt permission=""rw"">
    <name>yAxisRangeMin</name>
    <displayName>Range Min</displayName>
    <category>YAxis</category>
    <description>
    </description>
    <default>0</default>
    <visible>type==YAxis</visible>
    <help>Y Axis minimum value for fixed range</help>
  </PropertyInt>
  <PropertyBoolean permission=""h"">
    <name>autoScale</name>
    <visible>type==YAxis</visible>
    <help>Deprecated</help>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>logScale</name>
    <visible>type==YAxis</visible>
    <help>Deprecated</help>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>yAxisScrollScale</name>
    <displayName>Enable Scroll Scale</displayName>
    <category>YAxis</category>
    <default>true</default>
    <description>Enable Scaling Scrollbar on Y-Axis.</description>
    <visible>type==YAxis</visible>
    <help>Deprecated</help>
  </PropertyBoolean>
</Node>
";

        //--------------------------------------------------------------------
        /// <summary>
        /// Schema of this class
        /// </summary>
        //--------------------------------------------------------------------
        public override string _Schema
        {
            get
            {
                // Returning the class's own constant lets the runtime type pick the schema, so a
                // ChartYAxis seen as a ChartAxis still reports the Y-axis schema.
                return _Metaschema;
            }
        }

        #endregion
#endregion
#region Server Interface
        #endregion
        /// <summary>
        /// Flag controlling whether this class may be instantiate automatically
        /// in the server for any instantiation sent from the client.
        /// </summary>
        internal static bool ms_serverInstantiate = false;

        /// <summary>
        /// Version of the class, to be used for propagating backend
        /// changes to present client objects.
        /// <para> The version number is coded as
        /// major*1000+minor where a change of major denotes a changed meaning, while
        /// minor denotes an upwards compatible change </para>
        /// </summary>
        internal static int ms_serverClassVersion = 1;
    }
}
