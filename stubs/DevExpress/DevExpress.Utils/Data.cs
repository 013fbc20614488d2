// Stands in for the DevExpress WinForms suite (DevExpress.Data): the sort order of grid columns
// and the master-detail list interface.
using System;
using System.Collections;

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Data
{
	/// <summary>A list whose rows have detail lists (master-detail binding).</summary>
	public interface IRelationList
	{
		int RelationCount { get; }
		bool IsMasterRowEmpty(int index, int relationIndex);
		IList GetDetailList(int index, int relationIndex);
		string GetRelationName(int index, int relationIndex);
	}
}
