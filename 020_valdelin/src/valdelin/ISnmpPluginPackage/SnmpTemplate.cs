/*
 * Pairs a name with a description; the constructor copies both strings without checking them.
 */
namespace valdelin.ISnmpPluginPackage
{
    public struct SnmpTemplate
    {
        public string m_Name;
        public string m_Description;

        public SnmpTemplate(string m_Name, string m_Description)
        {
            this.m_Name = m_Name;
            this.m_Description = m_Description;
        }
    }
}
