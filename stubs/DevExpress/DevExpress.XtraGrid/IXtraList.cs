// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.IXtraList): a list that gives the
// grid its columns and reads and writes cell values itself.
using System;
using System.ComponentModel;

namespace DevExpress.XtraGrid
{
	public interface IXtraList
	{
		PropertyDescriptorCollection GetColumns();
		object GetRow(int index);
		object GetRowValue(int index, int colIndex);
		void SetRowValue(int index, int colIndex, object val);
	}
}
