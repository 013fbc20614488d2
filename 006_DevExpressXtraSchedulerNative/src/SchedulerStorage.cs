/*
 * Keeps a scheduler's resources and links them to a data source. ResourceSR holds the XML element
 * and attribute names for resources. ResourceStorage exposes a typed ResourceCollection, passes
 * Add, Remove and Contains on to it, and builds filtered and visible resource lists on request.
 * Its data manager, a ResourceDataManager, is built over that same collection. The manager loads
 * rows into the collection as Resource objects and passes collection and object events on to the
 * owning SchedulerStorage.
 */
using System;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.Data;
using ResCategoryAttribute = System.ComponentModel.CategoryAttribute;
using ResDescriptionAttribute = System.ComponentModel.DescriptionAttribute;
#region SR
namespace DevExpress.XtraScheduler.Native {
	#region ResourceSR
	public sealed class ResourceSR {
		public const string XmlElementName = "Resource";
		#region These constants define common XML tags and attribute names
		public const string Caption = "Caption";
		public const string Color = "Color";
		public const string Id = "Id";
		#endregion
	}
	#endregion
}
#endregion SR
namespace DevExpress.XtraScheduler {
	#region ResourceStorage
	public class ResourceStorage : PersistentObjectStorage {
		#region ResourceVisibleChanged
		/// <summary>
		/// Backing delegate for the internal ResourceVisibleChanged event.
		/// OnChangeResourceVisibility fires it through RaiseResourceVisibleChanged.
		/// </summary>
		EventHandler onResourceVisibleChanged;
		internal event EventHandler ResourceVisibleChanged {
			add { onResourceVisibleChanged += value; }
			remove { onResourceVisibleChanged -= value; }
		}
		protected internal virtual void RaiseResourceVisibleChanged() {
			// Checking for null skips the call when nothing has subscribed.
			if (onResourceVisibleChanged != null)
				onResourceVisibleChanged(this, EventArgs.Empty);
		}
		#endregion
		public ResourceStorage(SchedulerStorage storage)
			: base(storage) {
		}
		#region Properties
		[ResDescriptionAttribute("Provides indexed access to the individual items in the collection which can be accessed via the storage's ResourceStorage.Items property.")]
		public Resource this[int index] { get { return (Resource)base[index]; } }
		/// <summary>
		/// The "new" properties here re-type the base members by casting. The casts hold only
		/// because the Create overrides below supply resource-specific types.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[ResCategoryAttribute("Data")]
		public new ResourceCollection Items { get { return (ResourceCollection)base.Items; } }
		[ResDescriptionAttribute("Gets an object that allows the persistent properties of the resources maintained by the current storage to be bound to appropriate fields in the data source.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ResCategoryAttribute("Data")]
		public new ResourceMappingInfo Mappings { get { return (ResourceMappingInfo)base.Mappings; } }
		[ResDescriptionAttribute("Gets an object that allows the custom properties of the resources maintained by the current storage to be bound to appropriate custom fields in the data source.")]
		[ResCategoryAttribute("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new ResourceCustomFieldMappingCollection CustomFieldMappings { get { return (ResourceCustomFieldMappingCollection)base.CustomFieldMappings; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new DevExpress.XtraScheduler.Data.ResourceDataManager DataManager { get { return (DevExpress.XtraScheduler.Data.ResourceDataManager)base.DataManager; } }
		#endregion
		/// <summary>
		/// Supplying a ResourceCollection is what lets the Items cast above succeed.
		/// </summary>
		protected override PersistentObjectCollection CreateCollection() {
			return new ResourceCollection(Storage);
		}
		public void AddRange(Resource[] items) {
			Items.AddRange(items);
		}
		public int Add(Resource res) {
			return Items.Add(res);
		}
		public void Remove(Resource res) {
			Items.Remove(res);
		}
		public bool Contains(Resource res) {
			return Items.Contains(res);
		}
		/// <summary>
		/// The manager gets Items itself, so the rows it loads end up in this storage's collection.
		/// </summary>
		protected override DevExpress.XtraScheduler.Data.DataManager CreateDataManager() {
			return new DevExpress.XtraScheduler.Data.ResourceDataManager(Storage, Items);
		}
		#region GetFilteredResources
		/// <summary>
		/// Each resource is wrapped in cancel args and passed to Storage.RaiseFilterResource. A
		/// handler that sets Cancel leaves it out. A new collection is built on every call and the
		/// storage is not changed. An empty storage gives an empty result.
		/// </summary>
		protected internal ResourceBaseCollection GetFilteredResources() {
			ResourceBaseCollection collection = new ResourceBaseCollection();
			for (int i = 0; i < Count; i++) {
				Resource res = this[i];
				PersistentObjectCancelEventArgs ea = new PersistentObjectCancelEventArgs(res);
				Storage.RaiseFilterResource(ea);
				if (!ea.Cancel)
					collection.Add(res);
			}
			return collection;
		}
		#endregion
		#region GetVisibleResources
		protected internal ResourceBaseCollection GetVisibleResources() {
			ResourceBaseCollection collection = GetFilteredResources();
			int count = collection.Count;
			// The loop walks backward so that RemoveAt never shifts an unchecked item. For
			// example, with three items, going forward and removing index 1 would move the old
			// index 2 into slot 1, and it would be skipped.
			for (int i = count - 1; i >= 0; i--) {
				Resource res = collection[i];
				if (!res.Visible)
					collection.RemoveAt(i);
			}
			return collection;
		}
		#endregion
		protected internal void OnChangeResourceVisibility() {
			RaiseResourceVisibleChanged();
		}
	}
	#endregion
}
namespace DevExpress.XtraScheduler.Data {
	#region ResourceDataManager
	public class ResourceDataManager : DataManager {
		public ResourceDataManager(SchedulerStorage storage, ResourceCollection objCollection)
			: base(storage, objCollection) {
		}
		#region Properties
		public new ResourceMappingInfo MappingInfo { get { return (ResourceMappingInfo)base.MappingInfo; } }
		#endregion
		#region CreateMappings
		protected override MappingInfoBase CreateMappingInfo() {
			return new ResourceMappingInfo(this);
		}
		protected override MappingCollection CreateCustomMappingsCollection() {
			return new ResourceCustomFieldMappingCollection(this);
		}
		/// <summary>
		/// After the base reset, the default resource mappings from MappingInfo are added again, so
		/// the mapping list is never left empty.
		/// </summary>
		protected override void ResetMappings() {
			base.ResetMappings();
			Mappings.AddRange(MappingInfo.CreateDefaultMappings());
		}
		#endregion
		#region CRUD
		/// <summary>
		/// The row handle is not used here. A new blank Resource is returned each time.
		/// </summary>
		protected override PersistentObject CreateObject(int rowHandle) {
			return new Resource();
		}
		protected override void LoadCollectionItems(PersistentObjectCollection target) {
			int rowCount = RowCount;
			for (int i = 0; i < rowCount; i++) {
				Resource res = (Resource)LoadObject(i);
				// Null results from LoadObject are skipped, so the target may end up with fewer
				// items than RowCount.
				if (res != null)
					target.Add(res);
			}
		}
		#endregion
		#region Raise* method
		/// <summary>
		/// This and each Raise override below pass the event to the matching Resource-named method
		/// on the storage. When Storage is null, the event is dropped without error.
		/// </summary>
		protected internal override void RaiseObjectCollectionLoaded() {
			if (Storage != null)
				Storage.RaiseResourceCollectionLoaded();
		}
		protected override void RaiseObjectCollectionCleared() {
			if (Storage != null)
				Storage.RaiseResourceCollectionCleared();
		}
		protected internal override void RaiseObjectCollectionAutoReloading(CancelListChangedEventArgs args) {
			if (Storage != null)
				Storage.RaiseResourceCollectionAutoReloading(args);
		}
		/// <summary>
		/// The object is wrapped in a new PersistentObjectEventArgs for each notification.
		/// </summary>
		protected override void RaiseObjectInserted(PersistentObject obj) {
			if (Storage != null)
				Storage.RaiseResourceInserted(new PersistentObjectEventArgs(obj));
		}
		/// <summary>
		/// The cancel args are passed on unchanged, so a Cancel set by a storage handler is seen by
		/// the caller.
		/// </summary>
		protected override void RaiseObjectChanging(PersistentObjectCancelEventArgs e) {
			if (Storage != null)
				Storage.RaiseResourceChanging(e);
		}
		protected override void RaiseObjectChanged(PersistentObject obj) {
			if (Storage != null)
				Storage.RaiseResourceChanged(new PersistentObjectEventArgs(obj));
		}
		protected override void RaiseObjectDeleted(PersistentObject obj) {
			if (Storage != null)
				Storage.RaiseResourceDeleted(new PersistentObjectEventArgs(obj));
		}
		#endregion
	}
	#endregion
}
