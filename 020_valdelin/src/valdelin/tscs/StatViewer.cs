using valdelin.ct;
using valdelin.ds;

namespace valdelin.tscs
{
	/// <summary>
	/// List of stat views for a test. A view is known by its caption: Find, ViewExists and the
	/// DataStore consumers of the views all go by it.
	/// </summary>
	public class StatViewer : StatViewerSkeleton
	{
		public StatViewer()
		{
		}

		/// <summary>
		/// The first view with the given caption, or null.
		/// </summary>
		public StatView Find(string i_caption)
		{
			for (int i = 0; i < statViewList.Count; i++)
			{
				StatView view = statViewList[i];
				if ((view != null) && (view.caption == i_caption))
				{
					return view;
				}
			}
			return null;
		}

		protected override void ViewExists_impl(string i_name, out bool o_exists)
		{
			o_exists = (Find(i_name) != null);
		}

		/// <summary>
		/// Gives every view its consumer in the test result that a test run starts.
		/// </summary>
		public void CreateDataStoreStatConsumers(ref TestResult i_dataStoreTestResult)
		{
			for (int i = 0; i < statViewList.Count; i++)
			{
				statViewList[i].CreateDataStoreStatConsumer(ref i_dataStoreTestResult);
			}
		}

		/// <summary>
		/// Hands each view of an opened test result the consumer that was stored under its
		/// caption.
		/// </summary>
		public void ReconnectDataStoreStatConsumers(ref TestResult i_dataStoreTestResult)
		{
			foreach (valdelin.ds.StatConsumer consumer in i_dataStoreTestResult.StatConsumerList)
			{
				StatView view = Find(consumer.Name);
				if (view != null)
				{
					view.DataStoreStatConsumer = consumer;
				}
			}
		}
	}
}
