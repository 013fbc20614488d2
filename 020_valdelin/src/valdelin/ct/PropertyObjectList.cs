using System;
using System.Collections;  
using System.Threading;
 
using valdelin.scs;
using valdelin.ct;

namespace valdelin.ct
{
    //! Foundation class of all ObjectContainer for the ServerObject infrastructure
    public abstract class PropertyObjectList : System.Collections.IList, INewProperty, IDisposable
    {
        /// <summary>
        /// Held weakly so the list does not keep its parent alive. Container returns null once the
        /// parent has been collected.
        /// </summary>
        private System.WeakReference m_parentRef = null;
        /// <summary>
        /// Internal so the vector subclasses can reach the raw list. Their accessors go around the
        /// locking and the write-permission checks in this class.
        /// </summary>
        internal System.Collections.ArrayList m_list = new System.Collections.ArrayList();
        private SchemaSubnodeList m_schema = null;
        private System.Type m_elementType = null;
        private bool m_polymorphic = false;
        private string m_refKey = null;
 
        //! Container Constructor
        public PropertyObjectList(Schema i_schema, System.Type i_element, bool i_polymorphic, ServerObjectBase i_parent) {
            // Throws InvalidCastException if the schema passed in is not a SchemaSubnodeList.
            m_schema = (SchemaSubnodeList)i_schema;
            m_elementType = i_element;
            m_polymorphic = i_polymorphic;
 
            m_parentRef = new System.WeakReference(i_parent);
            // This key identifies the parent-and-property pair. Dispose passes it to
            // shallowDerefer for each child.
            m_refKey = ServerObjectBase.ReferenceInfo.GetKey(m_schema.PropertyName, i_parent);
        }

        //! clean up references on the elements structure
        public void Dispose()
        {

            // Check if parent has been cleaned up first, if not clean up the list to avoid exception
            try
            {
                // Clear locks the parent and checks write permission, so it runs only while the
                // parent is alive. Any exception it throws is swallowed so Dispose always goes on.
                if (m_parentRef.Target != null)
                {
                    Clear();
                }
            }
            catch (Exception)
            {
            }

            // If Clear did not run or failed, the leftover children get only a shallow
            // dereference, with no write check and no entry in the changed list.
            foreach (ServerObjectBase e in m_list)
            {
                e.shallowDerefer(m_refKey);
            }
            m_list.Clear();
            // Name and schema are unusable after this, because both read m_schema.
            m_schema = null;
        }

 
        //! return the property name
        public System.String Name { get { return m_schema.PropertyName; } }

        //! return container
        public ServerObjectBase Container { get { return (ServerObjectBase)m_parentRef.Target; } }
 
        //! return the schema
        public valdelin.scs.Schema schema { get { return m_schema; } }
 
        //! IList method: is readonly
        public bool IsReadOnly { get { return m_list.IsReadOnly; } }

        //! IList method: is fixed size
        public bool IsFixedSize { get { return m_list.IsFixedSize; } }

        //! IList method: is syncronized
        public bool IsSynchronized { get { return true; }}

        //! IList method: count
        public int Count { get { int retval; using (new Lock(Container)) { retval = m_list.Count; } return retval; } }

        //! IList method: syncroot
        public object SyncRoot { get { return Container; } }

        //! IList Method: get element
        public ServerObjectBase this[int i_index]
        {
            get { ServerObjectBase retval; using (new Lock(Container)) { retval = (ServerObjectBase)m_list[i_index]; } return retval; }
            // Assigning the same reference does nothing. Any other value is done as a remove then
            // an insert, so both refer hooks run and the parent is marked changed.
            set { using (new Lock(Container)) { if (m_list[i_index] != value) { RemoveAt(i_index); Insert(i_index, value); } } }
        }

        //! IList Method: Remove element at index
        public virtual void RemoveAt(int i_index)
        {
            using (new Lock(Container))
            {
                ExecContext ec = ExecContext.CurrentContext;
                // The permission check comes before any change, so a failed check leaves the list
                // as it was.
                ec.CheckWritePermission(Container);

                ServerObjectBase child = this[i_index];

                // bi-polar reference cleanup code
                child.BeforeDerefer(Container, this, Name);
                m_list.RemoveAt(i_index);
                child.AfterDerefer(Container, this, Name);

                // add parent to the changed object list
                ec.AddChangedObject(Container);
            }
        }
 
        //! IList Method: Insert element at index
        public virtual void Insert(int i_index, ServerObjectBase i_value) {
            using (new Lock(Container)) {
                ExecContext ec = ExecContext.CurrentContext;
                ec.CheckWritePermission(Container);
 
                // refer the object to the parent, to make sure the object will be cleaned up if not connected
                i_value.BeforeRefer(Container, this, Name);
                m_list.Insert(i_index, i_value);
                i_value.AfterRefer(Container, this, Name);

                // add parent to the changed object list
                ec.AddChangedObject(Container);
            }
        }
 
        //! IList Method: Remove Element
        public void Remove(ServerObjectBase i_value) {
            using (new Lock(Container)) {
                int index = m_list.IndexOf(i_value);
                // A value not in the list is ignored with no error and no permission check.
                if (index >= 0)
                    RemoveAt(index);
            }
        }
 
        //! IList Method: Contain Check
        public bool Contains(ServerObjectBase i_value) {
            bool retval;
            using (new Lock(Container)) {
                retval = m_list.Contains(i_value);
            }
            return retval;
        }

        //! IList Method: Clear
        public void Clear() {
            using (new Lock(Container)) {
                // Removes from the front one at a time, so every element goes through RemoveAt,
                // with its permission check and dereference hooks.
                while (m_list.Count > 0)
                    RemoveAt(0);
            }
        }

        //! IList Method: return index of the element
        public int IndexOf(ServerObjectBase i_value) {
            int retval;
            using (new Lock(Container)) {
                retval = m_list.IndexOf(i_value);
            }
            return retval;
        }

        //! IList Method: Add Element at the end
        public int Add(ServerObjectBase i_value) {
            int retval;
 
            using (new Lock(Container)) {
                // The count is read under the same lock as the insert, so the returned index is
                // where the element landed, for example 3 when the list held 3.
                int index = m_list.Count;
                Insert(index, i_value);
                retval = index;
            }
            return retval;
        }
 
        //! IList Method: Copy All Elements To an Array
        public void CopyTo(System.Array array, int index) {
            using (new Lock(Container)) {
                m_list.CopyTo(array, index);
            }
        }
 
        //! IList Method: Get Enumerator
        public System.Collections.IEnumerator GetEnumerator() { return (m_list.GetEnumerator()); }

        //! IList Method: return the index of an element of object id identified
        public int IndexOf(System.Int64 objectid) {
            using (new Lock(Container)) {
                // Linear scan by objectId. The first match wins, and -1 means no child has that
                // id.
                for (int i = 0; i < m_list.Count; i++) {
                    ServerObjectBase child = (ServerObjectBase)m_list[i];
                    if (child.objectId == objectid)
                        return i;
                }
                return -1;
            }
        }
 
        //! IList Method: remove element base on object id
        public void RemoveById(System.Int64 objectid) {
            using (new Lock(Container)) {
                int index = IndexOf(objectid);
                if (index >= 0)
                    RemoveAt(index);
            }
        }
 
        //! IList Method: get item, entry point from the Udt1Struct
        object System.Collections.IList.this[int i_index] {
            get { object retval; using (new Lock(Container)) { retval = this[i_index]; } return retval; } 
            set { using (new Lock(Container)) { this[i_index] = (ServerObjectBase)value; } } 
        }

        //! IList Method: Add, entry point from the Udt1Struct
        int System.Collections.IList.Add(object i_value) { int retval; using (new Lock(Container)) { retval = Add((ServerObjectBase)i_value); } return retval; } 

        //! IList Method: Insert, entry point from the Udt1Struct
        void System.Collections.IList.Insert(int i_index, object i_value) { using (new Lock(Container)) { Insert(i_index, (ServerObjectBase)i_value); } }

        //! IList Method: contain check, entry point from the Udt1Struct
        bool System.Collections.IList.Contains(object i_value) { bool retval; using (new Lock(Container)) { retval = Contains((ServerObjectBase)i_value); } return retval; } 

        //! IList Method: indexOf, entry point from the Udt1Struct
        int System.Collections.IList.IndexOf(object i_value) { int retval; using (new Lock(Container)) { retval = IndexOf((ServerObjectBase)i_value); } return retval; } 

        //! IList Method: Remove, entry point from the Udt1Struct
        void System.Collections.IList.Remove(object i_value) { using (new Lock(Container)) { Remove((ServerObjectBase)i_value); } }
 
        //! For pure polimorphic container, the class might not be for serilization
        // all writing is done on the children instead
        public string GetXML(XProtocolObjectSkeleton.eSerializationDepth a_depth,
                      bool a_forPersistentStorage){ 
            // Always empty. The children write their own XML, so the list itself writes nothing.
            return ""; 
        }
 
        //! For pure polimorphic container, the class might not be for serilization
        public void SetXML(string a_xml, bool a_merge) {
        }
    }
}
