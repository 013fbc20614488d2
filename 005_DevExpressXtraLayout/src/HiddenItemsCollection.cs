/*
 * Keeps a placeholder EmptySpaceItem at index 0 of the hidden-items list, re-creating it after
 * Clear or after it is removed. Count therefore reports one fewer than the base count.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout {
	[ListBindable(BindableSupport.No)]
	public class HiddenItemsCollection : BaseItemCollection{
		LayoutControl ownerControl = null;
		public HiddenItemsCollection(LayoutControl control) : base() {
			ownerControl = control;
			List.Add(CreateEmptySpaceItem());
		}
		public HiddenItemsCollection() : base() {
			List.Add(CreateEmptySpaceItem());
		}
		public LayoutControl Owner { get { return ownerControl; } }
		/// <summary>
		/// This Count hides the base property, so code typed as the base collection still counts
		/// the placeholder.
		/// </summary>
		public int Count { get { return base.Count - 1; } }
		public void Clear() {
			base.Clear();
			List.Add(CreateEmptySpaceItem());
		}
		protected internal override void Remove(BaseLayoutItem item) {
			bool removeEmpty = false;
			if(List.IndexOf(item) == 0) {
				removeEmpty = true;
			}
			base.Remove(item);
			if(removeEmpty) List.Insert(0, CreateEmptySpaceItem());
		}
		protected EmptySpaceItem CreateEmptySpaceItem() {
			EmptySpaceItem item = new EmptySpaceItem((LayoutControlGroup)null);
			if(Owner != null) {
				item.Owner = Owner;
			}
			return item;
		}
		protected internal override void Add(BaseLayoutItem item) {
			base.Add(item);
			// An added EmptySpaceItem is removed again at once, so the placeholder stays the only
			// item of that type.
			if(item is EmptySpaceItem) {
				Remove(item);
				return;
			}
			if(item.Owner == null) item.Owner = ownerControl;			
		}
	}
}
