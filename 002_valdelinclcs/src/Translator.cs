using System;
using System.Xml;

namespace valdelin.clcs
{
    /*----------------------------------------------------------------------------
    Interface name: Translator
    Purpose:        Interface implemented by Type Translators to read and write
                    typed values from XML messaging.
    ----------------------------------------------------------------------------*/
    public interface Translator
    {
        /// <summary>
        /// i_oldValue is the value sent in the request, or null for event arguments, and may be
        /// reused or replaced by the result.
        /// </summary>
        Object Read(ITransactionContext i_context, XmlElement i_response, Type i_type, Object i_oldValue);
        /// <summary>
        /// Writes the value content inside an argument element the caller has already opened.
        /// </summary>
        void Write(ITransactionContext i_context, XmlWriter i_xmlWriter, Object i_value);
    }
}
