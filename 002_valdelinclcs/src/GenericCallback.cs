using System;
using System.Net.Sockets;
using System.Threading;


namespace valdelin.clcs
{
  /// <summary>
  /// Summary description for GenericCallback.
  /// </summary>
  public class GenericCallback
  {
    /// <summary>
    /// Callback to invoke when data is returned from the server
    /// </summary>
    public readonly ArgumentsCallback Callback;
    /// <summary>
    /// Access to the arguments passed to the Callback
    /// </summary>
    public object this[int index]
    {
      get { return m_arguments[index]; }
      set { m_arguments[index] = value; }
    }

    private object[] m_arguments = null;
    private ClientException m_exception = null;
    private readonly AutoResetEvent Event = new AutoResetEvent(false);

    /// <summary>
    /// Constructor
    /// </summary>
    public GenericCallback()
    {
      // Only one response is expected. A second callback overwrites the stored arguments and
      // exception.
      Callback = new ArgumentsCallback(privCallback);
    }

    private void privCallback(object[] i_argv, ClientException i_exception)
    {
      m_arguments = i_argv;
      m_exception = i_exception;
      // AutoResetEvent releases exactly one waiter per Set, so only one thread can wait on each
      // response.
      Event.Set();
    }

    /// <summary>
    /// Wait for a response. Should only be called on non-main thread
    /// </summary>
    public void WaitOne()
    {
      // Make sure we are not calling WaitOne from the main thread
      LocalDataStoreSlot slot = System.Threading.Thread.GetNamedDataSlot("TLSClientSocketDataSlot");

      // The slot is only non-null on threads that stored data in it. Blocking there would stop the
      // very thread that delivers the response, and the wait would never end.
      if((slot != null) && (System.Threading.Thread.GetData(slot) != null))
      {
        throw new ClientException("Wait can not be called from communication thread.");
      }
      Event.WaitOne();

      // The exception from the server is rethrown on the waiting thread, replacing its original
      // stack trace.
      if(m_exception != null)
        throw m_exception;
    }

  }
}
