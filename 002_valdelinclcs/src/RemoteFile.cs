/*
 * Moves a stream's contents to or from the test server in blocks of at most kBufferSize bytes,
 * using asynchronous calls on the context's TestServer. A send first opens a transfer context and
 * keeps the returned id. It then reads and writes one block per callback until the stream is
 * exhausted. A receive asks for blocks under the current id and writes each one to the stream
 * until an empty block arrives. Both paths close the stream, record any error and set m_event,
 * which WaitOne blocks on before rethrowing that error.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace valdelin.clcs
{
  /// <summary>
  /// Summary description for RemoteFile.
  /// </summary>
  public class RemoteFile
  {
    public const int kBufferSize = 8192;
    private ITransactionContext m_context = null;
    private Stream m_stream = null;
    private long m_id = 0;
    /// <summary>
    /// This is a manual-reset event, so it stays set after a transfer ends and WaitOne returns at
    /// once until StartSend or StartRecv resets it.
    /// </summary>
    private ManualResetEvent m_event = new ManualResetEvent(false);
    private Exception m_exception = null;
    private byte[] m_buffer = null;

    public RemoteFile()
    {
      m_stream = new MemoryStream();
    }

    public RemoteFile(Stream i_stream)
    {
      m_stream = i_stream;
    }

    /// <summary>
    /// The other constructors leave the context null, so the Context setter must supply one before
    /// StartSend or StartRecv.
    /// </summary>
    public RemoteFile(ITransactionContext i_context, Stream i_stream)
    {
      m_context = i_context;
      m_stream = i_stream;
    }

    public Stream Stream
    {
      get
      {
        return m_stream;
      }
    }

    internal ITransactionContext Context
    {
      set { m_context = value; }
    }

    internal long Id
    {
      get
      {
        return m_id;
      }

      set
      {
        m_id = value;
      }
    }

    public void WaitOne()
    {
      m_event.WaitOne();
      if(m_exception != null)
      {
        throw m_exception;
      }
    }

    public void StartSend()
    {
      lock(this)
      {
        // The create request is sent with id 0. The server's id arrives in onStarted.
        m_id = 0;
        m_event.Reset();
        m_exception = null;
        m_context.TestServer._CreateFileTransferContext(
          m_id,
          new ArgumentsCallback(onStarted)
        );
      }
    }

    public void Send()
    {
      StartSend();
      WaitOne();
    }

    internal void StartRecv()
    {
      lock(this)
      {
        // Unlike StartSend, this keeps m_id, so the Id setter must give the transfer's id first.
        m_exception = null;
        m_event.Reset();
        m_context.TestServer._ReadFileBlock(
          m_id,
          kBufferSize,
          null,
          new ArgumentsCallback(continueRecv)
          );
      }
    }

    private void onStarted(object[] i_argv, ClientException i_exception)
    {
      // Taking the same lock as the Start methods keeps callback steps from interleaving with a
      // restart on this object.
      lock(this)
      {
        if(i_exception != null)
        {
          m_stream.Close();
          m_exception = i_exception;
          m_event.Set();
        }
        else
        {
          m_id = (long) i_argv[0];
          sendBlock();
        }
      }
    }

    private void continueSend(object[] i_argv, ClientException i_exception)
    {
      lock(this)
      {
        if(i_exception != null)
        {
          m_stream.Close();
          m_exception = i_exception;
          m_event.Set();
        }
        else
        {
          sendBlock();
        }
      }
    }

    private void continueRecv(object[] i_argv, ClientException i_exception)
    {
      lock(this)
      {
        try
        {
          if(i_exception != null)
          {
            m_stream.Close();
            m_exception = i_exception;
            m_event.Set();
          }
          else
          {
            byte [] buffer = (byte[]) i_argv[0];

            // An empty block marks the end. Otherwise the block is stored and the next request
            // chains back into this method.
            if(buffer.Length != 0)
            {
              m_stream.Write(buffer, 0, buffer.Length);
              m_context.TestServer._ReadFileBlock(
                m_id,
                kBufferSize,
                null,
                new ArgumentsCallback(continueRecv)
                );
            }
            else
            {
              m_stream.Close();
              m_event.Set();
            }
          }
        }
        catch(Exception e)
        {
          m_stream.Close();
          m_exception = e;
          m_event.Set();
        }
      }
    }

    private void sendBlock()
    {
      try
      {
        if(m_buffer == null)
        {
          m_buffer = new byte[kBufferSize];
        }

        // With a MemoryStream of 20000 bytes, reads return 8192, 8192, 3616 and then 0, so three
        // blocks are written before the stream is closed.
        int length = m_stream.Read(m_buffer, 0, m_buffer.Length);

        if(length > 0)
        {
          // Only the bytes actually read are copied, so the final 3616-byte block is not padded.
          // Each server call also gets its own array while m_buffer is reused.
          byte[] block = new byte[length];
          Array.Copy(m_buffer, block, block.Length);
          m_context.TestServer._WriteFileBlock(
            m_id,
            block,
            new ArgumentsCallback(continueSend)
            );
        }
        else
        {
          m_stream.Close();
          m_event.Set();
        }
      }
      catch(Exception e)
      {
        // A failing Read or server call ends the transfer the same way a server error does.
        m_stream.Close();
        m_exception = e;
        m_event.Set();
      }
    }
  }
}
