using System;
using System.Collections;
using valdelin;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    ///  This file contains the logic for csv generation options that can be specified at the statview level.
    /// </summary>
    [CSType("Node", @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""CsvRequestOptions"" baseType="""">
                <description>Object represents csv generation options that can be specified for each statview.</description>
            	<help>Any statview can be output to a csv file during test run. These options allows api users to specify, among other things, wether the csv file is to be generated.</help>
                <PropertyBoolean permission=""h"">
            		<name>outputCsv</name>
                    <displayName>OutputCsv</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Set this flag to true, if csv should be generated for the parent StatView.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputFileHeader</name>
                    <displayName>OutputFileHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>If true, a list of name value pairs specified in CsvHeaderFieldList will be written at the top in the generated csv file.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputColumnHeader</name>
                    <displayName>OutputColumnHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Use this to specify if the Column Headers should be written in the generated csv file.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputFunctionHeader</name>
                    <displayName>OutputFunctionHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Use this to specify if the aggregation Function Labels should be written in the generated csv file. The Function Labels are specified in the StatSpec property named CsvFunctionLabel.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputLabelHeader</name>
                    <displayName>OutputLabelHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Use this to specify if the internal Stat Labels should be written in the generated csv file. The Stat Labels are specified in the StatSpec property named CsvStatLabel.</description>      
                </PropertyBoolean>                         
            </Node> 
        ")]
    [Serializable]
    public abstract class CsvRequestOptionsSkeleton : valdelin.ct.XProtocolObject
    {
        #region meta_schema

        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""CsvRequestOptions"" baseType="""">
                <description>Object represents csv generation options that can be specified for each statview.</description>
            	<help>Any statview can be output to a csv file during test run. These options allows api users to specify, among other things, wether the csv file is to be generated.</help>
                <PropertyBoolean permission=""h"">
            		<name>outputCsv</name>
                    <displayName>OutputCsv</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Set this flag to true, if csv should be generated for the parent StatView.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputFileHeader</name>
                    <displayName>OutputFileHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>If true, a list of name value pairs specified in CsvHeaderFieldList will be written at the top in the generated csv file.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputColumnHeader</name>
                    <displayName>OutputColumnHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Use this to specify if the Column Headers should be written in the generated csv file.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputFunctionHeader</name>
                    <displayName>OutputFunctionHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Use this to specify if the aggregation Function Labels should be written in the generated csv file. The Function Labels are specified in the StatSpec property named CsvFunctionLabel.</description>   
                </PropertyBoolean>
                <PropertyBoolean permission=""h"">
            		<name>outputLabelHeader</name>
                    <displayName>OutputLabelHeader</displayName>
            		<default>0</default>
            		<category>CsvGenerator</category>
                    <description>Use this to specify if the internal Stat Labels should be written in the generated csv file. The Stat Labels are specified in the StatSpec property named CsvStatLabel.</description>      
                </PropertyBoolean>                         
            </Node> 
        ";
        public static readonly valdelin.scs.SchemaNode ms_metaSchema;

        /// <summary>
        /// The class constructor.
        /// </summary>
		public CsvRequestOptionsSkeleton() : base()
        {
			SortedList l_PropertyMap = ms_metaSchema.GetPropertyMap();
            // Each flag starts false, matching the schema default of 0; the keys must match the
            // name elements in kMetaSchema.
            m_outputCsv = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema) l_PropertyMap["outputCsv"], this);
            m_outputFileHeader = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema) l_PropertyMap["outputFileHeader"], this);
            m_outputColumnHeader = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema) l_PropertyMap["outputColumnHeader"], this);
            m_outputFunctionHeader = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema) l_PropertyMap["outputFunctionHeader"], this);
            m_outputLabelHeader = new valdelin.ct.PropertyBool(false, (valdelin.scs.Schema) l_PropertyMap["outputLabelHeader"], this);
        }
		
        #endregion meta_schema

        #region constructor

        /// <summary>
        /// Builds the meta schema and the remote method table of this class.
        /// </summary>
        static CsvRequestOptionsSkeleton()
        {
            // The schema baseType is empty, yet the parent schema passed here is that of
            // XProtocolObject, so inherited properties come from this argument.
            ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            // Cloned so remote methods registered for this class stay out of the XProtocolObject
            // table.
            ms_Methods = (System.Collections.Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        #endregion constructor

        #region destructor
        /// <summary>
        /// Disposes this object and its properties.
		/// </summary>
		public override void Dispose()
		{
			if(m_disposed == false)
			{
				base.Dispose();
                // The five properties are disposed only on the first Dispose call, after the base
                // has been disposed.
                m_outputCsv.Dispose();
                m_outputFileHeader.Dispose();
                m_outputColumnHeader.Dispose();
                m_outputFunctionHeader.Dispose();
                m_outputLabelHeader.Dispose();
			}
		}
        #endregion destructor

        #region fields
        protected static readonly System.Collections.Hashtable ms_Methods;
        #endregion fields                                                              

      
        #region Event members

        /// <summary>
        /// Event to track changes to outputCsv.
        /// </summary>
        public event ValueChangeHandler EventOutputCsvChanging;

        /// <summary>
        /// Event to track changes to outputCsv.
        /// </summary>
        public event ValueChangeHandler EventOutputCsvChanged;

        /// <summary>
        /// Event to track changes to outputFileHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputFileHeaderChanging;

        /// <summary>
        /// Event to track changes to outputFileHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputFileHeaderChanged;

        /// <summary>
        /// Event to track changes to outputColumnHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputColumnHeaderChanging;

        /// <summary>
        /// Event to track changes to outputColumnHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputColumnHeaderChanged;

        /// <summary>
        /// Event to track changes to outputFunctionHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputFunctionHeaderChanging;

        /// <summary>
        /// Event to track changes to outputFunctionHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputFunctionHeaderChanged;

        /// <summary>
        /// Event to track changes to outputLabelHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputLabelHeaderChanging;

        /// <summary>
        /// Event to track changes to outputLabelHeader.
        /// </summary>
        public event ValueChangeHandler EventOutputLabelHeaderChanged;

        #endregion  // Event members

        #region properties

         // Methods/Members
        /// <summary>
        /// This method is a required override (XServerObjectNode).  Although the data is static, in the intance
        /// of a server object, the Schema reference can be made to a local verion of a (skeleton) schema class.
        /// </summary>
        public override valdelin.scs.SchemaNode schema { get { return ms_metaSchema; } }

        // Fields
        protected valdelin.ct.PropertyBool m_outputCsv = null;
        /// <summary>
        /// Set this flag to true, if csv should be generated for the parent StatView.
		/// </summary>
		[SerializableProperty]
        public bool outputCsv
        {
            get
            {
                return m_outputCsv.v;
            }
            set
            {
                // check for change
                object o = m_outputCsv.v;
                object n = value;
                // Boxed bools compare by value, so setting the same flag twice raises events only
                // once.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventOutputCsvChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventOutputCsvChanging(this, new ValueChangeEvent(
                        m_outputCsv.Name, o, n));

                // update the value

                m_outputCsv.v = value;

                // post-processing

                if (EventOutputCsvChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventOutputCsvChanged, 
                        this,new ValueChangeEvent(
                        m_outputCsv.Name, o, n));
            }
        }
        protected valdelin.ct.PropertyBool m_outputFileHeader = null;
        /// <summary>
        /// If true, a list of name value pairs specified in CsvHeaderFieldList will be written at the top in the generated csv file.
		/// </summary>
		[SerializableProperty]
        public bool outputFileHeader
        {
            get
            {
                return m_outputFileHeader.v;
            }
            set
            {
                // check for change
                object o = m_outputFileHeader.v;
                object n = value;
                // Same change check as outputCsv; no events when the flag is unchanged.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventOutputFileHeaderChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventOutputFileHeaderChanging(this, new ValueChangeEvent(
                        m_outputFileHeader.Name, o, n));

                // update the value

                m_outputFileHeader.v = value;

                // post-processing

                if (EventOutputFileHeaderChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventOutputFileHeaderChanged, 
                        this,new ValueChangeEvent(
                        m_outputFileHeader.Name, o, n));
            }
        }
        protected valdelin.ct.PropertyBool m_outputColumnHeader = null;
        /// <summary>
        /// Use this to specify if the Column Headers should be written in the generated csv file.
		/// </summary>
		[SerializableProperty]
        public bool outputColumnHeader
        {
            get
            {
                return m_outputColumnHeader.v;
            }
            set
            {
                // check for change
                object o = m_outputColumnHeader.v;
                object n = value;
                // Same change check as outputCsv; no events when the flag is unchanged.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventOutputColumnHeaderChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventOutputColumnHeaderChanging(this, new ValueChangeEvent(
                        m_outputColumnHeader.Name, o, n));

                // update the value

                m_outputColumnHeader.v = value;

                // post-processing

                if (EventOutputColumnHeaderChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventOutputColumnHeaderChanged, 
                        this,new ValueChangeEvent(
                        m_outputColumnHeader.Name, o, n));
            }
        }
        protected valdelin.ct.PropertyBool m_outputFunctionHeader = null;
        /// <summary>
        /// Use this to specify if the aggregation Function Labels should be written in the generated csv file. The Function Labels are specified in the StatSpec property named CsvFunctionLabel.
		/// </summary>
		[SerializableProperty]
        public bool outputFunctionHeader
        {
            get
            {
                return m_outputFunctionHeader.v;
            }
            set
            {
                // check for change
                object o = m_outputFunctionHeader.v;
                object n = value;
                // Same change check as outputCsv; no events when the flag is unchanged.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventOutputFunctionHeaderChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventOutputFunctionHeaderChanging(this, new ValueChangeEvent(
                        m_outputFunctionHeader.Name, o, n));

                // update the value

                m_outputFunctionHeader.v = value;

                // post-processing

                if (EventOutputFunctionHeaderChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventOutputFunctionHeaderChanged, 
                        this,new ValueChangeEvent(
                        m_outputFunctionHeader.Name, o, n));
            }
        }
        protected valdelin.ct.PropertyBool m_outputLabelHeader = null;
        /// <summary>
        /// Use this to specify if the internal Stat Labels should be written in the generated csv file. The Stat Labels are specified in the StatSpec property named CsvStatLabel.
		/// </summary>
		[SerializableProperty]
        public bool outputLabelHeader
        {
            get
            {
                return m_outputLabelHeader.v;
            }
            set
            {
                // check for change
                object o = m_outputLabelHeader.v;
                object n = value;
                // Same change check as outputCsv; no events when the flag is unchanged.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventOutputLabelHeaderChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventOutputLabelHeaderChanging(this, new ValueChangeEvent(
                        m_outputLabelHeader.Name, o, n));

                // update the value

                m_outputLabelHeader.v = value;

                // post-processing

                if (EventOutputLabelHeaderChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventOutputLabelHeaderChanged, 
                        this,new ValueChangeEvent(
                        m_outputLabelHeader.Name, o, n));
            }
        }
  

        #endregion properties

        #region methods

		/// <summary>
		/// Gets the remote method corresponding to the fingerprint 'i_fingerprint' for
        /// static members declared in this class. This is expected to be used only by the base
        /// class skeletons.
		/// </summary>
		/// <param name="i_fingerprint"></param>
		/// <returns>Null if there is no such remote method, else the remote method.</returns>
		public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(
			string i_fingerprint)
		{
			// Returns null for a fingerprint not in the table.
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}
        /// <summary>
        ///  Returns the remote method corresponding to the fingerprint for this object of
        /// derived class
        /// </summary>
        /// <param name="i_fingerprint">Remote method fingerprint</param>
        /// <returns>Corresponding method meta data</returns>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(
			string i_fingerprint)
		{
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}

        /// <summary>
        /// Called by the Framework to check if the given SOAP request is an event for this class instance.
        /// If yes, it processes it.
        /// </summary>
        /// <param name="i_context">Request context.</param>
        /// <returns>True if the context corresponds to an event for this class instance, false otherwise.</returns>
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        #endregion methods

        #region custom

        public static new PackageManager.ClassInfo _classInfo
		{
			get
			{

                System.Collections.ArrayList l_v = new System.Collections.ArrayList();
                l_v.Add(new PackageManager.UserDefinedTypeVersion("CsvRequestOptions", 1, false));
                // The class info is chained to XProtocolObject and registers the concrete
                // CsvRequestOptions type at version 1.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(CsvRequestOptions), "CsvRequestOptions", 1, false, l_v, "");
			}
            
		}
		#endregion custom
    }
}
