/*
 * Edits a CardTemplate through a name box, a checked list of global parameters and a panel that
 * holds one UICardTemplateBlock per block. The CardTemplate setter fills the controls and must run
 * before the getter, which writes the controls back into that same object. ReadOnly is pushed to
 * every block control, and AddBlock copies it to new ones. Exactly one block is highlighted as
 * selected, and delete removes that one. ValidateUserInput marks every faulty control through
 * ErrorHelper instead of stopping at the first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.Score;
using NetUIResources;
using NetUtils;

namespace ScoreCardUI
{
    /// <summary>
    /// Card template editor: name, the global parameters the card asks for (checked) and its blocks, one
    /// UICardTemplateBlock each. OK checks the input and closes with DialogResult.OK; the caller saves CardTemplate.
    /// ReadOnly shows the template without letting it change.
    /// </summary>
    public class FormCardTemplate : Form
    {
        #region variables
        private CardTemplate m_CardTemplate;
        private bool m_ReadOnly = false;
        private ErrorHelper m_ErrorHelper = new ErrorHelper();
        private TextBox tbName;
        private CheckedListBox lbGlobalParameters;
        private FlowLayoutPanel m_PanelBlocks;
        private Button btnAddBlock;
        private Button btnDeleteBlock;
        private Button btnOk;
        private Button btnCancel;
        #endregion

        public FormCardTemplate()
        {
            InitializeComponent();
        }

        #region properties
        /// <summary>
        /// The template being edited; reading it writes the editor's state back into the object that was set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CardTemplate CardTemplate
        {
            get
            {
                // m_CardTemplate is null until the setter runs, so reading this first throws.
                m_CardTemplate.Name = tbName.Text.Trim();
                // Fresh lists replace the old ones, so parameters follow list order and blocks
                // follow panel order.
                m_CardTemplate.Parameters = new List<GlobalParameter>();
                foreach (GlobalParameter parameter in lbGlobalParameters.CheckedItems)
                    m_CardTemplate.Parameters.Add(parameter);
                m_CardTemplate.Blocks = new List<Block>();
                foreach (UICardTemplateBlock control in m_PanelBlocks.Controls)
                    m_CardTemplate.Blocks.Add(control.Block);
                return m_CardTemplate;
            }
            set
            {
                m_CardTemplate = value;
                tbName.Text = value.Name;
                lbGlobalParameters.Items.Clear();
                List<GlobalParameter> parameters = ScoreDalc.Instance.GetGlobalParameters(true);
                // parameters of the template that are no longer actual still show, checked
                foreach (GlobalParameter parameter in value.Parameters)
                    if (!parameters.Contains(parameter))
                        parameters.Add(parameter);
                foreach (GlobalParameter parameter in parameters)
                    lbGlobalParameters.Items.Add(parameter, value.Parameters.Contains(parameter));
                m_PanelBlocks.Controls.Clear();
                foreach (Block block in value.Blocks)
                    AddBlock(block);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                m_ReadOnly = value;
                tbName.ReadOnly = value;
                lbGlobalParameters.Enabled = !value;
                // Cancel stays enabled, so a read-only dialog can still be closed.
                btnAddBlock.Enabled = btnDeleteBlock.Enabled = btnOk.Enabled = !value;
                foreach (UICardTemplateBlock control in m_PanelBlocks.Controls)
                    control.ReadOnly = value;
            }
        }
        #endregion

        #region blocks
        private UICardTemplateBlock AddBlock(Block _block)
        {
            UICardTemplateBlock control = new UICardTemplateBlock();
            control.Block = _block;
            control.ReadOnly = m_ReadOnly;
            // The width is fixed at creation and does not follow later panel resizes.
            control.Width = m_PanelBlocks.ClientSize.Width - 25;
            // The delegate captures this control, so a click selects the block it belongs to.
            control.Click += delegate { SelectBlock(control); };
            m_PanelBlocks.Controls.Add(control);
            // Each added block becomes the selection, so after the setter runs, the last block is
            // selected.
            SelectBlock(control);
            return control;
        }

        private UICardTemplateBlock m_SelectedBlock;
        private void SelectBlock(UICardTemplateBlock _control)
        {
            // After a delete, the old selection is already disposed, so its color is left alone.
            if (m_SelectedBlock != null && !m_SelectedBlock.IsDisposed)
                m_SelectedBlock.BackColor = BackColor;
            m_SelectedBlock = _control;
            if (_control != null)
                _control.BackColor = System.Drawing.SystemColors.Highlight;
        }

        private void btnAddBlock_Click(object sender, EventArgs e)
        {
            AddBlock(new Block { Weight = 1 });
        }

        private void btnDeleteBlock_Click(object sender, EventArgs e)
        {
            if (m_SelectedBlock == null)
                return;
            m_PanelBlocks.Controls.Remove(m_SelectedBlock);
            m_SelectedBlock.Dispose();
            // Falls back to the last block; with none left the selection is null, and a further
            // delete does nothing.
            SelectBlock(m_PanelBlocks.Controls.Count > 0 ? (UICardTemplateBlock)m_PanelBlocks.Controls[m_PanelBlocks.Controls.Count - 1] : null);
        }
        #endregion

        /// <summary>
        /// A template needs a name and at least one block; every block checks its own input.
        /// </summary>
        public bool ValidateUserInput()
        {
            m_ErrorHelper.Clear();
            // The &= does not short-circuit, so every block still validates and marks its errors;
            // an empty name and a faulty block are both marked at once.
            bool result = true;
            if (tbName.Text.Trim().Length == 0)
            {
                m_ErrorHelper.Add(tbName);
                result = false;
            }
            if (m_PanelBlocks.Controls.Count == 0)
            {
                m_ErrorHelper.Add(btnAddBlock);
                result = false;
            }
            foreach (UICardTemplateBlock control in m_PanelBlocks.Controls)
                result &= control.ValidateUserInput(m_ErrorHelper);
            return result;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk has no DialogResult of its own, so invalid input keeps the form open.
            if (!ValidateUserInput())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormCardTemplate_Load(object sender, EventArgs e)
        {
            UserProfile.UserProfileConfig.Instance.Load(this);
        }

        private void FormCardTemplate_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        private void InitializeComponent()
        {
            this.tbName = new TextBox();
            this.lbGlobalParameters = new CheckedListBox();
            this.m_PanelBlocks = new FlowLayoutPanel();
            this.btnAddBlock = new Button();
            this.btnDeleteBlock = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            Label labName = new Label();
            Label labParameters = new Label();
            this.SuspendLayout();
            labName.Text = ResStringLoader.LoadString("FormCardTemplate_Name");
            labName.SetBounds(8, 11, 120, 20);
            this.tbName.Name = "tbName";
            this.tbName.SetBounds(130, 8, 380, 20);
            this.tbName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labParameters.Text = ResStringLoader.LoadString("FormCardTemplate_GlobalParameters");
            labParameters.SetBounds(8, 38, 500, 20);
            this.lbGlobalParameters.Name = "lbGlobalParameters";
            this.lbGlobalParameters.CheckOnClick = true;
            this.lbGlobalParameters.IntegralHeight = false;
            this.lbGlobalParameters.SetBounds(8, 58, 502, 80);
            this.lbGlobalParameters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_PanelBlocks.Name = "m_PanelBlocks";
            this.m_PanelBlocks.AutoScroll = true;
            this.m_PanelBlocks.FlowDirection = FlowDirection.TopDown;
            this.m_PanelBlocks.WrapContents = false;
            this.m_PanelBlocks.BorderStyle = BorderStyle.FixedSingle;
            this.m_PanelBlocks.SetBounds(8, 146, 502, 300);
            this.m_PanelBlocks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAddBlock.Name = "btnAddBlock";
            this.btnAddBlock.Text = ResStringLoader.LoadString("FormCardTemplate_AddBlock");
            this.btnAddBlock.SetBounds(8, 454, 100, 26);
            this.btnAddBlock.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAddBlock.Click += new EventHandler(this.btnAddBlock_Click);
            this.btnDeleteBlock.Name = "btnDeleteBlock";
            this.btnDeleteBlock.Text = ResStringLoader.LoadString("FormCardTemplate_DeleteBlock");
            this.btnDeleteBlock.SetBounds(114, 454, 100, 26);
            this.btnDeleteBlock.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDeleteBlock.Click += new EventHandler(this.btnDeleteBlock_Click);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.SetBounds(344, 454, 80, 26);
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = ResStringLoader.LoadString("Cancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(430, 454, 80, 26);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ClientSize = new System.Drawing.Size(518, 488);
            this.Controls.AddRange(new Control[] { labName, this.tbName, labParameters, this.lbGlobalParameters, this.m_PanelBlocks,
                                                   this.btnAddBlock, this.btnDeleteBlock, this.btnOk, this.btnCancel });
            this.CancelButton = this.btnCancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormCardTemplate";
            this.Text = ResStringLoader.LoadString("FormCardTemplate_Caption");
            this.Load += new EventHandler(this.FormCardTemplate_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormCardTemplate_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
