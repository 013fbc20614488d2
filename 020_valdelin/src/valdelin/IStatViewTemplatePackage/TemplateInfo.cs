/*
 * Describes a template by name, with its source types kept in a single string and flags for being
 * user-defined and enabled; the constructor only copies them.
 */
namespace valdelin.IStatViewTemplatePackage
{
    public struct TemplateInfo
    {
        public string statSourceTypes;
        public string name;
        public bool userDefined;
        public bool enabled;

        public TemplateInfo(string statSourceTypes, string name, bool userDefined, bool enabled)
        {
            this.statSourceTypes = statSourceTypes;
            this.name = name;
            this.userDefined = userDefined;
            this.enabled = enabled;
        }
    }
}
