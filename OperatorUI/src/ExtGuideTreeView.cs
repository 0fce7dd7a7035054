/*
 * A tree view that discards left-button double-click messages before the base control sees them.
 */
using System;
using System.Windows.Forms;

namespace OperatorUI
{
    public class ExtGuideTreeView : TreeView
    {
        const int WM_LBUTTONDBLCLK = 0x0203;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                // Marks the message handled.
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
