/*
 * XML serialization contracts: ITypeSerializer converts values of a given type to and from XML,
 * with the old value offered on read. IUserDefinedType lets a value serialize itself, and IXmlNode
 * tests whether a request context matches, beside a reference-change delegate.
 */
using System;
using System.Xml;

namespace valdelin.ct
{
    public delegate void ReferenceChangeHandler(Object i_sender, ReferenceChangeEvent i_event);

    public interface ITypeSerializer
    {
        Object Deserialize(DeserializationContext i_context, XmlElement i_response, Type i_type, Object i_oldValue);
        void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value);
    }

    public interface IUserDefinedType
    {
        void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter);
        void Deserialize(DeserializationContext i_context, XmlElement i_response);
    }

    public interface IXmlNode
    {
        bool EventMatcher(XmlRequestContext i_context);
    }

}
