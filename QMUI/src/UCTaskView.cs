/*
 * A dialog that shows a finished summary read-only, with one auto prolongation check box that the
 * caller sets and then reads back through AutoProlongation. OK serves as both accept and cancel
 * button, so Enter and Esc both close the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NetUIResources;

namespace QMUI
{
    /// <summary>
    /// The task's view: the summary (read only) and the auto prolongation check box - the only thing that can be changed here.
    /// </summary>
    public class UCTaskView : Form
    {
        private TextBox tbSummary;
        private CheckBox cbAutoProlongation;
        private Button btnClose;

        public UCTaskView(string summary)
        {
            InitializeComponent();
            tbSummary.Text = summary;
            // Clears the selection, so the text does not open highlighted.
            tbSummary.Select(0, 0);
        }

        public bool AutoProlongation
        {
            get { return cbAutoProlongation.Checked; }
            set { cbAutoProlongation.Checked = value; }
        }

        private void InitializeComponent()
        {
            this.tbSummary = new TextBox();
            this.cbAutoProlongation = new CheckBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.tbSummary.Multiline = true;
            this.tbSummary.ReadOnly = true;
            this.tbSummary.ScrollBars = ScrollBars.Vertical;
            this.tbSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbSummary.SetBounds(8, 8, 464, 300);
            this.tbSummary.Name = "tbSummary";
            this.cbAutoProlongation.Text = ResStringLoader.LoadString("UCTaskView_AutoProlongation");
            this.cbAutoProlongation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbAutoProlongation.SetBounds(8, 318, 300, 24);
            this.cbAutoProlongation.Name = "cbAutoProlongation";
            this.btnClose.Text = "OK";
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.SetBounds(392, 316, 80, 26);
            this.btnClose.Name = "btnClose";
            this.ClientSize = new Size(480, 350);
            this.Controls.Add(this.tbSummary);
            this.Controls.Add(this.cbAutoProlongation);
            this.Controls.Add(this.btnClose);
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Name = "UCTaskView";
            this.Text = ResStringLoader.LoadString("UCTaskView_Caption");
            this.ResumeLayout(false);
        }
    }
}
