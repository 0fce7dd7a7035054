/*
 * A ProgressWorker whose locker panel shows the generic loader image in a white message box with a
 * grey (169, 169, 169) border.
 */
using System.Drawing;
using System.Windows.Forms;
using MMiscLib;

namespace OperatorUI
{
    public class SLProgressWorker : ProgressWorker
    {
        public SLProgressWorker(Control _lockControl) : base(_lockControl)
        {
            LockerPanel.ProgressImage = Images.GenericLoader;
            LockerPanel.MsgBox.BackColor = Color.White;
            LockerPanel.MsgBox.BorderColor = Color.FromArgb(169, 169, 169);
        }
    }
}
