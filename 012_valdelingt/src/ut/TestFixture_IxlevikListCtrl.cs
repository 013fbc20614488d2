/*
 * Builds a checkable list with one column in code, appends a row whose check cell is null, focuses
 * and selects that row, and presses space through the protected OnKeyPress. The test then reads
 * the cell back and expects boolean true.
 */
using valdelin.gt;
using NUnit.Framework;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace valdelin.gt.ut
{
    [TestFixture]
    public class TestFixture_IxlevikListCtrl
    {
        /// <summary>
        /// The subclass exists only so the test can call the protected OnKeyPress directly.
        /// </summary>
        class ListCtrl : IxlevikListCtrl
        {
            public void Press(char key) { OnKeyPress(new KeyPressEventArgs(key)); }
        }

        /// <summary>
        /// Space checks the selected row also where its check cell holds no value yet.
        /// </summary>
        [Test] public void SpaceChecksARowWithNoValueYet()
        {
            ListCtrl list = new ListCtrl();
            list.Columns.Add("Use");
            list.EnableCheck(0);
            // The null cell value is the case under test; the row is both focused and added to the
            // selection before the key press.
            TreeListNode node = list.AppendNode(new object[] { null }, null);
            list.FocusedNode = node;
            list.Selection.Add(node);

            list.Press(' ');

            Assert.AreEqual(true, node.GetValue(0));
        }
    }
}
