/*
 * Edits the set of block parameter type names. The list is loaded from ScoreDalc, and names are
 * added or removed in memory, with names kept distinct regardless of case. OK then writes the
 * changes: stored types no longer listed are deleted, and listed types not yet stored are added.
 * Form settings are restored on Load and saved on FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalc.Score;

namespace ScoreCardUI {
    public partial class FormParameterManager : Form {
        public FormParameterManager() {
            InitializeComponent();
            // Overrides the resource size after InitializeComponent; with the Simple style this is
            // the visible list height.
            this.cb_params.Height = 358;
        }

        /// <summary>
        /// Case-insensitive comparison, so "Rate" matches "rate".
        /// </summary>
        private bool ContainsName(string name) {
            foreach (BlockParameterType bpt in cb_params.Items) {
                if (string.Compare(bpt.Name, name, true) == 0) {
                    return true;
                }
            }
            return false;
        }

        private bool CanBeAddName(string name) {
            if (name == null || name.Trim().Length == 0) {
                return false;
            }
            return !ContainsName(name.Trim());
        }

        /// <summary>
        /// Callers check CanBeAddName first; Add is disabled because the text just added is now a
        /// duplicate. The new type has only a Name set.
        /// </summary>
        private void AddParameterType() {
            this.btn_add.Enabled = false;
            BlockParameterType val = new BlockParameterType();
            val.Name = cb_params.Text.Trim();
            cb_params.Items.Add(val);
        }

        /// <summary>
        /// Removal affects only the in-memory list until OK. Selecting the last remaining item
        /// keeps Delete enabled for further removals.
        /// </summary>
        private void DeleteSelectedParameter() {
            if (this.cb_params.SelectedIndex >= 0) {
                cb_params.Items.RemoveAt(this.cb_params.SelectedIndex);
                if (cb_params.Items.Count > 0) {
                    cb_params.SelectedIndex = cb_params.Items.Count - 1;
                } else {
                    this.btn_delete.Enabled = false;
                }
            }
        }

        private void FormParameterManager_Load(object sender, EventArgs e) {
            // Add stays off until the user types a name that passes CanBeAddName.
            this.btn_add.Enabled = false;
            this.btn_delete.Enabled = false;
            UserProfile.UserProfileConfig.Instance.Load(this);
            List<BlockParameterType> bptList = ScoreDalc.Instance.GetBlockParameterTypes();
            foreach (BlockParameterType bpt in bptList) {
                cb_params.Items.Add(bpt);
            }
        }

        private void btn_add_Click(object sender, EventArgs e) {
            if (CanBeAddName(cb_params.Text)) {
                AddParameterType();
            } 
        }

        private void btn_delete_Click(object sender, EventArgs e) {
            DeleteSelectedParameter();
        }

        private void cb_params_TextUpdate(object sender, EventArgs e) {
            this.btn_add.Enabled = CanBeAddName(this.cb_params.Text);

        }

        private void cb_params_SelectedIndexChanged(object sender, EventArgs e) {
            this.btn_delete.Enabled = cb_params.SelectedIndex >= 0;

        }

        /// <summary>
        /// Enter and Delete act only while the matching button is enabled, so the keys follow the
        /// same rules as the buttons.
        /// </summary>
        private void cb_params_KeyDown(object sender, KeyEventArgs e) {
            if (this.btn_add.Enabled && e.KeyCode == Keys.Enter) {
                if (CanBeAddName(cb_params.Text)) {
                    AddParameterType();
                }
            } else if (this.btn_delete.Enabled && e.KeyCode == Keys.Delete) {
                DeleteSelectedParameter();
            }
        }

        /// <summary>
        /// Both membership tests rely on BlockParameterType equality between freshly fetched
        /// objects and listed ones. For example, with A and B stored and A and C listed, B is
        /// deleted and only C is written.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e) {
            List<BlockParameterType> bptList = ScoreDalc.Instance.GetBlockParameterTypes();
            foreach (BlockParameterType bpt in bptList) {
                if (!cb_params.Items.Contains(bpt)) {
                    ScoreDalc.Instance.DeleteBlockParameterType(bpt.ID);
                }
            }

            foreach (BlockParameterType bpt in cb_params.Items) {
                if (!bptList.Contains(bpt)) {
                    ScoreDalc.Instance.SetBlockParameterType(bpt);
                }
            }
        }

        private void FormParameterManager_FormClosing(object sender, FormClosingEventArgs e) {
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        
    }
}
