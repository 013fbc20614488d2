/*
 * Looks up localized text from embedded resources and can format it for the current UI culture.
 * Callers share one instance through Manager. Format hands off to the two-argument indexer, which
 * fetches the raw text through the one-argument indexer and then fills in the placeholders.
 */
using System.Text;
using System.Globalization;
using System.Resources;

namespace valdelin.fo
{
    internal sealed class Resource
    {
	    /// <summary>
	    /// Created once when the type is first used; Manager returns this instance.
	    /// </summary>
	    private static Resource m_internalResource = new Resource();

	    private const string m_resourceFileName = ".Resources.FileOpenText";
        private System.Resources.ResourceManager m_resourceManager = null;

        public Resource()
        {
            // Base name comes from the namespace, so "valdelin.fo" gives
            // "valdelin.fo.Resources.FileOpenText"; renaming the namespace breaks every lookup.
            m_resourceManager = new System.Resources.ResourceManager(this.GetType().Namespace + m_resourceFileName, System.Reflection.Assembly.GetExecutingAssembly());
        }

	    public static Resource Manager
	    {
		    get { return m_internalResource; }
	    }

        public string Format(string i_key, params object[] i_formatArgs)
        {
            return this[i_key, i_formatArgs];
        }

        public string this[string i_key,  params object[] i_formatArgs]
        {
            get
            {
                // A stored text "Open {0}" with argument "a.txt" gives "Open a.txt". A missing key
                // yields null here, and string.Format then throws ArgumentNullException.
                return string.Format(CultureInfo.CurrentUICulture, this[i_key], i_formatArgs);
            }
        }

        public string this[string i_key]
        {
            get
            {
                // ResourceManager falls back to parent cultures and then to the neutral resources
                // when the UI culture has no entry.
                return m_resourceManager.GetString(i_key, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Writes each embedded resource name to Trace under the category "ManifestResourceName",
        /// for checking against the base name built in the constructor.
        /// </summary>
        private void dumpManifestResources()
        {
            System.Reflection.Assembly me = System.Reflection.Assembly.GetExecutingAssembly();
            string[] manifestResources = me.GetManifestResourceNames();

            foreach (string i in manifestResources)
            {
                System.Diagnostics.Trace.WriteLine(i, "ManifestResourceName");
            }
        }
    }
}
