using System;
using System.Collections;
using valdelin;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    ///  This file contains the logic for CsvHeaderField class which represents name,value type pair.
    /// </summary>
    [CSType("Node", @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""CsvHeaderField"" baseType=""TreeNode"">
                <description>Object representing name, value pair to output at the top of the generated csv file.</description>
            	<help>Generated csv file can have a list of name, value pair values written at the top. This object represents one such pair.</help>
                <PropertyInt permission=""h"">
            		<name>sequenceNumber</name>
                    <displayName>sequenceNumber</displayName>
            		<category>CsvGenerator</category>
                    <description>Specifies the order in which the HeaderFields are written to the generated csv file.</description>   
            		<default>0</default>
                </PropertyInt> 
                <PropertyString permission=""h"">
            		<name>fieldName</name>
                    <displayName>FieldName</displayName>		
            		<category>CsvGenerator</category>
                    <description>FieldName</description>
                    <default>0</default>           
                </PropertyString>
                <PropertyString permission=""h"">
            		<name>fieldValue</name>
                    <displayName>FieldValue</displayName>		
            		<category>CsvGenerator</category>
                    <description>FieldValue</description>
                    <default>0</default>                
                </PropertyString>    
            </Node>
        ")]
    [Serializable]
    public abstract class CsvHeaderFieldSkeleton : TreeNode
    {
        #region meta_schema

        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""CsvHeaderField"" baseType=""TreeNode"">
                <description>Object representing name, value pair to output at the top of the generated csv file.</description>
            	<help>Generated csv file can have a list of name, value pair values written at the top. This object represents one such pair.</help>
                <PropertyInt permission=""h"">
            		<name>sequenceNumber</name>
                    <displayName>sequenceNumber</displayName>
            		<category>CsvGenerator</category>
                    <description>Specifies the order in which the HeaderFields are written to the generated csv file.</description>   
            		<default>0</default>
                </PropertyInt> 
                <PropertyString permission=""h"">
            		<name>fieldName</name>
                    <displayName>FieldName</displayName>		
            		<category>CsvGenerator</category>
                    <description>FieldName</description>
                    <default>0</default>           
                </PropertyString>
                <PropertyString permission=""h"">
            		<name>fieldValue</name>
                    <displayName>FieldValue</displayName>		
            		<category>CsvGenerator</category>
                    <description>FieldValue</description>
                    <default>0</default>                
                </PropertyString>    
            </Node>
        ";
        public static readonly valdelin.scs.SchemaNode ms_metaSchema;

        /// <summary>
        /// The class constructor.
        /// </summary>
		public CsvHeaderFieldSkeleton() : base()
        {
			SortedList l_PropertyMap = ms_metaSchema.GetPropertyMap();
            // The property map is keyed by the name elements of kMetaSchema, so renaming a
            // property in the schema without changing this key passes a null schema to the
            // property.
            m_sequenceNumber = new valdelin.ct.PropertyInt(0, (valdelin.scs.Schema) l_PropertyMap["sequenceNumber"], this);
            // The initial value "0" matches the schema default element, which is the string "0",
            // not an empty string.
            m_fieldName = new valdelin.ct.PropertyString("0", (valdelin.scs.Schema) l_PropertyMap["fieldName"], this);
            m_fieldValue = new valdelin.ct.PropertyString("0", (valdelin.scs.Schema) l_PropertyMap["fieldValue"], this);
        }
		
        #endregion meta_schema

        #region constructor

        /// <summary>
        /// Builds the meta schema and the remote method table of this class.
        /// </summary>
        static CsvHeaderFieldSkeleton()
        {
            // Builds on the TreeNode schema, so this node carries the TreeNode properties plus
            // sequenceNumber, fieldName and fieldValue.
            ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, TreeNodeSkeleton.ms_metaSchema);
            ms_Methods = (System.Collections.Hashtable)TreeNodeSkeleton.ms_Methods.Clone();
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
                // Properties are disposed after the base, and only on the first call, because the
                // disposed flag check wraps both.
                m_sequenceNumber.Dispose();
                m_fieldName.Dispose();
                m_fieldValue.Dispose();
			}
		}
        #endregion destructor

        #region fields
        protected static readonly System.Collections.Hashtable ms_Methods;
        #endregion fields                                                              

      
        #region Event members

        /// <summary>
        /// Event to track changes to sequenceNumber.
        /// </summary>
        public event ValueChangeHandler EventSequenceNumberChanging;

        /// <summary>
        /// Event to track changes to sequenceNumber.
        /// </summary>
        public event ValueChangeHandler EventSequenceNumberChanged;

        /// <summary>
        /// Event to track changes to fieldName.
        /// </summary>
        public event ValueChangeHandler EventFieldNameChanging;

        /// <summary>
        /// Event to track changes to fieldName.
        /// </summary>
        public event ValueChangeHandler EventFieldNameChanged;

        /// <summary>
        /// Event to track changes to fieldValue.
        /// </summary>
        public event ValueChangeHandler EventFieldValueChanging;

        /// <summary>
        /// Event to track changes to fieldValue.
        /// </summary>
        public event ValueChangeHandler EventFieldValueChanged;

        #endregion  // Event members

        #region properties

         // Methods/Members
        /// <summary>
        /// This method is a required override (XServerObjectNode).  Although the data is static, in the intance
        /// of a server object, the Schema reference can be made to a local verion of a (skeleton) schema class.
        /// </summary>
        public override valdelin.scs.SchemaNode schema { get { return ms_metaSchema; } }

        // Fields
        protected valdelin.ct.PropertyInt m_sequenceNumber = null;
        /// <summary>
        /// Specifies the order in which the HeaderFields are written to the generated csv file.
		/// </summary>
		[SerializableProperty]
        public long sequenceNumber
        {
            get
            {
                // Stored as a PropertyInt but exposed as long, so the getter relies on the value
                // type of PropertyInt.
                return m_sequenceNumber.v;
            }
            set
            {
                // check for change
                object o = m_sequenceNumber.v;
                object n = value;
                // Both values are boxed and compared with object.Equals, so assigning the current
                // value raises no events; for strings this compares content, and null equals null.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventSequenceNumberChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventSequenceNumberChanging(this, new ValueChangeEvent(
                        m_sequenceNumber.Name, o, n));

                // update the value

                m_sequenceNumber.v = value;

                // post-processing

                if (EventSequenceNumberChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventSequenceNumberChanged, 
                        this,new ValueChangeEvent(
                        m_sequenceNumber.Name, o, n));
            }
        }
        protected valdelin.ct.PropertyString m_fieldName = null;
        /// <summary>
        /// FieldName
		/// </summary>
		[SerializableProperty]
        public string fieldName
        {
            get
            {
                return m_fieldName.v;
            }
            set
            {
                // check for change
                object o = m_fieldName.v;
                object n = value;
                // Same change check as sequenceNumber; setting null when the value is null is a
                // no-op.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventFieldNameChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventFieldNameChanging(this, new ValueChangeEvent(
                        m_fieldName.Name, o, n));

                // update the value

                m_fieldName.v = value;

                // post-processing

                if (EventFieldNameChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventFieldNameChanged, 
                        this,new ValueChangeEvent(
                        m_fieldName.Name, o, n));
            }
        }
        protected valdelin.ct.PropertyString m_fieldValue = null;
        /// <summary>
        /// FieldValue
		/// </summary>
		[SerializableProperty]
        public string fieldValue
        {
            get
            {
                return m_fieldValue.v;
            }
            set
            {
                // check for change
                object o = m_fieldValue.v;
                object n = value;
                // Same change check as sequenceNumber; equal strings skip both events.
                if (object.Equals(o, n))
                    return;

                // pre-processing

                if (EventFieldValueChanging != null
                    && !ExecContext.CurrentContext.DisableEvents) // processed admin events before
                    EventFieldValueChanging(this, new ValueChangeEvent(
                        m_fieldValue.Name, o, n));

                // update the value

                m_fieldValue.v = value;

                // post-processing

                if (EventFieldValueChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventFieldValueChanged, 
                        this,new ValueChangeEvent(
                        m_fieldValue.Name, o, n));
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
                l_v.Add(new PackageManager.UserDefinedTypeVersion("CsvHeaderField", 1, false));
                return new PackageManager.ClassInfo(TreeNodeSkeleton._classInfo, typeof(CsvHeaderField), "CsvHeaderField", 1, false, l_v, "");
			}
            
		}
		#endregion custom
    }
}
