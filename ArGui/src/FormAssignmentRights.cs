/*
 * Edits the resource privileges of one Assignment. The constructor copies the assignment's
 * Privileges into a UCActions control that is limited by the hide mask. OK writes the control's
 * rights back into that same Assignment object and closes with DialogResult.OK. Cancel leaves the
 * assignment untouched, so the caller sees changes only after OK.
 */
using System;
using System.Windows.Forms;
using Dalc.AR;
using EnumDescriptors;
using NetUIResources;

namespace ArGui
{
    /// <summary>
    /// Resource privileges of an assignment; the rights in the hide mask do not apply to this kind of resource
    /// and are not offered.
    /// </summary>
    public class FormAssignmentRights : Form
    {
        private readonly Assignment m_Assignment;
        private readonly UCActions ucActions = new UCActions();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FormAssignmentRights(Assignment _assignment, long _hideMask, string _title)
        {
            m_Assignment = _assignment;
            // A null or empty title falls back to the resource string.
            Text = string.IsNullOrEmpty(_title) ? ResStringLoader.LoadString("FormAssignmentRights") : _title;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 380);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            btnOK.Text = ResStringLoader.LoadString("OK");
            btnCancel.Text = ResStringLoader.LoadString("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += btnOK_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            ucActions.Dock = DockStyle.Fill;
            Controls.Add(ucActions);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // The control is first set up for the ResourcePrivileges flags and the hide mask, and
            // only then given the current privileges. The privileges travel as a long bit set:
            // they are cast to long here and back to the enum in btnOK_Click, so the same bits go
            // both ways.
            ucActions.Init(typeof(ResourcePrivileges), _hideMask);
            ucActions.Rights = (long)_assignment.Privileges;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This writes into the caller's Assignment object directly; nothing is stored anywhere
            // else here.
            m_Assignment.Privileges = (ResourcePrivileges)ucActions.Rights;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
