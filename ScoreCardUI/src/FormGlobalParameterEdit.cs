/*
 * Dialog that edits one global parameter: a name in tb_name and a list of distinct values in
 * cb_values. The GlobalParameter setter copies an object into the controls, and the getter writes
 * the trimmed name and the current list items back into that same held object before returning it.
 * Values are added and removed with the buttons or with the Enter and Delete keys. After each
 * change the button states are recomputed: Add needs non-blank text not already listed, and OK
 * needs a non-blank name and at least one value. Form settings are restored on Load and saved on
 * FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScoreCardUI {
    public partial class FormGlobalParameterEdit : Form {

        /// <summary>
        /// Holds the parameter being edited; when set from outside it is the caller's own instance,
        /// so the getter's changes land on the caller's object.
        /// </summary>
        private Dalc.Score.GlobalParameter m_GlobalParameter = new Dalc.Score.GlobalParameter();
        public Dalc.Score.GlobalParameter GlobalParameter {
            get {
                m_GlobalParameter.ParameterType.Name = tb_name.Text.Trim();
                // Each read rebuilds ParameterValues from scratch, so the result always mirrors
                // exactly what cb_values holds at that moment.
                m_GlobalParameter.ParameterValues = new List<Dalc.Score.GlobalParameterValue>();
                foreach (Dalc.Score.GlobalParameterValue o in cb_values.Items)
                {
                    m_GlobalParameter.ParameterValues.Add(o);
                }

                return m_GlobalParameter;
            }
            set {
                m_GlobalParameter = value;
                // A null assignment is replaced by a new empty parameter, so the later reads of
                // m_GlobalParameter here and in AddParameterValue do not hit a null reference.
                if (m_GlobalParameter == null) {
                    m_GlobalParameter = new Dalc.Score.GlobalParameter();
                }

                tb_name.Text = m_GlobalParameter.ParameterType.Name;
                cb_values.Items.Clear();
                if (m_GlobalParameter.ParameterValues != null) {
                    
                    foreach (Dalc.Score.GlobalParameterValue o in m_GlobalParameter.ParameterValues) {
                        cb_values.Items.Add(o);
                    }
                }

            }
        }
        
        public FormGlobalParameterEdit() {
            InitializeComponent();
            // Set after InitializeComponent so it overrides the size applied from resources; with
            // the Simple drop-down style this is the height of the always-visible list.
            this.cb_values.Height = 189;
        }

        /// <summary>
        /// Callers check CanBeAddName first. Add is disabled because the text just added now
        /// matches a listed value and would be a duplicate.
        /// </summary>
        private void AddParameterValue() {
            this.btn_add.Enabled = false;
            Dalc.Score.GlobalParameterValue val = new Dalc.Score.GlobalParameterValue();
            val.ParameterID = this.m_GlobalParameter.ID;
            val.Value = cb_values.Text.Trim();
            cb_values.Items.Add(val);
            this.btn_ok.Enabled = IsValidParamName() && IsValidParamValues();

        }

        /// <summary>
        /// Reselecting the last item keeps Delete usable for repeated deletes. Add is then
        /// re-evaluated against the combo's current text, since the removed value may now be
        /// addable again.
        /// </summary>
        private void DeleteSelectedParameterValue() {
            if (this.cb_values.SelectedIndex >= 0) {
                cb_values.Items.RemoveAt(this.cb_values.SelectedIndex);
                if (cb_values.Items.Count > 0) {
                    cb_values.SelectedIndex = cb_values.Items.Count - 1;
                } else {
                    this.btn_delete.Enabled = false;
                }
            }
            this.btn_ok.Enabled = IsValidParamName() && IsValidParamValues();
            this.btn_add.Enabled = CanBeAddName(cb_values.Text.Trim());

        }

        /// <summary>
        /// Comparison ignores case, so "High" and "high" count as the same value.
        /// </summary>
        private bool ContainsName(string value) {
            foreach (Dalc.Score.GlobalParameterValue o in cb_values.Items) {
                if (string.Compare(o.Value, value, true) == 0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null or whitespace-only names are rejected; otherwise the name is trimmed before the
        /// duplicate check, so "  x " is tested as "x".
        /// </summary>
        private bool CanBeAddName(string name) {
            if (name == null || name.Trim().Length == 0) {
                return false;
            }
            return !ContainsName(name.Trim());

        }


        private void btn_add_Click(object sender, EventArgs e) {
            if (CanBeAddName(this.cb_values.Text)) {
                AddParameterValue();
            }

        }

        private void btn_delete_Click(object sender, EventArgs e) {
            DeleteSelectedParameterValue();
        }

        private void btn_ok_Click(object sender, EventArgs e) {

        }



        /// <summary>
        /// Enter adds and Delete removes, each only while its button is enabled, so the keys obey
        /// the same rules as the buttons.
        /// </summary>
        private void cb_values_KeyDown(object sender, KeyEventArgs e) {
            if (this.btn_add.Enabled && e.KeyCode == Keys.Enter)
            {
                if (CanBeAddName(this.cb_values.Text)) {
                    AddParameterValue();
                }
            } else if (this.btn_delete.Enabled && e.KeyCode == Keys.Delete) 
            {
                DeleteSelectedParameterValue();
            }

        }

        private void cb_values_SelectedIndexChanged(object sender, EventArgs e) {
            this.btn_delete.Enabled = cb_values.SelectedIndex >= 0;
        }

        /// <summary>
        /// TextUpdate is raised for the user's edits, so Add follows what is typed.
        /// </summary>
        private void cb_values_TextUpdate(object sender, EventArgs e) {
            this.btn_add.Enabled = CanBeAddName(this.cb_values.Text);
        }

        private bool IsValidParamName() {
            return tb_name.Text != null && tb_name.Text.Trim().Length != 0;
        }

        private bool IsValidParamValues() {
            return cb_values.Items.Count != 0;
        }

        private void tb_name_TextChanged(object sender, EventArgs e) {
            this.btn_ok.Enabled = IsValidParamName() && IsValidParamValues();
        }

        private void FormGlobalParameterEdit_Load(object sender, EventArgs e) {
            UserProfile.UserProfileConfig.Instance.Load(this);
            // Computed here as well because the GlobalParameter setter may already have filled the
            // name and values before the dialog is shown.
            this.btn_ok.Enabled = IsValidParamName() && IsValidParamValues();
        }

        private void FormGlobalParameterEdit_FormClosing(object sender, FormClosingEventArgs e) {
            UserProfile.UserProfileConfig.Instance.Save(this);
        }
        

    }
}
