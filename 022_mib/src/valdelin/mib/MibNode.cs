/*
 * Wraps one node of the native MIB tree and presents its label, description, dotted name, numeric
 * OID and type as managed values. A wrapper holding a null pointer stands for the point above the
 * top-level nodes: its children are the tree head and that node's peers, and its label,
 * description and OID are empty. Label, Description, FullName and OID are each built on first read
 * and then cached. FullName and OID climb the tree through new parent wrappers, so every ancestor
 * builds its own string again for each new node. Dispose frees nothing, and the native tree is
 * never released here.
 */
using System; 
using System.Runtime.CompilerServices;  
 
namespace valdelin.mib { 
    public class MibNode : IDisposable { 
        // Fields 
        private bool m_bDisposed; 
        /// <summary>
        /// Null marks the wrapper for the point above the top-level nodes rather than a missing
        /// node.
        /// </summary>
        private unsafe tree* m_pNode; 
        private string m_sLabel; 
        private string m_sDescription; 
        private string m_sFullName; 
        private string m_sOID; 
 
        // Methods 
        public unsafe MibNode(tree* pNode) {
            this.m_bDisposed = false;
            this.m_pNode = pNode;
            this.m_sLabel = null;
            this.m_sDescription = null;
            this.m_sFullName = null;
            this.m_sOID = null;
        }
 
        /// <summary>
        /// Only sets the flag; no member checks it, and the native node is left untouched.
        /// </summary>
        public virtual void Dispose() {
            if (!this.m_bDisposed) {
                this.m_bDisposed = true;
            }
        }
 
        /// <summary>
        /// Each call returns a new wrapper with empty caches. The result is null for the root
        /// wrapper and for top-level nodes.
        /// </summary>
        public unsafe MibNode GetParent() {
            if ((this.m_pNode != null) && (this.m_pNode->parent != null)) {
                return new MibNode(this.m_pNode->parent);
            }
            return null;
        }
 
        /// <summary>
        /// Walks the sibling list twice, first to count it and then to fill the array. Siblings
        /// a→b→c give count 3 and wrappers for a, b and c in list order. An empty list gives an
        /// empty array, not null.
        /// </summary>
        public unsafe MibNode[] GetChildren() {
            tree* pTmp;
            int count = 0;
            if (this.m_pNode == null) {
                pTmp = Module.get_tree_head();
            } else {
                pTmp = this.m_pNode->child_list;
            }
            if (pTmp != null) {
                do {
                    pTmp = pTmp->next_peer;
                    count++;
                }
                while (pTmp != null);
            }
            int index;
            MibNode[] retVal = new MibNode[count];
            if (this.m_pNode == null) {
                pTmp = Module.get_tree_head();
            } else {
                pTmp = this.m_pNode->child_list;
            }
            if (0 < count) {
                for (index = 0; pTmp != null; index++) {
                    retVal[index] = new MibNode(pTmp);
                    pTmp = pTmp->next_peer;
                    // Stops once count entries are filled, so the fill never runs past the array
                    // built from the first walk.
                    if (index + 1 >= count) break;
                }
            }
            return retVal;
        }
 
        public unsafe string Label { 
            get { 
                if (this.m_sLabel == null) {
                    // Copies the native zero-terminated label; the root wrapper gets an empty
                    // string instead.
                    this.m_sLabel = (this.m_pNode == null) ? string.Empty : new string(this.m_pNode->label);
                }
                return this.m_sLabel; 
            } 
        } 
 
        /// <summary>
        /// Empty when the library kept no description for the node.
        /// </summary>
        public unsafe string Description { 
            get { 
                if (this.m_sDescription == null) {
                    this.m_sDescription = (this.m_pNode == null || this.m_pNode->description == null)
                        ? string.Empty : new string(this.m_pNode->description);
                }
                return this.m_sDescription; 
            } 
        } 
 
        /// <summary>
        /// The labels from the top of the tree down to this node, joined by dots.
        /// </summary>
        public string FullName { 
            get { 
                if (this.m_sFullName == null) {
                    MibNode parent = this.GetParent();
                    // For a node labelled sysDescr whose parent's FullName is "system", this gives
                    // "system.sysDescr"; a top-level node gets its own label with no leading dot.
                    this.m_sFullName = (parent == null) ? this.Label : parent.FullName + "." + this.Label;
                }
                return this.m_sFullName; 
            } 
        } 
 
        /// <summary>
        /// The sub-identifiers from the top of the tree down to this node, joined by dots.
        /// </summary>
        public unsafe string OID { 
            get { 
                if (this.m_sOID == null) {
                    MibNode parent = this.GetParent();
                    // The root wrapper contributes an empty part.
                    string subId = (this.m_pNode == null) ? string.Empty : this.m_pNode->sub_id.ToString();
                    this.m_sOID = (parent == null) ? subId : parent.OID + "." + subId;
                }
                return this.m_sOID; 
            } 
        } 
 
        public MibNode Parent { 
            get { 
                return this.GetParent(); 
            } 
        } 
 
        public unsafe int Type { 
            get { 
                // -1 is returned only for the root wrapper, which has no native node to read.
                if (this.m_pNode == null) return -1; 
                return this.m_pNode->type; 
            } 
        } 
    }
}
