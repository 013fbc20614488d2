/*
 * Declares the steps for building one host request: begin a request of some kind, name a method or
 * event, add typed arguments marked in, out or inout, then end it and fetch its bytes. Replies
 * come back through ProcessResponse or ProcessException, which hand values or an error to the
 * Callback.
 */
using System;
using System.Xml;

namespace valdelin.clcs
{
    /*----------------------------------------------------------------------------
    Enum name:      eArgumentDirection
    Purpose:        Enumeration for argument direction
    ----------------------------------------------------------------------------*/
    public enum eArgumentDirection
    {
        /// <summary>
        /// The value 3 of kInOut equals kIn combined bitwise with kOut.
        /// </summary>
        kIn = 1,
        kOut = 2,
        kInOut = 3,
    }

    /*----------------------------------------------------------------------------
    Interface name: IXProtocolRequest
    Purpose:        Interface for generating Transaction Server requests.
    ----------------------------------------------------------------------------*/
    public interface IXProtocolRequest
    {
        void BeginRequest(String i_command);
        void BeginRequest();
        void BeginEventRegistrationRequest();
        void BeginEventDeregistrationRequest();

        void EndRequest();
        void AddMethod(String i_name);
        void AddEvent(String i_name);

        void AddInt8Arg(sbyte i_value, eArgumentDirection i_argumentType);
        void AddInt16Arg(Int16 i_value, eArgumentDirection i_argumentType);   
        void AddInt32Arg(Int32 i_value, eArgumentDirection i_argumentType);  
        void AddInt64Arg(Int64 i_value, eArgumentDirection i_argumentType);   
        void AddBoolArg(bool i_value, eArgumentDirection i_argumentType);    
        void AddDoubleArg(double i_value, eArgumentDirection i_argumentType); 
        void AddStringArg(String i_value, eArgumentDirection i_argumentType);  
        void AddOctetsArg(byte[] i_value, eArgumentDirection i_argumentType);   
        void AddEnumArg(Enum i_value, eArgumentDirection i_direction);
        void AddRemoteFileArg(RemoteFile i_file, eArgumentDirection i_direction);

        /// <summary>
        /// Generic form that the typed Add methods route through in XProtocolRequest; the type
        /// chooses how the value is written.
        /// </summary>
        void AddArg(Object i_value, Type i_type, eArgumentDirection i_argumentDirection);
        /// <summary>
        /// Declares an expected event value of the given type without sending one.
        /// </summary>
        void AddEventArg(Type i_type);

        byte[] GetMessage();

        void ProcessResponse(XmlElement i_response);
        void ProcessException(ClientException i_exception);

        long RequestId { get; }
        ArgumentsCallback Callback { get; set; }
    }
}
