/*
 * Declares a named, serializable value held by a client object, with Commit and Cancel operations.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace valdelin.clcs
{
    public interface Property
    {
        void Serialize(XmlWriter i_xmlWriter, Boolean i_deep);
        void Deserialize(XmlElement i_element, Boolean i_forceNew);
        void Cancel();
        void Commit();
        string Name { get; }
        ClientObjectBase Container { get; }
    }
}
