/*
 * Form whose title bar can show a custom caption button, drawn and hit-tested only while a
 * callback is assigned to m_onTitleBtn. Non-client window messages drive the button: paint
 * messages redraw it, hit tests update its hover state, and a left click inside its rectangle
 * invokes the callback. The constructor shows and then hides the form once. Closing is cancelled
 * and the form is only hidden, so the same instance stays available.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.LookAndFeel;

using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

namespace guiFramework
{
    internal class FWFormView : Form
    {
        internal FWFormView()
        {
            m_onTitleBtn = null;

            m_SwitchButton = new FormCaptionButton(this);

            this.Name = "FWFormView";
            this.Text = "";
            this.Closing += new System.ComponentModel.CancelEventHandler(FWFormView_Closing);
            this.Paint += new PaintEventHandler(FWFormView_Paint);

            this.Activated += new EventHandler(onActivated);
            this.MinimumSize = new Size(150, 0);
            this.Size = new Size(0, 0);

            // Showing and then immediately hiding makes sure the window handle is created while
            // the form stays invisible.
            this.Show();
            this.Hide();
        }

        private CaptionButton m_SwitchButton;
        internal CallbackDelegate m_onTitleBtn;

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetSystemMetrics")]
        private extern static System.Int32 GetSystemMetrics(System.Int32 nIndex);

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
 
            // With no callback the button is neither drawn nor hit-tested, and messages get only
            // the default handling.
            if ( m_onTitleBtn == null )
                return;

            const int  WM_NCHITTEST = 0x0084;
            const int  WM_NCLBUTTONDOWN = 0x00A1;
            const int  WM_NCPAINT = 0x0085;

            if ( m.Msg == WM_NCPAINT )
                m_SwitchButton.DrawButton();
            else if ( m.Msg == WM_NCLBUTTONDOWN || m.Msg == WM_NCHITTEST )
            {
                // Hover is cleared on every hit test and set again below only while the pointer is
                // inside, so it switches off once the pointer leaves.
                m_SwitchButton.Hover = false;
                m_SwitchButton.DrawButton();

                // The low and high words of LParam hold signed screen coordinates, and the short
                // cast keeps negatives: a low word of 0xFFF6 gives x = -10.
                int  x = (short)(m.LParam.ToInt64() & 0xFFFF);
                int  y = (short)((m.LParam.ToInt64() >> 16) & 0xFFFF);

                Point  point = new Point(x, y);
                point = PointToClient(point);

                // PointToClient gives negative Y inside the title bar, so adding the caption
                // height (SM_CYCAPTION) and frame height (SM_CYFRAME) moves the point to the
                // coordinates the button rectangle is tested against.
                point.Y += GetSystemMetrics(4) + GetSystemMetrics(33);

                if ( m_SwitchButton.Rect.Contains(point) )
                {
                    if ( m.Msg == WM_NCHITTEST )
                        m_SwitchButton.Hover = true;
                    else if ( m.Msg == WM_NCLBUTTONDOWN )
                    {
                        m_SwitchButton.Hover = false;

                        m_onTitleBtn();
                    }

                    m_SwitchButton.DrawButton();
                }
            }
        }

        private void FWFormView_Paint(object sender, PaintEventArgs e)
        {
            if ( m_onTitleBtn != null )
                m_SwitchButton.DrawButton();
        }

        void onActivated(object sender, EventArgs e)
        {
            if ( m_onTitleBtn != null )
            {
                m_SwitchButton.Active = true;
                m_SwitchButton.DrawButton();
            }
        }

        void onLayout(object sender, LayoutEventArgs e)
        {
            if ( m_onTitleBtn != null )
                m_SwitchButton.DrawButton();
        }

        private void FWFormView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is cancelled so the form is hidden rather than disposed.
            e.Cancel = true;
            this.Hide();
        }
    }
}
