/*
 * Named stat source that adds its entries to the stat catalog and resolves stat engine paths for a
 * spec and filter group.
 */
namespace valdelin.tscs
{
	public interface IStatPublisher
	{
		string Name {get; set;}
		void PopulateStatCatalog(StatManagerSkeleton.MAIStatCatalogItemList i_statCatalog);
		void ResolveStatEnginePaths(ref valdelin.IStatManagerPackage.ResolvedStat io_resolvedStat, StatSpec i_statSpec, StatFilterGroup i_statFilterGroup);
	}
}
