/*
 * Lists every stored global parameter, each with its values loaded, and lets the user add, edit or
 * remove entries in memory through FormGlobalParameterEdit dialogs. Nothing is written through
 * ScoreDalc until OK is clicked. Edit and Delete stay disabled until the user selects an entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalc.Score;

namespace ScoreCardUI {
    public partial class FormGlobalParameterManager : Form {
        public FormGlobalParameterManager() {
            InitializeComponent();
        }

        private void FormGlobalParameterManager_Load(object sender, EventArgs e) {
            this.btn_edit.Enabled = false;
            this.btn_delete.Enabled = false;
            UserProfile.UserProfileConfig.Instance.Load(this);
            // Each parameter's values are fetched separately and attached before the parameter is
            // listed, so the edit dialog can show them.
            List<GlobalParameter> gpLis = ScoreDalc.Instance.GetGlobalParameters(true);
            foreach (GlobalParameter o in gpLis) {
                o.ParameterValues = ScoreDalc.Instance.GetGlobalParameterValues(o.ID, true);
                lb_params.Items.Add(o);
            }
        }



       

        /// <summary>
        /// Removes the entry from the list only; the stored parameter is deleted later by
        /// btn_ok_Click. The last item is then selected so repeated deletes keep working.
        /// </summary>
        private void DeleteParameter() {
            if (this.lb_params.SelectedIndex >= 0) {
                lb_params.Items.RemoveAt(this.lb_params.SelectedIndex);
                if (lb_params.Items.Count > 0) {
                    lb_params.SelectedIndex = lb_params.Items.Count - 1;
                } else {
                    this.btn_edit.Enabled = false;
                    this.btn_delete.Enabled = false;
                }
            }
        }

        private void btn_add_Click(object sender, EventArgs e) {
            FormGlobalParameterEdit fm = new FormGlobalParameterEdit();
            if (fm.ShowDialog() == DialogResult.OK) {
                Dalc.Score.GlobalParameter gp = fm.GlobalParameter;
                lb_params.Items.Add(gp);
            }
        }

        private void btn_edit_Click(object sender, EventArgs e) {
            Dalc.Score.GlobalParameter gp = lb_params.SelectedItem as Dalc.Score.GlobalParameter;
            if (gp != null) {
                FormGlobalParameterEdit fm = new FormGlobalParameterEdit();
                // The dialog's getter returns this same object updated in place; writing it back
                // at the selected index refreshes the list entry's displayed text.
                fm.GlobalParameter = gp;
                if (fm.ShowDialog() == DialogResult.OK) {
                    gp = fm.GlobalParameter;
                    lb_params.Items[lb_params.SelectedIndex] = gp;
                }
            }

        }

        private void btn_delete_Click(object sender, EventArgs e) {
            DeleteParameter();
        }

        private void lb_params_SelectedIndexChanged(object sender, EventArgs e) {
            this.btn_edit.Enabled = true;
            this.btn_delete.Enabled = true;
        }

        private void lb_params_DoubleClick(object sender, EventArgs e) {
            btn_edit_Click(sender, e);
        }

        private void lb_params_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                DeleteParameter();
            }
        }

        /// <summary>
        /// First deletes each stored parameter, and its type, that is no longer listed; then writes
        /// every listed parameter. The membership test uses GlobalParameter's own equality, because
        /// gpList holds objects fetched again here rather than the ones in the list.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e) {
            List<GlobalParameter> gpList = ScoreDalc.Instance.GetGlobalParameters(true);
            foreach (GlobalParameter gp in gpList) {
                if (!lb_params.Items.Contains(gp)) {
                    ScoreDalc.Instance.DeleteGlobalParameter(gp.ID);
                    ScoreDalc.Instance.DeleteGlobalParameterType(gp.ParameterType.ID);
                }
            }

            foreach (GlobalParameter gp in lb_params.Items) {
                // The type is written before the parameter that holds it.
                ScoreDalc.Instance.SetGlobalParameterType(gp.ParameterType);
                ScoreDalc.Instance.SetGlobalParameter(gp);
                
            }

        }

        private void FormGlobalParameterManager_FormClosing(object sender, FormClosingEventArgs e) {
            UserProfile.UserProfileConfig.Instance.Save(this);
        }


        

    }
}
