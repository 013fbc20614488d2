/*
 * Supplies plain TransactionContext objects and, when constructed, registers itself as the shared
 * TransactionFactory.Factory.
 */
namespace valdelin.clcs
{
	public class DefaultTransactionFactory : TransactionFactory
	{
    public DefaultTransactionFactory()
    {
      ms_factory = this;
    }

    public override ITransactionContext CreateTransactionContext()
    {
      return new TransactionContext();
    }
	}
}
