/*
 * Comparer that keeps a string given at construction; its Compare returns 1 for every pair of
 * arguments.
 */
using System.Collections;
using gtc=valdelin.gt;

using clcs=valdelin.clcs;
using System.Windows.Forms;

namespace valdelin.sm
{
    public class PortComparer : IComparer
    {
        string parseValue = null;

        public PortComparer(string i_value)
        {
            parseValue = i_value;
        }

        int IComparer.Compare(object a, object b)
        {
            return 1;
        }
    }

}
