/*
 * A tab control that first gives each window message to FixerInfragisticsFlickBug and skips the
 * base handling whenever that call returns true.
 */
using Infragistics.Win.UltraWinTabControl;
using System.Windows.Forms;
using RALMEFEN.Common.UI;

namespace  OperatorUI
{
    public class UltraTabControlCallsControl : UltraTabControl
    {
        protected override void WndProc(ref Message m)
        {
            if (FixerInfragisticsFlickBug.WndProc(ref m, 0, null))
            {
                return;
            }

            base.WndProc(ref m);
        }
    }
}
