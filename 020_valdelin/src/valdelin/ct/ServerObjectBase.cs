using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;

using valdelin.scs;
namespace valdelin.ct
{
    public abstract class ServerObjectBase : AnonymousAccess, IDisposable
    {
        public class ReferenceInfo
        {
            private string             m_propertyName;
            /// <summary>
            /// The referrer is held weakly, so this entry does not keep it alive. Referrer returns
            /// null once the referrer has been collected.
            /// </summary>
            private System.WeakReference    m_referrerRef;  // reference to referrer's address

            public ReferenceInfo (string i_propertyName, ServerObjectBase i_referrer)
            { 
                m_propertyName = i_propertyName; 
                m_referrerRef  = new WeakReference(i_referrer);
            }

            public            string PropertyName { get { return m_propertyName;     } }
            public ServerObjectBase Referrer     { get { return (ServerObjectBase)(m_referrerRef.Target); } }

            /// <summary>
            /// The key is "objectId.propertyName". For example, referrer 42 holding this object in
            /// property "Owner" gives "42.Owner". The same referrer holding it through two
            /// properties therefore counts as two references.
            /// </summary>
            internal static string GetKey(string i_propertyName, ServerObjectBase i_referrer) { return String.Format("{0}.{1}", i_referrer.objectId, i_propertyName); }
        }

        public delegate bool ForeachHandler(object i_obj);
        public delegate bool NodeVisitDelegate(object i_parentObject, object i_currentObject, params object[] i_args);

        public    const string                     kMetaSchema    = "";
        public    static readonly SchemaNode       ms_metaSchema  = null;
        protected static readonly Hashtable        ms_Methods     = new Hashtable();
        public    static readonly string           ms_licenseKey  = "";

        private   static long                      ms_objectIdCounter      = 1L;   // Monotonicly increasing counter used to assign objectIds

        private static long                        ms_liveObjectCount   = 0L;   // Global count of all non-disposed objects, for monitoring memory usage
        private static long                        ms_liveGCObjectCount = 0L;   // Global count of all objects that have not been GC'd, for monitoring memory usage

        private static bool                        _complain_about_missing_verifier = false;

        private ReferenceChangeHandler             m_beforeAddReference;       // eventHolder
        private ReferenceChangeHandler             m_afterAddReference;        // eventHolder
        private ReferenceChangeHandler             m_beforeReleaseReference;   // eventHolder
        private ReferenceChangeHandler             m_afterReleaseReference;    // eventHolder

        private Hashtable  m_references = new Hashtable();
        private long       m_objectId   = 0L;  // Globally unique down through all members
        protected bool       m_disposed   = false;
        private SessionContext  m_context = null;

        public abstract SchemaNode schema { get; }
        public event ReferenceChangeHandler  EventBeforeAddReference   { [MethodImpl(MethodImplOptions.Synchronized)] add { m_beforeAddReference += value; }  [MethodImpl(MethodImplOptions.Synchronized)] remove { m_beforeAddReference -= value; } }
        public event ReferenceChangeHandler    EventAfterAddReference   { [MethodImpl(MethodImplOptions.Synchronized)] add { m_afterAddReference += value; }  [MethodImpl(MethodImplOptions.Synchronized)] remove { m_afterAddReference -= value; } }
        public event ReferenceChangeHandler EventBeforeReleaseReference { [MethodImpl(MethodImplOptions.Synchronized)] add { m_beforeReleaseReference += value; }  [MethodImpl(MethodImplOptions.Synchronized)] remove { m_beforeReleaseReference -= value; } }
        public event ReferenceChangeHandler  EventAfterReleaseReference { [MethodImpl(MethodImplOptions.Synchronized)] add { m_afterReleaseReference += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_afterReleaseReference -= value; } }

        /// <summary>
        /// Reserves a block of ids and returns its first one. For example, with the counter at 100
        /// and i_count 5 it returns 100, reserves 100 to 104, and the next constructed object gets
        /// 105.
        /// </summary>
        public static long GetNewObjectIdRange(long i_count) // Allocate a range of objectId's to be used by explicit ID setting constructors.
        {
            // This lock is shared with the constructor, so a reserved block never overlaps an id
            // handed out at construction.
            lock(typeof(ServerObjectBase))    // Serialize access to base object count, while potentially many other base object classes are being constructed
            {
                long result = ms_objectIdCounter;
                ms_objectIdCounter += i_count;
                return result;
            }
        }

        public ServerObjectBase()
        {
            lock (typeof(ServerObjectBase))    // Serialize access to base object count, while potentially many other base object classes are being constructed
            {
                // Ids start at 1 and are taken under the lock, so concurrent constructors never
                // receive the same id.
                m_objectId = ms_objectIdCounter++;
                ms_liveObjectCount++;
                ms_liveGCObjectCount++;
            }

            // The context in effect when an object is constructed is the context assigned to it.  
            // This allows newly created objects to be transferred between contexts in a controlled manner
            m_context = ExecContext.CurrentContext.SessionContext;

            ServerObjectBroker.RegisterObject(this);
        }

        ~ServerObjectBase()  // Finalizer aka destructor
        {
            // Disposes first, so an object the program never disposed is still unregistered and
            // dropped from the live count. After that, the GC count goes down.
            Dispose();
            lock(typeof(ServerObjectBase)) { ms_liveGCObjectCount--; }
        }

        public bool Disposed { get { return m_disposed; } }

        public virtual void Dispose()
        {
            // Guard so that repeated calls, including the one from the finalizer, unregister the
            // object and decrement the live count only once.
            if(!m_disposed)
            {
                m_disposed = true;
                ServerObjectBroker.UnregisterObject(this);
                lock(typeof(ServerObjectBase)) { ms_liveObjectCount--; }
            }
        }

        public SessionContext sessionContext { get { return m_context; } }

        public long objectId { get { return m_objectId; } }
        // This is used in situations where an object is going to be reliant on
        // an outside value for its identity.

        public virtual string typeName { get { return GetType().Name; } }

        protected void setObjectId(long i_newId) {
            // The broker is told only when the id really changes, passing the old id so it can
            // re-key the object.
            if(m_objectId != i_newId)
            {
                long oldId = m_objectId;
                m_objectId = i_newId;
                ServerObjectBroker.ChangeObjectId(oldId, this);
            }
        }
        /// <summary>
        /// ObjectID is a read only property that cannot be changed by 
        /// external sources. However sometimes it is necessary to 
        /// change the object ID - notably when bulk importing, as 
        /// the entire structure is going to be overwritten.  In this 
        /// instance SetObjcetID is used to set an arbitrary ID based 
        /// on the current global object ID and then import is called.
        /// </summary>
        /// <param name="i_newId">The new object's ID</param>
        /// <returns>void</returns>
        internal void SetObjectId(long i_newId)
        {
            setObjectId(i_newId);
        }

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public virtual XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public virtual bool EventMatcher(XmlRequestContext i_context)
        {
            return false;  // Only ServerControl objects ever match events
        }

        #region XML Serialization
        // -----------------------------------------------------------------------
        //  XML Serialization
        // -----------------------------------------------------------------------
        private void setXML(DeserializationContext i_context, string i_xml)
        {
            ITypeSerializer s = XmlManagedSerializer.GetSerializer(GetType());
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(i_xml);
            // The XML must have the shape getXML writes: a "valdelin" root whose child element is
            // named after typeName.
            Assert.Verify(doc.DocumentElement.Name == "valdelin");

            XmlElement xe = XmlSerializer.GetChildElement(doc.DocumentElement, typeName);

            Assert.Verify(xe != null);
            s.Deserialize(i_context, xe, GetType(), this);
        }

        private string getXML(SerializationContext i_context)
        {
            StringWriter         strw = new StringWriter();
            XmlTextWriter        w    = new XmlTextWriter(strw);
            ITypeSerializer      s    = XmlManagedSerializer.GetSerializer(GetType());

            w.Formatting = Formatting.Indented;
            w.WriteStartElement("valdelin");
            w.WriteStartElement(typeName);
            w.WriteAttributeString("type", typeName);
            s.Serialize(i_context, w, this);
            w.WriteEndElement();
            w.WriteEndElement();
            // The writer is flushed before the text is read, otherwise buffered output could be
            // missing from the result.
            w.Flush();

            string result = strw.ToString();
            w.Close();
            strw.Close();

            return result;
        }

        /// <summary>
        /// Fills an object from the XML provided.
        /// </summary>
        /// <param name="i_xml">The XML string to fill the object from.</param>
        internal void SetManagedXML(string i_xml)
        {
            DeserializationContext context = new DeserializationContext();

            setXML(context, i_xml);
        }

        /// <summary>
        /// Fills an object from the XML provided and, unless the id is -1, assigns it the given object ID.
        /// </summary>
        /// <param name="i_xml">The XML string to fill the object from.</param>
        /// <param name="i_id">The object ID to assign, or -1 to keep the current one.</param>
        internal void SetManagedXML(string i_xml, long i_id)
        {
            DeserializationContext context = new DeserializationContext();

            setXML(context, i_xml);
            // -1 means keep the current id. Any other value is applied after the XML has been
            // loaded, so it is the id the object ends with.
            if(i_id != -1)
            {
                setObjectId(i_id);
            }
        }

        /// <summary>
        /// Gets the Managed XML for this object (with exclusions)
        /// </summary>
        /// <param name="i_deep"></param>
        /// <returns></returns>
        internal string GetManagedXML(bool i_deep)
        {
            XProtocolObjectSkeleton.eSerializationDepth depth = i_deep ? XProtocolObjectSkeleton.eSerializationDepth.kDeep : XProtocolObjectSkeleton.eSerializationDepth.kPrefetch;
            SerializationContext context = new SerializationContext(depth, true);
            return getXML(context);
        }

        /// <summary>
        /// Gets the Internal XML for this object including all hidden properties.
        /// </summary>
        /// <param name="i_depth"></param>
        /// <returns></returns>
        public string GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth i_depth, bool i_forPersistentStorage)
        {
            SerializationContext context = new SerializationContext(i_depth, false, i_forPersistentStorage);
            return getXML(context);
        }

        /// <summary>
        /// Fills the current object in the system from an Internal 
        /// XML (including all hidden properties) specification.
        /// </summary>
        /// <param name="i_xml">The XML string to fill the doucment from.</param>
        public void SetInternalXML(string i_xml, bool i_merge)
        {
            DeserializationContext context = new DeserializationContext(i_merge);
            setXML(context, i_xml);
        }
        #endregion

        protected virtual void AddPropertyInvalidEntry(ValidationException i_vInfo, string i_propertyName, object i_propertyBadValue, string i_descriptionFmt, params object[] i_descriptionArgs)
        {
            // The bad value is turned into text with ToString, so it must not be null. The
            // description is built with String.Format from the given format and arguments.
            i_vInfo.Add(typeName, "Valdelin.Property.Invalid", i_propertyName, i_propertyBadValue.ToString(), 
                         String.Format(i_descriptionFmt, i_descriptionArgs));
        }

        #region Object Relationships 
        // -----------------------------------------------------------------------
        //  Object Relationships
        // -----------------------------------------------------------------------

        public long RefCount   // How many entities are referencing this one?
        {
            get
            {
                long result;
                // The count is read under the object's lock so it matches a consistent state of
                // the table.
                using(new Lock(this))
                {
                    result = m_references.Count;
                }
                return result;
            }
        }

        public ReferenceInfo[] GetReferences()
        {
            using(new Lock(this))
            {
                // The array is a copy taken under the lock, so later changes to the references do
                // not show up in it.
                ReferenceInfo[] result = new ReferenceInfo[m_references.Values.Count];
                m_references.Values.CopyTo(result, 0);
                return result;
            }
        }

        /// <summary>
        /// If this object is referred by one and only one parent then return
        /// get the parent, otherwise it should DEBUG-fail.
        /// </summary>
        /// <returns>The parent of this object</returns>
        public ServerObjectBase GetParent()
        {
            using(new Lock(this))
            {
                // Zero references means no parent, and null is returned.
                if(m_references.Count == 0) { return null; }   // The HW node has no parent (or if it is being destroyed)
                // More than one reference fails this verification instead of picking one of them.
                Assert.Verify(m_references.Count == 1, "Multiple referenced object");
                IDictionaryEnumerator enumerator = m_references.GetEnumerator();
                enumerator.MoveNext(); /* move to first element! */
                DictionaryEntry de = (DictionaryEntry)enumerator.Current;
                ReferenceInfo ri = ( ReferenceInfo)( de.Value);
                return ri.Referrer;
            }
        }

        /// <summary>
        /// Return the first parent of this object that is of the given
        /// type.
        /// </summary>
        /// <param name="i_type">The type of the parent object.</param>
        /// <returns>The parent object OR null if none exist.</returns>
        public ServerObjectBase GetParent(Type i_type)
        {
            using(new Lock(this))
            {
                ServerObjectBase result = null;

                //-- go through each parent looking for a match
                foreach(DictionaryEntry entry in m_references)
                {
                    ReferenceInfo ri = (ReferenceInfo)(entry.Value);

                    ServerObjectBase referrer = ri.Referrer;

                    // The first matching referrer wins. Hashtable order is not defined, so with
                    // several matching referrers the choice is arbitrary.
                    if(referrer != null && i_type.IsAssignableFrom(referrer.GetType()))
                    {
                        result = referrer;
                        break;
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Return the first ancestor of this object that is of the 
        /// given type.
        /// </summary>
        /// <param name="i_type">The type of the ascendant to be found.</param>
        /// <returns>The ascendant object OR null if none exist.</returns>
        public ServerObjectBase GetAncestor(Type i_type)
        {
            using(new Lock(this))
            {
                return getAncestor(i_type, new Hashtable());    // Executes the real recursive version of this function.
            }
        }

        private ServerObjectBase getAncestor(Type i_type, Hashtable i_visited)
        {
            ServerObjectBase result = null;

            // Add throws on a duplicate key. The recursion below only enters objects not yet in
            // the table, which also keeps cycles in the reference graph from looping forever.
            i_visited.Add(this, this);  // Keep track of paths over the graph that we've already taken.

            //-- go through each "close" ancestors looking for a match
            foreach(DictionaryEntry entry in m_references)
            {
                ReferenceInfo ri = (ReferenceInfo)(entry.Value);

                ServerObjectBase referrer = ri.Referrer;

                // Direct referrers are all checked before any of them is searched further, so a
                // matching direct referrer beats a deeper one.
                if(referrer != null && i_type.IsAssignableFrom(referrer.GetType()))
                {
                    result = referrer;
                    break;
                }
            }

            //-- go through looking for a match in "further" ancestors
            if(result == null)
            {
                foreach(DictionaryEntry entry in m_references)
                {
                    ReferenceInfo ri = (ReferenceInfo)(entry.Value);

                    ServerObjectBase referrer = ri.Referrer;
                    if(referrer != null && !i_visited.Contains(referrer))
                    {
                        result = referrer.getAncestor(i_type, i_visited);
                        if(result != null) { break; }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Called when any other entity releases its reference to this object.
        /// Check if we have any other references, if we don't then we're 
        /// no longer needed, so clean ourselves up.
        /// </summary>
        private void onReleaseReference(object i_sender, ReferenceChangeEvent i_event)
        {
            // Subscribers are told about the release before the count is checked, so they run
            // while the object is not yet disposed.
            if(m_afterReleaseReference != null) { m_afterReleaseReference(this, i_event); }
            using(new Lock(this))
            {
                if(m_references.Count == 0)
                {
                    // No entries remain, so nothing refers to this object any more and it frees
                    // itself.
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Removes an entry by its ready-made key without raising events and without disposing,
        /// even if the count drops to zero.
        /// </summary>
        internal void shallowDerefer(string i_key)
        {
            using(new Lock(this)) { m_references.Remove(i_key); }
        }

        public void BeforeDerefer(ServerObjectBase i_referencer, INewProperty i_holder, string i_propName)  // referer, container, property in container
        {
            // With events disabled, before-release subscribers are not called. The removal in
            // AfterDerefer still happens.
            if((m_beforeReleaseReference != null) && !ExecContext.CurrentContext.DisableEvents) { m_beforeReleaseReference(this, new ReferenceChangeEvent(i_referencer, i_holder, i_propName)); }
        }

        public void AfterDerefer(ServerObjectBase i_referencer, INewProperty i_holder, string i_propName)
        {
            using(new Lock(this))
            {
                // The entry is removed before the release event is queued, so onReleaseReference
                // sees the reduced count when it decides whether to dispose.
                m_references.Remove(ReferenceInfo.GetKey(i_propName, i_referencer));
            }

            if(!ExecContext.CurrentContext.DisableEvents)
            {
                // The release handler is queued through the current context. It is the only path
                // here that disposes an object whose count reached zero. With events disabled, an
                // unreferenced object is left undisposed.
                ExecContext.CurrentContext.ProcessEvent(new ReferenceChangeHandler(onReleaseReference), this, new ReferenceChangeEvent(i_referencer, i_holder, i_propName));
            }
            else
            {
                using(new Lock(this)) {}  // Not sure why we need to wait for the lock to be released, but for now go with it
            }
        }

        public void BeforeRefer(ServerObjectBase i_referencer, INewProperty i_holder, string i_propName)
        {
            if((m_beforeAddReference != null) && !ExecContext.CurrentContext.DisableEvents) { m_beforeAddReference(this, new ReferenceChangeEvent(i_referencer, i_holder, i_propName)); }
        }

        public void AfterRefer(ServerObjectBase i_referencer, INewProperty i_holder, string i_propName)
        {
            using(new Lock(this))
            {
                // Indexer assignment rather than Add, so a repeated refer for the same referrer
                // and property replaces the entry instead of throwing. RefCount stays unchanged in
                // that case.
                m_references[ReferenceInfo.GetKey(i_propName, i_referencer)] = new ReferenceInfo(i_propName, i_referencer);
            }

            if((m_afterAddReference != null) && !ExecContext.CurrentContext.DisableEvents)
            {
                // The after-add event is queued through the context rather than invoked directly,
                // and only when subscribers exist and events are enabled.
                ExecContext.CurrentContext.ProcessEvent(m_afterAddReference, this, new ReferenceChangeEvent(i_referencer, i_holder, i_propName));
            }
        }

        public void Foreach(bool i_topToBottom, Type i_typeFilter, ForeachHandler i_handler)
        {
            // A null filter becomes object, which every node matches.
            if (i_typeFilter == null) { i_typeFilter = typeof(object); }
            Foreach(new Hashtable(), i_topToBottom, i_typeFilter, i_handler);
        }

        private bool Foreach(Hashtable i_visited, bool i_topToBottom, Type i_typeFilter, ForeachHandler i_handler)
        {
            bool result = true;

            // Each object is handled at most once per walk, even when it is reachable through
            // several properties or cycles.
            if(!i_visited.Contains(this))
            {
                i_visited.Add(this, this);

                using(new Lock(this))
                {
                    // Top-down order: the handler sees the node before its children. A false
                    // return ends the whole walk at once.
                    if(i_topToBottom && i_typeFilter.IsAssignableFrom(GetType()) && !i_handler(this)) { return false; }

                    PropertyInfo[] props = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach(PropertyInfo pi in props)
                    {
                        // Only properties marked SerializableProperty are followed. Other
                        // object-valued properties are not walked.
                        Attribute sp = Attribute.GetCustomAttribute(pi, typeof(SerializablePropertyAttribute));
                        if(sp != null)
                        {
                            object version = pi.GetValue(this, null);
                            if(version is ServerObjectBase)
                            {
                                result = ((ServerObjectBase)version).Foreach(i_visited, i_topToBottom, i_typeFilter, i_handler);
                                if(result)
                                {
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else if(version is PropertyObjectList)
                            {
                                PropertyObjectList plc = (PropertyObjectList)version;
                                foreach(ServerObjectBase child in plc)
                                {
                                    result = child.Foreach(i_visited, i_topToBottom, i_typeFilter, i_handler);
                                    if(!result) { break; }
                                }
                                if(!result) { break; }
                            }
                        }
                    }

                    // Bottom-up order: the handler runs after all children, and only if no child
                    // stopped the walk.
                    if(result && !i_topToBottom && i_typeFilter.IsAssignableFrom(GetType())) { result = i_handler(this); }
                }
            }

            return result;
        }
        #endregion  // Object Relationships


        #region Object Tree Validation and Traversal
        // -----------------------------------------------------------------------
        //  Object Tree Validation and Traversal
        // -----------------------------------------------------------------------
        public virtual void Verify (XProtocolObjectSkeleton.eValidateMode i_mode)
        {
            using(new Lock(this))
            {
                ValidationException vInfo = new ValidationException();
                Hashtable context = new Hashtable();

                Verify(i_mode, context, vInfo);

                // The exception is thrown only when at least one validation entry was collected.
                if(vInfo.statusInfo.Length > 0) { throw vInfo; }
            }
        }

        public virtual void Verify (XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context)
        {
            using(new Lock(this))
            {
                ValidationException vInfo = new ValidationException();

                // A null context is replaced so that verifiers always receive a table.
                if (i_context == null)
                {
                    i_context = new Hashtable();
                }

                Verify(i_mode, i_context, vInfo);

                if(vInfo.statusInfo.Length > 0) { throw vInfo; }
            }
        }

        public void Verify(
            XProtocolObjectSkeleton.eValidateMode  i_mode,
            Hashtable i_context,
            ValidationException i_validationInfo)
        {
            // With true, NodeVisit calls the delegate on a node after its children, so child
            // verifiers run before their parent's. The arguments must stay in this order: mode,
            // context, info.
            this.NodeVisit(
                true,
                this,
                new NodeVisitDelegate(verifyDelegate),
                i_mode,
                i_context,
                i_validationInfo);
        }

        protected virtual void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode,
            Hashtable i_context,
            ValidationException i_vInfo)
        {
        }

        public virtual bool NodeVisit(bool i_visitFirst, object i_parentObject, NodeVisitDelegate i_delegate, params object[] i_args)
        {
            if (!i_visitFirst)
            {
                try
                {
                    // With i_visitFirst false, the node is handled before its children. A false
                    // result ends the visit and is passed back up.
                    if (!i_delegate(i_parentObject, this, i_args)) 
                    {
                        return false;
                    }
                }
                catch (Exception xContext)
                {
                    // Exceptions from the delegate go through RethrowSystemException rather than
                    // propagating directly.
                    ServerException.RethrowSystemException(xContext);
                }
            }

            // Gather all properties
            PropertyInfo[] props = GetType().GetProperties(BindingFlags.Public|BindingFlags.Instance);
            foreach (PropertyInfo pi in props)
            {
                Attribute sp = Attribute.GetCustomAttribute(pi, typeof(SerializablePropertyAttribute));
                if (sp != null)
                {
                    // Only direct ServerObjectBase values and PropertyObjectList contents are
                    // descended into. Any other value is ignored.
                    object version = pi.GetValue(this, null);  
                    if (version is ServerObjectBase)
                    {
                        ServerObjectBase po = (ServerObjectBase)version;
                        if (!po.NodeVisit(i_visitFirst, this, i_delegate, i_args)) 
                        { 
                            return false; 
                        }
                    }
                    else if(version is PropertyObjectList)
                    {
                        PropertyObjectList propCollection = (PropertyObjectList)version;
                        foreach (ServerObjectBase po in propCollection)
                        {
                            if (!po.NodeVisit(i_visitFirst, this, i_delegate, i_args)) 
                            {
                                return false;
                            }
                        }
                        
                    }
                }
            }
            if (i_visitFirst)
            {
                try
                {
                    if (!i_delegate(i_parentObject, this, i_args)) 
                    {
                        return false;
                    }
                }
                catch (Exception xContext)
                {
                    ServerException.RethrowSystemException(xContext);
                }
            }

            return true;
        }

        protected virtual bool verifyDelegate(object i_parentObject, object i_currentObject, params object[] i_args)
        {
            bool result = true;
            // Unpack args
            XProtocolObjectSkeleton.eValidateMode mode       = (XProtocolObjectSkeleton.eValidateMode) i_args[0];
            Hashtable                    context    = (Hashtable) i_args[1];
            ValidationException          vInfo      = (ValidationException)(i_args[2]);

            try
            {
                // Besides single objects, a list is accepted here, and each of its members is
                // verified in turn.
                if (i_currentObject is ServerObjectBase)
                {
                    ((ServerObjectBase)i_currentObject).Verifier(mode, context, vInfo);
                }
                else if (i_currentObject is PropertyObjectList)
                {
                    PropertyObjectList ppoc = (PropertyObjectList)i_currentObject;
                    foreach (ServerObjectBase po in ppoc)
                    {
                        po.Verifier(mode, context, vInfo);
                    }
                }
              
            }
            catch (Exception xContext)
            {
                ServerException.RethrowSystemException(xContext);
            }
            return result;
        }
        #endregion
    }
}
