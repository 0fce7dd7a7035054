using System;
using System.Windows.Forms;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// The "preparing the list of values" window, while a calls table with many rows gathers the values
    /// of a column's drop-down filter
    /// </summary>
    public class FormUltraCallsGridFilterDropDownProgress : Form
    {
        public FormUltraCallsGridFilterDropDownProgress()
        {
            Text = ResStringLoader.LoadString("FormUltraCallsGridFilterDropDownProgress");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new System.Drawing.Size(300, 60);
            Controls.Add(new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee });
        }
    }
}
