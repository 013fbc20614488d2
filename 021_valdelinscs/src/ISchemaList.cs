/*
 * Holds lower and upper list-length bounds that SchemaParser.ParseList fills from schema XML.
 */
namespace valdelin.scs
{
    public interface ISchemaList
    {
        int MinListLength
        {
            get;
            set;
        }
        
        int MaxListLength
        {
            get;
            set;
        }
    }
}
