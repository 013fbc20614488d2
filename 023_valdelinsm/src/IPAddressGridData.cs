/*
 * Turns interface records into flat, string-only rows for a grid. AddData wraps each port name and
 * its interface info in an Item, which copies the address and the first two VLAN entries into text
 * fields. The base grid reads rows back by position through GetItem and GetCount. Clear empties
 * the list so the grid can be refilled.
 */
using System;
using System.Collections;
using gt = valdelin.gt;
using clcs = valdelin.clcs;

namespace valdelin.sm
{
    public class IPAddressGridData : gt.IxlevikGridData
    {
        /// <summary>
        /// Read-only row: every value is fixed in the constructor and only exposed through getters.
        /// </summary>
        public class Item
        {
            private string m_port;
            private string m_address;
            private string m_vlanId;
            private string m_vlanPriority;
            private string m_innerVlanId;
            private string m_innerVlanPriority;

            public Item(string port, clcs.PortGroup.InterfaceInfo iinf)
            {
                m_port = port;
                m_address = iinf.ipAddress;
                // The first VLAN entry fills the outer VLAN fields. A null or empty list leaves
                // both as empty strings, never null.
                if (iinf.vlanList != null && iinf.vlanList.Count > 0)
                {
                    m_vlanId = Convert.ToString(iinf.vlanList[0].vlanId);
                    m_vlanPriority = Convert.ToString(iinf.vlanList[0].vlanPriority);
                }
                else
                {
                    m_vlanId = "";
                    m_vlanPriority = "";
                }
                // A second entry fills the inner fields, and entries past index 1 are ignored; for
                // example, a one-VLAN list gives outer values and empty inner ones.
                if (iinf.vlanList != null && iinf.vlanList.Count > 1)
                {
                    m_innerVlanId = Convert.ToString(iinf.vlanList[1].vlanId);
                    m_innerVlanPriority = Convert.ToString(iinf.vlanList[1].vlanPriority);
                }
                else
                {
                    m_innerVlanId = "";
                    m_innerVlanPriority = "";
                }
            }
            public string Port
            {
                get {return m_port;}
            }
            public string Address
            {
                get {return m_address;} 
            }
            public string VlanId
            {
                get {return m_vlanId;} 
            }
            public string VlanPriority
            {
                get {return m_vlanPriority;} 
            }
            public string InnerVlanId
            {
                get {return m_innerVlanId;} 
            }
            public string InnerVlanPriority
            {
                get {return m_innerVlanPriority;} 
            }
        }

        /// <summary>
        /// Rows in insertion order; GetItem's index is a position in this list.
        /// </summary>
        private ArrayList m_items;

        public IPAddressGridData()
        {
            m_items = new ArrayList();
        }
        public void Clear()
        {
            m_items.Clear();
        }
        public void AddData(string port, clcs.PortGroup.InterfaceInfo address)
        {
            m_items.Add(new Item(port, address));
        }        

        protected override object GetItem(int addressindex) { return m_items[addressindex]; }
        protected override int GetCount() { return m_items.Count; }

    }
}
