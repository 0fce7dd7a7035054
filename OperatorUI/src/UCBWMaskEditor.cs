/*
 * A user control for editing a mask string, paired with a two-item type combo and three labels
 * showing selection length, selection start and total text length. Text and IsIncoming expose the
 * editor text and the combo choice. The timer keeps polling the editor to refresh the labels,
 * which are shown when the editor gains focus and hidden when edit mode ends. Tooltips are
 * attached on Load.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win;
using NetUIResources;

namespace OperatorUI
{
    public class UCBWMaskEditor : UserControl
    {
        private Panel panel1;
        private Infragistics.Win.Misc.UltraLabel lab_selected;
        private Infragistics.Win.Misc.UltraLabel lab_current;
        private Infragistics.Win.Misc.UltraLabel lab_total;
        private UltraTextEditor tb_mask;
        private NetUtils.SafeUltraComboEditor cb_type;
        private System.Windows.Forms.Timer timer1;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private System.ComponentModel.IContainer components;

        public override string Text
        {
            get
            {
                return tb_mask.Text;
            }
            set
            {
                tb_mask.Text = value;
            }
        }

        /// <summary>
        /// Index 0 is the item whose DataValue is true and index 1 is false. The getter returns
        /// false for any other index, including -1 when nothing is selected.
        /// </summary>
        public bool IsIncoming
        {
            get
            {
                return this.cb_type.SelectedIndex == 0;
            }
            set
            {
                this.cb_type.SelectedIndex = value ? 0 : 1;
            }
        }

        public UCBWMaskEditor()
        {
            InitializeComponent();
            // Starts with the first item selected, so IsIncoming reads true rather than false from
            // an empty selection.
            cb_type.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UCBWMaskEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lab_selected = new Infragistics.Win.Misc.UltraLabel();
            this.lab_current = new Infragistics.Win.Misc.UltraLabel();
            this.lab_total = new Infragistics.Win.Misc.UltraLabel();
            this.tb_mask = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cb_type = new NetUtils.SafeUltraComboEditor();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_mask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_type)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.lab_selected);
            this.panel1.Controls.Add(this.lab_current);
            this.panel1.Controls.Add(this.lab_total);
            this.panel1.Controls.Add(this.tb_mask);
            this.panel1.Controls.Add(this.cb_type);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // lab_selected
            // 
            this.lab_selected.AccessibleDescription = resources.GetString("lab_selected.AccessibleDescription");
            this.lab_selected.AccessibleName = resources.GetString("lab_selected.AccessibleName");
            this.lab_selected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lab_selected.Anchor")));
            appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lab_selected.Appearance = appearance1;
            this.lab_selected.AutoSize = ((bool)(resources.GetObject("lab_selected.AutoSize")));
            this.lab_selected.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lab_selected.BackgroundImage")));
            this.lab_selected.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lab_selected.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lab_selected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lab_selected.Dock")));
            this.lab_selected.Enabled = ((bool)(resources.GetObject("lab_selected.Enabled")));
            this.lab_selected.Font = ((System.Drawing.Font)(resources.GetObject("lab_selected.Font")));
            this.lab_selected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lab_selected.ImeMode")));
            this.lab_selected.Location = ((System.Drawing.Point)(resources.GetObject("lab_selected.Location")));
            this.lab_selected.Name = "lab_selected";
            this.lab_selected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lab_selected.RightToLeft")));
            this.lab_selected.Size = ((System.Drawing.Size)(resources.GetObject("lab_selected.Size")));
            this.lab_selected.TabIndex = ((int)(resources.GetObject("lab_selected.TabIndex")));
            this.lab_selected.Text = resources.GetString("lab_selected.Text");
            this.lab_selected.Visible = ((bool)(resources.GetObject("lab_selected.Visible")));
            // 
            // lab_current
            // 
            this.lab_current.AccessibleDescription = resources.GetString("lab_current.AccessibleDescription");
            this.lab_current.AccessibleName = resources.GetString("lab_current.AccessibleName");
            this.lab_current.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lab_current.Anchor")));
            appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lab_current.Appearance = appearance2;
            this.lab_current.AutoSize = ((bool)(resources.GetObject("lab_current.AutoSize")));
            this.lab_current.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lab_current.BackgroundImage")));
            this.lab_current.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lab_current.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lab_current.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lab_current.Dock")));
            this.lab_current.Enabled = ((bool)(resources.GetObject("lab_current.Enabled")));
            this.lab_current.Font = ((System.Drawing.Font)(resources.GetObject("lab_current.Font")));
            this.lab_current.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lab_current.ImeMode")));
            this.lab_current.Location = ((System.Drawing.Point)(resources.GetObject("lab_current.Location")));
            this.lab_current.Name = "lab_current";
            this.lab_current.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lab_current.RightToLeft")));
            this.lab_current.Size = ((System.Drawing.Size)(resources.GetObject("lab_current.Size")));
            this.lab_current.TabIndex = ((int)(resources.GetObject("lab_current.TabIndex")));
            this.lab_current.Text = resources.GetString("lab_current.Text");
            this.lab_current.Visible = ((bool)(resources.GetObject("lab_current.Visible")));
            // 
            // lab_total
            // 
            this.lab_total.AccessibleDescription = resources.GetString("lab_total.AccessibleDescription");
            this.lab_total.AccessibleName = resources.GetString("lab_total.AccessibleName");
            this.lab_total.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lab_total.Anchor")));
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lab_total.Appearance = appearance3;
            this.lab_total.AutoSize = ((bool)(resources.GetObject("lab_total.AutoSize")));
            this.lab_total.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lab_total.BackgroundImage")));
            this.lab_total.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lab_total.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lab_total.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lab_total.Dock")));
            this.lab_total.Enabled = ((bool)(resources.GetObject("lab_total.Enabled")));
            this.lab_total.Font = ((System.Drawing.Font)(resources.GetObject("lab_total.Font")));
            this.lab_total.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lab_total.ImeMode")));
            this.lab_total.Location = ((System.Drawing.Point)(resources.GetObject("lab_total.Location")));
            this.lab_total.Name = "lab_total";
            this.lab_total.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lab_total.RightToLeft")));
            this.lab_total.Size = ((System.Drawing.Size)(resources.GetObject("lab_total.Size")));
            this.lab_total.TabIndex = ((int)(resources.GetObject("lab_total.TabIndex")));
            this.lab_total.Text = resources.GetString("lab_total.Text");
            this.lab_total.Visible = ((bool)(resources.GetObject("lab_total.Visible")));
            // 
            // tb_mask
            // 
            this.tb_mask.AccessibleDescription = resources.GetString("tb_mask.AccessibleDescription");
            this.tb_mask.AccessibleName = resources.GetString("tb_mask.AccessibleName");
            this.tb_mask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tb_mask.Anchor")));
            this.tb_mask.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tb_mask.BackgroundImage")));
            this.tb_mask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tb_mask.Dock")));
            this.tb_mask.Enabled = ((bool)(resources.GetObject("tb_mask.Enabled")));
            this.tb_mask.Font = ((System.Drawing.Font)(resources.GetObject("tb_mask.Font")));
            this.tb_mask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tb_mask.ImeMode")));
            this.tb_mask.Location = ((System.Drawing.Point)(resources.GetObject("tb_mask.Location")));
            this.tb_mask.Multiline = ((bool)(resources.GetObject("tb_mask.Multiline")));
            this.tb_mask.Name = "tb_mask";
            this.tb_mask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tb_mask.RightToLeft")));
            this.tb_mask.Size = ((System.Drawing.Size)(resources.GetObject("tb_mask.Size")));
            this.tb_mask.TabIndex = ((int)(resources.GetObject("tb_mask.TabIndex")));
            this.tb_mask.Text = resources.GetString("tb_mask.Text");
            this.tb_mask.Visible = ((bool)(resources.GetObject("tb_mask.Visible")));
            this.tb_mask.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.tb_mask_BeforeEnterEditMode);
            this.tb_mask.AfterExitEditMode += new System.EventHandler(this.tb_mask_AfterExitEditMode);
            this.tb_mask.Enter += new System.EventHandler(this.tb_mask_Enter);
            // 
            // cb_type
            // 
            this.cb_type.AccessibleDescription = resources.GetString("cb_type.AccessibleDescription");
            this.cb_type.AccessibleName = resources.GetString("cb_type.AccessibleName");
            this.cb_type.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cb_type.Anchor")));
            this.cb_type.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cb_type.BackgroundImage")));
            this.cb_type.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cb_type.Dock")));
            this.cb_type.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cb_type.Enabled = ((bool)(resources.GetObject("cb_type.Enabled")));
            this.cb_type.Font = ((System.Drawing.Font)(resources.GetObject("cb_type.Font")));
            this.cb_type.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cb_type.ImeMode")));
            appearance4.Image = resources.GetObject("appearance4.Image");
            valueListItem1.Appearance = appearance4;
            valueListItem1.DataValue = true;
            valueListItem1.DisplayText = resources.GetString("valueListItem1.DisplayText");
            appearance5.Image = resources.GetObject("appearance5.Image");
            valueListItem2.Appearance = appearance5;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = resources.GetString("valueListItem2.DisplayText");
            this.cb_type.Items.Add(valueListItem1);
            this.cb_type.Items.Add(valueListItem2);
            this.cb_type.Location = ((System.Drawing.Point)(resources.GetObject("cb_type.Location")));
            this.cb_type.Name = "cb_type";
            this.cb_type.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cb_type.RightToLeft")));
            this.cb_type.Size = ((System.Drawing.Size)(resources.GetObject("cb_type.Size")));
            this.cb_type.TabIndex = ((int)(resources.GetObject("cb_type.TabIndex")));
            this.cb_type.Text = resources.GetString("cb_type.Text");
            this.cb_type.Visible = ((bool)(resources.GetObject("cb_type.Visible")));
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UCBWMaskEditor
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "UCBWMaskEditor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.UCBWMaskEditor_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tb_mask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_type)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Tooltip texts come from ResStringLoader by key, one per child control except the panel.
        /// </summary>
        private void UCBWMaskEditor_Load(object sender, EventArgs e)
        {
            // Подсказки
            ultraToolTipManager1.SetUltraToolTip(this.tb_mask, new UltraToolTipInfo(ResStringLoader.LoadString("UCBWMaskEditor_ToolTip1"), ToolTipImage.Info, "", DefaultableBoolean.True));
            ultraToolTipManager1.SetUltraToolTip(this.lab_selected, new UltraToolTipInfo(ResStringLoader.LoadString("UCBWMaskEditor_ToolTip2"), ToolTipImage.Info, "", DefaultableBoolean.True));
            ultraToolTipManager1.SetUltraToolTip(this.lab_current, new UltraToolTipInfo(ResStringLoader.LoadString("UCBWMaskEditor_ToolTip3"), ToolTipImage.Info, "", DefaultableBoolean.True));
            ultraToolTipManager1.SetUltraToolTip(this.lab_total, new UltraToolTipInfo(ResStringLoader.LoadString("UCBWMaskEditor_ToolTip4"), ToolTipImage.Info, "", DefaultableBoolean.True));
            ultraToolTipManager1.SetUltraToolTip(this.cb_type, new UltraToolTipInfo(ResStringLoader.LoadString("UCBWMaskEditor_ToolTip5"), ToolTipImage.Info, "", DefaultableBoolean.True));
        }


        /// <summary>
        /// The counters are polled rather than driven by editor events. For "ABCDEF" with "BCD"
        /// selected, the labels read 3, 1 and 6. Outside edit mode only the total is refreshed, so
        /// the selection labels keep their last values.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.tb_mask.IsInEditMode)
            {
                this.lab_selected.Text = this.tb_mask.SelectionLength.ToString();
                this.lab_current.Text = this.tb_mask.SelectionStart.ToString();
            }
            this.lab_total.Text = this.tb_mask.TextLength.ToString();
        }

        /// <summary>
        /// Selecting all here as well as in Enter covers entering edit mode without a focus change.
        /// </summary>
        private void tb_mask_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.tb_mask.SelectAll();
        }

        private void tb_mask_Enter(object sender, EventArgs e)
        {
            // Выделить весь текст
            this.tb_mask.SelectAll();
            // Показать информацию о позиции выделения
            this.lab_selected.Visible = this.lab_current.Visible = this.lab_total.Visible = true;
        }

        /// <summary>
        /// Only visibility changes, and the timer keeps writing the label texts while they are
        /// hidden.
        /// </summary>
        private void tb_mask_AfterExitEditMode(object sender, EventArgs e)
        {
            // Скрыть информацию о позиции выделения
            this.lab_selected.Visible = this.lab_current.Visible = this.lab_total.Visible = false;
        }

    }
}
