using System;
using System.Collections;

namespace valdelin.gt
{
	/// <summary>
	/// Class to implement a super simple micro spreadsheet.  Allow storage of an object
	/// with a row and column index.  I've only seen this used with strings as the test case
	/// so other types might have weird behavior.
	/// </summary>
	public class RowColMap
	{
		// Implemented with nested index maps.
		/// <summary>
		/// index[row][col] = something
		/// </summary>
		IndexMap m_rowMap;

		/// <summary>
		/// Return the number of rows.
		/// </summary>
		public int RowCount
		{
			get {return m_rowMap.Count;}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public RowColMap()
		{
			m_rowMap = new IndexMap();
		}

		/// <summary>
		/// Clear the current collection
		/// </summary>
		public virtual void Clear()
		{
			m_rowMap.Clear();
		}

		/// <summary>
		/// Return true if a value is stored at the given row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		public virtual bool ContainsKey(int row, int col)
		{
			IndexMap colMap = GetColMap(row);
			// A value stored as null counts as absent.
			if (colMap != null && colMap[col] != null)
			{
				return true;
			}

			return false;
		}

		// Indexer to make it easier to retrieve values from the data file.
		public object this[int row, int col]
		{
			get
			{
				return GetAt(row, col);
			}
			set
			{
				SetAt(row, col, value);
			}
		}

		/// <summary>
		/// Store a value at the given row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <param name="value"></param>
		public void Add(int row, int col, object value)
		{
			// Add replaces an existing value and never throws on a duplicate.
			SetAt(row, col, value);
		}

		/// <summary>
		/// Return the sorted indexes of the rows that hold the given column.
		/// </summary>
		/// <param name="col"></param>
		/// <returns></returns>
		public ArrayList GetRowIndexes(int col)
		{
			ArrayList indexList = new ArrayList();

			foreach (DictionaryEntry entry in m_rowMap)
			{
				int row = (int)entry.Key;
				IndexMap colMap = entry.Value as IndexMap;
				// Here Contains is used, so a null value still counts, unlike ContainsKey.
				if (colMap != null && colMap.Contains(col))
				{
					indexList.Add(row);
				}
			}

			// Sort the list, since the implementation of the dictionary collection
			// like to shuffle stuff around on us.
			indexList.Sort();

			return indexList;
		}

		/// <summary>
		/// Return the sorted column indexes of the given row.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public ArrayList GetColIndexes(int row)
		{
			ArrayList indexList = new ArrayList();

			IndexMap colMap = GetColMap(row);
			if (colMap != null)
			{
				ICollection keys = colMap.Keys;
				foreach (int col in keys)
				{
					indexList.Add(col);
				}
			}

			// Sort the list, since the implementation of the dictionary collection
			// like to shuffle stuff around on us.
			indexList.Sort();

			return indexList;
		}

		// Return a list of all the rows.
		public ArrayList GetAllRows()
		{
			ArrayList indexList = new ArrayList();

			foreach (DictionaryEntry entry in m_rowMap)
			{
				int row = (int)entry.Key;
				indexList.Add(row);
			}

			// Sort the list, since the implementation of the dictionary collection
			// like to shuffle stuff around on us.
			indexList.Sort();

			return indexList;
		}

		// Return a list of all the colums.
		public ArrayList GetAllCols()
		{
			IndexMap	allCols = new IndexMap();
			// Run through all the rows.
			foreach (DictionaryEntry entry in m_rowMap)
			{
				// Make sure the row has a column map.
				IndexMap colMap = entry.Value as IndexMap;
				if (colMap != null)
				{
					ICollection keys = colMap.Keys;
					foreach (int col in keys)
					{
						// Record a column.
						allCols[col] = 1;
					}
				}
			}
			
			// Indexes are in the map, so let's do the values thing with them to make a nice list.
			ArrayList indexList = new ArrayList();
			foreach (DictionaryEntry entry in allCols)
			{
				indexList.Add((int)entry.Key);
			}

			// Sort the list, since the implementation of the dictionary collection
			// like to shuffle stuff around on us.
			indexList.Sort();
			
			return indexList;
		}

		/// <summary>
		/// Return the value at the given row and column, or null.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		private object GetAt(int row, int col)
		{
			IndexMap colMap = GetColMap(row);
			if (colMap != null)
			{
				return colMap[col];
			}
			return null;
		}

		/// <summary>
		/// Set the value at the given row and column, creating the row if needed.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <param name="value"></param>
		private void SetAt(int row, int col, object value)
		{
			IndexMap colMap = GetColMap(row);
			if (colMap == null)
			{
				colMap = new IndexMap();
				// A new row is added only on the first write, so RowCount counts rows ever written
				// until Clear.
				m_rowMap.Add(row, colMap);
			}
			if (colMap != null)
			{
				colMap[col] = value;
			}
		}

		/// <summary>
		/// Return the column map of the given row, or null.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private IndexMap GetColMap(int row)
		{
			if (! m_rowMap.Contains(row))
			{
				return null;
			}

			IndexMap colMap = m_rowMap[row] as IndexMap;
			return colMap;
		}
	}
}
