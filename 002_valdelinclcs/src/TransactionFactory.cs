/*
 * Holds the process-wide factory, which the static constructor fills with a
 * DefaultTransactionFactory. It also caches one initialised context per host and port, so later
 * requests share it.
 */
using System.Collections;


namespace valdelin.clcs
{
	public abstract class TransactionFactory
	{
    protected 
      static TransactionFactory ms_factory = null;

    static TransactionFactory()
    {
      new DefaultTransactionFactory();
    }

    public 
      static TransactionFactory Factory
    {
      get
      {
        return ms_factory;
      }
    }

    public abstract ITransactionContext CreateTransactionContext();

    private Hashtable m_contexts = new Hashtable();

    public ITransactionContext CreateOrGetTransactionContext(string i_host, int i_port)
    {
      ITransactionContext ctx;

      lock(m_contexts)
      {
        // For example, host "localhost" with port 5000 gives the key "localhost5000".
        string key = i_host + i_port.ToString();

        ctx = (ITransactionContext) m_contexts[key];
        if(ctx == null)
        {
          // Creation and Init run inside the lock, so a concurrent caller with the same key waits
          // and then receives this context.
          ctx = CreateTransactionContext();
          ctx.Init(i_host, i_port);
          m_contexts[key] = ctx;
        }
      }
      return ctx;
    }

	}
}
