/*
 * Lets the user edit the list of active score types in a combo box, which is filled from ScoreDalc
 * on load. Add and Delete change only the combo's items. Pressing OK writes them back: active
 * database types whose names are gone are deleted, and every listed item is saved, reusing the
 * database ID of a matching type. Button enabled states follow the typed text and the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using UserProfile;

namespace ScoreCardUI
{
    using Dalc.Score;

    public partial class FormScoreTypeManager : Form
    {
        #region Constructor
        public FormScoreTypeManager()
        {
            InitializeComponent();

            // In Simple style the list is always shown below the text, so this height sets how
            // much of the list is visible.
            this.cb_types.Height = 358;
        }
        #endregion

        #region locol Method Definitions
        /// <summary>
        /// Comparison ignores case, so "Goal" matches an existing "goal".
        /// </summary>
        private bool ContainsName(string name)
        {
            foreach (ScoreType item in cb_types.Items)
            {
                if (string.Compare(item.Name, name, true) == 0) return true;
            }

            return false;
        }


        /// <summary>
        /// Rejects null or blank text, and checks the trimmed name, so " Goal " counts as a
        /// duplicate of "Goal".
        /// </summary>
        private bool CanBeAddName(string name)
        {
            if (name == null) return false;
            if (name.Trim().Length == 0) return false;

            return !ContainsName(name.Trim());
        }


        private void AddBlockType()
        {
            // The typed name is now in the list, so Add stays off until the text changes again.
            this.btn_add.Enabled = false;

            ScoreType type = new ScoreType();
            type.Name = this.cb_types.Text.Trim();
            this.cb_types.Items.Add(type);
        }


        private void DeleteSelectedBlockType()
        {
            if (this.cb_types.SelectedIndex >= 0)
            {
                this.cb_types.Items.RemoveAt(this.cb_types.SelectedIndex);
                if (this.cb_types.Items.Count > 0)
                {
                    // Selecting the last remaining item keeps a valid selection for the next
                    // delete.
                    this.cb_types.SelectedIndex = this.cb_types.Items.Count - 1;
                }
                else
                {
                    // With no items left there is nothing to delete.
                    btn_delete.Enabled = false;
                }
            }
        }
        #endregion
		
		#region event Method Definitions
		
        private void FormScoreTypeManager_Load(object sender, EventArgs e)
        {
            UserProfileConfig.Instance.Load(this);

            // Both buttons start off until text is typed or an item is selected.
            this.btn_add.Enabled = false;
            this.btn_delete.Enabled = false;

            foreach (ScoreType type in ScoreDalc.Instance.GetScoreTypes())
            {
                // Inactive types are left out, so they cannot be edited here.
                if (type.IsActive)
                {
                    this.cb_types.Items.Add(type);
                }
            }
        }        
		
        private void btn_add_Click(object sender, EventArgs e)
        {
            if (CanBeAddName(this.cb_types.Text))
            {
                AddBlockType();
            }
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            DeleteSelectedBlockType();
        }

        private void cb_blocks_TextUpdate(object sender, EventArgs e)
        {
            this.btn_add.Enabled = CanBeAddName(this.cb_types.Text);
        }

        private void cb_blocks_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btn_delete.Enabled = (cb_types.SelectedIndex >= 0);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            ScoreDalc dalc = ScoreDalc.Instance;
            List<ScoreType> typesInDB = dalc.GetScoreTypes();
            foreach (ScoreType type in typesInDB)
            {
                // Only active database types missing from the combo are deleted; inactive ones are
                // left alone.
                if (-1 == type.FindByName(this.cb_types.Items) && type.IsActive)
                {
                    dalc.DeleteScoreType(type);
                }
            }

            foreach (ScoreType type in this.cb_types.Items)
            {
                Int16 matchedId = type.FindByName(typesInDB);
                // A result other than -1 is used as the database ID, so a name that matches an
                // inactive type reactivates that row instead of adding a new one.
                if (-1 != matchedId)
                {
                    type.ID = matchedId;
                    type.IsActive = true;
                }
                dalc.SetScoreType(type);
            }
        }

        private void cb_blocks_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like Add, but only while Add is enabled and the name still passes the
            // check.
            if (this.btn_add.Enabled && e.KeyCode == Keys.Return)
            {
                if (CanBeAddName(this.cb_types.Text))
                {
                    AddBlockType();
                }
            }
            else if (this.btn_delete.Enabled && e.KeyCode == Keys.Delete)
            {
                // The Delete key removes the selected item only while Delete is enabled.
                DeleteSelectedBlockType();
            }
        }
        #endregion

        private void FormScoreTypeManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfileConfig.Instance.Save(this);
        }
    }
}
