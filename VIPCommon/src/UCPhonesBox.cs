/*
 * Shows an editable list of phone entries as a vertical stack of UCPhone child controls, one per
 * item in Phones. Setting Phones rebuilds every child from the list. Add and remove clicks from a
 * child change that same list in place and then rebuild. Value edits and removals are passed on
 * through OnPhoneChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalc.VIP;
using RALMEFEN.Utils;

namespace VIPCommon
{
    public class UCPhonesBox : UserControl
    {
        /// <summary>
        /// Row height in pixels: row i is placed at y = 38 * i, so the third row sits at 76.
        /// </summary>
        private const int offSet = 38;
        private List<VIPPhone> m_phones;
        private IContainer components;
        public event EventHandler OnPhoneChanged;


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<VIPPhone> Phones
        {
            get
            {
                return m_phones;
            }
            set
            {
                // The comparison is by reference, so assigning the same list again after changing
                // its contents does not rebuild the rows.
                if (m_phones != value)
                {
                    m_phones = value;
                    Reinitialize();
                }
            }
        }

        public UCPhonesBox()
        {
            InitializeComponent();
        }

        private void Reinitialize()
        {
            int yPosition = 0;
            Clear();
            // Each row gets its list index plus two flags, only-item and last-item; with three
            // phones, index 2 gets false and true.
            for (int i = 0; i < Phones.Count; i++)
            {
                var ctrl = new UCPhone(Phones[i], i, Phones.Count == 1, i + 1 == Phones.Count);
                ctrl.Location = new Point(0, yPosition);
                ctrl.OnAddPhoneClick += UcPhoneOnOnAddPhoneClick;
                ctrl.OnRemovePhoneClick += UcPhoneOnOnRemovePhoneClick;
                ctrl.OnPhoneValueChanged += PhoneCtrlOnPhoneValueChanged;
                yPosition = yPosition + offSet;
                Controls.Add(ctrl);
            }
        }
        private void Clear()
        {
            // Handlers are detached before Controls.Clear so that rows taken off the form stop
            // calling back into this control.
            foreach (object c in Controls)
            {
                var uCPhone = c as UCPhone;
                if (uCPhone != null)
                {
                    uCPhone.OnAddPhoneClick -= UcPhoneOnOnAddPhoneClick;
                    uCPhone.OnRemovePhoneClick -= UcPhoneOnOnRemovePhoneClick;
                    uCPhone.OnPhoneValueChanged -= PhoneCtrlOnPhoneValueChanged;
                }
            }
            Controls.Clear();
        }

        private void PhoneCtrlOnPhoneValueChanged(object sender, EventArgs eventArgs)
        {
            if (OnPhoneChanged != null)
            {
                OnPhoneChanged(sender, new EventArgs());
            }
        }
        private void UcPhoneOnOnRemovePhoneClick(object sender, int index)
        {
            try
            {
                // An index past the end removes nothing, but the rows are still rebuilt and the
                // change event still fires.
                if (Phones.Count > index)
                {
                    Phones.RemoveAt(index);
                }
                Reinitialize();
                if (OnPhoneChanged != null)
                {
                    OnPhoneChanged(sender, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed, so the caller sees no exception.
                Log.Instance.Exception(ex).Error("UCPhonesBox.UcPhoneOnOnRemovePhoneClick() Can't remove phone");
            }
        }
        private void UcPhoneOnOnAddPhoneClick(object sender, EventArgs eventArgs)
        {
            try
            {
                Phones.Add(new VIPPhone());
                Reinitialize();
                // Rows are added in list order, so the last control is the phone that was just
                // appended, and it takes focus.
                if (Controls.Count > 0)
                {
                    var ctrl = Controls[Controls.Count - 1] as UCPhone;
                    if (ctrl != null)
                    {
                        ctrl.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCPhonesBox.UcPhoneOnOnAddPhoneClick() Can't add phone");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoSize lets the control grow as rows are stacked below the starting 417x150 size.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = SystemColors.Window;
            Name = "UCPhonesBox";
            Size = new Size(417, 150);
            ResumeLayout(false);
        }
    }
}
