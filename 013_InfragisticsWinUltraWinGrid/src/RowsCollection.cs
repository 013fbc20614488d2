using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Shared.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Collection of UltraGridRow objects.
	/// </summary>
	[ System.ComponentModel.TypeConverter( typeof( ExpandableObjectConverter ) ) ]	
	public class RowsCollection : SubObjectsCollectionBase,
		IComparer
	{
		private UltraGridBand band;
		private UltraGridRow parentRow;
		private bool verifiedGroupBySortDirectionAscending;
		private RowsSparseArray unsortedActualRows = null;
		private ScrollCountManagerSparseArray sparseArray = null;
		private UltraGridRow firstVisibleCard = null;
		private int verifyVersion = 0;
		private int cardAreaHeight = 0;
		private int cardAreaHeightInCards = 0;
		private bool rowsDirty = false;
		private int sortVersion = 0;
		private int verifiedGroupByHierarchyVersion = -1;
		private int verifiedGroupByHierarchyBandsVersion = -1;
		private bool inInitGroupByRows = false;
		private bool inInitNonGroupByRows = false;
		private bool inSyncRows = false;
		private IBindingList oldBoundList = null;
		private ListChangedEventHandler listChangedHandler = null;
		private int rowFiltersVersion = 0;
		private ColumnFiltersCollection columnFilters = null;
		private bool cachedAreAnyFiltersActive = false;
		private int verifiedRowFiltersVersion = -1;
		private SummaryValuesCollection summaryValues = null;
		private int dataChangedVersionNumber = 0;
		private object lastParentListObject = null;
		private IList cachedList = null;
		private bool fireInitializeRowsOnAllRow = false;
		private bool dontSyncRows = false;
		private int verifiedGrandVersion_VerifyGroupByVersion = -1;
		private int verifiedGrandVersion_EnsureSortOrder = -1;
		private UltraGridRow templateAddRow = null;
		private Hashtable addRowDefaultCellValues = null;
		internal bool inAddingTemplateAddRow = false;
		private bool currentAddRowModifiedByUserFlag = false;
		private UltraGridRow currentAddRow = null;
		private RowsCollectionReference calcReference = null;
		private bool inEnsureFiltersEvaluated = false;
		private int ensureFiltersEvaluated_verifiedFiltersVersion = 0;
		private int ensureFiltersEvaluated_verifiedFiltersGrandVersion = 0;

		private class ListObjectHolder
		{
			internal ListObjectHolder( UltraGridRow row, object listObject, object comparisionListObject, int listIndex )
				: this ( listObject, comparisionListObject, listIndex )
			{
				this.row = row;
			}

			internal int		listIndex = -1;
			internal object		listObject = null;
			internal object		comparisionListObject = null;
			internal UltraGridRow row = null;

			internal ListObjectHolder( object listObject, object comparisionListObject, int listIndex )
			{
				this.listIndex	= listIndex;
				this.listObject = listObject;
				this.comparisionListObject = comparisionListObject;
			}

		    public override int GetHashCode()
		    {
		        return this.comparisionListObject.GetHashCode();
		    }

		    public override bool Equals( object o )
		    {
				ListObjectHolder oth = o as ListObjectHolder;
				return oth != null && oth.comparisionListObject == this.comparisionListObject;
		    }
		}

		internal class RowsSortComparer : IComparer
		{

			private RowsCollection		rows;
			private UltraGridBand		band;
			private UltraGridColumn[]	sortColumns;
			private UltraGridRow		currentAddRow;
			private bool				designMode;

			internal RowsSortComparer( RowsCollection rows )
			{
				this.rows = rows;
				this.band = rows.band;


				HeaderClickAction headerClickAction = this.band.GetHeaderClickActionResolved( false );

				if ( this.band.HasSortedColumns && HeaderClickAction.ExternalSortSingle != headerClickAction && HeaderClickAction.ExternalSortMulti != headerClickAction  )
				{
					SortedColumnsCollection sortedColumns = this.band.SortedColumns;
					ArrayList columns = new ArrayList( );
					for( int i = 0; i < sortedColumns.Count; i++ )
					{
						UltraGridColumn column = sortedColumns[i];
						if ( column.Index >= 0 )
							columns.Add( column );
					}
					this.sortColumns = (UltraGridColumn[]) columns.ToArray( typeof ( UltraGridColumn ) );	
				}
				else
				{
					// if no sorted columns, use list index
					// 
					this.sortColumns = new UltraGridColumn[ 0 ];
				}

				this.currentAddRow = rows.CurrentAddRow;
				this.designMode = this.band.Layout.Grid.DesignMode;
			}

			/// <summary>
			/// Null and DBNull rank equal to each other and below every other value; IComparable
			/// wins over the typed branches, so the typed branches run only for values that do not
			/// implement it.
			/// </summary>
			internal static int DefaultCompare( object x, object y )
			{
				if ( null == x || System.DBNull.Value == x )
				{
					if ( null == y  || System.DBNull.Value == y )
						return 0;

					return -1;
				}
				if ( null == y  || System.DBNull.Value == y )
					return 1;
					
				IComparable compX = x as IComparable;
				if ( null != compX )
					return compX.CompareTo( y );

				// Past this point both values must share a type; mixed non-comparable types throw.
				if ( x.GetType() != y.GetType() )
					throw new Exception( SR.GetString("LE_Exception_240") );

				int result = 0;
					
				System.Type type = x.GetType();

				if ( type == typeof( string ) )
				{
					result = string.Compare( (string)x, (string)y, false, System.Globalization.CultureInfo.CurrentCulture);
				}
				else
				if ( type == typeof( char ) )
				{
					if ( (char)x < (char)y )
						result = -1;
					else
					if ( (char)x > (char)y )
						result = 1;
				}
				else
				if ( type == typeof( int ) )
				{
					if ( (int)x < (int)y )
						result = -1;
					else
					if ( (int)x > (int)y )
						result = 1;
				}
				else
				if ( type == typeof( uint ) )
				{
					if ( (uint)x < (uint)y )
						result = -1;
					else
					if ( (uint)x > (uint)y )
						result = 1;
				}
				else
				if ( type == typeof( long ) )
				{
					if ( (long)x < (long)y )
						result = -1;
					else
					if ( (long)x > (long)y )
						result = 1;
				}
				else
				if ( type == typeof( ulong ) )
				{
					if ( (ulong)x < (ulong)y )
						result = -1;
					else
					if ( (ulong)x > (ulong)y )
						result = 1;
				}
				else
				if ( type == typeof( short ) )
				{
					if ( (short)x < (short)y )
						result = -1;
					else
					if ( (short)x > (short)y )
						result = 1;
				}
				else
				if ( type == typeof( ushort ) )
				{
					if ( (ushort)x < (ushort)y )
						result = -1;
					else
					if ( (ushort)x > (ushort)y )
						result = 1;
				}
				else
				if ( type == typeof( double ) )
				{
					if ( (double)x < (double)y )
						result = -1;
					else
					if ( (double)x > (double)y )
						result = 1;
				}
				else
				if ( type == typeof( float ) )
				{
					if ( (float)x < (float)y )
						result = -1;
					else
					if ( (float)x > (float)y )
						result = 1;
				}
				else
				if ( type == typeof( decimal ) )
				{
					if ( (decimal)x < (decimal)y )
						result = -1;
					else
					if ( (decimal)x > (decimal)y )
						result = 1;
				}
				else
				if ( type == typeof( DateTime ) )
				{
					if ( (DateTime)x < (DateTime)y )
						result = -1;
					else
					if ( (DateTime)x > (DateTime)y )
						result = 1;
				}
				else
				if ( type == typeof( System.DayOfWeek ) )
				{
					if ( (DayOfWeek)x < (DayOfWeek)y )
						result = -1;
					else
					if ( (DayOfWeek)x > (DayOfWeek)y )
						result = 1;
				}
				else
				if ( type == typeof( byte ) )
				{
					if ( (byte)x < (byte)y )
						result = -1;
					else
					if ( (byte)x > (byte)y )
						result = 1;
				}
				else
				if ( type == typeof( sbyte ) )
				{
					if ( (sbyte)x < (sbyte)y )
						result = -1;
					else
					if ( (sbyte)x > (sbyte)y )
						result = 1;
				}
				else
				if ( type == typeof( System.Drawing.Color ) )
				{
					int xint = ((System.Drawing.Color)x).ToArgb();
					int yint = ((System.Drawing.Color)y).ToArgb();

					if ( xint < yint )
						result = -1;
					else
					if ( xint > yint )
						result = 1;
				}
				else
				{
					// Any other type compares by its ToString text in the current culture, so two
					// different objects with equal text rank as equal.
					string s = x.ToString( );
					string t = y.ToString( );
					result = string.Compare( s, t, false, System.Globalization.CultureInfo.CurrentCulture );

				}


				return result;
			}
	  
			/// <summary>
			/// Rows sort by the sort columns in order; the first column that differs decides, with
			/// Descending flipping the sign; ties fall back to list index so equal rows keep their
			/// data order.
			/// </summary>
			int IComparer.Compare( object x, object y )
			{
				UltraGridRow row1 = x as UltraGridRow;
				UltraGridRow row2 = y as UltraGridRow;

				if ( row1 == row2 )
					return 0;

				// A null row sorts first for ascending and last when the first sort column is
				// descending.
				if ( null == row1 )
				{
					if ( this.sortColumns.Length > 0 && SortIndicator.Descending == this.sortColumns[0].SortIndicator )
						return 1;
					else
						return -1;
				}

				if ( null == row2 )
				{
					if ( this.sortColumns.Length > 0 && SortIndicator.Descending == this.sortColumns[0].SortIndicator )
						return -1;
					else
						return 1;
				}

				// The add row is pinned to the template row's end whatever its values: Top makes
				// it compare smaller than every other row, Bottom larger.
				if ( null != currentAddRow )
				{
					if ( ( row1 == currentAddRow ) || ( row2 == currentAddRow ) )
					{
						TemplateAddRowLocation location = this.rows.TemplateRowLocationDefault;

						if ( TemplateAddRowLocation.Top == location )
						{
							if ( row1 != currentAddRow )
								return 1;

							return -1;
						}
						else
						if ( TemplateAddRowLocation.Bottom == location )
						{
							if ( row1 != currentAddRow )
								return -1;

							return 1;
						}
					}
				}



				int result = 0;

				for ( int i = 0; i < sortColumns.Length; i++ )
				{
					UltraGridColumn column = sortColumns[i];

					// A column comparer receives cells, not values, so it must handle whatever
					// cell type the column produces.
					if ( column.SortComparer != null )
						result = column.SortComparer.Compare( row1.Cells[ column ], row2.Cells[ column ] );
					else
					{


						// designMode is passed through so cell values read while designing come
						// from the design-time path.
						object xCellValue = row1.GetCellValue( column, designMode );
						object yCellValue = row2.GetCellValue( column, designMode ); 


						EmbeddableEditorBase e1 = column.GetEditor( row1 );
						EmbeddableEditorBase e2 = column.GetEditor( row2 );

						// Editors that do not compare by value make both rows compare by display
						// text; if the two rows use different editors, one editor declining is
						// enough.
						bool compareByValue = true;

						if ( e1 == e2 )
						{
							if ( null != e1 )
								compareByValue = e1.ComparesByValue( column.EditorOwnerInfo, row1 );
						}
						else
						{
							if ( null != e1 && ! e1.ComparesByValue( column.EditorOwnerInfo, row1 ) )
								compareByValue = false;
							else
								if ( null != e2 )
								compareByValue = e2.ComparesByValue( column.EditorOwnerInfo, row2 );
						}

						if ( ! compareByValue )
						{
							xCellValue = row1.GetCellText( column );
							yCellValue = row2.GetCellText( column );
						}

						result = DefaultCompare( xCellValue, yCellValue );
					}

					if ( result != 0 )
					{
						if ( column.SortIndicator == SortIndicator.Descending )
							result *= -1;

						return result;
					}
				}

				// Reached only with every column tied; distinct rows never return 0 here, which
				// keeps the merge sort result deterministic.
				if ( result == 0 )
					result = row1.ListIndex < row2.ListIndex ? -1 : 1;

				return result;
			}
		}

		internal class ListIndexComparer : System.Collections.IComparer
		{
			public int Compare( object x, object y )
			{
				// A direct cast, so non-row items throw; a null row gets index -1 and sorts first.
				UltraGridRow row1 = (UltraGridRow)x;
				UltraGridRow row2 = (UltraGridRow)y;

				int index1 = null != row1 ? row1.ListIndex : -1;
				int index2 = null != row2 ? row2.ListIndex : -1;

				if ( index1 < index2 )
					return -1;

				if ( index1 > index2 )
					return 1;

				return 0;
			}
		}

		/// <summary>
		/// Unsorted rows in list order; rows created here are registered in the display array at
		/// the same index, which holds only while both arrays are in list order.
		/// </summary>
		internal class RowsSparseArray : SparseArray
		{

			private RowsCollection ownerRowsCollection = null;

			internal RowsSparseArray( RowsCollection rows )
				:
				base( true )
			{

				this.ownerRowsCollection = rows;
				
			
			}

			protected override object GetOwnerData( object item )
			{
				return ( (UltraGridRow)item ).unsortedRows_SparseArrayOwnerData;
			}

			protected override void SetOwnerData( object item, object ownerData )
			{
				( (UltraGridRow)item ).unsortedRows_SparseArrayOwnerData = ownerData;
			}

			internal UltraGridRow GetItem( int index, bool create )
			{
				bool temp;
				return GetItem( index, create, false, out temp );
			}

			internal UltraGridRow GetItem( int index, bool create, bool calledFromScrollCountManagerSparseArray, out bool newRowCreated )
			{
				newRowCreated = false;

				UltraGridRow item = (UltraGridRow)base[index];

				if ( null == item )
				{
					if ( create )
					{
						
						item = this.ownerRowsCollection.AllocateNewRow();
						newRowCreated = true;
						// Stored before InitializeRow fires so a handler that reads this index
						// finds the same row and does not allocate a second one.
						base[index] = item;

						// When the scroll count array asks, it places the row itself, and firing
						// InitializeRow is left to it.
						if ( ! calledFromScrollCountManagerSparseArray )
						{
							UltraGridRow oldValue = (UltraGridRow)this.ownerRowsCollection.SparseArray[ index ];

							this.ownerRowsCollection.SparseArray[index] = item;

							item.FireInitializeRow( );
						}
					}

				}

				return item;

			}

			/// <summary>
			/// With create set, every empty slot is filled and initialized, so the result has no
			/// nulls.
			/// </summary>
			internal UltraGridRow[] ToArray( bool create )
			{
				UltraGridRow[] array = (UltraGridRow[]) base.ToArray( typeof( UltraGridRow ) );

				if ( create )
				{
					for( int i = 0; i < array.Length; i++ )
					{
						UltraGridRow item = array[i];

						if ( null == item )
						{
							base[i] = array[ i ] = this.ownerRowsCollection.AllocateNewRow( );

							array[ i ].FireInitializeRow( );
						}

					}

				}

				return array;
		
			}		
		}

		#region IRowCallback interface
		/// <summary>
		/// Provides a callback for use when traversing rows.
		/// </summary>
		internal interface IRowCallback
		{
			/// <summary>
			/// Method to call when processing a row. If this method returns false, the row traverser will stop.
			/// </summary>
			/// <param name="row">Current row being traversed.</param>
			/// <returns>True to continue, false to stop</returns>
			bool ProcessRow( UltraGridRow row );
		}
		#endregion // IRowCallback interface

		#region Constructors

		/// <summary>
		/// Creates and initializes a new UltraGridRows object.
		/// </summary>
		/// <param name="band">Ref to the UltraGridBand object this object is a part of.</param>
		/// <param name="parentRow">Ref to the UltraGridRow object that this object is a child of.</param>
		internal RowsCollection( UltraGridBand band, UltraGridRow parentRow )
		{
			this.EnsureSparseArrayCreated();
			this.Initialize( band, parentRow, null );

		}

		private RowsCollection()
		{
			this.EnsureSparseArrayCreated();
		}

		#endregion //Constructors

		#region Base Class Overrides

		/// <summary>
		/// The number of rows in this object.
		/// </summary>
		[ReadOnly(true)]
		[ DesignerOnly(true)]
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Advanced )]	
		public override int Count
		{
			get 
			{
				// Count syncs rows, rebuilds group rows and sorts first, so merely reading it can
				// allocate rows and fire events.
				this.EnsureNotDirty();
				return this.SparseArray.Count;
			}
		}

		/// <summary>
		/// [Read/Only] Returns the initial capacity that this type of SubObjectsCollectionBase should start with. Initial capacity must be at least 0.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity { get { return 10; } }

		/// <summary>
		/// Internal ArrayList that contains objects in this object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Obsolete( "Obsoleted", true ) ]
		protected override System.Collections.ArrayList List { get { return null; } }

		/// <summary>
		/// Returns true if this object is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Returns object at requested index.
		/// </summary>
		/// <param name="index">Zero-based Index of object to return.</param>
		/// <returns>A UltraGridRow object.</returns>
		public override object GetItem( int index )
		{			
			this.EnsureNotDirty();

			return this.SparseArray.GetItem(index, true);
		}
		
		/// <summary>
		/// Called when a sub object property changed.
		/// </summary>
		/// <param name="propChange">PropChangeInfo object.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			Debug.Assert(null != propChange, "propChange object is null");

			// Sibling-only filters live on this collection, so only its own filter changes bump
			// the version here.
			if ( null != this.columnFilters && propChange.Source == this.columnFilters && RowFilterMode.SiblingRowsOnly == this.Band.RowFilterModeResolved )
			{
				this.BumpRowFiltersVersion();

				// the number of visible rows may have changed so we need to dirty the scroll count
				// in addtion to the VisibleCount (which we don't bother doing since both are
				// dirtied when we call DirtyScrollCount)
				//
				this.SparseArray.DirtyScrollCount();

			}
		}

		/// <summary>
		/// Called when object is about to be disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			// if the list has been bound, unbind from it
			//
			this.UnBind();


			// Rows are disposed while the display array still holds them, and then the array is
			// cleared.
			DisposeRows(this.SparseArray);

			this.cachedList = null;
			this.lastParentListObject = null;
			this.oldBoundList = null;
			this.unsortedActualRows = null;

			if ( this.sparseArray != null )
				this.sparseArray.Clear(  );

			base.OnDispose ();
		}

		/// <summary>
		/// Copies rows in this object into an array.
		/// </summary>
		/// <param name="array">Array to copy to.</param>
		/// <param name="index">Index pos to start copying at.</param>
		public override void CopyTo(System.Array array, int index)
		{
			this.SparseArray.CopyTo(array, index);
		}

		/// <summary>
		/// Returns the index of the specified object.
		/// Returns -1 if the object is not in the collection.
		/// </summary>
		/// <param name="obj">The object whose index to return.</param>		
		/// <returns>Index of the specified object or -1 if the object is not in the collection.</returns>
		public override int IndexOf(object obj)
		{
			EnsureNotDirty();
			return this.SparseArray.IndexOf(obj);		
		}

		/// <summary>
		/// Creates an array of UltraGridRow objects.
		/// </summary>
		/// <returns>Empty Array of UltraGridRow objects.</returns>
		protected override object[] CreateArray()
		{
			// Sized from Count, which can resync the rows first.
			return new UltraGridRow[ ( (ICollection)this ).Count ];
		}
		
		/// <summary>
		/// Returns an array of rows.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override object[] All 
		{
			get
			{				
				UltraGridRow[] newArray = new UltraGridRow[ ( (ICollection)this ).Count ];

				for (int i = 0; i < ((ICollection)this).Count ; ++i)
				{
					newArray[i] = this[ i ];
				}
				return newArray;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion //Base Class  Overrides
	
		#region Public Methods

		#region Indexer

		/// <summary>
		/// Indexer for UltraGridRows collection.
		/// </summary>
		public UltraGridRow this[int index]
		{
			get
			{
				
				this.EnsureNotDirty();

				return this.SparseArray.GetItem(index, true);
				
			}
		}

		#endregion // Indexer

		#region ParentRow

		/// <summary>
		/// Returns the parent row.
		/// </summary>
		public UltraGridRow ParentRow
		{
			get
			{
				return this.parentRow;
			}
		}

		#endregion // ParentRow

		#region SummaryValues

		/// <summary>
		/// Return collection of summaries at this level.
		/// </summary>
		[ ReadOnly(true) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ LocalizedDescription("LD_RowsCollection_P_SummaryValues") ]
		[ LocalizedCategory("LC_Data") ]
		[ UltraGridPropertyPage(PropertyCategory.All) ]
		public SummaryValuesCollection SummaryValues
		{
			get
			{
				if ( null == this.summaryValues )
					this.summaryValues = new SummaryValuesCollection( this );

				return this.summaryValues;
			}
		}

		#endregion // SummaryValues
		
		#region ColumnFiltersCollection

		/// <summary>
		/// Returns the ColumnFiltersCollection associated with this object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				// Filters are shared by all collections under one top-level collection, and root
				// band filters by the whole band.
				RowsCollection root = this.TopLevelRowsCollection;

				if ( this != root )
					return root.ColumnFilters;

				// if this is the root and we don't have our own associated row filters then use the 
				// ones on the band itself which are the same across all rowscollections
				//
				if ( null != this.Band && null == this.Band.ParentBand )
					return this.Band.ColumnFilters;

				if ( null == this.columnFilters )
				{
					this.columnFilters = new ColumnFiltersCollection( this.Band );
					this.columnFilters.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.columnFilters;
			}
		}

		#endregion ColumnFiltersCollection



		/// <summary>
		/// [Read/Write] Gets/sets the height, in pixels, of the card area. It cannot exceed the display area height of the row region 
		/// in which the card area is displayed.
		/// </summary>
		public int CardAreaHeight
		{
			get
			{
				// The height needed for a single card row, used as the floor and default.
				int requestedHeight = this.Band.CalculateRequiredCardAreaHeight( 1 );

				// No height assigned yet: compressed cards may get a single-column height that
				// fits every card without scrolling.
				if ( this.cardAreaHeight < 1 )
				{
					int cah = 0;

					if ( this.ForceSingleColumnCompressedCardView( out cah ) )
					{
						if ( cah > 0)
							requestedHeight = cah;
					}

					return requestedHeight;
				}

								
				int desiredHeight;

				// Variable and compressed cards keep any larger assigned height; fixed styles
				// recompute from the number of card rows last shown.
				if ( this.band.CardSettings.StyleResolved == CardStyle.VariableHeight||
					CardStyle.Compressed == this.band.CardSettings.StyleResolved )
				{
					desiredHeight = Math.Max( this.cardAreaHeight, requestedHeight );
				}
				else
				{
					// use the number of cards last shown in the card area, limited to the
					// number of visible rows
					if ( this.cardAreaHeightInCards > this.VisibleRowCount )
						this.cardAreaHeightInCards =this.VisibleRowCount;

					if ( this.cardAreaHeightInCards > 1 )				
						desiredHeight = this.Band.CalculateRequiredCardAreaHeight( this.cardAreaHeightInCards );
					else
						desiredHeight = requestedHeight;
				}

				// Only growth past one row is capped; e.g. with MaxCardAreaRows 3 and 5 rows last
				// used, fixed styles cap at 3 rows.
				if ( desiredHeight > requestedHeight )
				{
					// if the max card area height is less than our computed value 
					// then use that
					//
					int maxNumRows = this.band.CardSettings.MaxCardAreaRows;

					int maxHeight = desiredHeight;

					if ( this.band.CardSettings.StyleResolved != CardStyle.VariableHeight &&
						CardStyle.Compressed != this.band.CardSettings.StyleResolved )
					{
						// initially set it to the lesser of the max rows setting 
						// and the number that we last used (e.g. assign a new value
						// that exceeds the maximum)
						//
						if ( maxNumRows > 0 )
							maxNumRows = Math.Min( maxNumRows, Math.Max( 1, this.cardAreaHeightInCards ) );
						else
							maxNumRows = Math.Max( 1, this.cardAreaHeightInCards );
					
					}

					if ( maxNumRows > 0 )
					{	
						maxHeight = this.Band.CalculateRequiredCardAreaHeight( maxNumRows );
					}

					desiredHeight = Math.Min( desiredHeight, maxHeight );
				}

				this.cardAreaHeight = desiredHeight;

				return desiredHeight;
			}
			set
			{
				this.cardAreaHeight = value;

				// Stored in card rows as well, at least 1, so the fixed-style getter can rebuild
				// the height after cards resize.
				this.cardAreaHeightInCards = Math.Max( 1, this.GetTotalActualRowsInCardArea( value ) );
			}
		}
		
	
		/// <summary>
		/// [Read/Write] Gets or sets the first visible card row in the rows collection.
		/// </summary>
		public UltraGridRow FirstVisibleCardRow
		{
			get
			{
				return this.FirstVisibleCard;
			}
			set
			{
				this.FirstVisibleCard = value;

				// Dirty the grid even if the row is its parent is collapsed - because the extent of
				// the card area's vertical scrollbar can be based on all descendant rows, regardless
				// of whether they or their ancestors are expanded.
				//

				if ( null == this.ParentRow || this.ParentRow.AllAncestorsExpanded )
				{
					if ( this.Layout != null )
						this.Layout.DirtyGridElement( );
				}
			}

		}

		
		/// <summary>
		/// Returns the number of visible rows in this object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int VisibleRowCount
		{
			// Includes the template add row when it is shown, so visible indices from here count
			// it.
			get
			{
				int retVal = this.SparseArray.VisibleCount;

				if ( this.IsTemplateAddRowVisible )
					++retVal;

				return retVal;
			}
		}

		/// <summary>
		/// [Read/Only] Returns the number of rows that pass the row filters.
		/// </summary>
		[ReadOnly(true)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ DesignerOnly( true ) ]
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]	
		public int FilteredInRowCount
		{
			get
			{
				int numFilteredInRows = 0;

				// Uses Count and the indexer, which allocate every row.
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( !this[i].IsFilteredOut )
						numFilteredInRows++;
				}

				return numFilteredInRows;
			}
		}

	
		/// <summary>
		/// [Read/Only] Returns the number of non-group by rows that are filtered in.
		/// </summary>
		[ReadOnly(true)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ DesignerOnly( true ) ]
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]	
		public int FilteredInNonGroupByRowCount
		{
			get
			{
				int count = 0;

				if ( !this.IsGroupByRows )
				{
					count = this.FilteredInRowCount;
				}
				else
				{
					// Counts only leaf rows, going down through each level of group rows.
					foreach ( UltraGridGroupByRow groupByRow in this )
					{
						count += groupByRow.Rows.FilteredInNonGroupByRowCount;
					}
				}

				return count;
			}
		}

		/// <summary>
		/// [Read/Only] Returns the template add row object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridRow TemplateAddRow
		{
			get
			{
				if ( null == this.templateAddRow )
				{
						// Assigned before InitializeTemplateAddRow fires so handlers reading
						// TemplateAddRow get this same row and do not make another.
						UltraGridRow newRow = this.AllocateNewRow();
						this.templateAddRow = newRow;

						this.FireInitializeTemplateAddRow();
				}

				return this.templateAddRow;
			}
		}

	
		/// <summary>
		/// Returns the row band.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		#region Refresh
	
		/// <summary>
		/// Refreshes rows in the rows object and its descendant objects.
		/// </summary>
		/// <param name="action">A RefreshRow enumeration. </param>
		public void Refresh(RefreshRow action)
		{
			this.Refresh(action,false);
		}

		/// <summary>
		/// Refreshes the UltraGridRow objects in this collection.
		/// </summary>
		/// <param name="action">Action to perform on when refreshing.</param>
		/// <param name="recursive">True to recursively traverse all descendent rows.</param>
		public void Refresh(RefreshRow action, bool recursive)
		{
			this.Refresh( action, recursive, false );
		}

		/// <summary>
		/// Refreshes the UltraGridRow objects in this collection.
		/// </summary>
		/// <param name="action">Action to perform on when refreshing.</param>
		/// <param name="recursive">True to recursively traverse all descendent rows.</param>
		/// <param name="initializeTemplateAddRow">If true then fires InitializeTemplateAddRow event.</param>
		public void Refresh(RefreshRow action, bool recursive, bool initializeTemplateAddRow )
		{						
			// Bump this collection's verify version so the values
			// will be checked on the next pass.
			//
			BumpVerifyVersion();

			// And also ensure the the rows themselves sync themselves with the underlying detail rows
			//
			IList dataList;
			
			// Without a binding list no ListChanged arrives, so a count mismatch is the only sign
			// the rows changed.
			if ( false == this.IsBoundToBindingList )
			{				
				dataList = this.Data_List;	
				
				if ( dataList != null && dataList.Count != this.Count )
					this.SyncRows();
			}

			UltraGridBase grid = null != this.Layout ?
				this.Layout.Grid : null;

			if ( null == grid )
				return;

			System.Windows.Forms.Control gridControl = grid.ControlForGridDisplay;

			if ( null == gridControl  || ! gridControl.Created )
				return;

			switch ( action )
			{
				case RefreshRow.FireInitializeRow:
				
					for ( int i = 0; i < this.Count; i++ )
					{
						// refresh the display on the child rows
						//
						this[ i ].Refresh( action, recursive );
					}
					
					break;
	
				case RefreshRow.ReloadData:
				{
					// Only the top-level collection owns the list; group-by children only tell the
					// calc manager they were resynced.
					if ( this.IsTopLevel )
					{
						// this forces the data list to be refreshed on next verify pass	
						//
						if ( this.Band.BindingManager is System.Windows.Forms.CurrencyManager )
						{
							System.Windows.Forms.CurrencyManager manager = (System.Windows.Forms.CurrencyManager)this.Band.BindingManager;
							manager.Refresh();
						}

						this.rowsDirty = true;

						if ( recursive )
						{
							// this forces all descendant rows to dump the row objects and data lists
							//
							for ( int i = 0; i < this.Count; i++ )
							{
								// refresh the display on the child rows
								//
								this[ i ].Refresh( action, recursive );
							}
						}
					}
					else
					{
						// Notify the calc manager that the rows collection
						// has been resynced
						//
						this.NotifyCalcManager_RowsCollectionResynced();
					}

					break;
				}
				case RefreshRow.RefreshDisplay:
				{
					// nothing special to do	
					//
					break;
				}

			}
			// Reset the template add row if requested. Do this after every other 
			// action because a refresh resets the current template add row row.
			//
			if ( initializeTemplateAddRow )
			{
				if ( this.templateAddRow != null )
					this.FireInitializeTemplateAddRow();
				else
				{
					UltraGridRow newTemplateAddRow = this.TemplateAddRow;
				}
			}

			if ( this.Layout != null )
			{
				this.Layout.DirtyGridElement();

				// When ever gui is refreshed, we should dirty the cell child elements.
				//
				this.Layout.BumpCellChildElementsCacheVersion( );
			}


			// Invalidation is deferred while the grid is updating.
			if ( grid == null || ! grid.IsUpdating )
			{
				// Call Invalidate on the control. This will cause
				// the OnInvalidate code to fire
				//
				gridControl.Invalidate();
			}
		}
#endregion // Refresh

		#region ExpandAll

		/// <summary>
		/// Expands all rows in this rows collection.
		/// </summary>
		/// <param name="recursive"></param>
		public void ExpandAll(bool recursive)
		{
			// Before expanding, exit edit mode if in edit mode.
			//
			if ( null != this.Layout && ! this.Layout.ExitEditModeHelper( ) )
				return;
			
			// Expand the rows only if they have child bands or are group-by
			// rows.
			//
			bool bandHasChildBands = null == this.Band || 
				this.Band.HasChildBands( false ) || this.IsGroupByRows;

			if ( ! bandHasChildBands )
				return;
					
			for ( int i = 0; i < this.Count; ++i )
			{
				this[i].Expanded = true;

				if( recursive )
				{                              
					if ( this[i].HasChildRows )
					{
						// expand child rows if requested
						//
						foreach ( UltraGridChildBand childBand in this[i].ChildBands )
						{
							childBand.Rows.ExpandAll( recursive );
						}
					}
				}
			}
		}

		#endregion // ExpandAll

		#region CollapseAll

		/// <summary>
		/// Collapses all rows in the rows collection.
		/// </summary>
		/// <param name="recursive"></param>
		public void CollapseAll(bool recursive) 
		{
			// Before collapsing, exit edit mode if in edit mode.
			//
			if ( null != this.Layout && ! this.Layout.ExitEditModeHelper( ) )
				return;
			
			for ( int i = 0; i < this.Count; ++i )
			{
				// Children are collapsed before their parent, while the parent still exposes its
				// child bands.
				if( recursive )
				{
					// Recursively collapse child rows
					if ( this[i].HasChildRows )
					{
						foreach ( UltraGridChildBand childBand in this[i].ChildBands )
						{
							childBand.Rows.CollapseAll( recursive );
						}
					}
				}

				this [i].Expanded = false;
			}
		}
		#endregion // CollapseAll

		#region GetRelatedVisibleCard

		/// <summary>
		/// Returns the card related to the specified card and visible in the card area.
		/// </summary>
		/// <param name="row">Ref to UltraGridRow object that you want to find related row of.</param>
		/// <param name="navType"><see cref="Infragistics.Win.UltraWinGrid.NavigateType"/> enum of type of navigation you are interested in.</param>
		/// <param name="includeNonActivateable"><b>true</b> to determine relations between rows regardless of whether the row is activateable.</param>
		/// <returns>UltraGridRow object.</returns>
		internal UltraGridRow GetRelatedVisibleCard( UltraGridRow row, NavigateType navType, bool includeNonActivateable )
		{
			if ( null == row )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_241") );

			if ( ! row.IsCard )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_242"), SR.GetString("LE_ArgumentNullException_241") );

			if ( row.ParentCollection != this )
				throw new ArgumentException( SR.GetString("LE_ArgumentNullException_245"), SR.GetString("LE_ArgumentNullException_241") );

			CardAreaUIElement cae = this.GetCardAreaElement( null, null, false, false );

			UltraGridRow retVal = null;

			if ( null != cae )
				retVal = cae.GetRelatedVisibleCard( row, navType, includeNonActivateable );

			// The second lookup is made after the first one may have caused the elements to be
			// rebuilt.
			if ( null == retVal )
			{
				cae = this.GetCardAreaElement( null, null, false, false );

				if ( null != cae )
					retVal = cae.GetRelatedVisibleCard( row, navType, includeNonActivateable );
			}

			return retVal;
		}

		#endregion // GetRelatedVisibleCard

		#region ScrollCardIntoView

		/// <summary>
		/// Scrolls the specified row in the card area until it is fully visible in the card area.
		/// Note: the additional method overloads of this method are used to specify which scrolling region to use when scrolling the row and columns in the row region in it into view.
		/// </summary>
		/// <param name="row">Row to scroll to.</param>
		public void ScrollCardIntoView( UltraGridRow row )
		{
			this.ScrollCardIntoView( row, null, null, true );
		}

		/// <summary>
		/// Scrolls the specified row in the card area until it is fully visible in the specified column scroll region.
		/// Note: the additional method overloads of this method are used to specify which scrolling region to use when scrolling the row and columns in the row region in it into view.
		/// </summary>
		/// <param name="row">Row to scroll to.</param>
		/// <param name="csr">Column Scroll Region</param>
		public void ScrollCardIntoView( UltraGridRow row, ColScrollRegion csr )
		{
			this.ScrollCardIntoView( row, null, csr, true );
		}

		
		/// <summary>
		/// Scrolls the specified row in the card area until it is fully visible in the specified row scroll region.
		/// </summary>
		/// <param name="row">Ref to the UltraGridRow object.</param>
		/// <param name="rsr">Row Scroll Region</param>
		public void ScrollCardIntoView( UltraGridRow row, RowScrollRegion rsr )
		{
			this.ScrollCardIntoView( row, rsr, null, true );
		}

		
		/// <summary>
		/// Scrolls the specified row in the card area until it is fully visible in the card area.
		/// </summary>
		/// <param name="row">Row to scroll to.</param>
		/// <param name="rsr">Row Scroll Region</param>
		/// <param name="csr">Column Scroll Region</param>
		/// <param name="exitEditMode">True to exit edit mode.</param>
		public void ScrollCardIntoView( UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr, bool exitEditMode )
		{
			if ( null == row )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_241") );

			if ( ! row.IsCard )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_242"), SR.GetString("LE_ArgumentNullException_241") );

			if ( row.ParentCollection != this )
				throw new ArgumentException( SR.GetString("LE_ArgumentNullException_245"), SR.GetString("LE_ArgumentNullException_241") );

			CardAreaUIElement cardAreaElem = this.GetCardAreaElement( rsr, csr, true, row, exitEditMode );

			if ( null != cardAreaElem )
			{
				cardAreaElem.ScrollCardIntoView( row, exitEditMode );

				// After scrolling to the row, ensure that we scroll the rsr so that the
				// card area is fully visible.
				//
				cardAreaElem.Parent.VerifyChildElements( true );
			}
		}

		#endregion // ScrollCardIntoView
		
		#region IsCardVisible

		/// <summary>
		/// Returns true if the specified card is visible.
		/// Note: the additional method overloads of this method are used to specify which scrolling region to check for visibility of the row.
		/// If a row is not active in the active row scrolling region is may be visible in another row scrolling region, therefore use the additional method overloads if the row and columns in the row region 
		/// in which it is located are not active.
		/// </summary>
		/// <param name="row">Row to check.</param>
		public bool IsCardVisible( UltraGridRow row )
		{
			return this.IsCardVisible( row, null, null );
		}

		/// <summary>
		/// Returns true if the specified card is visible. Row is checked in the card area in the row scroll region which represents the grid's active row scrolling region.
		/// </summary>
		/// <param name="row">Row to check.</param>
		/// <param name="csr">Column Scroll Region</param>
		/// <remarks>
		/// Note: the additional method overloads of this method are used to specify which scrolling region to check for visibility of the row.
		/// If a row is not active in the active row scrolling region is may be visible in another row scrolling region, therefore use the additional method overloads if the row and columns in the row region 
		/// in which it is located are not active.
		/// </remarks>
		public bool IsCardVisible( UltraGridRow row, ColScrollRegion csr )
		{
			return this.IsCardVisible( row, null, csr );
		}


		/// <summary>
		/// Returns whether the specified card is visible. Row is checked in the card area in the active column scrolling region.
		/// </summary>
		/// <param name="row">Row to check.</param>
		/// <param name="rsr">Row Scroll Region</param>
		/// <remarks>
		/// Note: the additional method overloads of this method are used to specify which scrolling region to check for visibility of the row.
		/// If a row is not active in the active row scrolling region is may be visible in another row scrolling region, therefore use the additional method overloads if the row and columns in the row region 
		/// in which it is located are not active.
		/// </remarks>
		public bool IsCardVisible( UltraGridRow row, RowScrollRegion rsr )
		{
			return this.IsCardVisible( row, rsr, null );
		}

		/// <summary>
		/// Returns true if the specified card is visible in the card area.
		/// </summary>
		/// <param name="row">Row to check.</param>
		/// <param name="rsr">Row Scroll Region</param>
		/// <param name="csr">Column Scroll Region</param>
		public bool IsCardVisible( UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr )
		{
			if ( ! row.IsCard )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_242"), SR.GetString("LE_ArgumentNullException_241") );

			if ( row.ParentCollection != this )
				throw new ArgumentException( SR.GetString("LE_ArgumentNullException_245"), SR.GetString("LE_ArgumentNullException_241") );

			UltraGrid grid = this.Layout.Grid as UltraGrid;
			if ( null == grid )
				return false;

			// Use grid's active row and column scrolling regions if none were specified.
			//
			if ( null == rsr )
				rsr = grid.ActiveRowScrollRegion;

			if ( null == csr )
				csr = grid.ActiveColScrollRegion;

			UIElement uiElem = this.Layout.UIElement.GetDescendant( typeof( RowUIElement ), rsr, csr, row );

			return null != uiElem;
		}

		#endregion // IsCardVisible

		#region GetRowWithListIndex

		/// <summary>
		/// Returns the row with the specified list index.
		/// </summary>
		/// <param name="listIndex">List index of the requested row.</param>
		/// <returns>Returns null if one was not found with the specified list index.</returns>
		public UltraGridRow GetRowWithListIndex(int listIndex)
		{
			return this.GetRowWithListIndex( listIndex, false );
		}

		#endregion // GetRowWithListIndex

		#region GetRowAtVisibleIndex

		/// <summary>
		/// Returns the row with the specified visible index.
		/// </summary>
		/// <param name="visibleIndex">visible index of the requested row.</param>
		/// <returns>Returns null if one was not found with the specified list index.</returns>
		public UltraGridRow GetRowAtVisibleIndex(int visibleIndex)
		{
			// adjust the index if the template add row is visible and is visible as the first row
			// 
			int max = this.VisibleRowCount - 1;

			// Also returns null when nothing is visible, since max is then -1.
			if ( visibleIndex < 0 || visibleIndex > max )
				return null;

			TemplateAddRowLocation location = this.TemplateRowLocationResolved;

			// With the template row on top, visible index 0 is the template row and the rest shift
			// down by one.
			if ( TemplateAddRowLocation.Top == location )
			{
				if ( visibleIndex == 0 )
					return this.TemplateAddRow;

				visibleIndex--;
			}
			else
			if ( max == visibleIndex && TemplateAddRowLocation.Bottom == location )
				return this.TemplateAddRow;

			return this.SparseArray.GetItemAtVisibleIndex( visibleIndex );
		}

		/// <summary>
		/// Returns the row that is the specified number of visible rows away from the specified row.
		/// </summary>
		/// <param name="startAtRow">Row to start at. If null, the offset is used as a visible index.</param>
		/// <param name="visibleIndexOffset">Number of visible rows to move.</param>
		/// <returns>The row at the offset or null if there is none.</returns>
		public UltraGridRow GetRowAtVisibleIndexOffset( UltraGridRow startAtRow, int visibleIndexOffset )
		{
			// A row that has left the collection, other than the template row, has no offset.
			if ( startAtRow != null && startAtRow.Index < 0 && !startAtRow.IsTemplateAddRow )
				return null;

			if ( startAtRow == null )
				return this.GetRowAtVisibleIndex( visibleIndexOffset );

			UltraGridRow modifiedStartRow = this.SparseArray.GetItemAtVisibleIndexOffset( startAtRow, visibleIndexOffset );
			if ( modifiedStartRow != null )
				return modifiedStartRow;

			// Fallback when the sparse array cannot step from the row.
			int visibleIndex = startAtRow.VisibleIndex;
			if ( visibleIndex >= 0 )
				return this.GetRowAtVisibleIndex( visibleIndex + visibleIndexOffset );

			// The template row is outside the sparse array, so offsets from it are mapped by its
			// end: at the top offset n is visible index n, at the bottom -n counts back from
			// VisibleRowCount.
			if ( startAtRow.IsTemplateAddRow )
			{
				TemplateAddRowLocation templateAddRowLocation = this.TemplateRowLocationResolved;
				if ( TemplateAddRowLocation.Top == templateAddRowLocation )
				{
					if ( visibleIndexOffset >= 0 )
						visibleIndex = visibleIndexOffset;
				}
				else if ( TemplateAddRowLocation.Bottom == templateAddRowLocation )
				{
					if ( visibleIndexOffset < 0 )
						visibleIndex = this.VisibleRowCount + visibleIndexOffset;
				}

				if ( visibleIndex >= 0 )
					return this.GetRowAtVisibleIndex( visibleIndex );

			}
			else
			{
				// From an ordinary row the template row is reached by stepping -1 past the first
				// row (top) or with offset 0 after the last row (bottom).
				if ( -1 == visibleIndexOffset && TemplateAddRowLocation.Top == this.TemplateRowLocationResolved)
					return this.TemplateAddRow;
				if ( 0 == visibleIndexOffset && TemplateAddRowLocation.Bottom == this.TemplateRowLocationResolved )
					return this.TemplateAddRow;
			}

			return null;
		}
		#endregion GetRowAtVisibleIndex

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator object.
		/// </summary>
		/// <returns>Enumerator object.</returns>
		public RowEnumerator GetEnumerator()
		{
			this.EnsureNotDirty();

			return new RowEnumerator( this );
		}
		#endregion // GetEnumerator

		#region GetAllNonGroupByRows

		/// <summary>
		/// Returns a filtered array of non-groupby rows.
		/// </summary>
		/// <returns>A strongly typed array with the rows.</returns>
		public UltraGridRow[] GetAllNonGroupByRows(  )
		{
			this.EnsureNotDirty();

			ArrayList list = new ArrayList( );

			GetAllNonGroupByRows( list );

			return (UltraGridRow[])list.ToArray( typeof( UltraGridRow ) );
		}
		#endregion // GetAllNonGroupByRows

		#region GetFilteredInNonGroupByRows

		/// <summary>
		/// Returns a filtered array of rows that pass row filters.
		/// </summary>
		/// <returns>A strongly typed array with the rows.</returns>
		public UltraGridRow[] GetFilteredInNonGroupByRows(  )
		{
			ArrayList list = new ArrayList( );

			GetFilteredRows( list, false );

			return (UltraGridRow[])list.ToArray( typeof( UltraGridRow ) );
		}
		#endregion // GetFilteredInNonGroupByRows

		#region GetFilteredOutNonGroupByRows

		/// <summary>
		/// Returns a filtered array of rows that are filtered out by the user.
		/// </summary>
		/// <returns>A strongly typed array with the rows.</returns>
		public UltraGridRow[] GetFilteredOutNonGroupByRows()
		{
			ArrayList list = new ArrayList( );

			GetFilteredRows( list, true );

			return (UltraGridRow[])list.ToArray( typeof( UltraGridRow ) );
		}
		#endregion // GetFilteredOutNonGroupByRows

		#region CopyTo

		/// <summary>
		/// Copies a UltraGridRow objects from this collection to an array.
		/// </summary>
		/// <param name="array">UltraGridRow Array to copy to.
		/// </param>
		/// <param name="index">Index into array object to copy element to.</param>
		public void CopyTo(UltraGridRow[] array, int index)
		{
			this.EnsureNotDirty();

			this.CopyTo( (System.Array)array, index );
		}
		#endregion // CopyTo

		#endregion //Public methods

		internal static RowsCollection CreateEmptyRowsCollection( )
		{
			return new RowsCollection( );
		}

		#region Internal methods/properties

		#region Initialize
		/// <summary>
		/// Initializes the object.
		/// </summary>
		/// <param name="band">Ref to the UltraGridBand object this object is a part of.</param>
		/// <param name="parentRow">Ref to the UltraGridRow object that this object is a child of.</param>
		/// <param name="groupByColumn">Ref to the UltaGridColumn object we are grouping rows by.</param>
		internal void Initialize( UltraGridBand band, UltraGridRow parentRow, UltraGridColumn groupByColumn )
		{
			if ( band == null ) 
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_238"));

			this.band = band;
			this.parentRow = parentRow;
		}
		#endregion

		/// <summary>
		/// Creates the SparseArray if it doesn't already exist.
		/// </summary>
		private void EnsureSparseArrayCreated()
		{
	
			if ( this.sparseArray == null )
				this.sparseArray = new ScrollCountManagerSparseArray( this );
		

		}

		#region GetNextVisibleRow
		internal UltraGridRow GetNextVisibleRow( UltraGridRow row )
		{
			// A hidden row is not counted in the visible sequence, so offset 0 already lands on
			// the next visible row.
			return this.GetRowAtVisibleIndexOffset( row, row.HiddenInternal ? 0 : 1);
		}
		#endregion

		#region GetPrevVisibleRow
		internal UltraGridRow GetPrevVisibleRow( UltraGridRow row )
		{								
			return this.GetRowAtVisibleIndexOffset( row, -1 );
		}
		#endregion

		#region EnsureNotDirty
		/// <summary>
		/// Order matters: rows must match the data before group rows are rebuilt and sorted from
		/// them.
		/// </summary>
		internal void EnsureNotDirty () 
		{		
			if ( this.IsRowsDirty )
				this.SyncRows();

			this.VerifyGroupByVersion();
			this.EnsureSortOrder( );
		}
		#endregion // EnsureNotDirty


		#region InternalTraverseRowsHelper
		internal bool InternalTraverseRowsHelper( IUltraGridExporter exporter )
		{
			// A hidden band exports nothing but does not stop the export.
			if ( this.Band.HiddenResolved )
				return true;

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridRow row = this[ i ];
				
				ProcessRowParams processRowParams = new ProcessRowParams();
				exporter.ProcessRow( row, processRowParams );
					
				if ( processRowParams.TerminateExport )
					return false;

				// Child bands are visited right after their parent row, giving a depth-first
				// export order.
				if ( !processRowParams.SkipDescendants && row.ChildBands != null )
				{
					for ( int j = 0; j < row.ChildBands.Count; j++ )
					{
						UltraGridChildBand childBand = row.ChildBands[ j ];
						
						// skip if hidden
						if ( childBand.Band.HiddenResolved )
							continue;

						if ( !childBand.Rows.InternalTraverseRowsHelper( exporter ) )
							return false;
					}
				}

				if ( processRowParams.SkipSiblings )
					break;
			}
			return true;
		}
		#endregion // InternalTraverseRowsHelper

		#region InternalTraverseRowsHelper
		internal bool InternalTraverseRowsHelper( IRowCallback rowCallback, bool recursive, bool onlyAllocatedRows )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridRow row = this[ i ];
				
				if ( !rowCallback.ProcessRow( row ) )
					return false;

				if ( recursive )
				{
					// if we only need to traverse allocated rows and this row does
					// not have any child bands collection then don't bother
					//
					if ( !onlyAllocatedRows || null != row.childBands )
					{
						if ( row.ChildBands != null )
						{
							for ( int j = 0; j < row.ChildBands.Count; j++ )
							{
								UltraGridChildBand childBand = row.ChildBands[ j ];
						
								// if we only need to traverse allocated rows and this child band has
								// not been initialized then don't bother
								//
								if ( !onlyAllocatedRows || childBand.HaveRowsBeenInitialized )
								{
									if ( null != childBand.Rows && !childBand.Rows.InternalTraverseRowsHelper( rowCallback, recursive, onlyAllocatedRows ) )
										return false;
								}
							}
						}
					}
				}
			}
			return true;
		}
		#endregion // InternalTraverseRowsHelper

		#region InternalGetListObjectForRow

		internal object InternalGetListObjectForRow( UltraGridRow row )
		{
			Debug.Assert( null != row, "UltraGridRow.ListObject Error: null row." );

			if ( this != row.ParentCollection )
			{
				Debug.Fail( "UltraGridRow.ListObject Error: row's collection isn't this." );
				return null;
			}

			int index = row.ListIndex;

			IList rowCollection = this.Data_List;

			if ( null == rowCollection )
				return null;
		
			// A list index past the end is taken as a row not yet synced and gives null instead of
			// throwing.
			if (index < 0 || index >= rowCollection.Count )
				return null;

			return rowCollection[ index ];

		}
		#endregion // InternalGetListObjectForRow

		#region DirtyDataList

		internal void DirtyDataList( )
		{
			this.verifyVersion++;

			// Dropping the cached parent object makes the next Data_List read fetch the child list
			// again.
			this.lastParentListObject = null;
		}

		#endregion // DirtyDataList

		#region UnBind
		internal void UnBind()
		{

			if ( this.oldBoundList != null )
			{
				this.oldBoundList.ListChanged -= this.ListChangedHandler;
				this.oldBoundList = null;

				if ( UltraGridBand.binding_debug )
				{
					string bandKey = this.Band != null ? this.Band.Key : "";

					Debug.WriteLine( "Binding: " + bandKey + ".UnBind" );
				}	
			}
		}
		#endregion // UnBind

		#region BindToList
		internal void BindToList()
		{
			// grab the data list
			//
			this.BindToList( this.BindingList );
		}

		/// <summary>
		/// Subscribes to ListChanged on one list at a time; only top-level collections subscribe,
		/// and a null list stops the band hooking into lists.
		/// </summary>
		private void BindToList( IBindingList list )
		{
			// make sure we have a band object
			//
			if ( this.band == null || !this.Band.HookIntoList )
				return;
		
			//  only hook this guy up if he is at the top level
			//
			if ( !IsTopLevel )
				return; 

			if ( list == null )
				this.band.HookIntoList = false;

			// already subscribed
			//
			if ( list == this.oldBoundList )
				return;

			// Don't bother with BL if we are not a display layout
			//
			if ( this.Layout != null && this.Layout.ExtractDataStructureOnly )
				return;
		
			// Unhooks the previous list first so events from it stop.
			if ( this.oldBoundList != null )
			{
				this.oldBoundList.ListChanged -= this.ListChangedHandler;

				if ( UltraGridBand.binding_debug )
				{
					UltraGridRow parentRow = ParentRow;
					string parentKey = null != parentRow ? parentRow.Key : "null";
					Debug.WriteLine( "Binding: " + parentKey + ".BindToList.UnBindOld" );
				}
				
			}

			this.oldBoundList = null;

			if ( list != null )
			{
				list.ListChanged += this.ListChangedHandler;

				this.oldBoundList = list;

				if ( UltraGridBand.binding_debug )
				{
					UltraGridRow parentRow = ParentRow;
					string parentKey = null != parentRow ? parentRow.Key : "null";
					Debug.WriteLine( "Binding: " + parentKey + ".BindToList.AddNew" );
				}
				
			}
		}
		#endregion // BindToList

		#region HasAnyVisibleRows

		/// <summary>
		/// Checks if any rows are visible.
		/// </summary>
		/// <returns>true if any non null visible rows are found false otherwise.</returns>
		internal bool HasAnyVisibleRows( )
		{
			return this.VisibleRowCount > 0;
		}
		#endregion

		#region AllocateNewRow
		internal UltraGridRow AllocateNewRow()
		{
			return new UltraGridRow( this.Band, this );
		}
		#endregion // AllocateNewRow


		#region RowDeleted

		/// <summary>
		/// Clears CurrentAddRow first so the template row can show again before the row is
		/// disposed.
		/// </summary>
		internal static void RowDeleted( UltraGridRow row )
		{
			if ( row.ParentCollection != null && row.ParentCollection.CurrentAddRow == row )
				row.ParentCollection.CurrentAddRow = null;

			row.deleted = true;
			row.Dispose( );
		}

		#endregion // RowDeleted

		#region Calc Notification methods

		#region NotifyCalcManager_RowAdded
		internal void NotifyCalcManager_RowAdded( UltraGridRow row )
		{
			// ok to call this even if inVerifyChildRows is set from the row object.
			// the calcManager fixes this up and notifies the invalid cells on the next
			// Manager_GetReferenceValue call.
			//
			if ( null != this.CalcManger && ! this.Layout.CalcManagerNotificationsSuspended && ! this.TopLevelRowsCollection.inSyncRows )
			{
				// If rows are getting added at the end, then just notify the calc engine that
				// a row was added. That should be sufficient.
				//
				SparseArray rowsArray = null != row.ParentCollection ? row.ParentCollection.SparseArray : null;

				// A row appended at the end needs only a row reference; any other position shifts
				// indices, so formulas are parsed again.
				if ( null == rowsArray || 1 + rowsArray.IndexOf( row ) != rowsArray.Count )
				{
					if ( null != this.CalcReference )
						this.CalcReference.BumpParserInstanceVersion( );
				}
				
				this.CalcManger.AddRowReference( row.CalcReference );

			}
		}
		#endregion // NotifyCalcManager_RowAdded


		#region NotifyCalcManager_RowDeleted
		internal void NotifyCalcManager_RowDeleted( UltraGridRow row )
		{
			if ( null != this.CalcManger && ! this.Layout.CalcManagerNotificationsSuspended && ! this.TopLevelRowsCollection.inSyncRows )
			{
				if ( null != this.CalcReference )
					this.CalcReference.BumpParserInstanceVersion( );

				// update all of the cells for this row
				// 
				this.NotifyCalcManager_ValueChanged( row );
				
				this.CalcManger.RemoveRowReference( row.CalcReference );
			}
		}
		#endregion // NotifyCalcManager_RowDeleted

		#region NotifyCalcManager_ValueChanged
		internal void NotifyCalcManager_ValueChanged( UltraGridRow row, UltraGridColumn column )
		{

			if ( null != this.CalcManger )
			{		
				UltraGridCell cell = row.GetCellIfAllocated( column );

				if ( null != cell )
				{
					this.NotifyCalcManager_ValueChanged( cell );
				}
			}

		}
		#endregion

		#region NotifyCalcManager_ValueChanged
		internal void NotifyCalcManager_ValueChanged( UltraGridCell cell )
		{

			if ( null != cell && cell.HasCalcReference && ! cell.CalcReference.HasFormula && null != this.CalcManger && ! this.Layout.CalcManagerNotificationsSuspended && ! this.TopLevelRowsCollection.inSyncRows )
			{
				cell.CalcReference.NotifyCalcEngineValueChanged( );
			}

		}
		#endregion

		#region NotifyCalcManager_ValueChanged
		internal void NotifyCalcManager_ValueChanged( UltraGridRow row )
		{

			// The row holding stored cell values is skipped so its values are not pushed to the
			// calc engine.
			if ( null != this.CalcManger && !this.Layout.CalcManagerNotificationsSuspended && ! this.TopLevelRowsCollection.inSyncRows && row != this.Layout.StoredCellValuesRow )
			{
				IUltraCalcManager calcManager = this.CalcManger;

				try
				{
					// Notifying the calc manager from within an InitializeRow event is
					// allowed even while a cell reference value is being set.
					//
					if ( !row.CalcReference.inCellReferenceValueSet || row.InInitializeRowEvent )
					{
						// get the cells collection if it exists on the row
						//
						CellsCollection cells = row.HasCells ? row.Cells : null;

						// if we have a cells collection
						//
						if ( null != cells )
						{
							// loop through all of the cell objects
							//
							for ( int i = 0; i < cells.Count; i++ )
							{
								if ( cells.HasCell(i) )
								{
									UltraGridCell cell = cells[i];

									// if we alread have a cell object for this cell
									//
									if ( null != cell && cell.HasCalcReference && ! cell.CalcReference.HasFormula )
									{
										// Notify the calc manager that the value
										// for this reference object has changed.
										//
										calcManager.NotifyValueChanged( cell.CalcReference );
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}
		}
		#endregion

		#region NotifyCalcManager_RowsCollectionResynced
		internal void NotifyCalcManager_RowsCollectionResynced()
		{			
			IUltraCalcManager calcManager = this.CalcManger;

			// The counter is bumped even with notifications suspended, so the first resync after
			// creation only primes it and a later one raises the event.
			if ( null != calcManager && !this.Layout.CalcManagerNotificationsSuspended )
			{
				try
				{
					// Always bump the parser instance version to insure that
					// formulas registered for updates are brand new.
					//
					this.CalcReference.BumpParserInstanceVersion();

					// Only raise the list resynched event if the resync event counter is greater than zero.
					//
					if ( this.CalcReference.resyncEventCounter > 0 )
						calcManager.RowsCollectionReferenceResynched( this.CalcReference );
				}
				catch
				{
				}
			}

			// increment the calc reference's list resynched event counter.
			// this will prevent the first call to verify formula dependencies
			// from recalculating the value unnecessarily.
			//
			if ( null != this.CalcReference )
				this.CalcReference.resyncEventCounter++;

		}

		#endregion // NotifyCalcManager_RowsCollectionResynced
		#region NotifyCalcManager_RowsCollectionSorted
		internal void NotifyCalcManager_RowsCollectionSorted()
		{			
			IUltraCalcManager calcManager = this.CalcManger;

			if ( null != calcManager && !this.Layout.CalcManagerNotificationsSuspended )
			{
				try
				{
					// Always bump the parser instance version to insure that
					// formulas registered for updates are brand new.
					//
					this.CalcReference.BumpParserInstanceVersion();

					// Only raise the list sorted event if the resync event counter is greater than zero.
					//
					if ( this.CalcReference.resyncEventCounter > 0 )
						calcManager.RowsCollectionReferenceSorted( this.CalcReference );
				}
				catch
				{
				}
			}
		}

		#endregion // NotifyCalcManager_RowsCollectionSorted

		#endregion	// Calc Notification methods

		#region DisposeRows
		internal static void DisposeRows(IList rows)
		{
			if ( null == rows )
				return;

			for ( int i = 0; i < rows.Count; i++ )
			{
				UltraGridRow row = rows[ i ] as UltraGridRow;
				if ( null != row )
					RowsCollection.RowDeleted( row );
			}
		}
		#endregion // DisposeRows

		#region EnsureAddRowPositionedCorrectly

		#region ActivateAddRow
		/// <summary>
		/// The added row becomes active only when it is the binding manager's current item and
		/// every ancestor row is current.
		/// </summary>
		private void ActivateAddRow( UltraGridRow addedRow )
		{
			// Don't do anything if the rows are dirty since syncing the rows resets the
			// current row.
			//
			if ( this.IsRowsDirty )
				return;

			if ( null == this.Layout || null == this.Layout.Grid )
				return;

			UltraGridRow parentRow = this.TopLevelRowsCollection.ParentRow;
			if ( null == parentRow || parentRow.AreAllAncestorsCurrentRows )
			{
				int position = this.Band.BindingManager.Position;

				if ( position >= 0 && position < this.UnSortedActualRows.Count && addedRow == this.UnSortedActualRows[position])
					this.Layout.Grid.TempActiveRow = addedRow;
			}
			
		}
		#endregion

		/// <summary>
		/// Ensures that the add row is always at the top/bottom depending on what's defined by the
		/// AddRowLocation property..
		/// </summary>
		internal void EnsureAddRowPositionedCorrectly( )
		{
			// The add row is kept at the template row's end; endIndex is -1 on an empty array,
			// which skips the move.
			if ( null != this.currentAddRow && TemplateAddRowLocation.None != this.TemplateRowLocationDefault )
			{
				int endIndex = TemplateAddRowLocation.Top == this.TemplateRowLocationDefault
					? 0 : this.SparseArray.Count - 1;
				
				int addRowIndex = this.SparseArray.IndexOf( this.currentAddRow );
					
				// if currentAddRow already is in the sparsearray we need to adjust it
				// otherwise it will be initialized when its set as the current row
				//
				if ( addRowIndex >= 0 && endIndex >= 0 && addRowIndex != endIndex )
				{
					this.SparseArray.RemoveAt( addRowIndex );
					this.SparseArray.Insert( endIndex, this.currentAddRow );
				}
			}
		}

		#endregion // EnsureAddRowPositionedCorrectly	

		#region OnListChangedHelper

		/// <summary>
		/// Handles one list change incrementally where it can; anything it cannot map onto the
		/// cached rows falls back to DirtyRows and a full SyncRows later.
		/// </summary>
		internal void OnListChangedHelper( ListChangedEventArgs e, bool calledFromBandListChanged )
		{
			UltraGridBase grid = this.Layout.Grid;

			// while row synchronization is suspended just mark the rows dirty
			//
			if ( null != grid && grid.RowSynchronizationSuspended )
			{
				this.DirtyRows();
				return;
			}

			// unhook from the list if this rows collection is no longer valid
			//
			if ( ( null != this.ParentRow && ! this.ParentRow.IsStillValid ) || ( null == this.ParentRow && this != this.Layout.Rows ) )
			{
				this.UnBind();
				return;
			}

			this.BumpVerifyVersion();

			// Once dirty, the next access resyncs everything, so applying this change too would
			// only be redone.
			if ( this.IsRowsDirty )
				return;

			SparseArray unsortedRows = this.UnSortedActualRows;
			IBindingList list = this.ResolvedDataList as IBindingList;

			if ( null == list )
				return;

			switch ( e.ListChangedType )
			{
				case ListChangedType.ItemChanged:
				{
					int index = e.NewIndex;

					// An index outside the cached rows is ignored unless negative, which is
					// treated as an unknown change and dirties everything.
					if ( index >= 0 && index < unsortedRows.Count )
					{
						UltraGridRow row = (UltraGridRow)unsortedRows[ index ];

						if ( null != row )
						{
							row.BumpChildRowsVerifyVersion();

							if ( null == row.ParentRow || row.ParentRow.Expanded )
								row.InvalidateItemAllRegions();

							// InitializeRow fires here only for rows not under the current path of
							// parent rows.
							if ( null != this.parentRow && ! this.parentRow.AreAllAncestorsCurrentRows )
								row.FireInitializeRow();

							row.ParentCollection.NotifyCalcManager_ValueChanged( row );
						}
					}
					else if ( index < 0 )
						this.DirtyRows();

					break;
				}
				case ListChangedType.Reset:
					this.DirtyRows();
					break;

				case ListChangedType.ItemDeleted:
				{
					// The row count not exceeding the list means the deletion is already
					// reflected, for example by an earlier sync.
					if ( unsortedRows.Count <= list.Count )
						return;

					int index = e.NewIndex;

					if ( index >= 0 && index < unsortedRows.Count )
					{
						UltraGridRow row = (UltraGridRow)unsortedRows[ index ];

						unsortedRows.RemoveAt( index );

						// An unallocated slot has no row to dispose; only its position in the
						// display array is removed, and the indices of both arrays are assumed to
						// match.
						if ( null == row )
							this.SparseArray.RemoveAt( index );
						else
						{
							this.SyncRows_Remove( row );
							row.OnDeleted();
							RowsCollection.RowDeleted( row );
						}
					}

					break;
				}
				case ListChangedType.ItemAdded:
				{
					// The row count already covers the list, so the add was already synced; at
					// most InitializeRow is refired on the row at that index.
					if ( unsortedRows.Count >= list.Count )
					{
						if ( ! calledFromBandListChanged )
						{
							if ( e.NewIndex >= 0 && e.NewIndex < unsortedRows.Count )
							{
								UltraGridRow row = unsortedRows[ e.NewIndex ] as UltraGridRow;

								if ( null != row )
								{
									row.FireInitializeRow();
									return;
								}
							}
							else if ( null != this.band.ParentBand && e.NewIndex == unsortedRows.Count )
							{
								if ( 0 == unsortedRows.Count )
								{
									this.DirtyRows();
									return;
								}

								this.DirtyDataList();

								if ( null != this.parentRow )
									this.parentRow.InternalDecrementVerifiedVersion();

								this.InvalidateRowCollection( true );
							}
						}

						return;
					}

					int newIndex = e.NewIndex;

					if ( newIndex >= 0 && newIndex <= unsortedRows.Count )
					{
						// A row is inserted directly, so a pending dirty flag no longer describes
						// the rows when this collection owns its list hookup.
						if ( this.Band.HookIntoList )
							this.rowsDirty = false;

						UltraGridRow templateRow = null;
						UltraGridRow newRow = null;

						// While the template row is being committed, it becomes the new row itself
						// so that the instance the user typed into is kept.
						if ( this.inAddingTemplateAddRow )
							newRow = templateRow = this.SyncRows_GetTemplateAddRow();

						if ( null == newRow )
							newRow = this.AllocateNewRow();

						unsortedRows.Insert( newIndex, newRow );
						newRow.InternalCachedListObject = list[ newIndex ];

						if ( null != templateRow )
							this.CopyDefaultValuesToAddRow( templateRow );

						// Without sorted columns the new row takes its list position; with sorting
						// it is appended and later moved into sorted order.
						if ( null != this.Band && ! this.Band.HasSortedColumns )
							this.SyncRows_Add( newRow, newIndex );
						else
							this.SyncRows_Add( newRow );

						if ( this.Band.inAddNew || this.inAddingTemplateAddRow )
							newRow.InternalSetIsAddRow( true );

						if ( this.Band.inAddNew )
							this.Band.addedRow = newRow;

						this.ActivateAddRow( newRow );
						newRow.FireInitializeRow();
					}

					break;
				}
				case ListChangedType.ItemMoved:
				{
					int oldIndex = e.OldIndex;
					int newIndex = e.NewIndex;

					// Both indices must be valid; otherwise a count mismatch means the rows
					// drifted and a full resync is needed.
					if ( oldIndex >= 0 && oldIndex < unsortedRows.Count && newIndex >= 0 && newIndex < unsortedRows.Count )
					{
						UltraGridRow row = (UltraGridRow)unsortedRows[ oldIndex ];

						// A row whose list index differs from oldIndex was already moved, so this
						// event is ignored.
						if ( null == row || row.ListIndex == oldIndex )
						{
							unsortedRows.RemoveAt( oldIndex );
							unsortedRows.Insert( newIndex, row );

							if ( null != this.Layout )
							{
								RowScrollRegion rsr = this.Layout.ActiveRowScrollRegion;
								bool scrollbarShow = true;

								// Taken before the move so a scrollbar that will not be shown has
								// the first row reset afterwards.
								if ( null != rsr && ! this.IsRowsDirty )
									scrollbarShow = rsr.WillScrollbarBeShown( );

								// when not sorted, move the row in the displayed order as well
								//
								if ( ! this.Band.HasSortedColumns && oldIndex < this.SparseArray.Count && newIndex < this.SparseArray.Count )
								{
									int sortedIndex = this.SparseArray.IndexOf( row );

									if ( sortedIndex >= 0 )
									{
										this.SparseArray.RemoveAt( sortedIndex );
										this.SparseArray.Insert( newIndex, row );
									}
								}

								UltraGridRow activeRow = this.Layout.ActiveRow;

								if ( null != activeRow && activeRow.Band == this.Band && ! this.IsRowsDirty )
								{
									// The active row follows the binding manager's current row
									// after the move.
									UltraGridRow currentRow = this.Band.GetCurrentRow( false, true );

									if ( null != currentRow )
										this.Layout.Grid.TempActiveRow = currentRow;
								}

								if ( ! scrollbarShow && null != rsr )
									rsr.FirstRow = null;
							}
						}
					}
					else if ( unsortedRows.Count != list.Count )
						this.DirtyRows();

					break;
				}
			}

			if ( null != this.Layout && this.Layout.Grid is UltraDropDownBase )
			{
				UltraDropDownBase dropDown = (UltraDropDownBase)this.Layout.Grid;
				dropDown.FireListChanged( );
			}
		}

		private void OnListChanged( object sender, ListChangedEventArgs e )
		{
			this.OnListChangedHelper( e, false );
		}

		#endregion // OnListChangedHelper

		#region BumpRowFiltersVersion

		/// <summary>
		/// Bumps the grand version so every collection reevaluates cached filter and sort state on
		/// next access.
		/// </summary>
		internal void BumpRowFiltersVersion()
		{
			this.rowFiltersVersion++;

			if ( null != this.Layout )
			{
				this.Layout.BumpGrandVerifyVersion();
				this.Layout.BumpCellChildElementsCacheVersion();
			}
		}

		#endregion // BumpRowFiltersVersion

		#region InternalTraverseRowsHelper

		internal bool InternalTraverseRowsHelper( UltraGridBand band, IRowCallback rowCallback, bool recursive, bool includeTemplateAddRows )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridRow row = this[ i ];

				if ( row.Band == band && !rowCallback.ProcessRow( row ) )
					return false;

				if ( recursive )
				{
					// only descend into rows that can contain rows of the band
					//
					if ( band.IsDescendantOfBand( row.Band ) || ( row is UltraGridGroupByRow && band == row.Band ) )
					{
						if ( row.ChildBands != null )
						{
							for ( int j = 0; j < row.ChildBands.Count; j++ )
							{
								UltraGridChildBand childBand = row.ChildBands[ j ];

								if ( band == childBand.Band || band.IsDescendantOfBand( childBand.Band ) )
								{
									if ( !childBand.Rows.InternalTraverseRowsHelper( band, rowCallback, recursive, includeTemplateAddRows ) )
										return false;

									// Only the first matching child band is followed, as a row has
									// at most one child band leading to the target band.
									break;
								}
							}
						}
					}
				}
			}

			// The template row is outside the sparse array, so it is visited only on request.
			if ( includeTemplateAddRows && this.IsTemplateAddRowVisible && null != this.TemplateAddRow )
			{
				UltraGridRow templateRow = this.TemplateAddRow;

				if ( templateRow.Band == band && !rowCallback.ProcessRow( templateRow ) )
					return false;
			}

			return true;
		}

		internal bool InternalTraverseRowsHelper( UltraGridBand band, IRowCallback rowCallback, bool recursive )
		{
			return this.InternalTraverseRowsHelper( band, rowCallback, recursive, false );
		}

		#endregion // InternalTraverseRowsHelper

		#region InternalClearHelper

		internal void InternalClearHelper()
		{
			if ( null != this.sparseArray )
				this.sparseArray.Clear();

			if ( null != this.unsortedActualRows )
			{
				DisposeRows( this.unsortedActualRows );
				this.unsortedActualRows.Clear();
				this.unsortedActualRows = null;
			}
		}

		#endregion // InternalClearHelper

		#region DirtyRows

		internal void DirtyRows()
		{
			this.rowsDirty = true;

			// if row synchronization is suspended then fire InitializeRow on all rows
			// on the next sync
			//
			if ( ! this.fireInitializeRowsOnAllRow && null != this.Layout && null != this.Layout.Grid && this.Layout.Grid.RowSynchronizationSuspended )
				this.fireInitializeRowsOnAllRow = true;

			this.BumpVerifyVersion();

			// Filters must be reapplied to the new rows only when some are active.
			if ( this.AreAnyFiltersActive )
				this.BumpRowFiltersVersion();

			this.DirtyParentRowScrollCount();
		}

		#endregion // DirtyRows

		#region BumpVerifyVersion

		internal void BumpVerifyVersion()
		{
			this.verifyVersion++;

			this.DataChanged_DirtySummaries();

			if ( null != this.Layout )
				this.Layout.BumpGrandVerifyVersion();
		}

		#endregion // BumpVerifyVersion

		#region InitNonGroupByRows
		private void InitNonGroupByRows( )
		{
			this.InitNonGroupByRows( null );
		}

		/// <summary>
		/// Rebuilds the display array from list-order rows, sorting them when the band sorts
		/// internally.
		/// </summary>
		private void InitNonGroupByRows( IList fireInitializeRowOnTheseRows )
		{
			if ( this.inInitNonGroupByRows )
				return;

			this.inInitNonGroupByRows = true;

			try
			{

				// Collections under a group row are filled by CreateGroupByRowRows instead.
				if ( this.ParentRow is UltraGridGroupByRow )
				{
					Debug.Assert( false, "Should delete... this should never happen !!!");
					return;
				}

				// reset the cached values in the unsorted actual rows
				//
				RowsCollection.RowsSparseArray unsortedActualRows = this.UnSortedActualRows;
				foreach ( UltraGridRow row in unsortedActualRows.NonNullItems )
					row.InitRowsCollection( this );


				// clear the sparsearray because we will use the un-sorted rows
				// array instead
				//
				this.SparseArray.Clear();

				// External sorting leaves ordering to the data source, so list order is used.
				if ( !this.Band.HasSortedColumns || 
					HeaderClickAction.ExternalSortSingle == this.Band.GetHeaderClickActionResolved( false ) ||
					HeaderClickAction.ExternalSortMulti == this.Band.GetHeaderClickActionResolved( false ) )
				{
					this.SparseArray.AddRange( unsortedActualRows );

					// if the addrow is not in the unsortedrows the sparsearray won't be
					// adjusted yet
					//
					this.EnsureAddRowPositionedCorrectly();

					if ( null != fireInitializeRowOnTheseRows )
						this.FireInitializeRow( fireInitializeRowOnTheseRows );
				}
				else
				{
					// Copy the rows into an array, allocating any rows that are null,
					// and sort that array.
					UltraGridRow[] array = unsortedActualRows.ToArray( true );

					// InitializeRow fires before sorting because handlers may set the values that
					// are sorted on.
					if ( null != fireInitializeRowOnTheseRows )
					{
						this.SparseArray.AddRange( array );
						this.FireInitializeRow( fireInitializeRowOnTheseRows );
					}


					// perform the sort on the un-sorted array
					//
					Utilities.SortMerge( array, new RowsSortComparer( this ) );

					this.SparseArray.Clear();
					this.SparseArray.AddRange( array );
				}

				this.sortVersion = this.band.SortedColumns.SortVersion;
				this.verifiedGroupByHierarchyBandsVersion = this.band.GroupByHierarchyVersion;

			}
			finally
			{
				this.inInitNonGroupByRows = false;

				// Runs in finally so the calc engine is told about the resync even if sorting
				// throws.
				this.NotifyCalcManager_RowsCollectionResynced();
			}

		}

		#endregion // InitNonGroupByRows

		#region SortGroupByRowsHelper
		private void SortGroupByRowsHelper()
		{
			if ( this.SparseArray.Count > 0 )
			{
				// get the sort column.  By definition, this is the first
				// sorted column if there are any.
				//
				UltraGridColumn sortColumn = this.GroupByColumn;

				if ( null != sortColumn )
				{
					// use the sort indicator to determine if we need to
					// re-sort or reverse the rows
					//
					if ( SortIndicator.Ascending == this.GroupByColumn.SortIndicator )
					{
						// With no GroupByComparer the rows are already in sorted order, so
						// reversing flips the direction; with a comparer the rows are re-sorted
						// and, for descending, also reversed.
						if ( !this.verifiedGroupBySortDirectionAscending)
						{
							if ( null != sortColumn.GroupByComparer )
								this.SparseArray.Sort( sortColumn.GroupByComparer );
							else
								this.SparseArray.Reverse( );

							this.verifiedGroupBySortDirectionAscending = true;
						}
					}
					else
					{
						if (this.verifiedGroupBySortDirectionAscending )
						{
							if ( null != sortColumn.GroupByComparer )
								this.SparseArray.Sort( sortColumn.GroupByComparer );

							this.SparseArray.Reverse();
							this.verifiedGroupBySortDirectionAscending = false;
						}
					}
				}
			}
		}
		#endregion  // SortGroupByRowsHelper	

		#region AfterUngroupRows_EnsureActiveRow

		private void AfterUngroupRows_EnsureActiveRow( )
		{
			UltraGridLayout layout = this.Layout;

			if ( null == this.ParentRow && null != layout && layout.IsDisplayLayout && ! this.IsGroupByRows )
			{
				UltraGridRow r = layout.Grid.TempActiveRow;

				if ( null == r )
					r = layout.ActiveRow;

				if ( null == r )
				{
					UltraGridRow r2 = this.band.GetCurrentRow( false, true );

					if ( null != r2 )
						layout.Grid.SetTempActiveRow( r2, false );
				}
			}
		}

		#endregion // AfterUngroupRows_EnsureActiveRow

		#region VerifyGroupByVersion
		private void VerifyGroupByVersion()
		{
			// Checked once per grand version; anything that can change grouping bumps that
			// version.
			if ( this.Band.Layout.GrandVerifyVersion == this.verifiedGrandVersion_VerifyGroupByVersion )
				return;
			if ( this.inSyncRows )
				return;

			// If there's a sorted columns collection that's being processed on a background thread
			// then don't sync.
			//
			SortedColumnsCollection sortedColumns = this.Band.InternalSortedColumns;
			// Read before the early return so a band never having had sorted columns skips the
			// group checks.
			bool hadSortedColumns = ! ( null == sortedColumns );
			if ( null != sortedColumns && sortedColumns.inProcessingNewSortedColumns )
				return;

			this.verifiedGrandVersion_VerifyGroupByVersion = this.Band.Layout.GrandVerifyVersion;

			// We need to call VerifyGroupLevelSummaryFormulas here regardless of whether
			// sorted columns versions have changed or not.
			// 
			if ( this.Band.HasCalcReference )
				this.Band.CalcReference.VerifyGroupLevelSummaryFormulas( );

			// if our cached version is out of sync then reinit the rows
			//
			if ( this.verifiedGroupByHierarchyBandsVersion != this.band.GroupByHierarchyVersion && ! ( this.ParentRow is UltraGridGroupByRow ) )
			{
				// Switching between grouped and flat layout rebuilds the rows from scratch.
				if ( ViewStyleBand.OutlookGroupBy == this.band.Layout.ViewStyleBand && this.band.HasGroupBySortColumns )
					this.InitGroupByRows();
				else
					this.InitNonGroupByRows();

				this.verifiedGroupByHierarchyBandsVersion = this.band.GroupByHierarchyVersion;

				if ( this.GroupByColumn != null )
				{
					this.verifiedGroupByHierarchyVersion = this.GroupByColumn.GroupByHierarchyVersion;
					this.verifiedGroupBySortDirectionAscending = SortIndicator.Ascending == this.GroupByColumn.SortIndicator;
				}

				// Unselect the selected rows that are no longer valid.
				//
				this.UnSelectRowsNotInCollection( );

				this.AfterUngroupRows_EnsureActiveRow( );
			}
			
			if ( !hadSortedColumns )
				return;

			// Group-by rows are only used in the outlook group-by view style.
			//
			if ( ViewStyleBand.OutlookGroupBy != this.band.Layout.ViewStyleBand )
				return;

			UltraGridColumn sortColumn = this.GroupByColumn;

			if ( null == sortColumn )
				return;

			// if the group-by hierarchy has changed then re-intialize the
			// group-by rows
			//
			if ( this.verifiedGroupByHierarchyVersion != sortColumn.GroupByHierarchyVersion )
			{
				this.InitGroupByRows();

				// set the vars for a next call to this method
				//
				this.verifiedGroupBySortDirectionAscending = SortIndicator.Ascending == this.GroupByColumn.SortIndicator;
				this.verifiedGroupByHierarchyVersion = this.GroupByColumn.GroupByHierarchyVersion;
				this.verifiedGroupByHierarchyBandsVersion = this.band.GroupByHierarchyVersion;

				// re-init the metrics for all column scrolling regions 
				//
				this.Band.Layout.ColScrollRegions.DirtyMetrics(false);

				// Unselect the selected rows that are no longer valid.
				//
				this.UnSelectRowsNotInCollection( );

				this.AfterUngroupRows_EnsureActiveRow( );
			}

			// check to see if our sort direction has changed
			//
			if ( this.verifiedGroupBySortDirectionAscending != ( SortIndicator.Ascending == sortColumn.SortIndicator ) )
			{
				// resort the rows
				//
				this.SortGroupByRowsHelper();

				// reset the sort flag
				//
				this.verifiedGroupBySortDirectionAscending = SortIndicator.Ascending == sortColumn.SortIndicator;
			}

		}
		#endregion VerifyGroupByVersion

		#region EnsureSortOrder
		
		private void EnsureSortOrder()
		{
			// Sorts at most once per grand version.
			if ( this.Band.Layout.GrandVerifyVersion == this.verifiedGrandVersion_EnsureSortOrder )
				return;

			SortedColumnsCollection sortedColumns = this.Band.InternalSortedColumns;

			// If there's a sorted columns collection that's being processed on a background thread
			// then don't sync.
			//
			if ( null != sortedColumns && sortedColumns.inProcessingNewSortedColumns )
				return;

			this.verifiedGrandVersion_EnsureSortOrder = this.Band.Layout.GrandVerifyVersion;

			if ( null == sortedColumns )
				return;

			// if the sortVersion matches the one in the sorted columns
			// then bail out
			//
			if ( sortedColumns.SortVersion == this.sortVersion )
				return;

			// if we don't have any sort columns then bail out
			//
			if ( sortedColumns.Count < 1 )
				return;

			// Group rows are ordered when created, so they are not re-sorted here.
			if ( null != this.GroupByColumn )
				return;

			// If during a sorting the rows array is cleared ( can happen when group-by rows
			// are created for example while sorting ), then return.
			//
			if ( this.Disposed || 
				( this.SparseArray.Count > 0 && null != this.SparseArray[0] && this != ((UltraGridRow)this.SparseArray[0]).ParentCollection ) )
				return;

			HeaderClickAction hca = this.band.GetHeaderClickActionResolved( false );

			if ( HeaderClickAction.ExternalSortSingle == hca || HeaderClickAction.ExternalSortMulti == hca  )
			{
				// With external sort only group children are reordered, back to list order, since
				// grouping alone sets no order among them.
				if ( null != this.parentRow && this.parentRow.IsGroupByRow )
				{
					// If the sort column is a group-by column, then only purpose of that column is
					// to purely group the contents. It doesn't have any effect on the sort order.
					//
					this.SparseArray.Sort( new RowsCollection.ListIndexComparer() );
				}

				return;
			}

			// set the sort version in the rows collection
			// this will insure that the code below only gets hit
			// when our version lags the column's version
			//
			this.sortVersion = this.band.SortedColumns.SortVersion;

			// perform the sort on the sparse array.
			//			
			if ( this.SparseArray.Count > 1 )
			{
				// Get the sorted rows from the sparse array.
				//
				UltraGridRow[] sortedRows = this.SparseArray.ToArray( true );

				// Group-by row would have already been sorted when we creates them
				// in CreateGroupByRowsHelper, therefore just bail out if this is the
				// case.
				//
				if ( null != sortedRows[0] && sortedRows[0].IsGroupByRow )
					return;

				Utilities.SortMerge( sortedRows, new RowsSortComparer( this ) );

				this.SparseArray.Clear( );
				this.SparseArray.AddRange( sortedRows );

				// notify the calc manager that the rows collection was
				// sorted
				//
				this.NotifyCalcManager_RowsCollectionSorted( );
			}
		}

		#endregion // EnsureSortOrder

		#region IComparer.Compare

		/// <summary>
		/// Same rules as RowsSortComparer but reads the band's sorted columns live, used for moving
		/// one row; unbound columns are read through their cells.
		/// </summary>
		int IComparer.Compare( object x, object y )
		{
			int result = 0;

			if ( null == x )
			{
				if ( null == y )
					return 0;

				if ( this.band.HasSortedColumns && SortIndicator.Descending == this.band.SortedColumns[0].SortIndicator )
					return 1;

				return -1;
			}

			if ( null == y )
			{
				if ( this.band.HasSortedColumns && SortIndicator.Descending == this.band.SortedColumns[0].SortIndicator )
					return -1;

				return 1;
			}

			UltraGridRow row1 = x as UltraGridRow;
			UltraGridRow row2 = y as UltraGridRow;

			if ( row1 == row2 )
				return 0;

			// keep the add row at the location of the template add row
			//
			if ( null != this.CurrentAddRow )
			{
				if ( row1 == this.CurrentAddRow || row2 == this.CurrentAddRow )
				{
					TemplateAddRowLocation location = this.TemplateRowLocationDefault;

					if ( TemplateAddRowLocation.Top == location )
					{
						if ( row1 != this.CurrentAddRow )
							return 1;

						return -1;
					}

					if ( TemplateAddRowLocation.Bottom == location )
					{
						if ( row1 != this.CurrentAddRow )
							return -1;

						return 1;
					}
				}
			}

			for ( int i = 0; i < this.band.SortedColumns.Count; i++ )
			{
				UltraGridColumn column = this.band.SortedColumns[i];

				if ( column.Index < 0 )
					continue;

				IComparer sortComparer = column.SortComparer;

				if ( null != sortComparer )
					result = sortComparer.Compare( row1.Cells[ column ], row2.Cells[ column ] );
				else
				{
					object xCellValue;
					object yCellValue;

					if ( column.IsBound )
					{
						xCellValue = row1.GetCellValue( column );
						yCellValue = row2.GetCellValue( column );
					}
					else
					{
						xCellValue = row1.Cells[ column ].Value;
						yCellValue = row2.Cells[ column ].Value;
					}

					EmbeddableEditorBase e1 = column.GetEditor( row1 );
					EmbeddableEditorBase e2 = column.GetEditor( row2 );

					bool compareByValue = true;

					if ( e1 == e2 )
					{
						if ( null != e1 && ! e1.ComparesByValue( column.EditorOwnerInfo, row1 ) )
							compareByValue = false;
					}
					else if ( null != e1 && ! e1.ComparesByValue( column.EditorOwnerInfo, row1 ) )
						compareByValue = false;
					else if ( null != e2 && ! e2.ComparesByValue( column.EditorOwnerInfo, row2 ) )
						compareByValue = false;

					if ( ! compareByValue )
					{
						xCellValue = row1.GetCellText( column );
						yCellValue = row2.GetCellText( column );
					}

					result = DefaultCompare( xCellValue, yCellValue );
				}

				if ( result != 0 )
				{
					if ( SortIndicator.Descending == column.SortIndicator )
						result *= -1;

					return result;
				}
			}

			if ( result == 0 && null != row1 && null != row2 && row1 != row2 )
				result = row1.ListIndex < row2.ListIndex ? -1 : 1;

			return result;
		}

		internal static int DefaultCompare( object x, object y )
		{
			return RowsCollection.RowsSortComparer.DefaultCompare( x, y );
		}

		#endregion // IComparer.Compare

		#region CreateGroupByRowRows
		/// <summary>
		/// Takes a run of leaf rows from the sorted array while they match the parent group;
		/// startIndex stays on the first row that does not.
		/// </summary>
		private void CreateGroupByRowRows(UltraGridRow[] rows, ref int startIndex)
		{


			this.SparseArray.Clear();


			UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;

			while ( startIndex < rows.Length )
			{
				UltraGridRow currRow = rows[ startIndex ];

				// The first row is taken without checking, so each group gets at least one row and
				// the loop advances.
				if ( null != parentGroupByRow && 
					this.SparseArray.Count > 0 && 
					!parentGroupByRow.DoesRowMatchGroup( currRow, true ) )
				{
					break;
				}
				
				this.SparseArray.Add( currRow );
				
				currRow.InitRowsCollection( this );

				startIndex++;
			}				

			this.rowsDirty = false;
			this.sortVersion = this.band.SortedColumns.SortVersion;
		}
		#endregion // CreateGroupByRowRows

		#region CreateGroupByRowsHelper
		/// <summary>
		/// Builds group rows for one level: a new group starts when a row does not match the last
		/// one, and that group's child collection consumes rows recursively up to the next group
		/// boundary.
		/// </summary>
		private void CreateGroupByRowsHelper(UltraGridRow[] rows, ref int startIndex)
		{

			UltraGridColumn column = this.GroupByColumn;

			this.SparseArray.Clear();


			UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;
			UltraGridGroupByRow lastGroupByRow = null;

			while ( startIndex < rows.Length )
			{
				UltraGridRow currRow = rows[ startIndex ];

				if ( null != parentGroupByRow && 
					this.SparseArray.Count > 0 && 
					!parentGroupByRow.DoesRowMatchGroup( currRow, true ) )
				{
					break;
				}


				if ( lastGroupByRow == null ||
					!lastGroupByRow.DoesRowMatchGroup( currRow, false ) )
				{
					
					lastGroupByRow = new UltraGridGroupByRow( this.band, this, column, currRow.GetCellValue( column ) );
					this.SparseArray.Add( lastGroupByRow );

					IGroupByEvaluator evaluator = column.GroupByEvaluator;
					if ( null != evaluator )
						lastGroupByRow.InitializeCommonValue( evaluator.GetGroupByValue( lastGroupByRow, currRow ) );


					// Kept to ensure progress: a child that took no rows would otherwise loop
					// forever on the same row.
					int startIndexBeforeRowInit = startIndex;

					// we always use the first childband
					//
                    if ( lastGroupByRow.ChildBands[ 0 ].IsGroupByChildBand )
                    {
                        lastGroupByRow.ChildBands[ 0 ].Rows.CreateGroupByRowsHelper( rows, ref startIndex );
                    }
                    else
                    {
                        lastGroupByRow.ChildBands[ 0 ].Rows.CreateGroupByRowRows( rows, ref startIndex );
                    }


					// if the startIndex didn't get incremented
					// by the row call - we need to increment it by hand
					// 
					if ( startIndex <= startIndexBeforeRowInit )
						startIndex = 1 + startIndexBeforeRowInit;

					// catch any exceptions
					//
					try
					{
						// InitializeRow fires after the group's rows exist; a failing handler must
						// not abort building the rest.
						lastGroupByRow.FireInitializeRow( );
					}
					catch ( Exception )
					{}
					
				}

				
			}				

			this.rowsDirty = false;
			this.verifiedGroupBySortDirectionAscending = SortIndicator.Ascending == this.GroupByColumn.SortIndicator;
			this.verifiedGroupByHierarchyVersion = this.GroupByColumn.GroupByHierarchyVersion;
			this.verifiedGroupByHierarchyBandsVersion = this.band.GroupByHierarchyVersion;
		}

		private void CreateGroupByRowsHelper(UltraGridRow[] rows)
		{
			UltraGridColumn column = this.GroupByColumn;
			int startIndex = 0;
			this.CreateGroupByRowsHelper(rows, ref startIndex );
		}

		#endregion // CreateGroupByRowsHelper

		#region InitGroupByRows

		private void InitGroupByRows()
		{
            if (this.inInitGroupByRows)
                return;

			// Grouping is always rebuilt from the top-level collection, which owns the unsorted
			// rows.
			if ( !this.IsTopLevel )
			{
				this.TopLevelRowsCollection.InitGroupByRows( );
				return;
			}

            this.inInitGroupByRows = true;

            try
            {
				// get the rows from the main verify method
				this.BumpVerifyVersion();

                // Cleared before rows are read so reading them does not sync again.
                this.rowsDirty = false;

                // get an array of the sorted rows
				UltraGridRow[] rows = this.UnSortedActualRows.ToArray( true );

				Utilities.SortMerge( rows, new RowsSortComparer( this ) );

                UltraGridRow activeRow = this.Layout.ActiveRow;
				
                // create the group-by rows - recursivly
                this.CreateGroupByRowsHelper( rows );

                // adjust the scroll regions as needed
                if ( this.ParentRow == null || this.ParentRow.Expanded )
                {
                    this.Layout.RowScrollRegions.ResetFirstRowIfDescendantOf( this );

					this.Layout.RowScrollRegions.DirtyAllVisibleRows(false);
                }

				UltraGridRow rowToBecomeActive = null;
				
				if ( this.Count > 0 )
				{
					// The first row becomes active for a root collection, or when the old active
					// row was under this parent and the parent is visible.
					if ( null == this.parentRow || (
						 (null != activeRow && activeRow.IsDescendantOf( this.parentRow ) ) &&
						 (this.parentRow.Expanded && this.parentRow.AllAncestorsExpanded )  )
						)
					{
						rowToBecomeActive = this[ 0 ];
					}
				}

                // reset the active row if need be
				if ( null != rowToBecomeActive && this.Layout.IsDisplayLayout )
				{
					UltraGrid grid = this.Layout.Grid as UltraGrid;
					this.Layout.Grid.ActiveRow = rowToBecomeActive;

					// Select the new active row if it's not already selected.
					//
					if ( null != grid && null != grid.ActiveRow && 
						SelectType.None != this.Band.SelectTypeGroupByRowResolved && ! grid.Selected.Rows.Contains( grid.ActiveRow ) )
					{
						bool oldDontUpdateWhenSelecting = this.Layout.DontUpdateWhenSelecting;
						this.Layout.DontUpdateWhenSelecting = true;
						try
						{
							grid.InternalSelectItem(grid.ActiveRow, true, true);
							grid.SetPivotItem(grid.ActiveRow, false);
						}
						finally
						{
							this.Layout.DontUpdateWhenSelecting = oldDontUpdateWhenSelecting;
						}
					}
				}
            }
            finally
            {
                this.inInitGroupByRows = false;

                this.NotifyCalcManager_RowsCollectionResynced();
            }

		}

		#endregion // InitGroupByRows

		#region InitRows
		/// <summary>
		/// Initializes the rows by synchronizing them with the data source.
		/// </summary>
		internal void InitRows( )
		{
			this.SyncRows( );
        }

        #endregion // InitRows

		#region SyncRows_Add
		internal void SyncRows_Add( UltraGridRow row )
		{
			this.SyncRows_Add( row, -1 );
		}
			
		internal void SyncRows_Add( UltraGridRow row, int desiredIndex )
		{			
			// Flat collection: insert at the requested index if valid; otherwise the add row goes
			// to the top for a top template location, and any other row to the end.
			if ( !this.IsGroupByRows )
			{
				if ( desiredIndex >= 0 && desiredIndex < this.SparseArray.Count )
					this.SparseArray.Insert( desiredIndex, row );
				else
				{
					if ( row == this.CurrentAddRow && TemplateAddRowLocation.Top == this.TemplateRowLocationDefault )
						this.SparseArray.Insert( 0, row );
					else
						this.SparseArray.Add( row );
				}

				// Don't call InitRowsCollection unless the collection is different.
				// 
				if ( row.ParentCollection != this )
					row.InitRowsCollection( this );

				this.NotifyCalcManager_RowAdded( row );


				return;
			}

			UltraGridGroupByRow groupByRow = null;

			// if we don't already have a row for this value then create one
			//
			foreach ( UltraGridGroupByRow existingRow in this.SparseArray )
			{
				if ( existingRow.DoesRowMatchGroup( row ) )
				{
					groupByRow = existingRow;
					break;
				}
			}

			if ( null != groupByRow )
			{
				groupByRow.Rows.SyncRows_Add( row );

				return;
			}
			
			UltraGridColumn column = this.GroupByColumn;

			groupByRow = new UltraGridGroupByRow( this.band, this, column, 
				row.GetCellValue( column ) );

			IGroupByEvaluator evaluator = column.GroupByEvaluator;
			if ( null != evaluator )
				groupByRow.InitializeCommonValue( evaluator.GetGroupByValue( groupByRow, row ) );

			int index = this.GetGroupByRowInsertLocation( groupByRow );
			
			if ( index >= 0 )
			{
				this.SparseArray.Insert( index, groupByRow );
			}
			else
				this.SparseArray.Add( groupByRow );

			// The group row is attached before its child is added so its Rows collection resolves
			// this collection as parent.
			groupByRow.InitRowsCollection( this );

			// now sync the child rows so the grouby row will have the correct
			// child rows
			//
			groupByRow.Rows.SyncRows_Add( row );

			this.NotifyCalcManager_RowAdded( groupByRow );

			try
			{
				// fire the initialize row event for the group-by row
				//
				groupByRow.FireInitializeRow( );
			}
			catch ( Exception )
			{}
		}

		
		#endregion // SyncRows_Add

		#region SyncRows_Remove

		private void SyncRows_RemoveHelper()
		{
			// remove the parent group-by row once it has no more rows
			//
			UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;

			// An empty group row is removed, then the same check goes up, so empty ancestor groups
			// go too.
			if ( null != parentGroupByRow && 0 == parentGroupByRow.Rows.Count )
			{
				if ( null != parentGroupByRow.ParentCollection )
					parentGroupByRow.ParentCollection.NotifyCalcManager_RowDeleted( parentGroupByRow );

				parentGroupByRow.ParentCollection.SparseArray.Remove( parentGroupByRow );

				parentGroupByRow.deleted = true;

				parentGroupByRow.ParentCollection.SyncRows_RemoveHelper();
			}
		}

		internal void SyncRows_Remove( UltraGridRow row )
		{
			this.SyncRows_Remove( row, true );
		}
			
		/// <summary>
		/// Ensure that first row of row-scroll regions are adjusted before the row is deleted.
		/// Need to do this before the row actually gets deleted because once the row gets deleted,
		/// we won't be able to find out which row scroll region the row was in.
		/// </summary>
		/// <param name="rowBeingDeleted"></param>
		internal void EnsureProperFirstRowInRowScrollRegions( UltraGridRow rowBeingDeleted )
		{
			RowScrollRegionsCollection rsrs = null != this.Layout ? this.Layout.RowScrollRegions : null;

			if ( null != rsrs )
			{
				for ( int i = 0; i < rsrs.Count; i++ )
				{
					RowScrollRegion rsr = rsrs[ i ];
					bool temp = this.dontSyncRows;	
					this.dontSyncRows = true;
					try
					{
						rsr.AdjustFirstRow( rowBeingDeleted );
					}
					finally
					{
						this.dontSyncRows = temp;
					}
				}            
			}
		}

		/// <summary>
		/// Scroll regions are moved off the row first, while it can still be found.
		/// </summary>
		internal void SyncRows_Remove( UltraGridRow row, bool setDeletedFlag )
		{								
			// Ensure that first row of row-scroll regions are adjusted before the row is deleted.
			// Need to do this before the row actually gets deleted because once the row gets deleted,
			// we won't be able to find out which row scroll region the row was in.
			//
			this.EnsureProperFirstRowInRowScrollRegions( row );

			if ( null != row.ParentCollection )
				row.ParentCollection.NotifyCalcManager_RowDeleted( row );

			// Removes from the row's own collection, which under grouping can be a child group and
			// not this one.
			row.ParentCollection.SparseArray.Remove( row );

			if ( setDeletedFlag )
				row.deleted = true;
			
			row.ParentCollection.SyncRows_RemoveHelper();
			
			this.EnsureNotInSelectedRowsCollection( row );
		}

		#endregion // SyncRows_Remove

		#region EnsureCorrectSortPosition

		internal void EnsureCorrectSortPosition( UltraGridRow row )
		{
			if ( null == row )
				return;

			if ( row is UltraGridGroupByRow )
				return;

			// If this rows collection doesn't contain the row that has been
			// passed in, just return.
			//
			if ( !this.Contains( row ) )
				return;

			this.EnsureNotDirty();

			if ( !this.Band.HasSortedColumns )
				return;

			int newIndex = -1;
			int count = this.Count;

			System.Collections.IList list = this.SparseArray;

			count = list.Count;

			int rowIndex = list.IndexOf( row );

			if ( rowIndex < 0 )
				return;

			// newIndex is the first row that sorts after this one; with none, the row goes to the
			// end.
			for ( int i = 0; i < count; ++i )
			{
				UltraGridRow rowAtI = (UltraGridRow)list[ i ];

				if ( rowAtI != row )
				{
					int compare = ((IComparer)this).Compare( rowAtI, row );

					if ( compare > 0 )
					{
						newIndex = i;
						break;
					}
				}
			}

			if ( newIndex < 0 )
				newIndex = count;

			// If a row comparing equal just before that point is the row itself, it is already in
			// place.
			for ( int i = newIndex - 1; i >= 0; i-- )
			{
				UltraGridRow rowAtI = (UltraGridRow)this[ i ];

				int compare = ((IComparer)this).Compare( rowAtI, row );

				if ( 0 != compare )
					break;
				
				if ( rowAtI == row )
					return;
			}

			if ( newIndex >= 0 && newIndex <= count )
			{
				// Don't do anything if the position of the row in the actual rows array is 
				// same as the one to which it will move.
				//
				if ( rowIndex == newIndex )
					return;

				if ( this.Band.HasSortedColumns )
				{
					UltraGridRow topRow2 = (UltraGridRow)list[ 0 ];

					if ( 0 == newIndex )
						topRow2 = row;

					// Called before and after the move with the top row, the moved row when it
					// becomes first.
					this.Band.SortedColumns.OnSortChanged( topRow2 );
				}

				list.RemoveAt( rowIndex );

				// Removing the row first shifts later positions down by one.
				if ( newIndex > rowIndex )
					newIndex--;

				list.Insert( newIndex, row );

				if ( this.Band.HasSortedColumns )
				{
					UltraGridRow topRow2 = (UltraGridRow)list[ 0 ];
						
					if ( 0 == newIndex )
						topRow2 = row;

					this.Band.SortedColumns.OnSortChanged( topRow2 );
				}
			}
		}

		#endregion // EnsureCorrectSortPosition

		#region GetGroupByRowInsertLocation

		private int GetGroupByRowInsertLocation( UltraGridGroupByRow groupByRow  )
		{
			if ( this != groupByRow.ParentCollection )
				return -1;

			UltraGridColumn column = this.GroupByColumn;
			
			if ( null == column )
				return -1;

			if ( !this.IsGroupByRows )
				return -1;

			SparseArray list = this.SparseArray;


			UltraGridColumn sortedColumn = column;
			bool ascending =  SortIndicator.Ascending == sortedColumn.SortIndicator;
			IComparer comparer = sortedColumn.GroupByComparer;
            IComparer sortedComparer = this.GroupByColumn.SortComparer;

			// binary search to find insert pos
			int lo = 0;
			int hi = list.Count - 1;

			while (lo <= hi)
			{
				// Binary search in sort order; equal values go right, so a new group lands after
				// groups comparing equal.
				int i = (lo + hi) / 2;
				UltraGridGroupByRow compareToRow = (UltraGridGroupByRow)list[i];

				int retVal;
					
				if ( compareToRow == groupByRow )
					retVal = 0;
                else if ( null != comparer )
					retVal = comparer.Compare( groupByRow, compareToRow );
                else if ( null != sortedComparer && 0 < groupByRow.Rows.Count && 0 < compareToRow.Rows.Count )
                    retVal = sortedComparer.Compare( groupByRow.Rows[0].Cells[sortedColumn], compareToRow.Rows[0].Cells[sortedColumn] );
				else
					retVal = RowsCollection.RowsSortComparer.DefaultCompare( groupByRow.Value, compareToRow.Value );
					

				// we need to correct for the sort order
				if ( !ascending )
					retVal = -retVal;

				if ( retVal < 0 )
					hi = i - 1;
				else if ( retVal >= 0 )					
					lo = i + 1; 
			
			}
			
			return lo;
		}

		#endregion // GetGroupByRowInsertLocation

		#region EnsureCorrectSortPosition ( UltraGridGroupByRow )
		internal void EnsureCorrectSortPosition( UltraGridGroupByRow groupByRow )
		{
			int currIndex = this.IndexOf( groupByRow );
				

			if ( currIndex >= 0 )
			{
				int newIndex = this.GetGroupByRowInsertLocation( groupByRow );

				if ( newIndex != currIndex && newIndex >= 0 )
				{
	
					// if we are moving up then adjust out index since after the remove	
					//	
					this.SparseArray.RemoveAt( currIndex );
							
					// The removal shifts later positions, so a move downward lands one earlier.
					if ( currIndex < newIndex )                
						newIndex--;


					this.SparseArray.Insert( newIndex, groupByRow );
				}

			}
		}
		#endregion // EnsureCorrectSortPosition ( UltraGridGroupByRow )

		#region EnsureNotInSelectedRowsCollection

		private void EnsureNotInSelectedRowsCollection( UltraGridRow row )
		{
			if ( null == row )
				return;

			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			// Nothing to do when the selection was never created, or belongs to another layout.
			if ( null == grid || ! grid.HasSelectedBeenAllocated || grid.DisplayLayout != this.Band.Layout )
				return;

			// Remove the row in the selected rows collection if the row is selected.
			//
			if ( row.Selected )
			{
				int index = grid.Selected.Rows.IndexOf( row );

				if ( index >= 0 )
					grid.Selected.Rows.RemoveAt( index );
			}

			// Remove the selected cells if they are in the row.
			//
			if ( grid.Selected.HasCells && row.HasCells )
			{
				row.Cells.RemoveCellsFromSelected( grid.Selected.Cells );
			}
		}

		#endregion // EnsureNotInSelectedRowsCollection

		#region UnSelectRowsNotInCollection
		private void UnSelectRowsNotInCollection( )
		{
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			// If we haven't allocated the selected object then don't force its allocation.
			//
			if ( null == grid || ! grid.HasSelectedBeenAllocated || grid.DisplayLayout != this.Band.Layout )
				return;

			// Go through the selected rows collection and remove the rows that are no longer valid.
			//
			for ( int i = grid.Selected.Rows.Count - 1; i >= 0; i-- )
			{
				UltraGridRow row = grid.Selected.Rows[ i ];

				bool unselect = null != row && ! row.IsStillValid;
				if ( unselect )
				{
					grid.Selected.Rows.Remove( row );
				}
			}

			// Also remove selected cells that belong to rows that are no longer valid.
			// 
			for ( int i = grid.Selected.Cells.Count - 1; i >= 0; i-- )
			{
				UltraGridCell cell = grid.Selected.Cells[ i ];
				UltraGridRow row = null != cell ? cell.Row : null;

				if ( null != row && ! row.IsStillValid )
				{
					grid.Selected.Cells.Remove( cell );
				}
			}
		}
		#endregion // UnSelectRowsNotInCollection

		#region GetObjectForRowComparision

		/// <summary>
		/// DataRowView instances are created anew over the same DataRow, so rows are matched by
		/// DataRow identity.
		/// </summary>
		internal object GetObjectForRowComparision( object listObject )
		{
			// if this is a datarowview object then compare the rows object instead 
			// of the DataRowView.
			//
			System.Data.DataRowView drv = listObject as System.Data.DataRowView;
			if ( null != drv )
			{
				return drv.Row;
			}

            return listObject;
		}
		#endregion //GetObjectForRowComparision

		#region AdjustScrollRegionFirstRow

		internal void AdjustScrollRegionFirstRow( Hashtable hash )
		{
			RowScrollRegionsCollection rsrs = this.Band.Layout.RowScrollRegions;

			for ( int i = 0; i < rsrs.Count; i++ )
			{
				RowScrollRegion rsr = rsrs[ i ];

				UltraGridRow firstRow = rsr.InternalFirstRow;
				UltraGridRow newFirstRow = null;

				// Only first rows in this band or a descendant band are handled.
				if ( null != firstRow &&
					( this.Band == firstRow.Band ||
					firstRow.Band.IsDescendantOfBand( this.Band ) ) )
				{
					while ( null != firstRow && 
						this.Band != firstRow.Band &&
						null != firstRow.ParentCollection &&
						null != firstRow.ParentCollection.parentRow )
					{
						firstRow = firstRow.ParentCollection.parentRow;
					}

                    if ( null != firstRow )
                    {
                        object listObject = firstRow.InternalCachedListObject;
                        object comparisionListObject = this.GetObjectForRowComparision( listObject );

                        // do a quick lookup in the hash table to see if one of the new rows points
                        // to the same object
                        //
                        if ( null != comparisionListObject )
                        {
                            if ( null != hash )
                            {
                                ListObjectHolder temp = null;

                                if ( null != listObject && null != comparisionListObject )
                                {
                                    temp = (ListObjectHolder)hash[ new ListObjectHolder( listObject, comparisionListObject, -1 ) ];
                                }

                                // Positions are checked against the unsorted rows, since the list
                                // may have shrunk.
                                if ( null != temp && temp.listIndex >= 0 && temp.listIndex < this.unsortedActualRows.Count )
                                    newFirstRow = (UltraGridRow)this.unsortedActualRows[temp.listIndex];
                            }
                            else
                            {
                                foreach ( UltraGridRow row in this.UnSortedActualRows )
                                {
                                    object temp = this.GetObjectForRowComparision( row.InternalCachedListObject );

                                    if ( temp == comparisionListObject )
                                    {
                                        newFirstRow = row;
                                        break;
                                    }
                                }
                            }
                        }

                        // fall back to the first row
                        //
                        if ( null == newFirstRow && null != this.unsortedActualRows &&
                            this.unsortedActualRows.Count > 0 )
                        {
                            newFirstRow = (UltraGridRow)this.unsortedActualRows[0];
                        }
                    }
					if ( null != newFirstRow )
					{
						rsr.InternalFirstRow = newFirstRow;
					}
				}
			}
		}
		#endregion // AdjustScrollRegionFirstRow

		#region FireInitializeRow

		internal void FireInitializeRow( IList rows )
		{
			// Only allocated rows are visited in a sparse array, so unloaded rows are not created.
			IEnumerable enumRows = rows is SparseArray ? ((SparseArray)rows).NonNullItems : rows;

			foreach ( UltraGridRow row in enumRows )
			{
				if ( null == row )
					continue;

				row.FireInitializeRow( );
			}
		}

		#endregion // FireInitializeRow

		#region SyncRowsHelper_AddRowHelper

		private void SyncRowsHelper_AddRowHelper( UltraGridRow addedRow )
		{
			// Keep a reference to the newly added row
			//
			this.Band.addedRow = addedRow;			

			if ( null != addedRow )
			{
				this.Band.addedRow.InternalSetIsAddRow( true );

				// Don't change the active row if the rows are not the current rows.
				// 
				if ( null == this.parentRow || this.parentRow.AreAllAncestorsCurrentRows )
				{
					UltraGrid grid = this.Layout.Grid as UltraGrid;

					if ( null != grid )
						grid.TempActiveRow = Band.addedRow;
				}
			}
		}

		#endregion // SyncRowsHelper_AddRowHelper

		#region SyncRowsHelper
		/// <summary>
		/// Returns false when the cached list objects already match the bound list one for one and
		/// nothing was rebuilt, true when rows were matched, allocated or disposed.
		/// </summary>
		internal bool SyncRowsHelper( IList boundList )
		{
			// get our local list of rows
			//
			RowsCollection.RowsSparseArray rowsList = this.UnSortedActualRows;

			bool syncNeeded;

			UltraGridRow row;
			object o1, o2;

			// only enter if counts are the same
			//
			if ( rowsList.Count == boundList.Count )
			{
				syncNeeded = true;

				// compare each of the list objects
				//
				for ( int i = 0; i < rowsList.Count; i++ )
				{
					row = (UltraGridRow)rowsList[ i ];

                    // A null slot is an unallocated virtual row and is skipped rather than counted
                    // as a mismatch.
                    if ( null != row )
                    {

                        o1 = this.GetObjectForRowComparision( row.InternalCachedListObject );
                        o2 = this.GetObjectForRowComparision( boundList[ i ] );

                        // need to check for null to programatically remove null rows
                        //
                        if (
                            null == o1 ||
                            null == o2 ||
                            o1 != o2 )
                        {
                            syncNeeded = false;
                            break;
                        }
                    }
				}

				// the listobjects were the same so bail out
				//
				if ( syncNeeded )
				{
					bool reInitializedAlready = false;
					if ( ! this.Band.HasSortedColumns )
					{
						SparseArray list = this.SparseArray;

						syncNeeded = null != list && list.Count == rowsList.Count;

						if ( syncNeeded )
						{
							int rowsCount = list.Count;
							for ( int i = 0; syncNeeded && i < rowsCount; i++ )
								syncNeeded = list[i] == rowsList[i];
						}

						if ( ! syncNeeded )
						{
							this.InitNonGroupByRows( );
							reInitializedAlready = true;
						}
					}

					if( fireInitializeRowsOnAllRow )
						this.FireInitializeRow( rowsList );

					// Don't call this if we just reinitialized the rows because that will
					// call NotifyCalcManager_RowsCollectionResynced.
					// 
					if ( ! reInitializedAlready )
						this.NotifyCalcManager_RowsCollectionResynced( );

					return false;
				}
			}

				
			// if we have no rows then reset or create the unsorted rows
			//
			UltraGridRow tempAddRow = null;

			bool virtualMode = this.VirtualModeResolved;

			// An empty list or an empty row cache means there is nothing to match against, so rows
			// are simply created positionally.
			if ( 0 == boundList.Count || 0 == rowsList.Count )
			{
				if ( 0 == boundList.Count )
				{
					RowsCollection.DisposeRows( rowsList );
					rowsList.Clear();
				}
				else
				{
					// don't call trimrows versions because
					// the TrimRows methods only trim when the
					// count is > by a threshold (128).
					//
					int preInitCount = rowsList.Count;
					rowsList.Clear();
					rowsList.Expand( boundList.Count );

					int newRowCount =  boundList.Count;
				
					// If the new row count is one more than the pre-init count
					// then a row is being added.
					//
					if ( 1 + preInitCount == newRowCount )
					{
						if ( ( this.inAddingTemplateAddRow || this.Band.inAddNew ) )
						{
							// Get the template add row only if we are adding it, otherwise
							// allocate a new row.
							//
							tempAddRow = this.inAddingTemplateAddRow ? this.SyncRows_GetTemplateAddRow( ) : this.AllocateNewRow( );

							rowsList[ newRowCount - 1 ] = tempAddRow;
							tempAddRow.InternalCachedListObject = boundList[ newRowCount - 1 ];
							// The last slot is already filled by the add row, so the allocation
							// loop below must stop one short of it.
							--newRowCount;
						}
					}
					
					// In load-on-demand mode rows are left null and created later by
					// RowsSparseArray.GetItem.
					if ( ! virtualMode )
					{
						for ( int i = 0; i < newRowCount; i++ )
						{
							// create a bunch of new rows and bind them //							
							UltraGridRow newRow = this.AllocateNewRow();

							// set the cached objects
							//
							newRow.InternalCachedListObject = boundList[i];

							rowsList[i] = newRow;
						}
					}
				}

                 // Copy the template add row default values over to the row.
                 //
                 if ( tempAddRow != null )
                    this.CopyDefaultValuesToAddRow(tempAddRow);

                // set the addrow (if needed)
                //
                if ( null != tempAddRow )
					this.SyncRowsHelper_AddRowHelper( tempAddRow );

				if ( this.Band.HasGroupBySortColumns )
				{
					// We need to fire the initialize row because it might
					// have cached values that were bound to the sort columns               
					//
					this.FireInitializeRow( rowsList );

					this.InitGroupByRows(); 
				}
				else
				{
					this.InitNonGroupByRows( rowsList );
				}
			}
			else
			{
				// Match the existing rows to the objects in the bound list. Rows whose
				// list objects are no longer in the list are collected for deletion.
				//
				Hashtable ht = null;
				ArrayList deletedRows = new ArrayList( );

				// Virtual mode: only already allocated rows are looked up with IndexOf, which is
				// linear per row, but avoids touching every list object.
				if ( virtualMode )
				{
					ArrayList holders = new ArrayList( );

					foreach ( UltraGridRow existingRow in rowsList.NonNullItems )
					{
						object listObject = existingRow.InternalCachedListObject;
						object comparisionListObject = this.GetObjectForRowComparision( listObject );
						int listIndex = null != comparisionListObject ? boundList.IndexOf( listObject ) : -1;

						if ( listIndex >= 0 )
							holders.Add( new ListObjectHolder( existingRow, listObject, comparisionListObject, listIndex ) );
						else
							deletedRows.Add( existingRow );
					}

					rowsList.Clear();
					rowsList.Expand( boundList.Count );

					foreach ( ListObjectHolder holder in holders )
					{
						// A holder whose index is past the new count refers to an object no longer
						// reachable, so its row is neither placed nor disposed here.
						if ( holder.listIndex < rowsList.Count )
						{
							UltraGridRow oldRow = (UltraGridRow)rowsList[ holder.listIndex ];

							// Two rows mapping to the same index: the earlier occupant is
							// displaced and sent for disposal.
							if ( null != oldRow )
								deletedRows.Add( oldRow );

							rowsList[ holder.listIndex ] = holder.row;
						}
					}
				}
				else
				{
					// Non-virtual mode hashes every list object once so each existing row is
					// matched in constant time; the 0.9 load factor trades a few collisions for a
					// smaller table.
					ht = new Hashtable( boundList.Count, 0.9f );

					for ( int i = 0; i < boundList.Count; i++ )
					{
						object listObject = boundList[ i ];
						object comparisionListObject = this.GetObjectForRowComparision( listObject );

						// Null list objects get no entry, so their positions are filled by fresh
						// rows below.
						if ( null != comparisionListObject )
						{
							ListObjectHolder holder = new ListObjectHolder( listObject, comparisionListObject, i );
							ht[ holder ] = holder;
						}
					}

					UltraGridRow[] newRowsArray = new UltraGridRow[ boundList.Count ];

					foreach ( UltraGridRow existingRow in rowsList.NonNullItems )
					{
						ListObjectHolder holder = null;

						if ( null != existingRow && null != existingRow.InternalCachedListObject )
						{
							object listObject = existingRow.InternalCachedListObject;
							object comparisionListObject = this.GetObjectForRowComparision( listObject );

							if ( null != comparisionListObject )
								holder = (ListObjectHolder)ht[ new ListObjectHolder( listObject, comparisionListObject, -1 ) ];
						}

						if ( null == holder )
						{
							if ( null != existingRow )
								deletedRows.Add( existingRow );
						}
						else
						{
							int listIndex = holder.listIndex;

							// Duplicate references in the list hash to one holder; the last
							// existing row matched wins and any earlier one is disposed.
							if ( null != newRowsArray[ listIndex ] && newRowsArray[ listIndex ] != existingRow )
								deletedRows.Add( newRowsArray[ listIndex ] );

							newRowsArray[ listIndex ] = existingRow;
							// The cached object is refreshed from the list so that, for a
							// DataRowView, the row holds the current view and not the one it was
							// matched through.
							existingRow.InternalCachedListObject = holder.listObject;
						}
					}

					rowsList.Clear();
					rowsList.AddRange( newRowsArray );
				}

				// Allocate rows for the list objects that don't have a row yet.
				//
				ArrayList addedRows = new ArrayList( );

				// Virtual mode still fills the first empty slot while adding, so the new record
				// gets a row at once.
				if ( ! virtualMode || this.inAddingTemplateAddRow || this.Band.inAddNew )
				{
					for ( int i = 0; i < rowsList.Count; i++ )
					{
						UltraGridRow currRow = (UltraGridRow)rowsList[ i ];

						if ( null != currRow )
							continue;

						// Only the first empty slot becomes the add row; later empty slots get
						// ordinary rows.
						if ( ( this.inAddingTemplateAddRow || this.Band.inAddNew ) && null == tempAddRow )
						{
							if ( this.inAddingTemplateAddRow )
								tempAddRow = this.SyncRows_GetTemplateAddRow( );
							else
								tempAddRow = this.AllocateNewRow( );

							currRow = tempAddRow;
						}
						else
						{
							// In virtual mode, once the add row is placed the remaining empty
							// slots stay unallocated.
							if ( virtualMode )
								break;

							currRow = this.AllocateNewRow( );
						}

						rowsList[ i ] = currRow;
						currRow.InternalCachedListObject = boundList[ i ];
						addedRows.Add( currRow );
					}
				}

				if ( null != tempAddRow )
					this.CopyDefaultValuesToAddRow( tempAddRow );

				if ( null != tempAddRow )
					this.SyncRowsHelper_AddRowHelper( tempAddRow );

				// With group-by, rows are moved between group rows one by one instead of
				// rebuilding the hierarchy; InitializeRow fires first so the group values seen by
				// SyncRows_Add are current.
				if ( this.Band.HasGroupBySortColumns )
				{
					if ( fireInitializeRowsOnAllRow )
						this.FireInitializeRow( rowsList );
					else
						this.FireInitializeRow( addedRows );

					// Remove the old rows from their group-by rows and add the new rows
					// to the appropriate group-by rows.
					// 
					for ( int i = 0; i < deletedRows.Count; i++ )
						this.SyncRows_Remove( (UltraGridRow)deletedRows[ i ], true );

					for ( int i = 0; i < addedRows.Count; i++ )
						this.SyncRows_Add( (UltraGridRow)addedRows[ i ] );
				}
				else
				{
					IList fireInitializeRowOnTheseRows;

					if ( ! fireInitializeRowsOnAllRow )
						fireInitializeRowOnTheseRows = addedRows;
					else
						fireInitializeRowOnTheseRows = rowsList;

					this.InitNonGroupByRows( fireInitializeRowOnTheseRows );
				}

				// Done after the rows are rebuilt so scroll regions can be pointed at the new row
				// objects for the same list items; ht is null in virtual mode, which switches to a
				// linear search.
				this.AdjustScrollRegionFirstRow( ht );

				// Release any orphaned rows
				//
				if ( null != deletedRows )
					DisposeRows( deletedRows );
			}

			return true;
		}
		#endregion // SyncRowsHelper

		#region SyncRows
		internal void SyncRows()
		{
			// Re-entry guard: Data_List and event handlers reached from here can call SyncRows
			// again.
			if ( this.inSyncRows )
				return;

			// Set while scroll regions adjust their first row on a deletion, so that adjustment
			// cannot trigger a resync halfway.
			if ( this.dontSyncRows )
				return;

			// the rows of a template add row are not synchronized
			//
			if ( null != this.parentRow && this.parentRow.IsTemplateAddRow )
				return;

			BindToList();

			// Wrapped the UnSortedActualRows in a lock statement to prevent getting
			// out of sync during background operations.
			//
			lock ( this.UnSortedActualRows.SyncRoot )
			{
                // Bump the verify version to make sure we are correctly sorted
                //
                this.BumpVerifyVersion();

				// Set the rows dirty flag BEFORE the call to Data_List. 
				// Data_List can call OnListChanged() which can sometimes call SyncRows() again. 
				//
				this.rowsDirty = false;

				// We have to set the inSyncRows flag before calling any methods like rows enumator
				// because those can call verify chilld rows.
				// 
				this.inSyncRows = true;

				try
				{
					// Force the rects of the grid element to be calculated.
					//
					if ( null == this.parentRow )
					{
						UltraGridUIElement gridUIElem = null != this.Layout ? this.Layout.UIElement : null;

						if ( null != gridUIElem )
						{
							if ( gridUIElem.Rect.IsEmpty )
								gridUIElem.InternalInitializeRect( true );
						}
					}

					// Reached only after inSyncRows is set, so the finally below still clears it
					// on this return path.
					if ( null == this.band || null == this.parentRow && this.band.Layout.Rows != this )
                        return;

                    // Only sync top level rows
                    // 
                    if ( !IsTopLevel )
                        return;

					// No binding manager, or design mode: the rows cannot come from data.
					if ( null == this.Band.BindingManager || null != this.Layout && null != this.Layout.Grid && this.Layout.Grid.DesignMode )
					{
                        if ( null != this.Layout && null != this.Layout.Grid )
						{
							if ( this.Layout.Bands.Count > 1 || this.Band.Columns.Count > 0 )
							{
								// Clear the list of rows and return.
								//
								if ( ! this.Layout.Grid.DesignMode )
								{
									this.SparseArray.Clear();
									this.UnSortedActualRows.Clear();
								}
								else
								{
									// need two rows to guarantee that we at least have two countable rows
									// 
									if ( 2 != this.GetAllNonGroupByRows().Length )
									{
										this.SparseArray.Clear();
										this.UnSortedActualRows.Clear();
										this.UnSortedActualRows.Add( this.AllocateNewRow() );
										this.UnSortedActualRows.Add( this.AllocateNewRow() );

										this.Band.BumpGroupByHierarchyVersion( );
									}
								}
							}
						}
                        return;
					}

					// retrieve the boundList by resolving the
					// data List supplied in the layout.Datasource
					// object
					//
					IList boundList = null;

					try
					{
                        // Marking the parent row's version stale makes it reverify its child rows
                        // after this sync.
                        if ( null != this.parentRow )
                            this.parentRow.InternalDecrementVerifiedVersion( );

						// clear the version number so that resolveDataList will
						// return the correct list.
						//
						this.DirtyDataList();

						// get the bound list object
						//
						boundList = this.ResolvedDataList;
					}
                    catch ( Exception )
                    {
                    }

					// if the list still isn't bound or if the parent object is null, clear the rows and exit
					//
                    if ( null == boundList )
                    {
                        this.SparseArray.Clear();
                    }
                    else
                    {
                        RowsCollection.RowsSparseArray unsortedRows = this.UnSortedActualRows;
                        int count = boundList.Count;

						// Bump the sort version when there are no rows yet so the rows get sorted.
						//
						if ( unsortedRows.Count == 0 )
							this.sortVersion--;

						// The active row's group-by parent is captured before SyncRowsHelper,
						// since syncing can replace the group rows.
						UltraGridRow activeRow = this.band.Layout.ActiveRow;

						UltraGridRow parentRow = null != activeRow ? activeRow.ParentRow : null;
						int parentIndex = null != parentRow ? parentRow.Index : -1;
						RowsCollection parentRows = null != parentRow ? parentRow.ParentCollection : null;

						bool syncRows = this.SyncRowsHelper( boundList );
						
						if ( this.Layout.Grid is UltraGrid )
						{
							if ( null == this.Band.ParentBand && ! this.Layout.IsPrintLayout && ! this.Layout.IsExportLayout )
							{
								int activeRowIndex = this.Band.BindingManager.Position;

								// A negative binding position, meaning no current item, falls back
								// to the first row.
								if ( activeRowIndex < 0 )
									activeRowIndex = 0;

								// Also if the active row in the temp active row is our new row being added,
								// set it to null so that we can go to the new row.
								//
								this.Layout.Grid.TempActiveRow = null;
								UltraGrid grid = this.Layout.Grid as UltraGrid;

								bool activatedTempActiveRow = false;
								// If the current record is no longer under the group row that held
								// the active row, or that group is collapsed, the group row itself
								// becomes active so focus stays on the same grouping.
								if (grid != null
									&& null != parentRows && null != parentRow && parentRow is UltraGridGroupByRow
									&& parentIndex >= 0 && parentIndex < parentRows.Count )
								{
									UltraGridGroupByRow groupBy = parentRows[ parentIndex ] as UltraGridGroupByRow;

									UltraGridRow rowAtActiveIndex =  activeRowIndex >= 0 && activeRowIndex < unsortedRows.Count
										? (UltraGridRow) unsortedRows[ activeRowIndex ] : null;

									if ( null == rowAtActiveIndex || null == rowAtActiveIndex.ParentCollection ||
										groupBy != rowAtActiveIndex.ParentCollection.ParentRow ||
										! groupBy.Expanded )
									{
										grid.TempActiveRow = groupBy;
										activatedTempActiveRow = true;
									}
								}

								if ( !activatedTempActiveRow && activeRowIndex < unsortedRows.Count )
								{
									this.Layout.Grid.TempActiveRow = (UltraGridRow)unsortedRows[ activeRowIndex ];
								}
							}

							UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;

							if ( null != ultraGrid )
							{
								UltraGridCell activeCell = ultraGrid.ActiveCell;
							}
						}

						if ( syncRows )
						{
                            // Only dirty the grid element if the band is visible on the screen
                            //
							if ( null != this.Layout && this.IsPotentiallyVisibleOnScreen )
								this.Layout.DirtyGridElement( true );

							// We need to unselect unselected rows because the rows collection may
							// have been repopulated with new row objects in SyncRowsHelper.
							//
							this.UnSelectRowsNotInCollection( );
						}
					}
				}
					catch ( Exception )
					{
						// needed for the flag
						//
						this.inSyncRows = false;
						throw;
					}
					finally
					{
						this.inSyncRows = false;

						// Reset the fireInitializeRowsOnAllRow flag.
						// 
						this.fireInitializeRowsOnAllRow = false;
					}
			}


			if ( null != this.Layout && this.Layout.Grid is UltraDropDownBase )
			{
				UltraDropDownBase ultraGrid = (UltraDropDownBase)this.Layout.Grid;
				ultraGrid.FireListChanged( );

				if ( ultraGrid is UltraCombo )
					((UltraCombo)ultraGrid).SyncSelectedRowWithCurrencyManager( true );
			}
		}
	#endregion // SyncRows			

		#region GetCardAreaElement
		private CardAreaUIElement GetCardAreaElement( RowScrollRegion rsr, ColScrollRegion csr, bool scrollIntoView, bool exitEditMode )
		{
			return this.GetCardAreaElement( rsr, csr, scrollIntoView, null, exitEditMode );
		}

		// We need to make sure that a cell is not in edit mode when we are scrolling
		// the rows into view just like we do in all the other grid navigational code.
		//
		private CardAreaUIElement GetCardAreaElement( RowScrollRegion rsr, ColScrollRegion csr, bool scrollIntoView, UltraGridRow row, bool exitEditMode )
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			if ( null == grid )
				return null;

			// Use grid's active row and column scrolling regions if none were specified.
			//
			if ( null == rsr )
				rsr = grid.ActiveRowScrollRegion;

			if ( null == csr )
				csr = grid.ActiveColScrollRegion;

			UIElement layoutUI = this.Layout.UIElement;

			if ( null == layoutUI )
				return null;

			// Elements are verified first so the card area lookup sees current layout.
			layoutUI.VerifyChildElements( true );

			RowColRegionIntersectionUIElement scrollableRCR = 
				layoutUI.GetDescendant( typeof(RowColRegionIntersectionUIElement), 
										rsr, csr ) as RowColRegionIntersectionUIElement;

			if ( null == scrollableRCR )
				return null;

			if ( scrollIntoView )
			{
				// If row is specified then scroll the specified row into view rather than
				// the first visible card.
				//
				if ( null != row )
					rsr.EnsureRowIsFullyInView( row, exitEditMode, false );
				else
					rsr.EnsureRowIsFullyInView( this.FirstVisibleCard, exitEditMode );

				scrollableRCR.VerifyChildElements( true );
			}

			CardAreaUIElement cae = scrollableRCR.GetDescendant( typeof( CardAreaUIElement ), this ) as CardAreaUIElement;

			// A card area not yet created after scrolling forces the data area to rebuild once.
			if ( null == cae && scrollIntoView )
			{
				scrollableRCR.GetAncestor( typeof( DataAreaUIElement ) ).DirtyChildElements( );
				scrollableRCR.VerifyChildElements( true );

				cae = scrollableRCR.GetDescendant( typeof( CardAreaUIElement ), this ) as CardAreaUIElement;
			}

			return cae;
		}
		#endregion // GetCardAreaElement

		#region FindFirstNonCompressedCard
		internal UltraGridRow FindFirstNonCompressedCard( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( !this[ i ].IsCardCompressed )
					return this[ i ];
			}
			return null;
		}
		#endregion // FindFirstNonCompressedCard

		#region CalculateCardAreaScrollRange

		/// <summary>
		/// Returns the number of card columns minus one; cards fill columns until the height runs
		/// out; e.g. height 100, cards 40 and spacing 5: two cards fit per column.
		/// </summary>
		internal int CalculateCardAreaScrollRange( int heightAvailableForCards, int firstVisibleCardIndex, out int scrollBarValue )
		{
			scrollBarValue = 0;

			int cardSpacing = this.Band.CardSpacingVertical;
			int heightLeft = heightAvailableForCards;

			int numCardsRequired = 0;

			for ( int i = 0; i < this.VisibleRowCount; i++ )
			{
				UltraGridRow rowAtIndex = this.GetRowAtVisibleIndex( i );

				if ( null == rowAtIndex || rowAtIndex.HiddenInternal )
					continue;

				int currRowHeight = rowAtIndex.CardHeight;

				// This card starts a new column, leaving the height after it and its spacing.
				if ( heightLeft < currRowHeight )
				{
					heightLeft = heightAvailableForCards - currRowHeight - cardSpacing;
					numCardsRequired++;
				}
				else
				{
					heightLeft -= ( currRowHeight + cardSpacing );
					if ( numCardsRequired == 0 )
						numCardsRequired = 1;
				}


				// scrollBarValue is the column of the first visible card; it stays 0 for column 0,
				// and the fallback below sets it to the column count.
				if ( 0 == scrollBarValue )
				{
					if ( firstVisibleCardIndex <= i )
						scrollBarValue = numCardsRequired - 1;
				}
			}

			if ( 0 == scrollBarValue )
				scrollBarValue = numCardsRequired;

			int range = numCardsRequired - 1;

			return range;
		}
		#endregion // CalculateCardAreaScrollRange

		#region ForceSingleColumnCompressedCardView

		internal bool ForceSingleColumnCompressedCardView( out int height )
		{
			height = 0;

			int requestedHeight = this.Band.CalculateRequiredCardAreaHeight( 1 );

			// Applies only when every card is compressed: single-column height is summed and used
			// only if less than one card row's height.
			if ( CardStyle.Compressed == this.Band.CardSettings.StyleResolved &&
				null == this.FindFirstNonCompressedCard( ) )
			{
				// if the StyleResolved is Compressed and there is not card that's not compressed, 
				// then we want to see if we can get all the rows in the full area with a single row on each card
				// without the vertical scrollbar
				//
				int cardSpacing = this.Band.CardSpacingVertical;

				int desiredHeight = 0;

				// account for the horizontal scrollbar (if shown) and the margins (if any) and the border thickness
				// 
				int borderThickness = this.Layout.GetBorderThickness( this.Band.BorderStyleCardAreaResolved );

				desiredHeight += this.CardAreaHorizontalScrollbarHeightResolved +
					( 2 * ( this.Band.CardAreaMarginsResolved + borderThickness ) );

				for ( int i = 0; i < this.VisibleRowCount; i++ )
				{
					UltraGridRow rowAtIndex = this.GetRowAtVisibleIndex( i );

					if ( null == rowAtIndex )
						continue;

					desiredHeight += rowAtIndex.CardHeight;

					// Spacing goes between cards, so the first card adds none.
					if ( i > 0 )
						desiredHeight += cardSpacing; // include the spacing for all but the lat row

					if ( desiredHeight >= requestedHeight )
						break;
				}
				
				if ( desiredHeight < requestedHeight )
				{
					height = desiredHeight;
					return true;
				}
			}

			// if we didn't return above then we aren't forcing the single row view
			//
			return false;
		}
		#endregion //ForceSingleColumnCompressedCardView

		#region GetTotalActualRowsInCardArea
		internal int GetTotalActualRowsInCardArea( int totalCardAreaHeight )
		{
			int rowsInHeight = this.Band.GetTotalRowsInCardArea( totalCardAreaHeight );

			// If the card area is bigger than what's needed to show all the child rows then
			// don't bother showing the extra space but rather ensure that we display all the child rows.
			//
			return Math.Min( rowsInHeight, Math.Max( 1, this.VisibleRowCount ) );
		}
		#endregion // GetTotalActualRowsInCardArea

		#region ValidateCard
		internal bool ValidateCard( UltraGridRow row )
		{
			// A card must belong here and be in the collection or be the template row.
			return this == row.ParentCollection && ( row.Index >= 0 || row.IsTemplateAddRow );
		}
		#endregion // ValidateCard


		#region VerifyGroupByVersionHelper

		internal void VerifyGroupByVersionHelper()
		{
			if ( this.rowsDirty )
				this.SyncRows( );

			this.VerifyGroupByVersion();
		}
		#endregion // VerifyGroupByVersion


		#region GetFirstVisibleRow
		internal UltraGridRow GetFirstVisibleRow(  )
		{
			return this.GetRowAtVisibleIndex( 0);
		}
		#endregion

		#region GetLastVisibleRow
		internal UltraGridRow GetLastVisibleRow(  )
		{
			int i = this.VisibleRowCount;

			if ( i <= 0 )
				return null;

			return this.GetRowAtVisibleIndex( i - 1 );
		}

		#endregion

		#region GetRowWithListIndex
		internal UltraGridRow GetRowWithListIndex( int listIndex, bool dontSyncRows )
		{
			if ( !dontSyncRows )
			{
				if ( this.rowsDirty )
					this.SyncRows();

				this.VerifyGroupByVersion();
			}

			if ( listIndex < 0 || listIndex >= this.UnSortedActualRows.Count )
				return null;

			return this.UnSortedActualRows.GetItem( listIndex, true );
		}

		#endregion // GetRowWithListIndex

		#region GetRowListIndex
		internal int GetRowListIndex( UltraGridRow row )
		{
			return this.UnSortedActualRows.IndexOf( row );
		}
		#endregion

		#region GetScrollIndex
		/// <summary>
		/// Returns the scroll index of a specified row within this collections scroll positions
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		internal int GetScrollIndex( UltraGridRow row )
		{
			int scrollIndex = this.SparseArray.ScrollIndexOf( row );
			if ( scrollIndex >= 0 )
			{
				// adjust the index if the template add row is first
				if ( TemplateAddRowLocation.Top == this.TemplateRowLocationResolved )
					scrollIndex++;
			}
			else if ( row.IsTemplateAddRow )
			{
				TemplateAddRowLocation templateAddRowLocation = this.TemplateRowLocationResolved;

				if ( TemplateAddRowLocation.Top == templateAddRowLocation )
				{
					scrollIndex = 0;
				}
				else if ( TemplateAddRowLocation.Bottom == templateAddRowLocation )
				{
					// At the bottom the template row is the last scroll position.
					scrollIndex = this.ScrollCount - 1;
				}
			}

			return scrollIndex;
		}
		#endregion GetScrollIndex

		#region GetVisibleIndex
		/// <summary>
		/// Returns the visible index of a specified row within this collections visible positions have into consideration for Hiddens and group by rows collapsed
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		internal int GetVisibleIndex( UltraGridRow row )
		{
			int visibleIndex = this.SparseArray.VisibleIndexOf( row );
			if ( visibleIndex >= 0 )
			{
				// adjust the index if the template add row is first
				if ( TemplateAddRowLocation.Top == this.TemplateRowLocationResolved )
					visibleIndex++;
			}
			else if ( row.IsTemplateAddRow )
			{
				TemplateAddRowLocation templateAddRowLocation = this.TemplateRowLocationResolved;

				if ( TemplateAddRowLocation.Top == templateAddRowLocation )
				{
					visibleIndex = 0;
				}
				else if ( TemplateAddRowLocation.Bottom == templateAddRowLocation )
				{
					visibleIndex = this.VisibleRowCount - 1;
				}
			}

			return visibleIndex;
		}
		#endregion GetVisibleIndex

		#region NotifyRowScrollCountChanged
		internal void NotifyRowScrollCountChanged( UltraGridRow row )
		{
			this.SparseArray.NotifyItemScrollCountChanged( row );
		}
		#endregion // NotifyRowScrollCountChanged

		#region DirtyParentRowScrollCount

		internal void DirtyParentRowScrollCount( )
		{
			UltraGridRow parentRow = this.ParentRow;

			if ( parentRow != null )
			{
				if ( parentRow.Expanded )
					parentRow.NotifyScrollCountChanged();
				else if ( parentRow.IsPotentiallyVisibleOnScreen && this.Layout != null ) 
					this.Layout.DirtyGridElement();
			}
			else if ( this.Layout != null )
			{
				this.Layout.BumpGrandVerifyVersion();

				this.Layout.DirtyGridElement( true );
			}
		}
		#endregion // DirtyParentRowScrollCount

		#region InvalidateRowCollection

		internal void InvalidateRowCollection( bool dirtyGridElem )
		{
			if ( this.IsPotentiallyVisibleOnScreen )
			{
				UltraGridLayout layout = this.Layout;

				if ( null != layout )
					layout.DirtyGridElement( );
			}
		}

		#endregion // InvalidateRowCollection

		#region GetRowAtScrollIndex
		internal UltraGridRow GetRowAtScrollIndex( int scrollIndex )
		{
			// Card rows share one scroll position, so only index 0 maps to a row, the first
			// visible card.
			if ( this.IsCardRows )
			{
				UltraGridRow row = null;
				UltraGridRow firstVisibleCardRow = null;
				if ( scrollIndex == 0 )
				{
					firstVisibleCardRow = this.GetFirstVisibleRow( );

					if ( null == firstVisibleCardRow && this.Count > 0 )
						firstVisibleCardRow = this[0];

					row = firstVisibleCardRow;
				}

				return row;

			}

			TemplateAddRowLocation templateAddRowLocation = this.TemplateRowLocationResolved;
			if ( TemplateAddRowLocation.Top == templateAddRowLocation )
			{
				if (scrollIndex == 0)
					return this.TemplateAddRow;
				scrollIndex--;
			}
			UltraGridRow newParent = this.SparseArray.GetItemAtScrollIndex(scrollIndex);
			// The template row at the bottom is the position past the last row.
			if (newParent == null && TemplateAddRowLocation.Bottom == templateAddRowLocation && scrollIndex == this.ScrollCount - 1)
				newParent = this.TemplateAddRow;
			return newParent;
		}
		#endregion // GetRowAtScrollIndex
		#region FireInitializeTemplateAddRow

		internal void FireInitializeTemplateAddRow()
		{
			UltraGrid grid = this.Layout != null ? 
				this.Layout.Grid as UltraGrid : null;

			if( ( grid != null ) && ( this.templateAddRow != null ) )
			{
				grid.FireEvent( GridEventIds.InitializeTemplateAddRow, new InitializeTemplateAddRowEventArgs(this.templateAddRow));
			}
		}

		#endregion // FireInitializeTemplateAddRow

		#region TemplateAddRow value management

		#region GetTemplateAddRowValue

		internal object GetTemplateAddRowValue( UltraGridColumn column )
	    {
		    // get the default from the template add row hashtable
		    // 
            object val = null;
            if (this.AddRowDefaultCellValues.ContainsKey(column) == true)
            {
                val = this.AddRowDefaultCellValues[column];
            }

            // if nothing was found then use the column's DefaultCellValue
            //
            if (val == null)
            {
                return column.DefaultCellValue;
            }

		    return val;
	    }
		#endregion // GetTemplateAddRowValue

		#region SetTemplateAddRowValue

		internal void SetTemplateAddRowValue( UltraGridColumn column, object val )
	    {	
		    // persist each cells value in the template add row hashtable 
		    // 
		    this.AddRowDefaultCellValues[column] = val;
	    }
		#endregion // SetTemplateAddRowValue

		#region OnTemplateAddRowVisibleStateChanged

		private void OnTemplateAddRowVisibleStateChanged()
		{
			if ( null != this.Layout )
			{	
				// since the visibility of the template add row is changing
				//  dirty our scroll count
				// 
				this.DirtyParentRowScrollCount();

				// If the grid's FirstRow is the current add row of this collection
				// and the template add row is shown above it, make the template add row
				// the first row and scroll the add row into view.
				RowScrollRegion activeRowScrollRegion = this.Layout.ActiveRowScrollRegion;
				if ( activeRowScrollRegion != null 
					&& currentAddRow != null
					&& TemplateAddRowLocation.Top == this.TemplateRowLocationResolved
					&& activeRowScrollRegion.FirstRow == currentAddRow )
				{
					UltraGridRow newRowToMakeFirstRow = currentAddRow.GetPrevVisibleRow();
					if ( newRowToMakeFirstRow == this.templateAddRow )
					{
						activeRowScrollRegion.SetFirstRow(newRowToMakeFirstRow );
						activeRowScrollRegion.SetDestroyVisibleRows(true);
						activeRowScrollRegion.RegenerateVisibleRows();
						activeRowScrollRegion.ScrollRowIntoView(currentAddRow);
					}

				}
				this.Layout.DirtyGridElement();
			}
		}
		#endregion // OnTemplateAddRowVisibleStateChanged

		#region OnUserModifiedCellValue
		internal void OnUserModifiedCellValue( UltraGridCell cell )
		{
			Debug.Assert( null != cell );
			if ( null != cell && cell.Row == this.currentAddRow )
				this.CurrentAddRowModifiedByUser = true;
		}
		#endregion // OnUserModifiedCellValue
		#endregion // TemplateAddRow value management

		#region Template Add Row Methods

		#region SyncRows_GetTemplateAddRow

		internal UltraGridRow SyncRows_GetTemplateAddRow( )
		{
			// The template row instance becomes the add row and is dropped, so a new one is made
			// on the next access.
			UltraGridRow newRow = this.TemplateAddRow;

			// don't allow the user to add this row because it will be considered
			// deprecated
			//
			this.templateAddRow = null;

			this.CurrentAddRow = newRow;

			return newRow;

		}
		#endregion // SyncRows_GetTemplateAddRow

		#region CopyDefaultValuesToAddRow
		internal void CopyDefaultValuesToAddRow( UltraGridRow addRow )
		{
            // copy the default values in the template add row to a row
            //
            ColumnEnumerator enumerator = addRow.Band.Columns.GetEnumerator();

            UltraGridColumn column;

            while (enumerator.MoveNext())
            {
                column = enumerator.Current;
                if ( !column.IsChaptered )
                {
                    object templateAddRowValue = this.GetTemplateAddRowValue(column);

                	// Inside a group, the group's value replaces the stored default for the
                	// grouped column so the new row stays in that group.
                	UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;
                	while ( null != parentGroupByRow )
                	{
                		if ( parentGroupByRow.Column == column )
						{
							templateAddRowValue = parentGroupByRow.Value;
							break;
						}

						parentGroupByRow = parentGroupByRow.ParentRow as UltraGridGroupByRow;
					}

					if ( null != templateAddRowValue )
						addRow.SetCellValue( column, templateAddRowValue );

				}
            }

		}
		#endregion // CopyDefaultValuesToAddRow

		#region AddTemplateAddRowToDataListHelper
		internal bool AddTemplateAddRowToDataListHelper( bool activateFirstCellInNewRow, out UltraGridRow addedRow )
		{
			addedRow = null;

			if ( null == this.Layout || !( this.Layout.Grid is UltraGrid ) )
				return false;

			if ( null != this.ParentRow )
			{
				// Resynch the parent row with its currency manager before we add a new child row.
				// Otherwise the current row in the parent row's rows collection might not be correct
				// and we'll end up adding rows in the wrong place.
				UltraGridLayout layout = this.Layout;
				// Position changes from moving to the parent row are ignored while positioning.
				bool oldIgnoreDataSourePositionChange = layout.IgnoreDataSourePositionChange;
				layout.IgnoreDataSourePositionChange = true;

				try
				{
					this.ParentRow.InternalPositionToRow();
				}
				finally
				{
					layout.IgnoreDataSourePositionChange = oldIgnoreDataSourePositionChange;
				}

				if (!this.ParentRow.AreAllAncestorsCurrentRows)
					return false;
			}

			this.inAddingTemplateAddRow = true;

			try
			{
				// Ensure the template add row to avoid re-entrancy.
				//
				UltraGridRow tempAddRow = this.TemplateAddRow;

				this.Band.AddNewHelper( this );

				// If the template add row was not used for a new row then no row was added.
				if (tempAddRow != this.templateAddRow)
				{
					addedRow	=	this.CurrentAddRow;

					if ( null != addedRow )
					{
						if ( activateFirstCellInNewRow 
							&& null == this.Layout.ActiveCell 
							&& this.Layout.ActiveRow == addedRow )
						{
							// Enter the first cell of the added row into edit mode.
							//
							addedRow.EnterFirstCellInEditMode( );
						}
                    }
					
					return true;
				}
			}
			finally
			{
				this.inAddingTemplateAddRow = false;
			}

			return false;
		}
		#endregion // AddTemplateAddRowToDataListHelper

		#region AddTemplateAddRowToDataList

		internal bool AddTemplateAddRowToDataList( bool activateFirstCellInNewRow )
		{
			UltraGridRow addedRow;

			try
			{
				return this.AddTemplateAddRowToDataListHelper( activateFirstCellInNewRow, out addedRow );
			}
			catch ( Exception exc )
			{
				// catch any DBNull or ReadOnly or Invalid value exceptions when performing the add
				UltraGrid grid = this.Layout.Grid as UltraGrid;
				if ( null != grid )
				{
					grid.InternalHandleDataError(
						new DataErrorInfo( exc, null, null, null, DataErrorSource.RowAdd, SR.GetString("DataErrorRowAddMessage", exc.Message ) ) );
				}
			}

			return false;
		}
		#endregion // AddTemplateAddRowToDataList

		#endregion //Template Add Row Methods

		#region AddRowDefaultCellValues

		private Hashtable AddRowDefaultCellValues
		{
			get
			{
				if( this.addRowDefaultCellValues == null )
				{
					this.addRowDefaultCellValues = new Hashtable( this.Band != null  
						&& this.Band.Columns.Count > 0 ? this.Band.Columns.Count : 10 );
				}

				return this.addRowDefaultCellValues;
			}
		}

		#endregion // AddRowDefaultCellValues

		#region Filter Row methods

		#region AreAnyFiltersActive

		internal bool AreAnyFiltersActive
		{
			get
			{
				this.VerifyFilterInfo();
				return this.cachedAreAnyFiltersActive;
			}
		}
		#endregion // AreAnyFiltersActive

        #region ActiveColumnFilters
        internal ColumnFiltersCollection ActiveColumnFilters
        {
            get
            {
                // Modes other than band-wide use the top-level collection's own filters, which may be null.
                if ( RowFilterMode.AllRowsInBand != this.Band.RowFilterModeResolved )
                    return this.TopLevelRowsCollection.columnFilters;

                return this.Band.HasColumnFilters ? this.Band.ColumnFilters : null;
            }
        }
        #endregion //ActiveColumnFilters

		#region VerifyFilterInfo

		internal void VerifyFilterInfo()
		{
			if ( null != this.band && null != this.band.Layout &&
                 this.verifiedRowFiltersVersion != this.RowFiltersVersion )
			{
				this.verifiedRowFiltersVersion = this.RowFiltersVersion;
                // Cached until the filter version changes.
                this.cachedAreAnyFiltersActive = RowFilterMode.AllRowsInBand == this.Band.RowFilterModeResolved ?
                    this.Band.AreAnyBandFiltersActive : 
                    this.HasColumnFilters && this.ColumnFilters.IsAnyColumnFilterActive;
			}


		}

		#endregion // VerifyFilterInfo

		#region EnsureFiltersEvaluated

		internal void EnsureFiltersEvaluated()
		{
			// At most once per grand version, and not during a sync or an unfinished sort.
			if ( this.ensureFiltersEvaluated_verifiedFiltersGrandVersion == this.band.Layout.GrandVerifyVersion )
				return;

			SortedColumnsCollection sortedColumns = this.band.InternalSortedColumns;

			if ( this.inSyncRows || ( null != sortedColumns && sortedColumns.inProcessingNewSortedColumns ) )
				return;

			this.ensureFiltersEvaluated_verifiedFiltersGrandVersion = this.band.Layout.GrandVerifyVersion;

            // return early if not dirty
            //
            if ( this.RowFiltersVersion == this.ensureFiltersEvaluated_verifiedFiltersVersion ||
                 this.inEnsureFiltersEvaluated )
                return;

			// set the flag to avoid recursive calls
			//
			this.inEnsureFiltersEvaluated = true;

			try
			{
				// make sure the sparsearray's row collections are correct
				//
				this.EnsureNotDirty();

				// make sure we are up to date with the filtering
				//
				this.VerifyFilterInfo();

				// save the rows version number before processing
				// and make sure to update our vars after
				//
				this.ensureFiltersEvaluated_verifiedFiltersVersion = this.RowFiltersVersion;

                // Checked after EnsureNotDirty, which can dispose this collection.
                if ( this.Disposed )
                    return;

				if ( null != this.sparseArray )
					this.sparseArray.DirtyScrollCount();

                // A group row is filtered out only if all its children are; an empty collection
                // counts as all filtered out.
                bool allFilteredOut = true;

				// if this is a group-by rowscollection then iterate the 
				// row collections asking them to re-verify their filters
				//
                if ( this.IsGroupByRows)
                {
                    foreach ( UltraGridGroupByRow groupByRow in this.SparseArray )
                    {
                        groupByRow.Rows.EnsureFiltersEvaluated();

                        allFilteredOut = allFilteredOut && groupByRow.InternalIsFilteredOut;
                    }
                }
                else
				{
                    ColumnFiltersCollection filters = this.ActiveColumnFilters;
                    this.cachedAreAnyFiltersActive = filters != null && filters.IsAnyColumnFilterActive;

                    foreach ( UltraGridRow row in this.SparseArray.NonNullItems)
                    {
                        row.ApplyFilters( filters );

                        allFilteredOut = allFilteredOut && row.InternalIsFilteredOut;
                    }

                    // If the edit row is filtered out, exit edit mode.
                    // 
                    UltraGridCell activeCell = this.Layout.ActiveCell;
                    if ( null != activeCell && activeCell.IsInEditMode 
                        && activeCell.Row.IsDescendantOf( this ) && activeCell.Row.HiddenResolved )
                        activeCell.ExitEditMode( false, true );
				}


				UltraGridGroupByRow parentGroupByRow = this.parentRow as UltraGridGroupByRow;

				if ( null != parentGroupByRow )
                    parentGroupByRow.InternalIsFilteredOut = allFilteredOut;

				this.DataChanged_DirtySummaries( );

				// If the FormulaRowIndexSourceResolved is VisibleIndex, then we need to dirty
				// the calc manager so it updates the formulas using row's visible index.
				//
				if ( FormulaRowIndexSource.VisibleIndex == this.Band.FormulaRowIndexSourceResolved )
					this.NotifyCalcManager_RowsCollectionResynced( );
			}
			finally
			{
				// clear the flag now that we are done
				//
				this.inEnsureFiltersEvaluated = false;
			}


		}

		#endregion // EnsureFiltersEvaluated

		#region GetFilteredRows

		private void GetFilteredRows( ArrayList list, bool filteredOut )
		{
			// verify the dirty bits for rows and column filters
			//
			this.EnsureFiltersEvaluated();

			if ( !this.IsGroupByRows)
			{
				// loop through each row and add it to the list if we are
				// looking for were interested
				//
				foreach ( UltraGridRow row in this)
				{
					if ( filteredOut == row.IsFilteredOut )
						list.Add( row );
				}
			}
			else
			{
				// loop through the group-by rows ask them to add their 
				// children to the list
				//
				foreach ( UltraGridGroupByRow groupByRow in this)
				{
					groupByRow.Rows.GetFilteredRows( list, filteredOut );
				}
			}
		}
		#endregion // GetFilteredRows

		#region GetAllNonGroupByRows
		private void GetAllNonGroupByRows( ArrayList list )
		{
			if ( !this.IsGroupByRows)
			{
				// add each row to the list
				//
				foreach ( UltraGridRow row in this)
				{
					list.Add( row );
				}
			}
			else
			{
				// loop through the group-by rows ask them to add their 
				// children to the list
				//
				foreach ( UltraGridGroupByRow groupByRow in this)
				{
					groupByRow.Rows.GetAllNonGroupByRows( list );
				}
			}
		}
		#endregion // GetAllNonGroupByRows

		#endregion // Filter Row methods

		#region Private Properties
		#region SparseArray
		internal ScrollCountManagerSparseArray SparseArray
		{
			get
			{
				return this.sparseArray;
			}
		}
		#endregion

		#region NonNullItems
		internal System.Collections.IEnumerable NonNullItems
		{
			get
			{
				this.EnsureNotDirty();

				return this.SparseArray.NonNullItems;				
			}
		}
		
		#endregion

		#region Layout
		internal UltraGridLayout Layout
        {
            get
            {
            	if (this.band == null)
					return null;
            	return this.band.Layout;
            }
        }
		#endregion //Layout

		#region HasVisibleSummaryValues
		internal bool HasVisibleSummaryValues
		{
			get
			{
				return this.Band.HasSummaries && this.Band.Summaries.HasSummaryVisibleInFooter
					&& this.HasSummaryValues && this.SummaryValues.GetSummaryFooterHeight() > 0;
			}
		}
		#endregion // HasVisibleSummaryValues

		#region HasSummaryValues
		internal bool HasSummaryValues 
		{
			get
			{
				return this.SummaryValues.Count > 0;
			}
		}
		#endregion // HasSummaryValues

		#region HasSummaryValues
		internal bool HasSummaryValuesAllocated
		{
			get
			{
				return ( null != this.summaryValues );
			}
		}
		#endregion // HasSummaryValues

		#region DataChanged_DirtySummaries

		internal void DataChanged_DirtySummaries()
		{
			// Summaries are tracked on the top-level collection only.
			if ( this.IsTopLevel )
			{
				this.dataChangedVersionNumber++;

				// Don't dirty the summaries while summary updates are suspended.
				// 
				if ( null != this.Layout && null != this.Layout.Grid
					&& this.Layout.Grid.SummaryUpdatesSuspended )
					return;

				{
					bool sumsVisible = this.IsGroupByRows ? 
						null != this.Band && this.Band.HasSummaries
						: this.HasSummaryValuesAllocated && this.HasSummaryValues;

					// Dirty summaries of all the ancestor rows collections that have summary
					// values for this band.
					//
					RowsCollection rows = null != this.ParentRow ? this.ParentRow.ParentCollection : null;
					while ( null != rows )
					{
						if ( rows.HasSummaryValuesAllocated && rows.HasSummaryValues )
							sumsVisible = rows.SummaryValues.DirtySummaryValues( this.Band ) || sumsVisible;

						rows = null != rows.ParentRow ? rows.ParentRow.ParentCollection : null;
					}

					if ( sumsVisible && null != this.Layout )
						this.Layout.DirtyDataAreaElement( );
				}
			}
			else
			{
				this.TopLevelRowsCollection.DataChanged_DirtySummaries( );
			}
		}

		#endregion // DataChanged_DirtySummaries

		#region DataChangedVersion

	    /// <summary>
	    /// [Read/Only ]  Returns the version # of the rows collection. Version number gets incremented
	    /// everytime some data in this row or the descendant rows changes.
	    /// </summary>
		internal int DataChangedVersion
		{
		    get
		    {
		        return this.IsTopLevel ? this.dataChangedVersionNumber 
                    : this.TopLevelRowsCollection.dataChangedVersionNumber;
		    }
		}
		#endregion // DataChangedVersion

		#region IsBoundToBindingList
		internal bool IsBoundToBindingList
		{
			get
			{
				return null != this.Band.BindingList;
			}
		}
		#endregion // IsBoundToBindingList

		#region Data_List
		internal IList Data_List
		{
			get 
			{
                // Group-by collections share the list of their top-level collection.
                if ( false == IsTopLevel )
                    return this.TopLevelRowsCollection.Data_List;

				if ( null == this.Band )
					return null;

				if ( null == this.Band.ParentBand )
					return this.Band.List;

				UltraGridRow ancestorRow = this.ParentRow;

				// A group row has no list object; the child list comes from the nearest real row.
				if ( ancestorRow is UltraGridGroupByRow )
					ancestorRow = ancestorRow.FindActualAncestorRow;

				if ( null == ancestorRow )
					return null;

				object parentListObject = ancestorRow.ParentCollection.InternalGetListObjectForRow( ancestorRow );

				if ( null == parentListObject )
					return null;

				// use the cached list if the parent list object hasn't changed
				//
				if ( this.lastParentListObject == parentListObject && null != this.cachedList )
					return this.cachedList;

				this.lastParentListObject = parentListObject;
				this.cachedList = this.band.ParentColumn.PropertyDescriptor.GetValue( parentListObject ) as IList;

				// A new child list is bound, and the rows are dirtied if its count differs from
				// the cached rows.
				if ( null != this.cachedList && this.cachedList != this.oldBoundList )
				{
					this.BindToList( this.cachedList as IBindingList );
					this.verifyVersion++;

					if ( ! this.IsRowsDirty && ! this.inSyncRows )
					{
						if ( null == this.unsortedActualRows || this.cachedList.Count != this.unsortedActualRows.Count )
							this.DirtyRows();
					}
				}

				return this.cachedList;
			}
		}
		#endregion

		#region BindingList
		internal IBindingList BindingList
		{
			get
			{
				// return the bindingManager datasource
				// if it is bindable
				//
				return this.Data_List as IBindingList;
			}
		}
		#endregion

		#region ResolvedDataList
		internal System.Collections.IList ResolvedDataList
		{
			get
			{
				// Root bands, and children whose ancestors are all current, use the band list.
				if ( null != this.band && ( null == this.Band.ParentBand || ( null != this.parentRow && this.parentRow.AreAllAncestorsCurrentRows ) ) )
					return this.band.List;

				return this.Data_List;
			}
		}
		#endregion // ResolvedDataList

		#region VerifyVersion
		internal int VerifyVersion
		{
            get
            {
                return this.TopLevelRowsCollection.verifyVersion;
            }
        }
		#endregion //VerifyVersion

        #region HasColumnFilters
		internal bool HasColumnFilters
		{
			get
			{
				RowsCollection root = this.TopLevelRowsCollection;

				return null != root.columnFilters && root.columnFilters.Count > 0;
			}
		}
        #endregion // HasColumnFilters

		#region RowFiltersVersion

		internal int RowFiltersVersion
		{
			get
			{
				if ( !this.IsTopLevel )
					return this.TopLevelRowsCollection.RowFiltersVersion;

				// Own version plus band version, so either kind of filter change invalidates the
				// cache.
				int columnsVersion = this.rowFiltersVersion;
				if ( null != this.band)
					columnsVersion += this.band.RowFiltersVersion;

				return columnsVersion;
			}
		}

		#endregion // RowFiltersVersion

		#region IsRowsDirty
		internal bool IsRowsDirty
		{
			get
			{
				return this.rowsDirty;
			}
		}
		#endregion // IsRowsDirty

		#region ListChangedHandler

		private ListChangedEventHandler ListChangedHandler
		{
			get
			{
				if ( null == this.listChangedHandler )
					this.listChangedHandler = new ListChangedEventHandler( this.OnListChanged );

				return listChangedHandler;
			}
		}

		#endregion // ListChangedHandler

		#region UnSortedActualRows
		/// <summary>
		/// Array list of UltraGridRow objects in the order that they were cached from the DataSource object.
		/// </summary>
		internal RowsSparseArray UnSortedActualRows
		{
			get
			{
				// Group collections share the unsorted rows of the collection owning the group
				// rows.
				if ( this.ParentRow is UltraGridGroupByRow )
				{
					UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)this.ParentRow;
					return groupByRow.ParentCollection.UnSortedActualRows;
				}

				if ( null == this.unsortedActualRows )
					this.unsortedActualRows = new RowsSparseArray( this );

				return this.unsortedActualRows;
			}
		}

		#endregion // UnSortedActualRows

		#region GroupByColumn

		internal UltraGridColumn GroupByColumn
		{
			get
			{
				if ( null == this.ParentRow )
				{
					if ( this.band.HasGroupBySortColumns )
						return this.band.SortedColumns[ 0 ];
				}
				else if ( this.ParentRow is UltraGridGroupByRow )
				{
					UltraGridGroupByRow parentGroupByRow = (UltraGridGroupByRow)this.ParentRow;

					// the column of this group by row was the columm sorted on in the
					//  sorted columns collection if the column is ungrouped it won't be there
					//
					int sortColIndex = parentGroupByRow.Band.SortedColumns.IndexOf(
						(IKeyedSubObject)parentGroupByRow.Column);

					// check to see if our group by row is to be grouped by other columns
					// if there are no other columns after the column this row is group on
					// then there are no indent band rows below this one
					//
					if ( sortColIndex >= 0 )
					{
						UltraGridColumn sortColumn = null;

						// see if there's a column after this one
						//
						if ( 1 + sortColIndex < parentGroupByRow.Band.SortedColumns.Count )
                            sortColumn = parentGroupByRow.Band.SortedColumns[ 1 + sortColIndex ];

						// if there was a column sorted after the one that this group by row was set then
						// return an indent band
						if ( null != sortColumn && sortColumn.IsGroupByColumn )
						{
							return sortColumn;
						}
					}
				}
				else
				{
					if ( this.IsTopLevel && this.band.HasGroupBySortColumns )
						return this.band.SortedColumns[0];
				}

				return null;
			}
		}

		#endregion // GroupByColumn

		#region ParentChildBand
		private UltraGridChildBand ParentChildBand
		{
			get
			{
				if ( null == this.ParentRow )
					return null;

				return this.ParentRow.ChildBands[ this.band ];
			}
		}
		#endregion // ParentChildBand

		#region TopLevelRowsCollection
		/// <summary>
		/// Returns the topmost rows collection starting with this collection as a subtree. If this collection
		/// is a root rows collection, it this collection.
		/// </summary>
		internal RowsCollection TopLevelRowsCollection
		{
			get
			{
				if ( this.IsTopLevel )
					return this;
				
                return this.ParentRow.ParentCollection.TopLevelRowsCollection;
			}
		}
		#endregion // TopLevelRowsCollection

		#region IsTopLevel
		internal bool IsTopLevel
		{
			get
			{
				// Top level means not under a group row; a child band's collection under a real
				// row is also top level.
				return !( this.parentRow is UltraGridGroupByRow );
			}
		}
		#endregion // IsTopLevel

		#region IsRootRowsCollection
		// Determines whether this is a band zero rows collection
		//
		internal bool IsRootRowsCollection
		{
			get
			{
				return null == this.parentRow;
			}
		}
		#endregion // IsRootRowsCollection


		#region IsGroupByRows
		internal bool IsGroupByRows
		{
			get
			{
				return null != this.GroupByColumn;
			}
		}
		#endregion // IsGroupByRows

		#region IsCardAreaHorizontalScrollbarVisible
		internal bool IsCardAreaHorizontalScrollbarVisible
		{
			get
			{
				return CardScrollbars.Horizontal == this.Band.CardScrollbarsResolved;
			}
		}
		#endregion // IsCardAreaHorizontalScrollbarVisible

		#region CardAreaHorizontalScrollbarHeightResolved
		internal int CardAreaHorizontalScrollbarHeightResolved
		{
			get
			{
				return this.Band.CardAreaHorizontalScrollbarHeightResolved;
			}
		}
		#endregion // CardAreaHorizontalScrollbarHeightResolved

		#region CardAreaHeightInCards
		internal int CardAreaHeightInCards
		{
			get
			{
				return this.cardAreaHeightInCards;
			}
		}
		#endregion // CardAreaHeightInCards

		#region InternalFirstVisibleCard
		internal UltraGridRow InternalFirstVisibleCard
		{
			get
			{
				return this.firstVisibleCard;
			}
		}
		#endregion // InternalFirstVisibleCard

		#region FirstVisibleCard
		internal UltraGridRow FirstVisibleCard
		{
			get
			{
				// If assigned row is in an uninitialized band or one whose rows are being deleted then clear it.
				//
				if ( null != this.firstVisibleCard && ! this.ValidateCard( this.firstVisibleCard ) )
					this.firstVisibleCard = null;

				if ( null != this.firstVisibleCard )
				{
					if ( this.firstVisibleCard.HiddenResolved )
					{
						// A hidden first card moves to the next visible one, or the previous one
						// if there is none.
						UltraGridRow newFirstVisibleRow = this.firstVisibleCard.GetNextVisibleRelative( false, true, false );

						if ( null == newFirstVisibleRow )
							newFirstVisibleRow = this.firstVisibleCard.GetPrevVisibleRelative( false, true, false );

						this.firstVisibleCard = newFirstVisibleRow;
					}
				}
				else
				{
					this.firstVisibleCard = this.GetFirstVisibleRow( );
				}

				return this.firstVisibleCard;
			}
			set
			{
				// Null is accepted and means the first visible row is used.
				if ( null != value && ! this.ValidateCard( value ) )
					throw new System.ArgumentException( SR.GetString("LE_ArgumentException_245") );

				this.firstVisibleCard = value;
			}
		}
		#endregion // FirstVisibleCard

		#region ActualRowsCount_NoSync
		internal int ActualRowsCount_NoSync
		{
			get	
			{	
				return this.UnSortedActualRows.Count;
			}
		}
		#endregion

		#region ActualRowsCount
		internal int ActualRowsCount
		{
			get	
			{	
				if ( this.rowsDirty )
					this.SyncRows();

				return this.UnSortedActualRows.Count;
			}
		}
		#endregion

		#region VirtualModeResolved
		internal bool VirtualModeResolved
		{
			get
			{
				return ( null != this.Layout && LoadStyle.LoadOnDemand == this.Layout.LoadStyle );
			}
		}
		#endregion
		
		#region IsCardRows
		internal bool IsCardRows
		{
			get
			{
				return this.Band.CardView && !this.IsGroupByRows;
			}
		}
		#endregion //IsCardRows

		#region ScrollCount
		internal int ScrollCount
		{
			get
			{
				// card rows take up a single scroll position
				//
				if ( this.IsCardRows )
					return 1;

				int retVal = this.SparseArray.ScrollCount;				

                if ( this.IsTemplateAddRowVisible )
					++retVal;
                    
				return retVal;
			}
		}
		#endregion // ScrollCount

        #region HasTemplateAddRow
        internal bool HasTemplateAddRow
        {
            get
            {
                return null != this.templateAddRow;
            }
        }
        #endregion // HasTemplateAddRow

		#region AddRowLocationDefault
		internal TemplateAddRowLocation TemplateRowLocationDefault
		{
			get
			{
				if ( !this.Band.HasGroupBySortColumns )
				{
					AllowAddNew addRow = this.Band.AllowAddNewResolved;

					if ( AllowAddNew.TemplateOnBottom == addRow )
					{
						if (this.Band.Layout.IsDisplayLayout)
							return TemplateAddRowLocation.Bottom;
					}
					else if ( AllowAddNew.TemplateOnTop == addRow  || AllowAddNew.TemplateOnTopWithTabRepeat == addRow )
					{
						if (this.Band.Layout.IsDisplayLayout)
							return TemplateAddRowLocation.Top;
					}
				}

				return TemplateAddRowLocation.None;
			}
		}
		#endregion // TemplateRowLocationDefault

		#region AddRowLocationResolved
		internal TemplateAddRowLocation TemplateRowLocationResolved
		{
			get
			{
				TemplateAddRowLocation addRowLocation = this.TemplateRowLocationDefault;

				if ( TemplateAddRowLocation.None != addRowLocation )
				{
					// The template row hides while an unedited add row is pending, if hidden, or
					// under a parent that is a template row or an unedited add row.
					if ( ( null != this.currentAddRow && ! this.currentAddRowModifiedByUserFlag )
						|| ( null != this.templateAddRow && this.templateAddRow.Hidden ) )
						addRowLocation = TemplateAddRowLocation.None;
					else
					{
						UltraGridRow parentRow = this.TopLevelRowsCollection.ParentRow;
						if ( null != parentRow )
						{
							if ( parentRow.IsTemplateAddRow || parentRow.IsUnModifiedAddRowFromTemplate )
								addRowLocation = TemplateAddRowLocation.None;
						}
					}
				}
				return addRowLocation;
			}
		}
		#endregion // AddRowLocationResolved

		#region IsTemplateAddRowVisible

		internal bool IsTemplateAddRowVisible
		{
			get
			{
				return ( TemplateAddRowLocation.None != this.TemplateRowLocationResolved );
			}
		}

		#endregion // IsTemplateAddRowVisible

		#region CurrentAddRow

		internal UltraGridRow CurrentAddRow
		{
			get
			{
				return this.currentAddRow;
			}
			set
			{
				if ( this.currentAddRow != value )
				{
					// The template row's visibility depends on the add row, so a change in
					// visibility refreshes scrolling.
					bool beforeVisble = this.IsTemplateAddRowVisible;

					this.currentAddRow = value;

					// A new add row starts unmodified, which hides the template row until the user
					// edits it.
					this.currentAddRowModifiedByUserFlag = false;

					if ( this.IsTemplateAddRowVisible != beforeVisble )
					{
						this.OnTemplateAddRowVisibleStateChanged();
					}
				}
            }
		}

		#endregion //CurrentAddRow

		#region CurrentAddRowModifiedByUser
		internal bool CurrentAddRowModifiedByUser
		{
			get
			{
				return this.currentAddRowModifiedByUserFlag;
			}
			set
			{
				if ( this.currentAddRowModifiedByUserFlag != value )
				{
					bool isTemplateAddRowVisible = this.IsTemplateAddRowVisible;

					this.currentAddRowModifiedByUserFlag = value;

					if ( this.IsTemplateAddRowVisible != isTemplateAddRowVisible )
					{
						this.OnTemplateAddRowVisibleStateChanged();
					}
				}
			}
		}
		#endregion // CurrentAddRowModifiedByUser

		#region CalcReference
		internal RowsCollectionReference CalcReference
		{
			get
			{
				// Created only when a layout exists; until then this returns null.
				if ( null == this.calcReference )
				{
					if ( null != this.Layout )
						this.calcReference = new RowsCollectionReference( this );
				}

				return this.calcReference;
			}

		}
		#endregion // CalcReference

		#region HasCalcReference
		internal bool HasCalcReference
		{
			get
			{
				return null != this.calcReference;
			}
		}
		#endregion // HasCalcReference

		#region NestedColumnReferences
		internal System.Collections.Hashtable NestedColumnReferences 
		{
			get { throw new Exception(); }
		}
		#endregion

		#region FirstRow
		internal UltraGridRow FirstRow
		{
			get
			{
				if ( this.Count <= 0)
					return null;

				return this[0];

			}
		}
		#endregion // FirstRow

		#region AreAllAncestorRowsExpanded
		internal bool AreAllAncestorRowsExpanded
		{
			get
			{
				UltraGridRow row = this.ParentRow;

				while ( row != null )
				{
					if ( !row.Expanded )
						return false;

					row = row.ParentRow;
				}

				return true;
			}
		}
		#endregion // AreAllAncestorRowsExpanded

		#region IsPotentiallyVisibleOnScreen
		internal bool IsPotentiallyVisibleOnScreen
		{
			get
			{
				return ( null == this.ParentRow || this.ParentRow.IsPotentiallyVisibleOnScreen ) && this.AreAllAncestorRowsExpanded;
			}
		}
		#endregion // IsPotentiallyVisibleOnScreen

		#region IsStillValid
		internal bool IsStillValid
		{
			get
			{
				return ( ! this.Disposed )
					&& ( null == this.ParentRow || this.ParentRow.IsStillValid )
					&& ( null != this.Band && this.Band.IsStillValid );
			}
		}
		#endregion // IsStillValid

		#region CalcManager
		private IUltraCalcManager CalcManger 
		{ 
			get 
			{ 
				UltraGridLayout layout = this.Layout;

				return null != layout ? layout.CalcManager : null; 
			} 
		}
		#endregion // CalcManager		
		#endregion //Private Properties

		#endregion //Internal methods/properties
	}
}
