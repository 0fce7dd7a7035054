/*
 * Asks for a department name, either for a new department or for an existing one, and checks it
 * against the other departments in the given list. An empty name, or one that equals another
 * department's name ignoring case under the current culture, shows a red message and keeps the
 * dialog open. On success the passed wrapper, or a new one when none was passed, gets the trimmed
 * name. That wrapper is exposed through returnDepartament together with DialogResult.OK. The list
 * itself is only read here.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NetUIResources;

namespace ArGui
{
    /// <summary>
    /// Name of a new or an existing department; the name must be given and not be another department's
    /// </summary>
    public class FormEditDepartament : Form
    {
        private readonly BindingList<DepartamentWrapper> m_Departaments;
        private readonly DepartamentWrapper m_Departament;
        private readonly TextBox txtName = new TextBox();
        private readonly Label lblError = new Label();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>
        /// Null until OK succeeds. For an edit it is the same object that was passed in; for a new
        /// department it is a fresh wrapper.
        /// </summary>
        public DepartamentWrapper returnDepartament { get; private set; }

        public FormEditDepartament(BindingList<DepartamentWrapper> _departaments)
            : this(_departaments, null)
        {
        }

        public FormEditDepartament(BindingList<DepartamentWrapper> _departaments, DepartamentWrapper _departament)
        {
            m_Departaments = _departaments;
            // Null means a new department. The reference is also what excludes the department
            // itself from the duplicate check.
            m_Departament = _departament;
            Text = ResStringLoader.LoadString("FormDepartament_Departament");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 95);
            txtName.SetBounds(10, 10, 300, 20);
            lblError.SetBounds(10, 36, 300, 18);
            lblError.ForeColor = System.Drawing.Color.Red;
            btnOK.SetBounds(154, 62, 75, 23);
            btnCancel.SetBounds(235, 62, 75, 23);
            btnOK.Text = ResStringLoader.LoadString("OK");
            btnCancel.Text = ResStringLoader.LoadString("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { txtName, lblError, btnOK, btnCancel });
            if (_departament != null)
                txtName.Text = _departament.Name;
        }

        public string DepartamentName
        {
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = DepartamentName;
            if (name.Length == 0)
            {
                lblError.Text = ResStringLoader.LoadString("FormEditDepartament_EmptyName");
                return;
            }
            // The edited department is skipped by reference, so it may keep or re-case its own
            // name. For example, renaming "Sales" to "sales" passes, but a second department
            // entered as "SALES" is refused. A null list skips this check.
            if (m_Departaments != null && m_Departaments.Any(x => x != m_Departament && string.Equals(x.Name, name, StringComparison.CurrentCultureIgnoreCase)))
            {
                lblError.Text = ResStringLoader.LoadString("FormEditDepartament_NameExists");
                return;
            }
            returnDepartament = m_Departament ?? new DepartamentWrapper();
            returnDepartament.Name = name;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
