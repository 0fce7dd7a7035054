using System.Windows.Forms;

namespace RALMEFEN.Common.UI
{
    /// <summary>
    /// Works around the flicker of the vendor's tab control by consuming the messages that cause it. The tab
    /// control here is the Windows Forms one (stubs/Infragistics), which has no such flicker, so no message is
    /// consumed and every message reaches the control.
    /// </summary>
    public static class FixerInfragisticsFlickBug
    {
        public static bool WndProc(ref Message _m, int _flags, Control _control)
        {
            return false;
        }
    }
}
