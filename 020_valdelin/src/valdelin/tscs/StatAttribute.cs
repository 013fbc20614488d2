/*
 * Defines a server-side object with one string property, color, whose metadata comes from the
 * embedded XML schema. The static schema node and a cloned method table are built once per type.
 * Each instance then looks up the color schema entry by name and wraps its value in a
 * PropertyString it owns and disposes. Writes go through the setter, which skips unchanged values
 * and raises a changing event before storing and a changed event after. StatAttribute is the
 * concrete type the skeleton registers in its class info.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using valdelin;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    public abstract class StatAttributeSkeleton : XProtocolObject
    {
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatAttribute"" baseType="""">
                <help>Attributes of Statistics, such as Color</help>  
                <PropertyString permission=""rw"" >
            		<name>color</name>
            		<category>Appearance</category>
            		<displayName>Color</displayName>
            		<description>Color used to display statistic on charts. Select a color from the list.</description>  
            		<help>Color used to display statistic on charts</help>  
                </PropertyString>
            </Node>
        ";
        /// <summary>
        /// Static field initializers run before the static constructor body, so this node exists
        /// before ms_Methods is filled. It is built from kMetaSchema chained to the base type's
        /// schema node.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema 
        = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
        protected static readonly Hashtable ms_Methods = null;
        static StatAttributeSkeleton()
        {
            // Cloning gives this type its own table, so entries added for it would not change the
            // base type's table. Hashtable.Clone is shallow, so the delegates are shared. Nothing
            // is added here, so lookups find only inherited methods.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }// Methods
        //Property Zone 
        #region Property Zone 
        protected PropertyString m_color = null;
        public event ValueChangeHandler EventColorChanging;
        public event ValueChangeHandler EventColorChanged;
        //constructor
        public StatAttributeSkeleton()
        {
            SortedList sl;
            // The key "color" must match the <name> in kMetaSchema; a missing key gives null from
            // the SortedList, and that null would become the property's schema.
            sl = ms_metaSchema.GetPropertyMap();
            m_color = new PropertyString("",
                (Schema) sl["color"],
                this);
        }
        #endregion
        //Dispose
        public override void Dispose()
        {
            if(m_disposed) 
                return;
            base.Dispose();
            m_color.Dispose();
        }
        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        } // schema
        #region Property accessors
        [SerializableProperty]
        public string color
        {
            set
            {
                string oldV = m_color.v;
                // Object.Equals treats two nulls as equal and compares string contents, so
                // assigning "red" over "red" returns here without raising either event.
                if(Object.Equals(oldV, value)) 
                    return;
                // The changing event fires before the store, and only when it has subscribers and
                // the current ExecContext has events enabled. The changed event below is handed to
                // ProcessEvent and is not gated on DisableEvents here.
                if(EventColorChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventColorChanging(
                        this, new ValueChangeEvent(
                        m_color.Name, oldV, value));
                m_color.v = value;
                if(EventColorChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(
                        EventColorChanged,
                        this, new ValueChangeEvent(
                        m_color.Name, oldV, value));
            }// set
            get
            {
                return m_color.v; 
            } // get
        }
        #endregion
        /// <summary>
        /// returns a method delegate for the requested fingerprint.
        /// usues the fingerprint to check for a vaild method and
        /// return a dlegate
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // An unknown fingerprint gives null from the Hashtable and the cast passes null
            // through, so callers get null rather than an exception.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }// GetRemoteMethod
        /// <summary>
        /// EventMatcher checks if object is the target.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                // Generate _supportedTypeVersions
                ArrayList supportedTypeVersions = new ArrayList();
                supportedTypeVersions.Add(new PackageManager.UserDefinedTypeVersion(
                        "StatAttribute", 1, false));
                return new PackageManager.ClassInfo(
                    XProtocolObjectSkeleton._classInfo,
                    typeof(StatAttribute),
                    "StatAttribute",
                    1,
                    false,
                    supportedTypeVersions,
                    "");
            } // get _classInfo
        } // _classInfo
    } // StatAttributeSkeleton
    public class StatAttribute : StatAttributeSkeleton
    {
        public StatAttribute() : base()
        {
        }
    } // StatAttribute
} // namespace
