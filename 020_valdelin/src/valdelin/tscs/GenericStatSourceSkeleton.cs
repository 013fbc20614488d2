/*
 * Defines the remote-callable contract for stat sources. An XML meta schema declares four
 * parameterless methods, Configure, Start, Stop and Deconfigure, on top of the DataDrivenFormBase
 * schema. The static constructor builds that schema and a name-to-handler method table once, and
 * every instance shares both. Each handler locks the target object, releases the request
 * arguments, calls the matching abstract _impl on the subclass and sends an empty response. The
 * package-manager info registers GenericStatSource as the concrete type at version 1.
 */
using System;
using valdelin.ct;
using valdelin.scs;
using System.Collections;
using log4net;
using log4net.Config;

namespace valdelin.tscs
{
    /// <summary>
    /// <description>
    /// Base interface for all additional Stat Sources used by GenericTestModel
    /// </description>
    /// </summary>

    public abstract class GenericStatSourceSkeleton : DataDrivenFormBase
    {

        //---------------------------------------------------------------------
        public const String kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8"" ?> 
            <Node nodeType=""GenericStatSource"" baseType=""DataDrivenFormBase"">
                <help>Base interface for all additional Stat Sources used by GenericTestModel</help>
                <Method2 name=""Configure"">
                <help></help>
                </Method2>
                <Method2 name=""Start"">
                <help></help>
                </Method2>
                <Method2 name=""Stop"">
                <help></help>
                </Method2>
                <Method2 name=""Deconfigure"">
                <help></help>
                </Method2>
            </Node>
            
        ";

        /// <summary>
        /// Shared by all instances and returned from the schema property.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema;
        /// <summary>
        /// Keyed by method name; GetRemoteMethod and GetRemoteMethodStatic look handlers up here.
        /// </summary>
        protected static readonly Hashtable ms_Methods;
    
        //---------------------------------------------------------------------
        static GenericStatSourceSkeleton()
        {
            // Passing the base schema as parent layers these method declarations on top of the
            // inherited DataDrivenFormBase definitions.
            ms_metaSchema = new SchemaNode(kMetaSchema, DataDrivenFormBaseSkeleton.ms_metaSchema);

            ms_Methods = null;
            // The base table is cloned so that adding these four entries leaves the base class's
            // shared table unchanged.
            ms_Methods = (Hashtable)DataDrivenFormBaseSkeleton.ms_Methods.Clone();
            // Hashtable.Add throws on a duplicate key, so a base method already named Configure,
            // Start, Stop or Deconfigure would make type initialization fail.
            ms_Methods.Add("Configure", new XRemoteMethod("Configure", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_Configure_1)));
            ms_Methods.Add("Start", new XRemoteMethod("Start", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_Start_2)));
            ms_Methods.Add("Stop", new XRemoteMethod("Stop", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_Stop_3)));
            ms_Methods.Add("Deconfigure", new XRemoteMethod("Deconfigure", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_Deconfigure_4)));
        }
        //---------------------------------------------------------------------
        public GenericStatSourceSkeleton()
            : base()
        {
            ms_metaSchema.GetPropertyMap();	
         }

        public override void Dispose()
        {
            // The base Dispose runs only while m_disposed is false.
            if (!m_disposed)
            {
                base.Dispose();
            }
        }

        public override SchemaNode schema {
            get { 
                return ms_metaSchema; 
            } 
        } 
            
        //---------------------------------------------------------------------
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // A Hashtable indexer returns null for a missing key, so an unknown fingerprint yields
            // null rather than an exception.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
    
        //---------------------------------------------------------------------
        override public XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        //---------------------------------------------------------------------

 
        protected abstract void Configure_impl();
        //---------------------------------------------------------------------
        protected abstract void Start_impl();
        //---------------------------------------------------------------------
        protected abstract void Stop_impl();
        //---------------------------------------------------------------------
        protected abstract void Deconfigure_impl();
       
        private static void Xml_Configure_1(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The using block releases the lock even if the _impl throws; in that case
            // EndAndSendResponse is never reached and no response is sent.
            using (new Lock(i_object))
            {
                // Released before the call because Configure declares no arguments; the same order
                // is kept in the other three handlers.
                i_context.ReleaseArgs();

                 ((GenericStatSourceSkeleton)i_object).Configure_impl();

                // Synthesize XRawData items
                i_context.BeginResponse();
                // The response body is empty; BeginResponse followed directly by
                // EndAndSendResponse only acknowledges the call.
                i_context.EndAndSendResponse();
            }
        }
        //---------------------------------------------------------------------
        private static void Xml_Start_2(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using (new Lock(i_object))
            {
                i_context.ReleaseArgs();

                 ((GenericStatSourceSkeleton)i_object).Start_impl();

                // Synthesize XRawData items
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }
        //---------------------------------------------------------------------
        private static void Xml_Stop_3(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using (new Lock(i_object))
            {
                i_context.ReleaseArgs();

                 ((GenericStatSourceSkeleton)i_object).Stop_impl();

                // Synthesize XRawData items
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }
        //---------------------------------------------------------------------
        private static void Xml_Deconfigure_4(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using (new Lock(i_object))
            {
                i_context.ReleaseArgs();

                 ((GenericStatSourceSkeleton)i_object).Deconfigure_impl();

                // Synthesize XRawData items
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }
       
        //---------------------------------------------------------------------
        
        public override bool EventMatcher(XmlRequestContext i_context)
        {
 
            // Adds no matching of its own and returns the base result unchanged.
            return base.EventMatcher(i_context);
        }

        //---------------------------------------------------------------------
        // Package manager interface
        //---------------------------------------------------------------------
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {

                ArrayList versions = new ArrayList();
                // Records a single type version: name "GenericStatSource", version 1, with the
                // false flag.
                versions.Add(new PackageManager.UserDefinedTypeVersion("GenericStatSource", 1, false));

                // Links to the DataDrivenFormBase class info as parent and names
                // GenericStatSource, not this abstract skeleton, as the type to create.
                return new PackageManager.ClassInfo(DataDrivenFormBaseSkeleton._classInfo, typeof(GenericStatSource), "GenericStatSource", 1, false, versions, "");
            }
        }
    }
}
