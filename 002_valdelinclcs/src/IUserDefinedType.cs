/*
 * Declares how a custom value writes itself to XML and reads itself back from an element. The
 * transaction context is passed in both directions, and the type reports its own type name.
 */
using System.Xml;

namespace valdelin.clcs
{
    /*----------------------------------------------------------------------------
    Interface name: IUserDefinedType
    Purpose:        Serialization/Deserialization using the TransactionContext (host
                    surrogate.
    ----------------------------------------------------------------------------*/
    public interface IUserDefinedType
    {
        void Serialize(
            ITransactionContext i_context,
            XmlWriter i_xmlWriter);

        void Deserialize(
            ITransactionContext i_context,
            XmlElement i_parent);

        string TypeName { get; }
    }
}
