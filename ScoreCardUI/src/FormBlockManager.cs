/*
 * Edits the block types only in the local combo box; nothing reaches ScoreDalc until OK, which
 * compares the list with a fresh database read. Load fills the list. The buttons and the Enter and
 * Delete keys change it. The add button stays enabled only while the typed name is new. Window
 * layout is restored on load and saved on close through UserProfileConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalc.Score;
using NetUIResources;

namespace ScoreCardUI
{
    /// <summary>
    /// Block types editor, as FormParameterManager is for block parameters: a type is added by name (names differ
    /// ignoring case) and removed from the list; OK stores the new types and deletes the removed ones (a type a
    /// template uses stays).
    /// </summary>
    public class FormBlockManager : Form
    {
        private ComboBox cb_blocks;
        private Button btn_add;
        private Button btn_delete;
        private Button btn_ok;
        private Button btn_cancel;

        public FormBlockManager()
        {
            InitializeComponent();
        }

        private bool CanBeAddName(string name)
        {
            // Blank names are refused; the comparison ignores case and surrounding spaces, so "
            // sales " is refused when "Sales" exists.
            if (name == null || name.Trim().Length == 0)
                return false;
            foreach (BlockType bt in cb_blocks.Items)
                if (string.Compare(bt.Name, name.Trim(), true) == 0)
                    return false;
            return true;
        }

        private void AddBlockType()
        {
            // The typed name now exists, so Add is disabled until the next text edit re-checks it.
            btn_add.Enabled = false;
            BlockType val = new BlockType();
            val.Name = cb_blocks.Text.Trim();
            cb_blocks.Items.Add(val);
        }

        private void DeleteSelectedBlockType()
        {
            if (cb_blocks.SelectedIndex >= 0)
            {
                cb_blocks.Items.RemoveAt(cb_blocks.SelectedIndex);
                // Selection moves to the last item so that Delete can repeat; with the list empty,
                // the button is turned off here.
                if (cb_blocks.Items.Count > 0)
                    cb_blocks.SelectedIndex = cb_blocks.Items.Count - 1;
                else
                    btn_delete.Enabled = false;
            }
        }

        private void FormBlockManager_Load(object sender, EventArgs e)
        {
            btn_add.Enabled = false;
            btn_delete.Enabled = false;
            UserProfile.UserProfileConfig.Instance.Load(this);
            foreach (BlockType bt in ScoreDalc.Instance.GetBlockTypes())
                cb_blocks.Items.Add(bt);
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            if (CanBeAddName(cb_blocks.Text))
                AddBlockType();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            DeleteSelectedBlockType();
        }

        /// <summary>
        /// Runs before the dialog closes through the button's DialogResult; Cancel never reaches
        /// it, so all edits are dropped.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            // BlockType compares by ID: database types missing from the list are deleted, listed ones missing from
            // the database are stored.
            List<BlockType> btList = ScoreDalc.Instance.GetBlockTypes();
            foreach (BlockType bt in btList)
                if (!cb_blocks.Items.Contains(bt))
                    ScoreDalc.Instance.DeleteBlockType(bt.ID);
            foreach (BlockType bt in cb_blocks.Items)
                if (!btList.Contains(bt))
                    ScoreDalc.Instance.SetBlockType(bt);
        }

        private void FormBlockManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        /// <summary>
        /// Sorted is true, so a new type lands in name order, and "last item" after a delete is the
        /// alphabetically last one.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_blocks = new ComboBox();
            this.btn_add = new Button();
            this.btn_delete = new Button();
            this.btn_ok = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            this.cb_blocks.DropDownStyle = ComboBoxStyle.Simple;
            this.cb_blocks.Sorted = true;
            this.cb_blocks.SetBounds(8, 8, 250, 358);
            this.cb_blocks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cb_blocks.Name = "cb_blocks";
            this.cb_blocks.TextUpdate += delegate { btn_add.Enabled = CanBeAddName(cb_blocks.Text); };
            this.cb_blocks.SelectedIndexChanged += delegate { btn_delete.Enabled = cb_blocks.SelectedIndex >= 0; };
            this.cb_blocks.KeyDown += delegate(object s, KeyEventArgs e)
            {
                if (btn_add.Enabled && e.KeyCode == Keys.Enter && CanBeAddName(cb_blocks.Text))
                    AddBlockType();
                else if (btn_delete.Enabled && e.KeyCode == Keys.Delete)
                    DeleteSelectedBlockType();
            };
            this.btn_add.Text = ResStringLoader.LoadString("FormBlockManager_Add");
            this.btn_add.SetBounds(266, 8, 90, 26);
            this.btn_add.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_add.Name = "btn_add";
            this.btn_add.Click += new EventHandler(this.btn_add_Click);
            this.btn_delete.Text = ResStringLoader.LoadString("FormBlockManager_Delete");
            this.btn_delete.SetBounds(266, 40, 90, 26);
            this.btn_delete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Click += new EventHandler(this.btn_delete_Click);
            this.btn_ok.Text = "OK";
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.SetBounds(266, 308, 90, 26);
            this.btn_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            this.btn_cancel.Text = ResStringLoader.LoadString("Cancel");
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.SetBounds(266, 340, 90, 26);
            this.btn_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_cancel.Name = "btn_cancel";
            this.ClientSize = new System.Drawing.Size(364, 374);
            this.Controls.AddRange(new Control[] { this.cb_blocks, this.btn_add, this.btn_delete, this.btn_ok, this.btn_cancel });
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormBlockManager";
            this.Text = ResStringLoader.LoadString("FormBlockManager_Caption");
            this.Load += new EventHandler(this.FormBlockManager_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormBlockManager_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
