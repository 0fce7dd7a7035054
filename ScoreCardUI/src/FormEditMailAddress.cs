/*
 * Dialog whose properties read and write its editor controls directly, so a caller fills the name,
 * hire date, operator address and mail address, shows the dialog, and reads the edited values back
 * after OK.
 */
using System.Windows.Forms;

namespace ScoreCardUI
{
    public partial class FormEditMailAddress : Form
    {
        public string FirstName
        {
            get { return this.edtFirstName.Text; }
            set { this.edtFirstName.Text = value; }
        }

        public string LastName
        {
            get { return this.edtLastName.Text; }
            set { this.edtLastName.Text = value; }
        }

        public System.DateTime DateHire
        {
            // Value is cast straight to DateTime, so this getter expects the calendar combo to
            // hold a date.
            get { return (System.DateTime)this.edtHireDate.Value; }
            set { this.edtHireDate.Value = value; }
        }
        
        
        public string OperatorAddress
        {
            get { return this.tb_OperatorAddress.Text; }
            set { this.tb_OperatorAddress.Text = value; }
        }


        public string MailAddress
        {
            get { return this.tb_MailAddress.Text; }
            set { this.tb_MailAddress.Text = value; }
        }

        public FormEditMailAddress()
        {
            InitializeComponent();
        }
    }
}
