/*
 * Label and button controls that, while SkipPaint is set, swallow painting and focus window
 * messages so they draw nothing; both classes use the same WndProc logic.
 */
using System;
using System.Windows.Forms;

namespace OperatorUI
{
    // Класс невидимых меток.
    public class SkipPaintLabel : Label, ISkipPaint
    {
        private bool FSkipPaint = false;
        public bool SkipPaint { get { return FSkipPaint; } set { FSkipPaint = value; } }
        protected override void WndProc(ref Message m)
        {
            bool AllowPaint = true;
            // Only message numbers declared in Msg are cast; any other number goes straight to the
            // base handler.
            if (Enum.IsDefined(typeof (Msg), m.Msg))
            {
                Msg message = (Msg)m.Msg;
                switch (message)
                {
                    case Msg.WM_PAINT:
                    case Msg.WM_ERASEBKGND:
                    case Msg.WM_SETFOCUS:
                    case Msg.WM_KILLFOCUS:
                    case Msg.WM_NCPAINT:
                        // When skipping, these messages are not passed to the base WndProc at all,
                        // so the control neither paints nor processes the focus change; all other
                        // messages pass through.
                        AllowPaint = !SkipPaint;
                        break;
                }
            }
            if (AllowPaint) base.WndProc(ref m);
        }
    }

    // Класс невидимых кнопок.
    public class SkipPaintButton : Button, ISkipPaint
    {
        private bool FSkipPaint = false;
        public bool SkipPaint { get { return FSkipPaint; } set { FSkipPaint = value; } }
        /// <summary>
        /// Same filtering as SkipPaintLabel.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            bool AllowPaint = true;
            if (Enum.IsDefined(typeof(Msg), m.Msg))
            {
                Msg message = (Msg)m.Msg;
                switch (message)
                {
                    case Msg.WM_PAINT:
                    case Msg.WM_ERASEBKGND:
                    case Msg.WM_SETFOCUS:
                    case Msg.WM_KILLFOCUS:
                    case Msg.WM_NCPAINT:
                        AllowPaint = !SkipPaint;
                        break;
                }
            }
            if (AllowPaint) base.WndProc(ref m);
        }
    }
}
