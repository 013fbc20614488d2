/*
 * Presents an array, list or PropertySubNodeList to data-bound grids as a typed, editable binding
 * list whose columns are built by reflection. The element type comes from the array's element type
 * or from the type of the list's public Item indexer. addColumns then walks public properties up
 * to five levels deep and produces dotted column names such as "Owner.Name", which a
 * DynamicPropertyDescriptor resolves at get and set time. Top-level properties of non-editable
 * types also become relations, and GetDetailList wraps each one in a new DynamicDataList per
 * master row. Changes from a wrapped PropertySubNodeList and from this class's own edits reach
 * listeners through the single ListChanged event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using valdelin.clcs;

namespace valdelin.sm
{
    /// <summary>
    /// DynamicDataList exposes a dynamic list of PropertyDescriptors which not known at compile time.  
    /// This enables automatic binding between Remote PropertySubNodeLists and the QBEditor Datasource.
    /// </summary>
    public class DynamicDataList:ITypedList,IBindingList,IRelationList
    {
        /// <summary>
        /// Depth limit for the addColumns recursion. Levels 0 through 5 are walked, so a column
        /// path holds at most six property names, and types that refer back to themselves cannot
        /// recurse endlessly.
        /// </summary>
        private const int kMaxLevel             = 5;
        private const string kIndexId           = "$$ID$$";
        /// <summary>
        /// Name of the first column. It yields the row object itself instead of one of its
        /// properties; both GetValue and GetRowValue check for it.
        /// </summary>
        private const string kObject            = "$$OBJECT$$";
        /// <summary>
        /// initTypes looks for a property with this name because a C# indexer is exposed to
        /// reflection as a property named Item.
        /// </summary>
        private const string kItemProperty      = "Item";
        
        /// <summary>
        /// Describes one column by a property path that may contain dots. Each step is looked up on
        /// the runtime type of the object in hand, not on the declared type, so properties that
        /// exist only on a subclass still resolve.
        /// </summary>
        private class DynamicPropertyDescriptor : PropertyDescriptor
        {
            private Type m_type = null;
            private Type m_parentType = null;
            private string[] m_properties = null; //used to support compound property lookup: ie "property1.property2" 
                                                  //to get property1 from i_component first and then get property2 from the property1.

            public DynamicPropertyDescriptor(Type i_parentType, Type i_type, string i_name):base(i_name,new Attribute[] {})
            {
                m_type = i_type;
                m_parentType = i_parentType;
                // Splitting "A.B" gives {"A","B"}; a name without dots, kObject included, gives a
                // one-element array.
                m_properties = i_name.Split(".".ToCharArray());
            }

            public override Type ComponentType
            {
                get
                {
                    // This is the list's element type at the time the column was added, and it is
                    // the same for nested columns as for top-level ones.
                    return m_parentType;
                }
            }

            public override Type PropertyType
            {
                get
                {
                    // For a dotted path this is the type of the last property in the chain, as
                    // passed in by addColumn.
                    return m_type;
                }
            }

            public override bool IsReadOnly
            {
                get
                {
                    // Every column reports itself writable; SetValue decides at write time whether
                    // the final property can actually be written.
                    return false;
                }
            }

            public override bool ShouldSerializeValue(object i_component)
            {
                return false;
            }

            public override void ResetValue(object i_component)
            {
            }

            public override object GetValue(object i_component)
            {
                // The kObject column hands back the component unchanged, so a grid can bind to the
                // whole row object.
                if (this.Name == DynamicDataList.kObject)
                {
                    return i_component;
                }
                
                // A null row yields null for every column without any reflection.
                if (i_component != null)
                {
                    try
                    {
                        PropertyInfo property;
                        Type type;

                        // Each step reads the next name from the object the previous step
                        // produced. For "A.B" on row r, it reads r.A and then reads B from that
                        // result.
                        foreach (string name in m_properties)
                        {
                            type = i_component.GetType();
                            property = type.GetProperty(name);

                            if (property == null)
                            {
                                // If the current runtime type lacks the name, the lookup ends with
                                // null instead of throwing.
                                return null;
                            }

                            i_component = property.GetValue(i_component,null);

                            //lets not continue, since there is no point to it, the next compound property could have been null.
                            if (i_component == null)
                            {
                                // Breaking out here returns null for the whole path, because the
                                // remaining names cannot be read from a null object.
                                break;
                            }
                        }

                        return i_component;
                    }
                    catch(Exception e)
                    {
                        // An exception thrown by any getter in the chain is written to the console
                        // and swallowed, so the cell shows null.
                        Console.WriteLine(e);
                    }
                }
                return null;
            }

            /// <summary>
            /// Walks the path the same way GetValue does but stops one step short, then writes the
            /// final property on the object that owns it. For "A.B" it reads r.A and sets B on that
            /// object.
            /// </summary>
            public override void SetValue(object i_object, object i_data)
            {
                if (i_object != null)
                {
                    try
                    {
                        PropertyInfo property = null;
                        int pi = 0;

                        // If an intermediate getter returns null, the loop ends with property
                        // still null, so nothing is written.
                        while (i_object != null)
                        {
                            Type type = i_object.GetType();
                            PropertyInfo tmpProperty = type.GetProperty(m_properties[pi]);
                           
                            // pi is advanced before the end test, so pi equals m_properties.Length
                            // exactly when the name just looked up is the last one.
                            pi++;

                            // make sure property is found.
                            if (tmpProperty == null)
                            {
                                // If a name is missing at any level, property stays null and the
                                // write is skipped.
                                break;
                            }

                            // if it is not the last property, do a Get to 
                            // the next level down the property chain.
                            if (pi < m_properties.Length)
                            {
                                i_object = tmpProperty.GetValue(i_object,null);
                            }
                            else
                            {
                                property = tmpProperty;
                                break;
                            }
                        }

                        // A final property without a setter is skipped without an error.
                        if ((property != null) && property.CanWrite)
                        {
                            // Grid editors may supply a value of another type, e.g. a string "5"
                            // for an int property; a value not already of the property type is
                            // converted, or the conversion throws into the catch.
                            if (i_data != null && !property.PropertyType.IsInstanceOfType(i_data))
                            {
                                // For a Nullable<int> property the conversion targets int; for any
                                // other type it targets the property type itself.
                                Type targetType = Nullable.GetUnderlyingType(property.PropertyType);
                                if (targetType == null)
                                {
                                    targetType = property.PropertyType;
                                }
                                // Enum targets are built from a numeric value with Enum.ToObject,
                                // because Convert.ChangeType does not produce enum types. Other
                                // targets go through Convert.ChangeType; for example, "5" becomes
                                // 5 for an int property.
                                i_data = targetType.IsEnum ? Enum.ToObject(targetType, i_data) : Convert.ChangeType( i_data, targetType);
                            }
                            property.SetValue(i_object, i_data, null);
                        }
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine(e);
                        // Unlike GetValue, a failed write is logged and then rethrown, so the
                        // binding layer sees the edit fail.
                        throw;
                    }
                }
            }

            public override bool CanResetValue(object component)
            {
                return true;
            }
        }
        
        /// <summary>
        /// Types that count as leaf values besides primitives. Their properties are not expanded
        /// into nested columns, and they are never recorded as relations.
        /// </summary>
        static private Hashtable ms_editableTypes;
        
        static DynamicDataList()
        {
            ms_editableTypes                              = new Hashtable();
            // A type matches only if it is one of the exact keys listed here. decimal, for
            // example, is neither primitive nor listed, so a decimal property is expanded and, at
            // the top level, recorded as a relation.
            ms_editableTypes[typeof(string)]              = true;
            ms_editableTypes[typeof(DateTime)]            = true;
            ms_editableTypes[typeof(System.Drawing.Color)]= true;                
            ms_editableTypes[typeof(System.Drawing.Image)]= true;
            ms_editableTypes[typeof(System.Drawing.Icon)] = true;
            ms_editableTypes[typeof(System.Drawing.Bitmap)] = true;
        }

        /// <summary>
        /// Backing delegate for ListChanged. The methods below invoke it directly, so each one
        /// picks its own change type and index.
        /// </summary>
        private ListChangedEventHandler m_listChanged = null;

        public event ListChangedEventHandler ListChanged
        {
            add { m_listChanged += value; }
            remove { m_listChanged -= value; }
        }

        /// <summary>
        /// The wrapped list. It starts as an empty ArrayList and is replaced, never copied, by the
        /// constructors, SetType and SetData.
        /// </summary>
        private IList m_collection                    = new ArrayList();
        private Type m_elementType                    = null;   // element type of a collection for IList
                                                                // property type for non IList
        private Type m_listType                       = null;   // type of the object passed in (could be array)
        private PropertyInfo m_itemProperty           = null;   // if the object passed in, an IList, 
                                                                // item property to retrieve data
        private PropertyDescriptorCollection m_propertiesCollection = new PropertyDescriptorCollection(new PropertyDescriptor[] {});
        /// <summary>
        /// Holds the PropertyInfo of each top-level non-editable property. A property's position
        /// here is the relation index that the IRelationList members receive.
        /// </summary>
        private ArrayList m_relations = new ArrayList();
        /// <summary>
        /// When set, this suppresses only events forwarded from the wrapped PropertySubNodeList and
        /// from related objects. Events raised by this class's own edits still fire.
        /// </summary>
        internal bool m_disableEvents                 = false;

        /// <summary>
        /// Leaves the list type unset. The first SetData with a non-null list therefore always
        /// builds the columns, because its type never equals the unset one.
        /// </summary>
        public DynamicDataList()
        {
        }

        /// <summary>
        /// Builds columns for a list type with no data behind them. m_collection stays an empty
        /// ArrayList, so Count is 0.
        /// </summary>
        public DynamicDataList(Type i_listType)
        {
            m_listType = i_listType;
            initColumns();
        }

        public DynamicDataList(IList i_collection)
        {
            m_collection = i_collection;
            m_listType   = i_collection.GetType();
            initColumns();
        }

        public System.Type ElementType
        {
            get { return m_elementType; }
        }

        internal IList GetData() {return m_collection;}

        /// <summary>
        /// Set the type of the data list to set a new data to. This is critical when the list is first
        /// assigned to a UI control, as that control then uses the property descriptor...
        /// </summary>
        internal void SetType(Type i_listType)
        {
            // A different type discards the current data and rebuilds the columns. The same type
            // keeps both data and columns, and no event is raised either way.
            if (!Object.Equals(m_listType, i_listType))
            {
                m_collection = new ArrayList();
                m_listType = i_listType;
                m_elementType = null;
                m_itemProperty = null;
                initColumns();
            }
        }

        /// <summary>
        /// SetData return "true" if it changes the type of data set.
        /// </summary>
        internal bool SetData(IList i_collection)
        {
            // Handles three cases. Null replaces the data with an empty ArrayList and returns
            // true. A list of another type rebuilds the columns and returns true. A different list
            // of the same type is swapped in and returns false. Passing the list already held does
            // nothing and returns false.
            bool retVal = false;
            
            if (i_collection == null)
            {
                retVal = (m_collection != null);
                m_collection= new ArrayList();
                if (retVal && m_listChanged != null)
                {
                    m_listChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                }
            }
            else if (!Object.Equals(m_listType, i_collection.GetType()))
            {
                // Element type and indexer are cleared so that initColumns derives them from the
                // new type. initColumns also subscribes to the new list when it is a
                // PropertySubNodeList.
                retVal = true;
                m_collection      = i_collection;
                m_listType        = i_collection.GetType();
                m_elementType     = null;
                m_itemProperty    = null;
                initColumns();
                if (retVal && m_listChanged != null)
                {
                    m_listChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                }
            }
            else if (m_collection != i_collection)
            {
                // Moves the change subscription from the old remote list to the new one, so the
                // old list's events stop reaching this list's listeners.
                if (m_collection is PropertySubNodeList)
                {
                    ((PropertySubNodeList)m_collection).ListChanged -= new ListChangedEventHandler(onListChanged);
                }
                m_collection = i_collection;
                if (m_collection is PropertySubNodeList)
                {
                    ((PropertySubNodeList)m_collection).ListChanged += new ListChangedEventHandler(onListChanged);
                }
                if (m_listChanged != null)
                {
                    m_listChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                }
            }
            return retVal;
        }

        private bool isElementRemote()
        {
            return typeof(ClientObjectBase).IsAssignableFrom(m_elementType);
        }

        private bool isRemoteObjectList()
        {
            return typeof(PropertySubNodeList).IsAssignableFrom(m_listType);
        }

        private ITransactionContext getContext()
        {
            return ((PropertySubNodeList) m_collection).Container._Context;
        }

        public IEnumerator GetEnumerator()
        {
            return m_collection.GetEnumerator();
        }

        /// <summary>
        /// Requires m_listType to be set already. It derives the element type and indexer, then
        /// rebuilds the columns and relations from empty.
        /// </summary>
        private void initColumns()
        {
            initTypes();
            if (m_collection is PropertySubNodeList)
            {
                ((PropertySubNodeList)m_collection).ListChanged += new ListChangedEventHandler(onListChanged);
            }
            // Clearing first keeps repeated calls from appending a second set of columns or
            // relations.
            m_propertiesCollection.Clear();
            m_relations.Clear();
            // A list type with neither an array element type nor an Item property gets no columns
            // at all, not even kObject.
            if (m_elementType != null)
            {
                addColumns(m_elementType,"", 0);
            }
        }

        private void onListChanged(Object sender, ListChangedEventArgs e)
        {
            // Forwarded events are re-raised with this list as the sender, so listeners see the
            // wrapper rather than the inner list.
            if (m_listChanged != null && !m_disableEvents)
            {
                m_listChanged(this, e);
            }
        }

        /// <summary>
        /// For an array, the element type is the array's element type. Otherwise the first public
        /// property named Item supplies both the element type and the indexer that GetRow calls;
        /// for an ArrayList this gives object.
        /// </summary>
        private void initTypes()
        {
            m_elementType   = null;
            m_itemProperty  = null;

            if (m_listType.IsArray)
            {
                m_elementType = m_listType.GetElementType();
                return;
            }

            PropertyInfo[] properties = m_listType.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                if (property.Name != kItemProperty )
                {
                    continue;
                }
                m_itemProperty = property;
                m_elementType = property.PropertyType;
                return;
            }
        }

        private void addColumn(Type i_type, string i_colName)
        {
            //only support read/write properties
            DynamicPropertyDescriptor pd = new DynamicPropertyDescriptor(m_elementType, i_type, i_colName);
            m_propertiesCollection.Add(pd);
        }

        /// <summary>
        /// A dot is added only when a parent path exists: ("", "Name") gives "Name", while
        /// ("Owner", "Name") gives "Owner.Name".
        /// </summary>
        private static string getColumnName(string i_parentPropertyName, string i_propertyName)
        {
            string colName = "";
            if (i_parentPropertyName.Length != 0)
            {
                colName += i_parentPropertyName + ".";
            }
            colName += i_propertyName;
            return colName;
        }

        private static bool isEditable(Type i_type)
        {
            // Primitives such as int and bool, plus the listed types, are treated as leaves.
            bool result = i_type.IsPrimitive || ms_editableTypes.Contains(i_type);
            return result;
        }

        /// <summary>
        /// Adds one column for each public, readable, non-indexed, writable property, then recurses
        /// into each non-editable, non-list property type with a dotted prefix. For example, a
        /// writable Owner property of type Person with a writable Name yields the columns "Owner"
        /// and "Owner.Name". A read-only property adds no column of its own but is still expanded.
        /// </summary>
        private void addColumns(Type i_type, string i_propertyName, int i_level)
        {
            //for backward compatiblity
            if (i_level == 0)
            {
                // Because the collection was cleared first, kObject always lands at index 0, typed
                // as the element type.
                addColumn(this.ElementType, kObject);
            }

            PropertyInfo[] properties = i_type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo property in properties)
            {
                string colName = getColumnName(i_propertyName, property.Name);

                BrowsableAttribute attr = (BrowsableAttribute) Attribute.GetCustomAttribute(property,
                                          typeof(BrowsableAttribute));
                // A property marked Browsable(false) is skipped together with everything beneath
                // it.
                if (attr!=null && !attr.Browsable)
                {
                    continue;
                }

                //no index properties and no write only properties
                if (!property.CanRead || property.GetIndexParameters().Length != 0)
                {
                    continue;
                }

                if (property.CanWrite)
                {
                    addColumn(property.PropertyType, colName);
                }

                //if not editable, handle relationship, check for reference loop
                if (!isEditable(property.PropertyType))
                {
                    // Only top-level properties become relations, including those of list type.
                    // List-typed properties are recorded as relations but are not expanded into
                    // columns.
                    if (i_level == 0)
                    {
                        m_relations.Add(property);
                    }
                    // List properties are left to the detail lists. The level bound stops
                    // recursion on self-referencing types, such as a node whose Parent has the
                    // node's own type.
                    if (!typeof(IList).IsAssignableFrom(property.PropertyType) && i_level < kMaxLevel)
                    {
                        addColumns(property.PropertyType, colName, i_level + 1);
                    }
                }
            }
        }
        
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // Returns the same columns whatever accessors are passed in. Detail lists expose their
            // columns through their own DynamicDataList.
            return m_propertiesCollection;
        }

        public String GetListName(PropertyDescriptor[] listAccessors)
        {
            if (m_collection != null)
            {
                return m_collection.GetType().Name; 
            }

            return "<unknown>";
        }

        public object GetRow(int i_rowIndex)
        {
            object row = null;
            // Arrays are indexed directly; any other list goes through the reflected Item indexer,
            // which initTypes must have resolved.
            if (m_listType.IsArray)
            {
                row = ((Array)m_collection).GetValue(i_rowIndex);
            }
            else
            {
                row = m_itemProperty.GetValue(m_collection, new object[] {i_rowIndex});
            }

            return row;
        }

        public void SetRow(int i_rowIndex, object i_data)
        {
            if (m_listType.IsArray)
            {
                ((Array)m_collection).SetValue(i_data, i_rowIndex);
            }
            else
            {
                // Writes through the same indexer, so it works only for list types whose Item
                // property has a setter.
                m_itemProperty.SetValue(m_collection, i_data, new object[] {i_rowIndex});
            }
        }

        public object GetRowValue(int i_rowIndex,int i_columnIndex)
        {
            object row = GetRow(i_rowIndex);
            PropertyDescriptor pd = m_propertiesCollection[i_columnIndex];
            // Answers the kObject column without reflection; every other column resolves through
            // its descriptor.
            if (pd.Name == kObject)
            {
                return row;
            }

            return m_propertiesCollection[i_columnIndex].GetValue(row);
        }

        public void SetRowValue(int i_rowIndex,int i_columnIndex, object i_newValue)
        {
            object row = GetRow(i_rowIndex);
            m_propertiesCollection[i_columnIndex].SetValue(row, i_newValue);
            
            // For a PropertySubNodeList no event is raised here; for any other list, ItemChanged
            // is raised for the edited row after the write.
            if (isRemoteObjectList())
            {
                PropertySubNodeList list = (PropertySubNodeList)m_collection;
            }
            else if (m_listChanged != null)
            {
                m_listChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged,i_rowIndex));
            }
        }

        public PropertyDescriptorCollection GetColumns()
        {
            return m_propertiesCollection;
        }

        // *******************************************
        // IList's interface implementation
        // *******************************************
        public bool IsReadOnly
        {
            get 
            {
                return false;
            }
        }

        public object this[int i_index]
        {
            get
            {
                return GetRow(i_index);
            }

            set
            {
                SetRow(i_index, value);
            }
        }

        public void RemoveAt(int i_index)
        {
            try
            {
                m_collection.RemoveAt(i_index);
                // On success, a local list reports ItemDeleted at the removed index, while a
                // remote list raises nothing here.
                if (!isRemoteObjectList() && m_listChanged != null)
                {
                    m_listChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted,i_index));
                }
            }
            catch(ClientException e)
            {
                // The most prob error is record locked by another user 
                if (isRemoteObjectList())
                {
                    PropertySubNodeList list = (PropertySubNodeList)m_collection;
                    // reset the sub list so that it will be re-populated next time
                    list.Container._Invalidate();
                    list.Container._Prefetch();
                }
                // Reset is raised for both kinds of failure, so bound controls redraw from the
                // list as it now stands.
                if (m_listChanged != null)
                {
                    m_listChanged(this, new ListChangedEventArgs(ListChangedType.Reset, i_index));
                }
                // The error is shown to the user and not rethrown, so callers of RemoveAt never
                // see an exception from it.
                MiscUtil.ShowException(null, e);
            }
            catch(Exception e)
            {
                if (m_listChanged != null)
                {
                    m_listChanged(this, new ListChangedEventArgs(ListChangedType.Reset, i_index));
                }
                MiscUtil.ShowException(null, e);
            }
        }

        /// <summary>
        /// Insert, Remove, Clear and Add pass straight to the wrapped list and raise no
        /// ListChanged. Of the editing members, only RemoveAt, AddNew and SetRowValue raise events
        /// themselves.
        /// </summary>
        public void Insert(int i_index, object i_value)
        {
            m_collection.Insert(i_index, i_value);
        }

        public void Remove(object i_value)
        {
            m_collection.Remove(i_value);
        }

        public bool Contains(object i_value)
        {
            return m_collection.Contains(i_value);
        }

        public void Clear()
        {
            m_collection.Clear();
        }

        public int IndexOf(object i_value)
        {
            return m_collection.IndexOf(i_value);
        }

        public int Add(object i_value)
        {
            return m_collection.Add(i_value);
        }

        public bool IsFixedSize
        {
            get { return m_collection.IsFixedSize; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public int Count
        {
            get { return m_collection.Count; }
        }

        public void CopyTo(Array i_array, int i_index)
        {
            m_collection.CopyTo(i_array, i_index);
        }

        public object SyncRoot
        {
            // Returns the wrapper, so locking on SyncRoot does not lock the inner list.
            get { return this; }
        }

        // *******************************************
        // IBindingList's interface implementation
        // *******************************************
        public bool AllowEdit
        {
            get {return true;}
        }

        public bool AllowNew
        {
            get 
            {
                // Arrays are fixed size, so single-object detail lists built from a one-element
                // array allow neither adding nor removing rows.
                return !m_collection.IsFixedSize;
            }
        }

        /// <summary>
        /// Sorting, searching and indexing are not supported. These members return fixed values or
        /// do nothing, and Find always answers 0.
        /// </summary>
        public PropertyDescriptor SortProperty
        {
            get { return null; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }

        public bool IsSorted
        {
            get {return false; }
        }

        public bool AllowRemove
        {
            get
            {
                return !m_collection.IsFixedSize;
            }
        }

        public bool SupportsSearching
        {
            get {return false; }
        }

        public bool SupportsChangeNotification
        {
            // Reports true because the class raises ListChanged itself; remote lists rely on their
            // own events being forwarded.
            get { return true; }
        }

        public ListSortDirection SortDirection
        {
            get { return ListSortDirection.Ascending; }
        }

        /// <summary>
        /// For a remote list, the new object comes from the container's transaction context and is
        /// added and then prefetched. For a local list, the element type's parameterless
        /// constructor creates the row, which is appended with ItemAdded at the last index.
        /// </summary>
        public Object AddNew()
        {
            object result = null;
            if (isRemoteObjectList())
            {
                PropertySubNodeList list = (PropertySubNodeList) m_collection;
                valdelin.clcs.ClientObjectBase newNode = list.Container._Context.CreateNewObject( m_elementType);
                try
                {
                    list.Add(newNode);
                    list.Container._Context.PrefetchAll();
                }
                catch(Exception e)
                {
                    // A failed add is shown to the user, but the new node is still returned to the
                    // caller.
                    MiscUtil.ShowException(Form.ActiveForm, e);
                }
                result = newNode;
            }
            else
            {
                result = Activator.CreateInstance(m_elementType);
                m_collection.Add(result);
                if (m_listChanged != null)
                {
                    m_listChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, 
                                                                m_collection.Count - 1));
                }
            }
            return result;
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
        }

        public void RemoveSort()
        {
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return 0;
        }

        public void AddIndex(PropertyDescriptor property)
        {
        }
        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        #region IRelationList
        // ************************************
        // private : Relation list implementation
        private object getRelatedData(int i_index, int i_relationIndex)
        {
            PropertyInfo relationPI = (PropertyInfo)m_relations[i_relationIndex];
            object masterRow = GetRow(i_index);
            // The value is read through the relation's PropertyInfo from the master row, so it
            // reflects the row's current state on each call.
            object relatedData = relationPI.GetValue(masterRow, null);
            return relatedData;
        }

        // *******************************************
        private void onObjectChanged(object i_sender, EventArgs i_arg)
        {
            // Raised for a single-object detail list when its object reports a change; row 0 is
            // the only row such a list holds.
            if (m_listChanged != null && !m_disableEvents)
            {
                m_listChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, 0, 0));
            }
        }

        // ************************************
        private DynamicDataList getRelatedList(int i_index, int i_relationIndex)
        {
            // Builds a new detail list on every call. A list value is wrapped as is; a single
            // object goes into a one-element array; null becomes an empty array, so the grid still
            // gets the columns.
            PropertyInfo relationPI = (PropertyInfo)m_relations[i_relationIndex];

            object relatedData = getRelatedData(i_index, i_relationIndex);
            DynamicDataList detailData = new DynamicDataList();
           
            if (relatedData is IList)
            {
                detailData.SetData((IList)relatedData);
            }
            else if (relatedData != null)
            {
                // The array's element type is the declared property type, so the columns come from
                // it and not from the object's runtime type.
                System.Array array = System.Array.CreateInstance(relationPI.PropertyType, 1);
                array.SetValue(relatedData, 0);
                detailData.SetData(array);

                if (relatedData is ClientObjectBase)
                {
                    ((ClientObjectBase)relatedData).ThisObjectChanged += new System.EventHandler(detailData.onObjectChanged);
                }
            }
            else
            {
                System.Array array = System.Array.CreateInstance(relationPI.PropertyType, 0);
                detailData.SetData(array);
            }
            return detailData;
        }

        // ************************************
        private DynamicDataList getRelatedEmptyList(int i_relationIndex)
        {
            // Used for rows at or past Count. List-typed relations get their columns from the list
            // type; any other relation gets a one-element array whose single slot keeps its
            // default value.
            PropertyInfo relationPI = (PropertyInfo)m_relations[i_relationIndex];
            if (typeof(IList).IsAssignableFrom(relationPI.PropertyType))
            {
                return new DynamicDataList(relationPI.PropertyType);
            }

            Array array = System.Array.CreateInstance(relationPI.PropertyType, 1);
            DynamicDataList detailData = new DynamicDataList(array);
           
            return detailData;
        }


        #endregion

        #region IRelationList Members

        public int RelationCount
        {
            get { return m_relations.Count; }
        }

        public bool IsMasterRowEmpty(int i_index, int i_relationIndex)
        {
            // A row at or past Count counts as empty without touching the indexer.
            return (i_index >= this.Count || getRelatedData(i_index, i_relationIndex) == null);
        }

        public IList GetDetailList(int i_index, int i_relationIndex)
        {
            if (i_index >= this.Count)
            {
                return getRelatedEmptyList(i_relationIndex);
            }
            return this.getRelatedList(i_index, i_relationIndex);
        }

        public string GetRelationName(int i_index, int i_relationIndex)
        {
            // The name is the property name and is the same for every row; i_index plays no part.
            PropertyInfo relationPI = (PropertyInfo)m_relations[i_relationIndex];
            return relationPI.Name;
        }

        #endregion
    }
}
