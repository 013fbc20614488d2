/*
 * Exposes row data to a grid through IList and a set of PropertyDescriptors. A subclass supplies
 * GetCount and GetItem, and AddColumn registers a column descriptor with a name, type and
 * read-only flag. The descriptors report metadata only: GetValue returns null and SetValue does
 * nothing. Add, Insert, Remove and the other list-changing and search methods throw
 * NotSupportedException, and the indexer's setter does nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;

		
namespace valdelin.gt
{
	public class IxlevikGridColumnDescriptor : PropertyDescriptor
	{
		private Type m_propertyType;
		private bool m_isReadOnly;

		/// <summary>
		/// The parent is not stored; the column name becomes the descriptor's name, with no
		/// attributes.
		/// </summary>
		public IxlevikGridColumnDescriptor(IxlevikGridData parent, string dataBinding, Type propertyType, bool isReadOnly) : 
			base(dataBinding, null)
		{
			m_propertyType = propertyType;
			m_isReadOnly = isReadOnly;
		}
		
		public override bool CanResetValue(Object component)
		{
			return false;
		}

		public override object GetValue(Object component)
		{
			return null;
		}

		public override void SetValue(Object component, object val)
		{
		}

		public override bool IsReadOnly
		{
			get 
			{ 
				return m_isReadOnly;
			}
		}

		public override Type ComponentType
		{
			// Every column reports IxlevikGridData as its component type.
			get { return typeof(valdelin.gt.IxlevikGridData);}
		}

		public override Type PropertyType
		{
			get 
			{
				return m_propertyType;
			}
		}

		public override void ResetValue(Object component)
		{
		}

		public override bool ShouldSerializeValue(Object component)
		{
			return true;
		}

	}

	public abstract class IxlevikGridData : IList
	{
		protected PropertyDescriptorCollection m_columns;

		protected abstract object GetItem(int row);
		protected abstract int GetCount();

		public IxlevikGridData()
		{
			// Starts with no columns; a collection built from an array this way can be extended
			// with Add.
			m_columns = new PropertyDescriptorCollection(new IxlevikGridColumnDescriptor[0]);
		}

		public void AddColumn(string ColumnId, Type type, bool isReadOnly)
		{
			// Columns are appended in call order; duplicate names are not checked here.
			IxlevikGridColumnDescriptor column = new IxlevikGridColumnDescriptor(this, ColumnId, type, isReadOnly);
			m_columns.Add(column);
		}

		#region Mandatory IList Implementation

		public virtual int Count
		{
			// Count asks the subclass each time, so it reflects the current data.
			get { return GetCount(); }
		}

		public virtual bool IsSynchronized
		{
			get {return true;}
		}

		public virtual object SyncRoot
		{
			get {return true;}
		}

		public virtual bool IsReadOnly
		{
			get {return false;}
		}

		public virtual bool IsFixedSize
		{
			get {return true;}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return null;
		}

		public virtual void CopyTo(Array array, int index)
		{
		}

		public virtual int Add(object val)
		{
			throw new NotSupportedException();
		}

		public virtual void Clear()
		{
			throw new NotSupportedException();
		}

		public virtual bool Contains(object val)
		{
			throw new NotSupportedException();
		}

		public virtual int IndexOf(object val)
		{
			throw new NotSupportedException();
		}

		public virtual void Insert(int index, object val)
		{
			throw new NotSupportedException();
		}

		public virtual void Remove(object val)
		{
			throw new NotSupportedException();
		}

		public virtual void RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		object IList.this[int index] 
		{
			get 
			{
				// The index is passed to GetItem unchecked, so range handling is up to the
				// subclass.
				return GetItem(index);
			}
			set 
			{
			}
		}

		#endregion

		protected PropertyDescriptorCollection Columns
		{
			get{
				return
					m_columns;
			}
		}

		/// <summary>
		/// Empty by default; a subclass can override it to store an edited cell, given the row, the
		/// column index and the column's descriptor.
		/// </summary>
		protected virtual void SetRowValue(int row, int col, IxlevikGridColumnDescriptor colinfo, object val)
		{
		}
	}
}
