/*
 * Keeps an ordered list of strings for a server object and exposes it as an IList. Every read
 * takes a lock on the owner. Every change also checks write permission on the owner through the
 * current execution context and then reports the owner as changed. In this class the schema
 * supplies only the property name.
 */
using valdelin.scs;
using System;
using System.Collections;

namespace valdelin.ct
	{
	/// <summary>
	/// List of strings owned by a server object. Each change locks the owner, checks write
	/// permission and records the change. Values are not checked against the schema.
	/// </summary>
	public class PropertyStringList: IList, ct.INewProperty, System.IDisposable
		{
		private System.WeakReference m_parentRef = null;
		private ArrayList m_list = new ArrayList();
		private SchemaStringList m_schema = null;

		public PropertyStringList( Schema i_schema, ServerObjectBase i_parent )
			{
			// A schema of any other type makes this cast throw InvalidCastException.
			m_schema = (SchemaStringList) i_schema;
			m_parentRef = new System.WeakReference( i_parent );
			}
			
		public void Dispose()
			{
			// After this, any member that touches the list or the schema throws
			// NullReferenceException.
			m_list.Clear();
			m_list = null;
			m_schema = null;
			}

		public string Name
			{
			get
				 { 
				 return m_schema.PropertyName;
				 }
			}

		public ServerObjectBase Container
			{
			get { return (ServerObjectBase)m_parentRef.Target; }
			}

		public Schema schema
			{
			get
				{
				return m_schema;
				}
			}

		///
		/// IList
		/// 
		
		public bool IsReadOnly
			{
			get { return false; }
			}

		public string this[int index]
			{
			get
				{
				using ( new Lock( Container ) )
					{
					return (string)m_list[ index ];
					}
				}
			set 
				{
				// If the permission check or the index throws, AddChangedObject is never reached,
				// so only completed changes are reported.
				using ( Lock crit = new Lock( Container ) )
					{
					ExecContext scon = ExecContext.CurrentContext;
					scon.CheckWritePermission( Container );
					m_list[index] = value;
					scon.AddChangedObject( Container );
					}
				}
			}
		/// <summary>
		/// The explicit IList indexer is reached only through an IList reference; its getter
		/// returns the stored object without casting it.
		/// </summary>
		object IList.this[int index]
			{
			get
				{
				using ( new Lock( Container ) )
					{
					return m_list[ index ];
					}
				}

			set 
				{
				using ( Lock crit = new Lock( Container ) )
					{
					ExecContext scon = ExecContext.CurrentContext;
					scon.CheckWritePermission( Container );
					// The untyped setter accepts any object, so the typed getter can later fail
					// its cast to string.
					m_list[index] = value;
					scon.AddChangedObject( Container );
					}
				}
			}
		public void RemoveAt( int index )
			{
			using ( Lock crit = new Lock( Container ) )
				{
					ExecContext scon = ExecContext.CurrentContext;
				scon.CheckWritePermission( Container );
				m_list.RemoveAt( index );
				scon.AddChangedObject( Container );
				}
			}
		/// <summary>
		/// The index may equal Count to append; ArrayList throws ArgumentOutOfRangeException for
		/// anything outside 0..Count.
		/// </summary>
		public void Insert( int index, string value )
			{
			using ( Lock crit = new Lock( Container ) )
				{
					ExecContext scon = ExecContext.CurrentContext;
				scon.CheckWritePermission( Container );
				m_list.Insert( index, value );
				scon.AddChangedObject( Container );
				}
			}
		void IList.Insert( int index, object value )
			{
			using ( Lock crit = new Lock( Container ) )
				{
					ExecContext scon = ExecContext.CurrentContext;
				scon.CheckWritePermission( Container );
				m_list.Insert( index, value );
				scon.AddChangedObject( Container );
				}
			}
		/// <summary>
		/// The owner is reported as changed even when value is not in the list and nothing is
		/// removed.
		/// </summary>
		public void Remove( object value )
			{
			using ( Lock crit = new Lock( Container ) )
				{
					ExecContext scon = ExecContext.CurrentContext;
				scon.CheckWritePermission( Container );
				m_list.Remove( value );
				scon.AddChangedObject( Container );
				}
			}
		/// <summary>
		/// ArrayList compares with Equals, so a string matches by its content.
		/// </summary>
		public bool Contains( object value )
			{
			using ( new Lock( Container ) )
				{
				return m_list.Contains( value );
				}
			}
		public void Clear()
			{
			using ( Lock crit = new Lock( Container ) )
				{
					ExecContext scon = ExecContext.CurrentContext;
				scon.CheckWritePermission( Container );
				m_list.Clear();
				scon.AddChangedObject( Container );
				}
			}
		public int IndexOf( object value )
			{
			using ( new Lock( Container ) )
				{
				return m_list.IndexOf( value );
				}
			}
		/// <summary>
		/// Here the owner is reported as changed before the item is added. The returned index is
		/// the old count: adding to a list of 3 items returns 3.
		/// </summary>
		int IList.Add( object value )
			{
			int index;
			using ( Lock crit = new Lock( Container ) )
				{
					ExecContext scon = ExecContext.CurrentContext;
				scon.CheckWritePermission( Container );
				scon.AddChangedObject( Container );
				index = m_list.Add( value );
				}
			return index;
			}
		/// <summary>
		/// Same order as the IList Add. The returned index is the position of the new item, e.g. 0
		/// for an empty list.
		/// </summary>
		public int Add( string value )
			{
			int index;
			using ( Lock crit = new Lock( Container ) )
				{
					ExecContext scon = ExecContext.CurrentContext;
				scon.CheckWritePermission( Container );
				scon.AddChangedObject( Container );
				index = m_list.Add( value );
				}
			return index;
			}
		///
		/// ICollection
		/// 
		public bool IsFixedSize
			{
			get { return false; }
			}
		/// <summary>
		/// Reports true because each member runs inside a Lock on the owner, which SyncRoot
		/// returns.
		/// </summary>
		public bool IsSynchronized
			{
			get { return true; }
			}
		public int Count
			{
			get { using ( new Lock( Container ) )
							{
							return m_list.Count;
							}
						}
			}
		public void CopyTo( Array array, int index )
			{
			using ( new Lock( Container ) )
				{
				m_list.CopyTo( array, index );
				}
			}
		public object SyncRoot
			{
			get { return Container;	}
			}
		///
		/// IEnumerable
		/// 
		public IEnumerator GetEnumerator()
			{
			// The lock is held only while the enumerator is created, not while it is walked.
			// ArrayList's enumerator throws InvalidOperationException if the list changes in
			// between.
			using ( new Lock( Container ) )
				{
				return m_list.GetEnumerator();
				}
			}
		}
	}
