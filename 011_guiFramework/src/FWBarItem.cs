/*
 * Pairs an integer index with a DevExpress Bar so both can be stored and passed together.
 */
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

namespace guiFramework
{
    struct FWBarItem
    {
        internal int m_index;
        internal Bar m_bar;
        internal FWBarItem(int i_index, Bar i_bar)
        {
            m_index = i_index;
            m_bar = i_bar;
        }
    }
}
