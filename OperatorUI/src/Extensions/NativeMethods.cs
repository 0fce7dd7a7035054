using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OperatorUI.Extensions
{
    public static class NativeMethods
    {
        #region [Scroll constants]

        const int SB_HORZ = 0x0;
        const int SB_VERT = 0x1;

        #endregion //Scroll constants

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetScrollPos(int hWnd, int nBar);
        [DllImport("user32.dll")]
        public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Forces control scroll when mouse is near the upper or lower edge of it.
        /// </summary>
        /// <param name="control"></param>
        public static void Scroll(this Control control)
        {
            var clientLocation = control.PointToClient(Cursor.Position);

            // This is a 20-pixel band at the bottom edge. Each call scrolls by one step, so it is
            // meant to be called repeatedly, for example while dragging.
            if (clientLocation.Y + 20 > control.Height)
            {
                //Scroll down
                SendMessage(control.Handle, (uint)277, new IntPtr(SB_VERT), IntPtr.Zero);
            }
            else if(clientLocation.Y < 20)
            {
                //Scroll up
                SendMessage(control.Handle, (uint)277, new IntPtr(SB_HORZ), IntPtr.Zero);
            }
        }
        /// <summary>
        /// Gets coordinates of scroll bars in the control.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static Point GetControlScrollPos(this Control control)
        {
            // Each axis is read separately, so the X and Y of the returned point may be from
            // different moments if the control is scrolling.
            return new Point(GetScrollPos((int)control.Handle, SB_HORZ), GetScrollPos((int)control.Handle, SB_VERT));
        }
        /// <summary>
        /// Sets control scroll bars values.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="scrollPosition"></param>
        public static void SetControlScrollPos(this Control control, Point scrollPosition)
        {
            // Passing true redraws each bar right away. This changes only the bar position and
            // does not move the control's contents.
            SetScrollPos(control.Handle, SB_HORZ, scrollPosition.X, true);
            SetScrollPos(control.Handle, SB_VERT, scrollPosition.Y, true);
        }
    }
}
