namespace valdelin.tscs
{
	/// <summary>
	/// Service Extension class (currently empty). The extensions of a session stand in its
	/// serviceExtensions list.
	/// </summary>
	public class ServiceExtension : ServiceExtensionSkeleton
	{
		/// <exclude/>
		public ServiceExtension()
		{
		}
	}
}
