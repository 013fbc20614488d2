using System;
using valdelin.scs;
using valdelin.ct;
namespace valdelin.tscs {

    //! <summary>DualPhy Ethernet card</summary>
    public abstract class DualPhyPluginSkeleton : CardPlugin {
        //! <summary>The XML meta schema describing the DualPhyPlugin properties.</summary>
        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"DualPhyPlugin\" baseType=\"CardPlugin\">\r\n            <description>DualPhy Ethernet card</description>\r\n            \t<PropertyString>\r\n            \t\t<name>medium</name>\r\n            \t\t<default>copper</default>\r\n                    <choices>\r\n                    \t<choice value=\"copper\" name=\"Copper mode\" />\r\n                    \t<choice value=\"fiber\" name=\"Fiber mode\" />\r\n                    \t<choice value=\"auto\" name=\"Auto mode\" />\r\n                    </choices>\r\n                    <description>Medium</description>\r\n                    <help>Card's physical medium can be copper or fiber that can be configured by the user.</help>\r\n            \t</PropertyString>\r\n            </Node>\r\n        ";

        //! <summary>This is the DualPhyPlugin Meta Schema.  Its state is included in the MetaSchemaDoc.</summary>
        public new static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, CardPluginSkeleton.ms_metaSchema);

        //! <summary>Remote methods of this class, keyed by fingerprint.</summary>
        protected new static readonly System.Collections.Hashtable ms_Methods = (System.Collections.Hashtable)CardPluginSkeleton.ms_Methods.Clone();

        // Property class members.  These are instances of properties that are child objects.
        protected PropertyString m_medium = null;

        //! <summary>
        //! Default constructor--sets up each property with its corresponding schema.
        //! </summary>
        public DualPhyPluginSkeleton() {
            //! Get a list of children schemas
            System.Collections.SortedList propertyMap = ms_metaSchema.GetPropertyMap();
            //! Setup each property with its corresponding schema.
            m_medium = new PropertyString("copper", (valdelin.scs.Schema)propertyMap["medium"], this);
        }



        //! <summary>
        //! This calls object-tree clean-up from the base class, then it
        //! cleans up its own objects.
        //! </summary>
        public override void Dispose() {
            // Guards against a second Dispose.
            if (m_disposed) return;

            // Base card clean-up runs before m_medium is released.
            base.Dispose();
            m_medium.Dispose();
        }




        //! Get the DualPhyPlugin's metaschema
        public override valdelin.scs.SchemaNode schema {
            // Returns the shared static schema, which carries the choice list copper, fiber and
            // auto.
            get { return DualPhyPluginSkeleton.ms_metaSchema; }
        }




        #region Property Accessors
        /*! Medium

Card's physical medium can be copper or fiber that can be configured by the user.
 */
        [valdelin.ct.SerializableProperty]
        public System.String medium
        {
            // The setter does not check the value against the schema choices, so any string is
            // stored. Only validation that uses the schema rejects other values.
            set
            {
                //Store the value prior to setting the new value
                object oldValue=m_medium.v;
                // Assigning "copper" when the medium is already "copper" fires no events.
                if (object.Equals(oldValue,value)) return;
                //If anyone listening, pre-set value handler
                if (EventMediumChanging!=null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents) EventMediumChanging(this, new valdelin.ct.ValueChangeEvent(m_medium.Name,oldValue,value)); 
                //Set the new value
                m_medium.v=value;
                //If anyone listening, do post-set value handler
                if (EventMediumChanged!=null) valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventMediumChanged, this, new valdelin.ct.ValueChangeEvent(m_medium.Name,oldValue,value));
            }

            // Returns "copper" until the medium is set, matching the schema default.
            get { return m_medium.v; }
        }
            /// <summary>
            /// Event that is delivered immediately before m_medium's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventMediumChanging;
            /// <summary>
            /// Event that is delivered immediately after m_medium's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventMediumChanged;
                
#endregion // Property Accessors



        //! <summary>
        //! Retrieves the XRemoteDelegate for a method, given its fingerprint
        //! </summary>
        //! <param name="i_fingerprint">
        //! The fingerprint of the method to get
        //! </param>
        //! <return>
        //! The XRemoteDelegate for this method
        //! </return>
        public static new valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            // Returns null for an unknown fingerprint.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }



        //! <summary>
        //! Retrieves the XRemoteDelegate for a method, given its fingerprint
        //! </summary>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            // The table is cloned from CardPluginSkeleton's, so card methods resolve here too.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }



        //! <summary>
        //! This method matches an event for this object against a client context list of events
        //! </summary>
        //! <param name="i_context">
        //! The client context holds the events this client wants sent to it.
        //! </param>
        //! <return>
        //! True if a base class matched the event, otherwise false.
        //! </return>
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context) {

            //! Check my base classes to see if any of them match
            if (base.EventMatcher(i_context)) return true;

            //! EventMatcher cannot handle this event.  Either it's for a member object that has an
            //! EventMatcher to handle it, or it's invalid.
            return false;
        }


        //! <summary>
        //! This is the entry point that the package manager uses to start up the class DualPhyPlugin.
        //! This is called by reflection
        //! </summary>

        public static new valdelin.ct.PackageManager.ClassInfo _classInfo {
            // The name "DualPhyPlugin" and version 1 identify the type to the package manager.
            // Renaming either breaks lookup of saved objects.
            get {
                //! <remarks>Build a shell ClassInfo for DualPhyPlugin</remarks>
                System.Collections.ArrayList arrFullPrevNamesList = new System.Collections.ArrayList();

                //! Build the DerivationInfo for this type

                arrFullPrevNamesList.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("DualPhyPlugin", 1, false));

                
                // Chains to CardPluginSkeleton's ClassInfo, matching baseType="CardPlugin".
                return new valdelin.ct.PackageManager.ClassInfo(valdelin.tscs.CardPluginSkeleton._classInfo, typeof(DualPhyPlugin), "DualPhyPlugin", 1, false, arrFullPrevNamesList, "");
            }
        }

    }
}
