/*
 * Shows one phone as an editable row and writes each edit straight into the given phone object.
 * The add and remove buttons only raise events for the owner to act on, and the remove event
 * carries the row's index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalc.VIP;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace VIPCommon
{
    public delegate void RemovePhoneDelegate(object sender, int index);

    /// <summary>
    /// One phone row of UCPhonesBox: the number, an add button on the last row and a remove button
    /// while the customer has more than one phone. The number is written to the phone as it is typed.
    /// </summary>
    public class UCPhone : UserControl
    {
        private readonly VIPPhone m_phone;
        private readonly int m_index;
        private UltraTextEditor uteNumber;
        private UltraButton btnAdd;
        private UltraButton btnRemove;

        public event EventHandler OnAddPhoneClick;
        public event RemovePhoneDelegate OnRemovePhoneClick;
        public event EventHandler OnPhoneValueChanged;

        public UCPhone(VIPPhone _phone, int _index, bool _isOnly, bool _isLast)
        {
            m_phone = _phone;
            m_index = _index;
            InitializeComponent();
            // Setting the text raises TextChanged, which writes the same number back into the
            // phone. No handler can be attached yet, so the owner gets no change event.
            uteNumber.Text = _phone.Number;
            btnAdd.Visible = _isLast;
            btnRemove.Visible = !_isOnly;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the row is passed on to the number box, so typing goes straight into
            // the number.
            uteNumber.Focus();
        }

        private void uteNumber_TextChanged(object sender, EventArgs e)
        {
            // The phone is updated before the event is raised, so handlers already read the new
            // number from it.
            m_phone.Number = uteNumber.Text;
            if (OnPhoneValueChanged != null)
                OnPhoneValueChanged(this, EventArgs.Empty);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (OnAddPhoneClick != null)
                OnAddPhoneClick(this, EventArgs.Empty);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The index is the one given at construction and does not follow later changes to the
            // phone list.
            if (OnRemovePhoneClick != null)
                OnRemovePhoneClick(this, m_index);
        }

        private void InitializeComponent()
        {
            this.uteNumber = new UltraTextEditor();
            this.btnAdd = new UltraButton();
            this.btnRemove = new UltraButton();
            this.SuspendLayout();
            // 
            // uteNumber
            // 
            this.uteNumber.Location = new Point(3, 8);
            this.uteNumber.Size = new Size(180, 21);
            this.uteNumber.Name = "uteNumber";
            this.uteNumber.TextChanged += new EventHandler(this.uteNumber_TextChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(189, 7);
            this.btnAdd.Size = new Size(24, 23);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "+";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new Point(219, 7);
            this.btnRemove.Size = new Size(24, 23);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Text = "-";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // UCPhone
            // 
            this.Controls.Add(this.uteNumber);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Name = "UCPhone";
            this.Size = new Size(250, 38);
            this.ResumeLayout(false);
        }
    }
}
