// Stands in for Infragistics.Win.UltraWinSchedule.SymbolCharactersUIElement: the symbol drawn in an
// appointment of the day view that marks it as an occurrence of a recurring series.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
    public class SymbolCharactersUIElement : UIElement
    {
        private readonly string symbols;

        public SymbolCharactersUIElement(UIElement parent, string symbols)
            : base(parent)
        {
            this.symbols = symbols;
        }

        protected override void DrawSelf(Graphics g, Appearance appearance)
        {
            TextRenderer.DrawText(g, symbols, Control.DefaultFont, Rect, appearance.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }
}
