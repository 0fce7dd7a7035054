/*
 * Asks for the name of a rights assignment and hands it back through AssignmentName after OK. The
 * name is always read trimmed, and OK closes the dialog with DialogResult.OK only when that
 * trimmed text is not empty.
 */
using System;
using System.Windows.Forms;
using NetUIResources;

namespace ArGui
{
    /// <summary>
    /// Name of an assignment of rights
    /// </summary>
    public class FormAssignmentName : Form
    {
        private readonly TextBox txtName = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FormAssignmentName()
        {
            Text = ResStringLoader.LoadString("FormAssignmentName");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 70);
            txtName.SetBounds(10, 10, 300, 20);
            btnOK.SetBounds(154, 40, 75, 23);
            btnCancel.SetBounds(235, 40, 75, 23);
            btnOK.Text = ResStringLoader.LoadString("OK");
            btnCancel.Text = ResStringLoader.LoadString("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += btnOK_Click;
            // OK is enabled only while the trimmed text is non-empty, so a name of only spaces
            // leaves it disabled. The state is updated on each edit, not at construction.
            txtName.TextChanged += (s, e) => btnOK.Enabled = txtName.Text.Trim().Length > 0;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { txtName, btnOK, btnCancel });
        }

        public string AssignmentName
        {
            get { return txtName.Text.Trim(); }
            // A null value clears the box, so the getter's Trim always has a string to work on.
            set { txtName.Text = value ?? string.Empty; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank name leaves the dialog open with its DialogResult unset.
            if (AssignmentName.Length == 0)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
