using System;
using System.Collections;

namespace valdelin.gt
{
	/// <summary>
	/// Class to track an arbitrary history of string items.  To be used for
	/// user files, maybe recent actions, etc.
	/// </summary>
	public class SimpleHistoryList
	{
		// The list we are managing internally.
		ArrayList	m_list = null;
		// How many items we are keeping in our history.
		int			m_maxItems = 0;

		public SimpleHistoryList()
		{
			m_list = new ArrayList();
			m_maxItems = 10;
		}

		public void Add(string item)
		{
			// This will allow us to manage recently accessed files - as new ones are accessed,
			// they are added at the top of the history so this will move it to the top.
			if (m_list.Contains(item))
			{
				// Moves an existing item to the front, so the list never holds a duplicate.
				m_list.Remove(item);
			}

			// Add never prunes; the list grows until GetHistoryString trims it to m_maxItems.
			m_list.Insert(0, item);
		}

		public string GetHistoryString()
		{
			// Prune
			if (m_list.Count >= m_maxItems)
			{
				// With 12 items and a limit of 10, items 10 and 11 (the oldest) are dropped.
				int count = m_list.Count - m_maxItems;
				m_list.RemoveRange(m_maxItems, count);
			}

			// Concatenate our list of items with tabs.
			string history = string.Empty;
			foreach (string item in m_list)
			{
				// Every item is followed by a tab, including the last; items that contain a tab
				// are split apart when the string is read back.
				history += item + '\t';
			}
			return history;
		}

		public void SetHistoryString(string history)
		{
			m_list.Clear();

			string[] items = history.Split('\t');
			foreach (string item in items)
			{
				// Empty pieces, such as the one after the final tab, are skipped.
				if (item.Length>0)
				{
					m_list.Add(item);
				}
			}
		}

		public string[] GetHistoryItems()
		{
			return (string[])m_list.ToArray( typeof( System.String ) );
		}

	}
}
