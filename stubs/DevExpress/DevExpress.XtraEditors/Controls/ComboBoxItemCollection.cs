// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls): the items of a
// combo box editor; every combo box made from the repository item shows them.
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
	public class ComboBoxItemCollection : CollectionBase
	{
		public event EventHandler Changed;

		public object this[int index]
		{
			get { return List[index]; }
			set { List[index] = value; }
		}

		public int Add(object item)
		{
			return List.Add(item);
		}

		public void AddRange(object[] items)
		{
			foreach (object item in items)
				List.Add(item);
		}

		public void Remove(object item)
		{
			List.Remove(item);
		}

		public bool Contains(object item)
		{
			return List.Contains(item);
		}

		public int IndexOf(object item)
		{
			return List.IndexOf(item);
		}

		protected override void OnClearComplete()
		{
			OnChanged();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			OnChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnChanged();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
