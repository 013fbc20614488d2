// codegen owned region begin: user_opening
// codegen owned region end: user_opening

namespace valdelin.tscs
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using valdelin.ct;
    using valdelin.scs;
    
    // codegen owned region begin: class imports
    // codegen owned region end: class imports

    /// <summary>
    /// This is the skeleton class for "TestServerUnitTestNode" (TestServerUnitTestNode.cs).
    /// </summary>
    // codegen owned region begin: declaration
    public abstract class TestServerUnitTestNodeSkeleton : XProtocolObject
    // codegen owned region end: declaration
    {
        #region Constants
        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"TestServerUnitTestNode\" baseType=\"\">\r\n                <help>This class is used for regression only</help>\r\n                <PropertyNode nodeType=\"StackElementPlugin\" polymorphic=\"1\">\r\n                    <name>stackElementPlugin</name>\r\n                    <help>This member object is used for regression only</help>        \r\n                </PropertyNode>    \r\n            </Node>\r\n        ";
        public static readonly SchemaNode ms_metaSchema;

        // codegen owned region begin: consts
        // codegen owned region end: consts
        #endregion
        #region Data Members

        // codegen owned region begin: datamembers
        // codegen owned region end: datamembers
        #endregion
        #region Constructor/Destructor/StaticData
        protected static readonly Hashtable ms_Methods;

        static TestServerUnitTestNodeSkeleton()
        {
            // The schema is layered over the XProtocolObject schema; "stackElementPlugin" here is
            // the key the constructor looks up.
            ms_metaSchema = new SchemaNode(TestServerUnitTestNodeSkeleton.kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;
            // Own copy of the inherited method table, so additions here stay out of
            // XProtocolObject's table.
            ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();

            // codegen owned region begin: static constructor
            // codegen owned region end: static constructor
        }
        public TestServerUnitTestNodeSkeleton()
            : base()
        {
            // codegen owned region begin: constructor variables init
            // codegen owned region end: constructor variables init
            
            IDictionary propertyMap = ms_metaSchema.GetPropertyMap();
            // Holds a single StackElementPlugin; the schema marks it polymorphic, so derived
            // plugin types can be stored.
            m_stackElementPlugin = new PropertyObject((Schema) propertyMap["stackElementPlugin"], typeof(StackElementPlugin), this);

            // codegen owned region begin: constructor
            // codegen owned region end: constructor
        }
            
        public override void Dispose()
        {
            // Only acts while m_disposed is false; the base is disposed first, then the plugin
            // property.
            if ( m_disposed == false )
            {
                base.Dispose();
                

                m_stackElementPlugin.Dispose();

                // codegen owned region begin: member cleanup
                // codegen owned region end: member cleanup
            }
        }

        #endregion
        #region Events
        public event ValueChangeHandler EventStackElementPluginChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventStackElementPluginChangingDistributor += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventStackElementPluginChangingDistributor -= value;
            }
        }   


        public event ValueChangeHandler EventStackElementPluginChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventStackElementPluginChangedDistributor += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventStackElementPluginChangedDistributor -= value;
            }
        }   
        
        #endregion
        #region Schema
        public override SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }
        #endregion
        #region Properties

        [SerializableProperty]
        public StackElementPlugin stackElementPlugin
        {
            get
            {
                // Cast of the stored object; a null slot yields null.
                return (StackElementPlugin)m_stackElementPlugin.Value;
            }
            set
            {
                ServerObjectBase oldValue = m_stackElementPlugin.Value;
                
                // Reassigning the same object, or null over null, returns before any event fires.
                if ( object.Equals(oldValue, value) == true )
                {
                    return;
                }
    
                // These handlers run whenever one is attached and before the store; a handler that
                // throws prevents the assignment.
                if ( m_EventStackElementPluginChangingDistributor != null )
                {
                    m_EventStackElementPluginChangingDistributor(this, new ValueChangeEvent("stackElementPlugin", oldValue, value));
                }
    
                m_stackElementPlugin.Value = value;
                
                if ( m_EventStackElementPluginChangedDistributor != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(m_EventStackElementPluginChangedDistributor, this, new ValueChangeEvent(m_stackElementPlugin.Name, oldValue, value));
                }
            }
        }

        private ValueChangeHandler m_EventStackElementPluginChangingDistributor;
        private ValueChangeHandler m_EventStackElementPluginChangedDistributor;

        protected PropertyObject m_stackElementPlugin = null;

        #endregion
        #region Methods
        // codegen owned region begin: property cb
        // codegen owned region end: property cb
        #endregion



        #region implicit RemoteMethod
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // Returns null when no method is registered under the fingerprint.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
        #endregion

        #region ClassInfo
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList typeVersionsSupported = new ArrayList();
                typeVersionsSupported.Add(new PackageManager.UserDefinedTypeVersion("TestServerUnitTestNode", 1, false));
                // Chains to XProtocolObject's class info and registers TestServerUnitTestNode as
                // type version 1.
                PackageManager.ClassInfo classInfo = new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(TestServerUnitTestNode), "TestServerUnitTestNode", 1, false, typeVersionsSupported, "");
                return classInfo;
            }
        }
        #endregion

        // codegen owned region begin: user_closing
        // codegen owned region end: user_closing
    }

}
