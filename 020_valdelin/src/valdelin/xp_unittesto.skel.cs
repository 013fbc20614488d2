/*
 * Serves the XPUnitTestO node: one string property, stringVarO, defaulting to "my most excellent
 * string", and one remote method, GetTestStringO, whose only argument is an out string. The static
 * constructor copies the base method table and adds the method under its fingerprint, so a request
 * resolved through GetRemoteMethod runs Xml_GetTestStringO_1. That dispatcher locks the object,
 * calls the abstract GetTestStringO_impl that a subclass supplies, and sends the out value back as
 * the return value. The stringVarO setter skips equal values, raises Changing, stores the value,
 * then hands Changed to the execution context.
 */
using System;
using System.Threading;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin
{
namespace tscs
{
    /// <summary>
    /// Skeleton class used for server-side implementation of XPUnitTestO.
    /// Classes deriving from this class implement methods defined for this object in XML schema.
    /// </summary>
    public abstract class XPUnitTestOSkeleton : XProtocolObject
    {
        /// <summary>
        /// schema definition for this object in XML format
        /// </summary>
        public const string kMetaSchema =
            @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""XPUnitTestO"" baseType=""XProtocolObject"">
                <help>Used for internal unit testing</help>
                <PropertyString>
                    <name>stringVarO</name>
                    <default>my most excellent string</default>
                    <help>Used for internal unit testing</help>
                </PropertyString>
            
                <Method2 name=""GetTestStringO"">
                    <help>Used for internal unit testing</help>
                    <Argument name=""v"" direction=""out"" type=""string"">
                    <help>Used for internal unit testing</help>
                    </Argument>
                </Method2>
            </Node>
        ";

        /// <summary>
        /// property type map for this object
        /// </summary>
        public new static readonly SchemaNode ms_metaSchema;
        protected static readonly Hashtable ms_Methods;
        static XPUnitTestOSkeleton()
        {
            ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;

            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
            // The fingerprint is the method name followed by its out string argument, as declared
            // in the schema. Adding after Clone keeps the entry out of the base table, and
            // Hashtable.Add throws ArgumentException if the copied table already held this key.
            ms_Methods.Add("GetTestStringO/out_string", new XRemoteMethod("GetTestStringO/out_string", XRemoteMethod.eMethodType.kDefault, Xml_GetTestStringO_1));
        }

        /// <summary>
        /// constructor.
        /// </summary>
        public XPUnitTestOSkeleton()
        {
            SortedList localSchemaMap = ms_metaSchema.GetPropertyMap();

            // The key must match the name element in kMetaSchema, or the SortedList lookup yields
            // null; the default string repeats the schema's default.
            m_stringVarO = new PropertyString("my most excellent string", (Schema)localSchemaMap["stringVarO"], this);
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
                // The property is released after the base cleanup, only while m_disposed is unset.
                m_stringVarO.Dispose();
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
        public string stringVarO
        {
            get
            {
                return m_stringVarO.v;
            }
            set
            {
                object oldValue = m_stringVarO.v;
                // Equal values, nulls included, return here, so no events fire when nothing
                // changes.
                if (Object.Equals(oldValue, value))
                {
                    return;
                }
                // Changing is invoked directly and only when events are not disabled. Changed
                // below does not check DisableEvents and goes through ProcessEvent.
                if (EventStringVarOChanging != null && !ExecContext.CurrentContext.DisableEvents)
                {
                    EventStringVarOChanging(this, 
                        new ValueChangeEvent(m_stringVarO.Name, oldValue, value));
                }
                // Stored after the Changing handlers run, so they still see the old value.
                m_stringVarO.v = value;
                if (EventStringVarOChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventStringVarOChanged, this, 
                        new ValueChangeEvent(m_stringVarO.Name, oldValue, value));
                }
            }
            }
        
        public event ValueChangeHandler EventStringVarOChanging;
        public event ValueChangeHandler EventStringVarOChanged;

        /// <summary>
        /// Subclass must implement to satisfy method GetTestStringO in the schema
        /// </summary>
        protected abstract void GetTestStringO_impl(out string o_v);

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        private static void Xml_GetTestStringO_1(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            string v;
            // Throws InvalidCastException if the dispatched object is not an XPUnitTestOSkeleton.
            XPUnitTestOSkeleton toThis = (XPUnitTestOSkeleton)i_object;
            // The lock covers both the implementation call and the response. The using block
            // releases it even if either one throws.
            using(Lock l = new Lock(i_object))
            {
                // The request's arguments are released before the call, since nothing is read from
                // them; the method's only argument is out.
                i_context.ReleaseArgs();
                
                // The shown XPUnitTestO copies stringVarO into v, so unless the property was
                // changed the reply is the schema's default string.
                toThis.GetTestStringO_impl(out v);

                i_context.BeginResponse();
                // The out argument travels back as the return value, and begin, add and send are
                // called in this order.
                i_context.AddRetval(v);
                i_context.EndAndSendResponse();
            }
        

        }

        protected PropertyString m_stringVarO = null;

        public override bool EventMatcher( XmlRequestContext i_context ) 
        { return base.EventMatcher( i_context ); }

        #region package definition
        public new static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList udts = new ArrayList();
                udts.Add( new PackageManager.UserDefinedTypeVersion( "XPUnitTestO", 1, false ) );
                // Binds the name XPUnitTestO to the concrete XPUnitTestO class at version 1,
                // chained to the base class info.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(XPUnitTestO), "XPUnitTestO", 1, false, udts, "" );
            }
        }
        #endregion package definition

    }
}
}
