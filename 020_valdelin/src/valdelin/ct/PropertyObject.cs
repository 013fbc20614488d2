using valdelin.scs;
using System;

namespace valdelin.ct
{
    //! Holder of one sub-node of a server object: the single-valued sibling of PropertyObjectList
    public class PropertyObject : INewProperty, IDisposable
    {
        /// <summary>
        /// Held weakly so the property does not keep its parent alive. Container returns null once
        /// the parent has been collected.
        /// </summary>
        private System.WeakReference m_parentRef = null;
        private ServerObjectBase m_value = null;
        private Schema m_schema = null;
        private string m_refKey = null;

        //! Empty sub-node of the given element type
        public PropertyObject(Schema i_schema, System.Type i_element, ServerObjectBase i_parent)
        {
            // The element type is given by the generated code; any ServerObjectBase is accepted.
            m_schema = i_schema;

            m_parentRef = new System.WeakReference(i_parent);
            // Identifies the parent-and-property pair; Dispose passes it to shallowDerefer.
            m_refKey = ServerObjectBase.ReferenceInfo.GetKey(m_schema.PropertyName, i_parent);
        }

        //! Sub-node holding i_value from the start; the value is referred to the parent like an
        //! assigned one, but no write permission is asked for.
        public PropertyObject(Schema i_schema, ServerObjectBase i_value, ServerObjectBase i_parent)
            : this(i_schema, i_value.GetType(), i_parent)
        {
            i_value.BeforeRefer(i_parent, this, Name);
            m_value = i_value;
            i_value.AfterRefer(i_parent, this, Name);
        }

        //! clean up the reference held on the value
        public void Dispose()
        {
            // While the parent is alive the value is released like an assignment of null, so an
            // unreferenced child disposes itself; any failure is swallowed so Dispose goes on.
            try
            {
                if (m_parentRef.Target != null)
                {
                    Value = null;
                }
            }
            catch (Exception)
            {
            }

            // A value left over gets only a shallow dereference.
            if (m_value != null)
            {
                m_value.shallowDerefer(m_refKey);
                m_value = null;
            }
            m_schema = null;
        }

        //! return the property name
        public System.String Name { get { return m_schema.PropertyName; } }

        //! return container
        public ServerObjectBase Container { get { return (ServerObjectBase)m_parentRef.Target; } }

        //! return the schema
        public valdelin.scs.Schema schema { get { return m_schema; } }

        //! the sub-node; null when empty
        public ServerObjectBase Value
        {
            get { using (new Lock(Container)) { return m_value; } }
            set
            {
                using (new Lock(Container))
                {
                    // Assigning the same reference does nothing.
                    if (m_value == value)
                        return;

                    ExecContext ec = ExecContext.CurrentContext;
                    ec.CheckWritePermission(Container);

                    // bi-polar reference change, as in PropertyObjectList
                    ServerObjectBase old = m_value;
                    if (old != null) old.BeforeDerefer(Container, this, Name);
                    if (value != null) value.BeforeRefer(Container, this, Name);
                    m_value = value;
                    if (old != null) old.AfterDerefer(Container, this, Name);
                    if (value != null) value.AfterRefer(Container, this, Name);

                    // add parent to the changed object list
                    ec.AddChangedObject(Container);
                }
            }
        }
    }
}
