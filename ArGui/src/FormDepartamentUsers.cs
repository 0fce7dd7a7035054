using System;
using System.Windows.Forms;
using Dalc.AR;
using NetUIResources;

namespace ArGui
{
    /// <summary>
    /// The users of a department: moved between the department and those of no department
    /// </summary>
    public class FormDepartamentUsers : Form
    {
        private readonly UCDepartamentUsers ucDepartamentUsers = new UCDepartamentUsers();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FormDepartamentUsers(Departament _departament)
        {
            Text = _departament.Name;
            MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(700, 450);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            btnOK.Text = ResStringLoader.LoadString("OK");
            btnCancel.Text = ResStringLoader.LoadString("Cancel");
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            ucDepartamentUsers.Dock = DockStyle.Fill;
            Controls.Add(ucDepartamentUsers);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // The lists are bound when the control loads: the department is given to it then
            Load += (s, e) => ucDepartamentUsers.Departament = _departament;
        }

        /// <summary>
        /// The department with the users as they stand in the form
        /// </summary>
        public Departament SelectedDepartament
        {
            get { return ucDepartamentUsers.Departament; }
        }
    }
}
