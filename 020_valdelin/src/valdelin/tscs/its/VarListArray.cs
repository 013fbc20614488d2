/*
 * Keeps an ordered, growable list of VarList entries addressed by names of the form
 * '<index>.<var_name>' with a 1-based index. SetValue splits the name at the first dot and creates
 * entries through the subclass's createItem until the index exists. It then forwards the rest of
 * the name to that entry.
 */
namespace valdelin.tscs.its
{
    public abstract class VarListArray: IVarContainer
    {
        // returns VarList
        private System.Collections.ArrayList m_varLists;

        public VarListArray()
        {
            m_varLists = new System.Collections.ArrayList();
        }

        protected abstract VarList createItem();
    
        public System.Collections.ArrayList varList
        {
            get { return m_varLists; }
        }

        public VarList this[int index]
        {
            get { return (VarList)m_varLists[index]; }
        }

        /// <summary>
        /// Example: '3.name' on an empty list parses 3 and shifts it to position 2. It creates
        /// three items at positions 0 to 2 and sets 'name' on the third. A name without a dot
        /// throws, and a non-numeric prefix raises a ServerException instead of the
        /// FormatException.
        /// </summary>
        public void SetValue(string i_varName, string i_varValue)
        {
            int pos = i_varName.IndexOf('.');
            if( pos >= 0)
            {
                int index = -1;
                try
                {
                    index = System.Convert.ToInt32(i_varName.Substring(0, pos));
                }
                catch(System.FormatException)
                {
                    throw new valdelin.ct.ServerException("Variable name '{0}' is not in the <index>.<var_name> format",
                        i_varName);
                }
                
                if (index == 0)
                {
                    // does not handle zero value!
                    return;
                }
                index--;

                if(index >= m_varLists.Count)
                {
                    for(int i = m_varLists.Count; i <= index; i++)
                    {
                        VarList newVarList = this.createItem();
                        m_varLists.Insert(i, newVarList);
                    }
                }

                object obj = m_varLists[index];
                if(obj != null && obj is VarList)
                {
                    ((VarList)obj).SetValue(i_varName.Substring(pos + 1), i_varValue);
                    return;
                }
            }
            else
            {
                throw new valdelin.ct.ServerException("Invalid variable name '{0}'",
                        i_varName);
            }
        }
    }
}
