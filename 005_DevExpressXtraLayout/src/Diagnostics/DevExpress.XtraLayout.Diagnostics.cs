/*
 * Builds a text report of layout problems in one group by comparing pairs of its direct items. It
 * reports items with empty bounds or size and items whose bounds overlap, and returns an empty
 * string when nothing is reported.
 */
using System.Drawing;
namespace DevExpress.XtraLayout.Diagnostics {
    public class ConsistentLayoutChecker {
        public static string CheckLayout(LayoutGroup group) {
            string createmode=string.Empty;
            // Each item is paired only with the items after it, so with 3 items the pairs are
            // (0,1), (0,2) and (1,2); with 0 or 1 items no pair is checked.
            for(int i = 0; i < group.Items.Count - 1; i++) {
                BaseLayoutItem item = group[i];
                for(int j = i + 1; j < group.Items.Count; j++) {
                    BaseLayoutItem another = group[j];
                    if(item.Bounds == Rectangle.Empty || item.Size == Size.Empty) {
                        createmode += "Error: item " + item.Text + " has empty bounds";
                    }
                    if(another.Bounds.IntersectsWith(item.Bounds)) {
                        createmode += "Error: item " + another.Text + " " + another.Bounds.ToString() +
                            " intersects with item " + item.Text + " " + item.Bounds.ToString() + "\r\n";
                    }
                }
            }
            return createmode;
        }
    }
}
