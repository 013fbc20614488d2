/*
 * Serves the XPUnitTestD node, whose schema declares one string property, stringVarD, defaulting
 * to "dzz", and no methods. The static constructor parses the schema on top of the base
 * XProtocolObject schema and copies the base method table unchanged. Each instance then creates a
 * PropertyString tied to the stringVarD schema entry. Writes to stringVarD go through the setter,
 * which raises a Changing event before storing the value and a Changed event after.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin
{
namespace tscs
{
    /// <summary>
    /// Skeleton class used for server-side implementation of XPUnitTestD.
    /// Classes deriving from this class implement methods defined for this object in XML schema.
    /// </summary>
    public abstract class XPUnitTestDSkeleton : XProtocolObject
    {
        /// <summary>
        /// schema definition for this object in XML format
        /// </summary>
        public const string kMetaSchema =
            @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""XPUnitTestD"" baseType=""XProtocolObject"">
            <help>Provides Unit Test facility for object hierarchy</help>
                <PropertyString>
                    <name>stringVarD</name>
                    <default>dzz</default>
                    <help>string property</help>
                </PropertyString>
            </Node>
        ";

        /// <summary>
        /// property type map for this object
        /// </summary>
        public new static readonly SchemaNode ms_metaSchema;
        protected static readonly Hashtable ms_Methods;
        static XPUnitTestDSkeleton()
        {
            ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;

            // Shallow copy of the base table. Nothing is added, since the schema declares no
            // methods.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        /// <summary>
        /// constructor.
        /// </summary>
        public XPUnitTestDSkeleton()
        {
            SortedList localSchemaMap = ms_metaSchema.GetPropertyMap();

            // The key must match the name element in kMetaSchema, because SortedList returns null
            // for a missing key. The literal "dzz" repeats the schema's default, so the two must
            // be changed together.
            m_stringVarD = new PropertyString("dzz", (Schema)localSchemaMap["stringVarD"], this);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        public override void Dispose()
        {
            // Only called when object is being destructed on the server.
            if (!m_disposed)
            {
                base.Dispose();
                // The property is released after the base cleanup, and only on the first call
                // while m_disposed is unset.
                m_stringVarD.Dispose();
            }
        }
        // Property accessors
        /// <summary>
        /// XML schema for this object.
        /// </summary>
        public override SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }
    
        /// <summary>
        /// string property
        /// </summary>
        [SerializableProperty]
        public string stringVarD
        {
            get
            {
                return m_stringVarD.v;
            }
            set
            {
                object oldValue = m_stringVarD.v;
                // Object.Equals treats two nulls as equal and compares strings by value, so
                // writing "dzz" over "dzz" returns here and raises no events.
                if (Object.Equals(oldValue, value))
                {
                    return;
                }
                // Changing is invoked directly and only when events are not disabled. The Changed
                // event below does not check DisableEvents and is passed to ProcessEvent instead.
                if (EventStringVarDChanging != null && !ExecContext.CurrentContext.DisableEvents)
                {
                    EventStringVarDChanging(this, 
                        new ValueChangeEvent(m_stringVarD.Name, oldValue, value));
                }
                // Stored only after the Changing handlers have run, so they still read the old
                // value from the property.
                m_stringVarD.v = value;
                if (EventStringVarDChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventStringVarDChanged, this, 
                        new ValueChangeEvent(m_stringVarD.Name, oldValue, value));
                }
            }
            }
        
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// Property's value change events.
        public event ValueChangeHandler EventStringVarDChanging;
        public event ValueChangeHandler EventStringVarDChanged;

        /// <summary>
        /// Assigned in the constructor; null before that.
        /// </summary>
        protected PropertyString m_stringVarD = null;

        public override bool EventMatcher( XmlRequestContext i_context ) 
        { return base.EventMatcher( i_context ); }

        #region package definition
        public new static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList udts = new ArrayList();
                udts.Add( new PackageManager.UserDefinedTypeVersion( "XPUnitTestD", 1, false ) );
                // Binds the name XPUnitTestD to the concrete XPUnitTestD class at version 1,
                // chained to the base class info.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(XPUnitTestD), "XPUnitTestD", 1, false, udts, "" );
            }
        }
        #endregion package definition

    }
}
}
