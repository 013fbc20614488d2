using System;
using System.Windows.Forms;

namespace valdelin.sm
{
    /// <summary>
    /// Utility class to change the wait cursor to waitcursor during a scope.
    /// </summary>
    /// <example>
    /// Example: doing a long running task in a gui.
    /// longFunc()
    /// {
    ///    using(new WaitCursor(this.Window))
    ///    {
    ///        //long running task...
    ///    } //At the end, Dispose() will be called and restore cursor.
    /// }
    /// </example>
    public class WaitCursor : IDisposable
    {
        Control	m_ctrl;
        Cursor	m_old;
        public WaitCursor(Control i_ctrl)
        {
            m_ctrl = i_ctrl;
            // The previous cursor is captured so Dispose restores it rather than resetting to the
            // default.
            m_old = m_ctrl.Cursor;
            m_ctrl.Cursor = Cursors.WaitCursor;

        }
        public void Dispose()
        {
            m_ctrl.Cursor = m_old;
        }
    }
}
