/*
 * Declares the host-facing side of the client. It covers opening and closing a connection and
 * sending raw bytes. It creates protocol requests for client objects and queues them. It offers
 * bulk flush, sync, invalidate, cancel and prefetch operations. It also creates client objects or
 * looks them up by type and id.
 */
using System;

namespace valdelin.clcs
{
    /// <summary>
    /// Result callback for a request. XProtocolRequest passes the output values it read and a null
    /// exception on success, or a null array with the exception on failure.
    /// </summary>
    public delegate void ArgumentsCallback(Object[] i_argv, ClientException i_exception);

    /*----------------------------------------------------------------------------
    Interface name: ITransactionContext
    Purpose:        The TransactionContext is a host surrogate.  It allows the custom
                    objects to send and receive data to the host.
    ----------------------------------------------------------------------------*/
    public interface ITransactionContext
    {
        //ctor
        void Init(string i_hostname, int i_port);
        void SendMessage(byte[] i_bytes);
        void Close();

        //Custom object management
        IXProtocolRequest CreateProtocolRequest(ClientObjectBase i_object);
        void QueueRequest(IXProtocolRequest i_request, bool i_discrete, bool i_noFlush);
        void QueueRequest(IXProtocolRequest i_request, bool i_discrete);
        void FlushAll();
        void SyncAll();
        void InvalidateAll();
        void CancelAll();
        void PrefetchAll();
        Boolean SyncAllWait(int i_waitMs);
        ClientObjectBase CreateOrGetObject(Type i_type, Int64 i_objectId);
        ClientObjectBase CreateNewObject(Type i_type);
        [Obsolete("Strong typed CreateNewObject(Type i_type) method should be used.")]
        ClientObjectBase CreateNewObject(String i_type);

        ClientObjectBase FindObject(long i_objectId);
        void QueueEventRequest(IXProtocolRequest i_request);
        void QueueEventCancel(IXProtocolRequest i_request);

        TestServer TestServer { get; }
    }
}
