/*
 * Defines a persisted statistic-attribute node that holds a single color string. It follows the
 * same pattern as the other node types: factories on the context, a protected constructor that
 * calls init, and _Prefetch before each property access.
 */
namespace valdelin.clcs {

    /// <summary>
    /// StatAttribute
    /// </summary>
    public class StatAttribute : XProtocolObject {
        
        public const string k_color = "color";
        
        /// <summary>
        /// Marks color as read-write (permission "rw") and puts it in the Appearance category. The
        /// schema gives it no default value.
        /// </summary>
        public const string _Metaschema = 
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
        + "<Node nodeType=\"StatAttribute\" baseType=\"\">\n"
        + "  <help>Attributes of Statistics, such as Color</help>\n"
        + "  <PropertyString permission=\"rw\">\n"
        + "    <name>color</name>\n"
        + "    <category>Appearance</category>\n"
        + "    <displayName>Color</displayName>\n"
        + "    <description>Color used to display statistic on charts. Select a color from the list.</description>\n"
        + "    <help>Color used to display statistic on charts</help>\n"
        + "  </PropertyString>\n"
        + "</Node>\n"
        ;
    
        public static StatAttribute _Create(ITransactionContext i_context) {
            return (StatAttribute)i_context.CreateNewObject(typeof(StatAttribute));
        }
        
        public static StatAttribute _Create(ITransactionContext i_context, 
                long i_objectId) {
            return (StatAttribute)i_context.CreateOrGetObject(typeof(StatAttribute), i_objectId);
        }
    
        internal PropertyString m_color = null;
        
        protected StatAttribute(ITransactionContext i_context, 
                long i_objectId) : base(i_context, i_objectId) {
            init();
        }
        
        /// <summary>
        /// No default value is passed, which fits the schema's lack of a &lt;default&gt; element
        /// for color.
        /// </summary>
        private void init() {
            m_color = new PropertyString(k_color, this, false);
        }
 
        /// <summary>
        /// Color used to display statistic on charts. Select a color from the list.
        /// </summary>
        public string color {
            // Get and set both call _Prefetch first; the setter writes any string, with no check
            // against a list of colors.
            get {
                _Prefetch();
                return m_color.Value;
            }
            set {
                _Prefetch();
                m_color.Value = value;
            }
        }

        public override string _Schema { 
            get { return _Metaschema; }
        }
        
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
    } // StatAttribute
} // valdelin.clcs
