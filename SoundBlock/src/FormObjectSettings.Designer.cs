using System;
using System.Text;
using System.Windows.Forms;

namespace SoundBlock
{
    public class FormObjectSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Windows Form Designer generated code




        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormObjectSettings));
            Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode3 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode4 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode5 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode6 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode7 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode8 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode9 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode10 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode11 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode12 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode13 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode14 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode15 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode16 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode17 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode18 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode19 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode20 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode21 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode22 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode23 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode24 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode25 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode26 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode27 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode28 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode29 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode30 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode31 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode32 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode33 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode34 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode35 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode36 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode37 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode38 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode39 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonApply = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonRefresh = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonDefaultSettings = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.ultraTree1);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.propertyGrid1);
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
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // ultraTree1
            // 
            this.ultraTree1.AccessibleDescription = resources.GetString("ultraTree1.AccessibleDescription");
            this.ultraTree1.AccessibleName = resources.GetString("ultraTree1.AccessibleName");
            this.ultraTree1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraTree1.Anchor")));
            this.ultraTree1.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
            this.ultraTree1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraTree1.Dock")));
            this.ultraTree1.Enabled = ((bool)(resources.GetObject("ultraTree1.Enabled")));
            this.ultraTree1.Font = ((System.Drawing.Font)(resources.GetObject("ultraTree1.Font")));
            this.ultraTree1.HideSelection = false;
            this.ultraTree1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraTree1.ImeMode")));
            this.ultraTree1.Location = ((System.Drawing.Point)(resources.GetObject("ultraTree1.Location")));
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            ultraTreeNode2.Key = "RecorderSettings90";
            ultraTreeNode2.Tag = "C";
            ultraTreeNode2.Text = ((string)(resources.GetObject("ultraTreeNode2.Text")));
            ultraTreeNode3.Key = "RecorderSettings96";
            ultraTreeNode3.Tag = "C";
            ultraTreeNode3.Text = ((string)(resources.GetObject("ultraTreeNode2.Text")));
            ultraTreeNode4.Key = "SAGain";
            ultraTreeNode4.Tag = "A";
            ultraTreeNode4.Text = ((string)(resources.GetObject("ultraTreeNode3.Text")));
            ultraTreeNode5.Key = "SAGain59";
            ultraTreeNode5.Tag = "A";
            ultraTreeNode5.Text = ((string)(resources.GetObject("ultraTreeNode3.Text")));
            if (_find_above16Khz)
            {
                ultraTreeNode6.Key = "SASampleRate22050";
                ultraTreeNode6.Tag = "A";
                ultraTreeNode6.Text = ((string)(resources.GetObject("ultraTreeNode4.Text")));
            }
            else
            {
                ultraTreeNode6.Key = "SASampleRate";
                ultraTreeNode6.Tag = "A";
                ultraTreeNode6.Text = ((string)(resources.GetObject("ultraTreeNode4.Text")));
            }
            ultraTreeNode7.Key = "SASampleRate8_16";
            ultraTreeNode7.Tag = "A";
            ultraTreeNode7.Text = ((string)(resources.GetObject("ultraTreeNode4.Text")));
            ultraTreeNode8.Key = "SAAnalogBrokenLine";
            ultraTreeNode8.Tag = "P";
            ultraTreeNode8.Text = ((string)(resources.GetObject("ultraTreeNode5.Text")));
            ultraTreeNode9.Key = "SAAutoAnswer";
            ultraTreeNode9.Tag = "H";
            ultraTreeNode9.Text = ((string)(resources.GetObject("ultraTreeNode6.Text")));
            ultraTreeNode10.Key = "RecorderSettingsRO";
            ultraTreeNode10.Tag = "C";
            ultraTreeNode10.Text = ((string)(resources.GetObject("ultraTreeNode7.Text")));
            ultraTreeNode1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode2,
            ultraTreeNode3,
            ultraTreeNode4,
            ultraTreeNode5,
            ultraTreeNode6,
            ultraTreeNode7,
            ultraTreeNode8,
            ultraTreeNode9,
            ultraTreeNode10});
            ultraTreeNode1.Key = "RecordingSettings";
            ultraTreeNode1.Tag = "C";
            ultraTreeNode1.Text = ((string)(resources.GetObject("ultraTreeNode1.Text")));
            ultraTreeNode12.Key = "SDProtocol";
            ultraTreeNode12.Tag = "D";
            ultraTreeNode12.Text = ((string)(resources.GetObject("ultraTreeNode9.Text")));
            ultraTreeNode13.Key = "SDDigitalLineMode";
            ultraTreeNode13.Tag = "O";
            ultraTreeNode13.Text = ((string)(resources.GetObject("ultraTreeNode10.Text")));
            ultraTreeNode14.Key = "SDDigitalLineMode3";
            ultraTreeNode14.Tag = "O";
            ultraTreeNode14.Text = ((string)(resources.GetObject("ultraTreeNode10.Text")));
            ultraTreeNode11.Key = "SDDigitalLineMode2";
            ultraTreeNode11.Tag = "N";
            ultraTreeNode11.Text = ((string)(resources.GetObject("ultraTreeNode33.Text")));
            ultraTreeNode15.Key = "SDDigitalInfoCoding";
            ultraTreeNode15.Tag = "D";
            ultraTreeNode15.Text = ((string)(resources.GetObject("ultraTreeNode11.Text")));
            ultraTreeNode16.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode12,
            ultraTreeNode13,
            ultraTreeNode14,
            ultraTreeNode11,
            ultraTreeNode15});
            ultraTreeNode16.Key = "DigitalPhoneInterface";
            ultraTreeNode16.Tag = "D";
            ultraTreeNode16.Text = ((string)(resources.GetObject("ultraTreeNode8.Text")));
            ultraTreeNode17.Key = "SAWatchDog";
            ultraTreeNode17.Tag = "W";
            ultraTreeNode17.Text = ((string)(resources.GetObject("ultraTreeNode13.Text")));
            ultraTreeNode18.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode17});
            ultraTreeNode18.Key = "HangUpProtection";
            ultraTreeNode18.Tag = "W";
            ultraTreeNode18.Text = ((string)(resources.GetObject("ultraTreeNode12.Text")));
            ultraTreeNode19.Key = "SAHookDetector";
            ultraTreeNode19.Tag = "P";
            ultraTreeNode19.Text = ((string)(resources.GetObject("ultraTreeNode15.Text")));
            ultraTreeNode20.Key = "SAPulseDetector";
            ultraTreeNode20.Tag = "P";
            ultraTreeNode20.Text = ((string)(resources.GetObject("ultraTreeNode16.Text")));
            ultraTreeNode21.Key = "SARingDetector";
            ultraTreeNode21.Tag = "P";
            ultraTreeNode21.Text = ((string)(resources.GetObject("ultraTreeNode17.Text")));
            ultraTreeNode22.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode19,
            ultraTreeNode20,
            ultraTreeNode21});
            ultraTreeNode22.Key = "AnalogPhoneInterface";
            ultraTreeNode22.Tag = "P";
            ultraTreeNode22.Text = ((string)(resources.GetObject("ultraTreeNode14.Text")));
            ultraTreeNode23.Key = "SCAonRecognizer";
            ultraTreeNode23.Tag = "R";
            ultraTreeNode23.Text = ((string)(resources.GetObject("ultraTreeNode19.Text")));
            ultraTreeNode24.Key = "SCDtmfDetector";
            ultraTreeNode24.Tag = "C";
            ultraTreeNode24.Text = ((string)(resources.GetObject("ultraTreeNode20.Text")));
            ultraTreeNode25.Key = "SCFaxDetector";
            ultraTreeNode25.Tag = "C";
            ultraTreeNode25.Text = ((string)(resources.GetObject("ultraTreeNode21.Text")));
            ultraTreeNode26.Key = "SABusyDetector";
            ultraTreeNode26.Tag = "A";
            ultraTreeNode26.Text = ((string)(resources.GetObject("ultraTreeNode22.Text")));
            ultraTreeNode27.Key = "SACallingDetector";
            ultraTreeNode27.Tag = "A";
            ultraTreeNode27.Text = ((string)(resources.GetObject("ultraTreeNode23.Text")));
            ultraTreeNode28.Key = "SASignalsDetector";
            ultraTreeNode28.Tag = "A";
            ultraTreeNode28.Text = ((string)(resources.GetObject("ultraTreeNode24.Text")));
            ultraTreeNode29.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode23,
            ultraTreeNode24,
            ultraTreeNode25,
            ultraTreeNode26,
            ultraTreeNode27,
            ultraTreeNode28});
            ultraTreeNode29.Key = "SoundInfoRecognizer";
            ultraTreeNode29.Tag = "C";
            ultraTreeNode29.Text = ((string)(resources.GetObject("ultraTreeNode18.Text")));
            ultraTreeNode30.Key = "SAAonGenerator";
            ultraTreeNode30.Tag = "P";
            ultraTreeNode30.Text = ((string)(resources.GetObject("ultraTreeNode26.Text")));
            ultraTreeNode31.Key = "SAAonGeneratorBelow0";
            ultraTreeNode31.Tag = "P";
            ultraTreeNode31.Text = ((string)(resources.GetObject("ultraTreeNode26.Text")));
            ultraTreeNode32.Key = "SAWarningGenerator";
            ultraTreeNode32.Tag = "P";
            ultraTreeNode32.Text = ((string)(resources.GetObject("ultraTreeNode27.Text")));
            ultraTreeNode33.Key = "SAWarningGeneratorBelow0";
            ultraTreeNode33.Tag = "P";
            ultraTreeNode33.Text = ((string)(resources.GetObject("ultraTreeNode27.Text")));
            ultraTreeNode34.Key = "SAWarningRecord";
            ultraTreeNode34.Tag = "P";
            ultraTreeNode34.Text = ((string)(resources.GetObject("ultraTreeNode32.Text")));
            ultraTreeNode35.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode30,
            ultraTreeNode31,
            ultraTreeNode32,
            ultraTreeNode33,
            ultraTreeNode34});
            ultraTreeNode35.Key = "CardOutputSignals";
            ultraTreeNode35.Tag = "P";
            ultraTreeNode35.Text = ((string)(resources.GetObject("ultraTreeNode25.Text")));
            ultraTreeNode36.Key = "SADedicatedParameters";
            ultraTreeNode36.Tag = "S";
            ultraTreeNode36.Text = ((string)(resources.GetObject("ultraTreeNode29.Text")));
            ultraTreeNode37.Key = "SADedicatedDetectors";
            ultraTreeNode37.Tag = "S";
            ultraTreeNode37.Text = ((string)(resources.GetObject("ultraTreeNode30.Text")));
            ultraTreeNode38.Key = "SADedicatedHardware";
            ultraTreeNode38.Tag = "S";
            ultraTreeNode38.Text = ((string)(resources.GetObject("ultraTreeNode31.Text")));
            ultraTreeNode39.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode36,
            ultraTreeNode37,
            ultraTreeNode38});
            ultraTreeNode39.Key = "DBoardSettings";
            ultraTreeNode39.Tag = "S";
            ultraTreeNode39.Text = ((string)(resources.GetObject("ultraTreeNode28.Text")));
            this.ultraTree1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode1,
            ultraTreeNode16,
            ultraTreeNode18,
            ultraTreeNode22,
            ultraTreeNode29,
            ultraTreeNode35,
            ultraTreeNode39});
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.ultraTree1.Override = _override1;
            this.ultraTree1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraTree1.RightToLeft")));
            this.ultraTree1.Size = ((System.Drawing.Size)(resources.GetObject("ultraTree1.Size")));
            this.ultraTree1.TabIndex = ((int)(resources.GetObject("ultraTree1.TabIndex")));
            this.toolTip1.SetToolTip(this.ultraTree1, resources.GetString("ultraTree1.ToolTip"));
            this.ultraTree1.Visible = ((bool)(resources.GetObject("ultraTree1.Visible")));
            this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
            this.ultraTree1.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree1_AfterActivate);
            // 
            // splitter1
            // 
            this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
            this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
            this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
            this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
            this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
            this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
            this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
            this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
            this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
            this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
            this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
            this.splitter1.Name = "splitter1";
            this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
            this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
            this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
            this.splitter1.TabStop = false;
            this.toolTip1.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.AccessibleDescription = resources.GetString("propertyGrid1.AccessibleDescription");
            this.propertyGrid1.AccessibleName = resources.GetString("propertyGrid1.AccessibleName");
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGrid1.Anchor")));
            this.propertyGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGrid1.BackgroundImage")));
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGrid1.Dock")));
            this.propertyGrid1.Enabled = ((bool)(resources.GetObject("propertyGrid1.Enabled")));
            this.propertyGrid1.Font = ((System.Drawing.Font)(resources.GetObject("propertyGrid1.Font")));
            this.propertyGrid1.HelpVisible = ((bool)(resources.GetObject("propertyGrid1.HelpVisible")));
            this.propertyGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGrid1.ImeMode")));
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Location = ((System.Drawing.Point)(resources.GetObject("propertyGrid1.Location")));
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGrid1.RightToLeft")));
            this.propertyGrid1.Size = ((System.Drawing.Size)(resources.GetObject("propertyGrid1.Size")));
            this.propertyGrid1.TabIndex = ((int)(resources.GetObject("propertyGrid1.TabIndex")));
            this.propertyGrid1.Text = resources.GetString("propertyGrid1.Text");
            this.propertyGrid1.ToolbarVisible = false;
            this.toolTip1.SetToolTip(this.propertyGrid1, resources.GetString("propertyGrid1.ToolTip"));
            this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid1.Visible = ((bool)(resources.GetObject("propertyGrid1.Visible")));
            // 
            // ultraButtonOK
            // 
            this.ultraButtonOK.AccessibleDescription = resources.GetString("ultraButtonOK.AccessibleDescription");
            this.ultraButtonOK.AccessibleName = resources.GetString("ultraButtonOK.AccessibleName");
            this.ultraButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonOK.Anchor")));
            this.ultraButtonOK.AutoSize = ((bool)(resources.GetObject("ultraButtonOK.AutoSize")));
            this.ultraButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonOK.BackgroundImage")));
            this.ultraButtonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonOK.Dock")));
            this.ultraButtonOK.Enabled = ((bool)(resources.GetObject("ultraButtonOK.Enabled")));
            this.ultraButtonOK.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonOK.Font")));
            this.ultraButtonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonOK.ImeMode")));
            this.ultraButtonOK.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonOK.Location")));
            this.ultraButtonOK.Name = "ultraButtonOK";
            this.ultraButtonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonOK.RightToLeft")));
            this.ultraButtonOK.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonOK.Size")));
            this.ultraButtonOK.TabIndex = ((int)(resources.GetObject("ultraButtonOK.TabIndex")));
            this.ultraButtonOK.Text = resources.GetString("ultraButtonOK.Text");
            this.toolTip1.SetToolTip(this.ultraButtonOK, resources.GetString("ultraButtonOK.ToolTip"));
            this.ultraButtonOK.Visible = ((bool)(resources.GetObject("ultraButtonOK.Visible")));
            this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
            // 
            // ultraButtonCancel
            // 
            this.ultraButtonCancel.AccessibleDescription = resources.GetString("ultraButtonCancel.AccessibleDescription");
            this.ultraButtonCancel.AccessibleName = resources.GetString("ultraButtonCancel.AccessibleName");
            this.ultraButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonCancel.Anchor")));
            this.ultraButtonCancel.AutoSize = ((bool)(resources.GetObject("ultraButtonCancel.AutoSize")));
            this.ultraButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonCancel.BackgroundImage")));
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonCancel.Dock")));
            this.ultraButtonCancel.Enabled = ((bool)(resources.GetObject("ultraButtonCancel.Enabled")));
            this.ultraButtonCancel.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonCancel.Font")));
            this.ultraButtonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonCancel.ImeMode")));
            this.ultraButtonCancel.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonCancel.Location")));
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            this.ultraButtonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonCancel.RightToLeft")));
            this.ultraButtonCancel.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonCancel.Size")));
            this.ultraButtonCancel.TabIndex = ((int)(resources.GetObject("ultraButtonCancel.TabIndex")));
            this.ultraButtonCancel.Text = resources.GetString("ultraButtonCancel.Text");
            this.toolTip1.SetToolTip(this.ultraButtonCancel, resources.GetString("ultraButtonCancel.ToolTip"));
            this.ultraButtonCancel.Visible = ((bool)(resources.GetObject("ultraButtonCancel.Visible")));
            this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
            // 
            // ultraButtonApply
            // 
            this.ultraButtonApply.AccessibleDescription = resources.GetString("ultraButtonApply.AccessibleDescription");
            this.ultraButtonApply.AccessibleName = resources.GetString("ultraButtonApply.AccessibleName");
            this.ultraButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonApply.Anchor")));
            this.ultraButtonApply.AutoSize = ((bool)(resources.GetObject("ultraButtonApply.AutoSize")));
            this.ultraButtonApply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonApply.BackgroundImage")));
            this.ultraButtonApply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonApply.Dock")));
            this.ultraButtonApply.Enabled = ((bool)(resources.GetObject("ultraButtonApply.Enabled")));
            this.ultraButtonApply.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonApply.Font")));
            this.ultraButtonApply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonApply.ImeMode")));
            this.ultraButtonApply.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonApply.Location")));
            this.ultraButtonApply.Name = "ultraButtonApply";
            this.ultraButtonApply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonApply.RightToLeft")));
            this.ultraButtonApply.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonApply.Size")));
            this.ultraButtonApply.TabIndex = ((int)(resources.GetObject("ultraButtonApply.TabIndex")));
            this.ultraButtonApply.Text = resources.GetString("ultraButtonApply.Text");
            this.toolTip1.SetToolTip(this.ultraButtonApply, resources.GetString("ultraButtonApply.ToolTip"));
            this.ultraButtonApply.Visible = ((bool)(resources.GetObject("ultraButtonApply.Visible")));
            this.ultraButtonApply.Click += new System.EventHandler(this.ultraButtonApply_Click);
            this.ultraButtonApply.EnabledChanged += new System.EventHandler(this.ultraButtonApply_EnabledChanged);
            // 
            // ultraButtonRefresh
            // 
            this.ultraButtonRefresh.AccessibleDescription = resources.GetString("ultraButtonRefresh.AccessibleDescription");
            this.ultraButtonRefresh.AccessibleName = resources.GetString("ultraButtonRefresh.AccessibleName");
            this.ultraButtonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonRefresh.Anchor")));
            this.ultraButtonRefresh.AutoSize = ((bool)(resources.GetObject("ultraButtonRefresh.AutoSize")));
            this.ultraButtonRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonRefresh.BackgroundImage")));
            this.ultraButtonRefresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonRefresh.Dock")));
            this.ultraButtonRefresh.Enabled = ((bool)(resources.GetObject("ultraButtonRefresh.Enabled")));
            this.ultraButtonRefresh.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonRefresh.Font")));
            this.ultraButtonRefresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonRefresh.ImeMode")));
            this.ultraButtonRefresh.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonRefresh.Location")));
            this.ultraButtonRefresh.Name = "ultraButtonRefresh";
            this.ultraButtonRefresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonRefresh.RightToLeft")));
            this.ultraButtonRefresh.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonRefresh.Size")));
            this.ultraButtonRefresh.TabIndex = ((int)(resources.GetObject("ultraButtonRefresh.TabIndex")));
            this.ultraButtonRefresh.Text = resources.GetString("ultraButtonRefresh.Text");
            this.toolTip1.SetToolTip(this.ultraButtonRefresh, resources.GetString("ultraButtonRefresh.ToolTip"));
            this.ultraButtonRefresh.Visible = ((bool)(resources.GetObject("ultraButtonRefresh.Visible")));
            this.ultraButtonRefresh.Click += new System.EventHandler(this.ultraButtonRefresh_Click);
            // 
            // ultraButtonDefaultSettings
            // 
            this.ultraButtonDefaultSettings.AccessibleDescription = resources.GetString("ultraButtonDefaultSettings.AccessibleDescription");
            this.ultraButtonDefaultSettings.AccessibleName = resources.GetString("ultraButtonDefaultSettings.AccessibleName");
            this.ultraButtonDefaultSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonDefaultSettings.Anchor")));
            this.ultraButtonDefaultSettings.AutoSize = ((bool)(resources.GetObject("ultraButtonDefaultSettings.AutoSize")));
            this.ultraButtonDefaultSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonDefaultSettings.BackgroundImage")));
            this.ultraButtonDefaultSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonDefaultSettings.Dock")));
            this.ultraButtonDefaultSettings.Enabled = ((bool)(resources.GetObject("ultraButtonDefaultSettings.Enabled")));
            this.ultraButtonDefaultSettings.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonDefaultSettings.Font")));
            this.ultraButtonDefaultSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonDefaultSettings.ImeMode")));
            this.ultraButtonDefaultSettings.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonDefaultSettings.Location")));
            this.ultraButtonDefaultSettings.Name = "ultraButtonDefaultSettings";
            this.ultraButtonDefaultSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonDefaultSettings.RightToLeft")));
            this.ultraButtonDefaultSettings.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonDefaultSettings.Size")));
            this.ultraButtonDefaultSettings.TabIndex = ((int)(resources.GetObject("ultraButtonDefaultSettings.TabIndex")));
            this.ultraButtonDefaultSettings.Text = resources.GetString("ultraButtonDefaultSettings.Text");
            this.toolTip1.SetToolTip(this.ultraButtonDefaultSettings, resources.GetString("ultraButtonDefaultSettings.ToolTip"));
            this.ultraButtonDefaultSettings.Visible = ((bool)(resources.GetObject("ultraButtonDefaultSettings.Visible")));
            this.ultraButtonDefaultSettings.Click += new System.EventHandler(this.ultraButtonDefaultSettings_Click);
            // 
            // FormObjectSettings
            // 
            this.AcceptButton = this.ultraButtonOK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.ultraButtonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.ultraButtonDefaultSettings);
            this.Controls.Add(this.ultraButtonRefresh);
            this.Controls.Add(this.ultraButtonApply);
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.ultraButtonOK);
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = true;
            this.ShowIcon = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FormObjectSettings";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FormObjectSettings_Load);
            this.Closed += new System.EventHandler(this.FormObjectSettings_Closed);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.Splitter splitter1;
		private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		private Infragistics.Win.Misc.UltraButton ultraButtonApply;
		private Infragistics.Win.Misc.UltraButton ultraButtonRefresh;
		private Infragistics.Win.Misc.UltraButton ultraButtonDefaultSettings;
		private System.Collections.ArrayList Lst;
		private object[] _Objects;
		private System.Windows.Forms.ToolTip toolTip1;
		private bool _Modified;

		private string __Key="";
		public string Key 
		{ 
			get{ return __Key; }
			set{ __Key = value; }
		}
    private bool _find_above16Khz = false;
		public System.Collections.ArrayList Channels 
		{
			get { return Lst; }
		}
       
        public FormObjectSettings()
        {
            Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ValdeZo\\SmartLogger2");
            if (rkey != null)
            {
                string[] keys = rkey.GetValueNames();
                foreach (string key in keys)
                {
                    if (key.ToLower() == "above16khz")
                    {
                        _find_above16Khz = true;
                    }
                }
            }
            InitializeComponent();
        }

		#region Windows.Forms

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void FormObjectSettings_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		private void OnTreeSelect(string key)
		{
			Key=key;

			if (propertyGrid1.SelectedObjects != null)
			{
				for (int i = 0; i < propertyGrid1.SelectedObjects.Length; ++i)
				{
					PropertyGridUtils.PropDispNameWrapper wrapper = (PropertyGridUtils.PropDispNameWrapper)propertyGrid1.SelectedObjects[i];
					IObjectSettings os = (IObjectSettings)wrapper.Unwrap;

					if (os != null)
					{
						os.OnModified -= new IObjectSettings.delegateOnModified(os_OnModified);
						os.OnReadOnlyChanged -= new IObjectSettings.delegateOnReadOnlyChanged(os_OnReadOnlyChanged);
						os.Dispose();
					}
				}
			}

			propertyGrid1.SelectedObjects = null;

			if (Key=="")
				return; // quit loading

            _Objects = new object[this.Lst.Count];

			for (int i = 0; i < Lst.Count; ++i)
			{
				SbChannel channel = (SbChannel)Lst[i];

				_Objects[i] = channel.CreateObjectSettings(key);
				
                PropertyGridUtils.PropDispNameWrapper wrapper = (PropertyGridUtils.PropDispNameWrapper)_Objects[i];
                IObjectSettings os = (IObjectSettings)wrapper.Unwrap;
                os.OnModified += new IObjectSettings.delegateOnModified(os_OnModified);
                os.OnReadOnlyChanged += new IObjectSettings.delegateOnReadOnlyChanged(os_OnReadOnlyChanged);
			}

            propertyGrid1.SelectedObjects = _Objects;
		}

		private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			if (this.ultraTree1.SelectedNodes.Count > 0)
			{
				string key = this.ultraTree1.SelectedNodes[0].Key;
				try
				{
					OnTreeSelect(key);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine("ultraTree1_AfterSelect: " + ex.Message);
				}
			}
		}

        private void ultraTree1_AfterActivate(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
        }

		private string GetAllowedNodeTags(System.Collections.ArrayList lst)
		{
			bool isDigitalPresent=false;
			bool isAnalogPresent=false;
			bool isAnyCard = true;
			bool isDedicatedPresent = true;
			bool isAnalogPhonePresent = true;
			bool isAnalogPhoneAAPresent = true;
			bool isDigitalCard = true;
			bool isNewCardPresent = false;

			for (int i = 0; i < lst.Count; ++i)
			{
				SbChannel channel = (SbChannel)lst[i];
				if (channel.IsDigitalChannel())
				{
					isDigitalPresent=true;
				}
				else
				{
					isAnalogPresent=true;
				}

				if (!channel.IsDedicatedChannel) 
					isAnyCard = false;

				if (!channel.IsAnalogPhoneInterfacePresented) 
					isDedicatedPresent = false;

        if ((channel.CardType != RemoteSbInterface.CARDSID.SIDS4) && (channel.CardType != RemoteSbInterface.CARDSID.SIDS5))
          isDigitalCard = false;

        if (!channel.IsAnalogPhoneAutoAnswer) 
					isAnalogPhoneAAPresent = false;

				if (channel.IsNewCard())
					isNewCardPresent = true;

				isAnalogPhonePresent &= channel.IsAonRecognizerPresent;
			}

      string allowedTags = "CADSPRWHNO"; // by default all supported group are present in controlls tree

			if (isDigitalPresent) 
			{
				allowedTags=allowedTags.Replace("A","");	// analog recording settings are not allowed
			}
			if (isAnalogPresent) 
			{
				allowedTags=allowedTags.Replace("D","");	// digital interface is not allowed
			}

			// Check if S Group is not allowed
			if ( !ConfigLib.Config.Instance.IsSmartLoggerS || !isAnyCard)
				allowedTags=allowedTags.Replace("S","");	// daughter card settings is not allowed

			if (!isAnalogPhoneAAPresent) 
				allowedTags=allowedTags.Replace("H","");

			if (!isDedicatedPresent) 
				allowedTags=allowedTags.Replace("P","");

			if (!isAnalogPhonePresent) 
				allowedTags=allowedTags.Replace("R","");

			if (!isDigitalCard) 
				allowedTags=allowedTags.Replace("W","");

			if (isNewCardPresent)
				allowedTags=allowedTags.Replace("O",""); //digital output signals are supported
			else
				allowedTags=allowedTags.Replace("N",""); //digital output signals are not supported

			return allowedTags;
		}

		/// <summary>
		/// Set Visible == true for the allowed nodes and
    /// Returns the first visible page's key (a group node has no page):
		/// </summary>
		private string MakeVisibleAllowedNodes (string allowedTags)
		{
			string firstVisibleNode=null;
			string tag="";

			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in this.ultraTree1.Nodes)
			{
				tag = (string)node.Tag;
				bool isVisible = (allowedTags.IndexOf(tag) != -1);
				node.Visible = isVisible;

				if (isVisible && firstVisibleNode == null && node.Key != "" && !node.HasNodes)
					firstVisibleNode = node.Key;

				foreach (Infragistics.Win.UltraWinTree.UltraTreeNode chnode in node.Nodes)
				{
					tag = (string)chnode.Tag;
					isVisible = (allowedTags.IndexOf(tag) != -1);
					chnode.Visible = isVisible;

					if (isVisible && firstVisibleNode == null && chnode.Key != "")
						firstVisibleNode = chnode.Key;
				}
			}
			return firstVisibleNode;
		}


		private void ResolveSpecialNodes(System.Collections.ArrayList lst, string allowedTags)
		{
			bool isDigitalPresent=false;
			bool isAnalogPresent=false;
			bool isDigitalInputOutputSeparated = false;
			bool bOneObjectSelected = (lst.Count == 1);

			foreach (SbChannel role in lst)
			{
				if (role.CardType == RemoteSbInterface.CARDSID.SIDSC
          || role.CardType == RemoteSbInterface.CARDSID.SIDSE)
					isDigitalPresent |= true;
				else
					isAnalogPresent |= true;

				if (role.CardType == RemoteSbInterface.CARDSID.SIDSEX
					|| role.CardType == RemoteSbInterface.CARDSID.SIDSCI)
					isDigitalInputOutputSeparated |= true;
			}

			if (allowedTags.IndexOf("A") != -1)	// analog recording settings are allowed
			{
				ultraTree1.Nodes["RecordingSettings"].Nodes["SAGain"].Visible=  (isAnalogPresent && bOneObjectSelected);
				ultraTree1.Nodes["RecordingSettings"].Nodes["SAGain59"].Visible=(!isAnalogPresent && bOneObjectSelected);
				ultraTree1.Nodes["RecordingSettings"].Nodes[_find_above16Khz?"SASampleRate22050":"SASampleRate"].Visible= isAnalogPresent;
				ultraTree1.Nodes["RecordingSettings"].Nodes["SASampleRate8_16"].Visible= !isAnalogPresent;
			}

			if (allowedTags.IndexOf("P") != -1)	// analog phone interface settings are allowed
			{
				ultraTree1.Nodes["CardOutputSignals"].Nodes["SAAonGenerator"].Visible=
					isAnalogPresent;
				ultraTree1.Nodes["CardOutputSignals"].Nodes["SAAonGeneratorBelow0"].Visible=
					!isAnalogPresent;

				ultraTree1.Nodes["CardOutputSignals"].Nodes["SAWarningGenerator"].Visible= isAnalogPresent;
				ultraTree1.Nodes["CardOutputSignals"].Nodes["SAWarningGeneratorBelow0"].Visible= !isAnalogPresent;
				ultraTree1.Nodes["CardOutputSignals"].Nodes["SAWarningRecord"].Visible= !isDigitalPresent;
			}

			if (allowedTags.IndexOf("O") != -1)	// digital interface is allowed
			{
				ultraTree1.Nodes["DigitalPhoneInterface"].Nodes["SDDigitalLineMode"].Visible=  !isDigitalInputOutputSeparated;
				ultraTree1.Nodes["DigitalPhoneInterface"].Nodes["SDDigitalLineMode3"].Visible=  isDigitalInputOutputSeparated;
			}

			ultraTree1.Nodes["RecordingSettings"].Nodes["RecorderSettings90"].Visible = isAnalogPresent;
			ultraTree1.Nodes["RecordingSettings"].Nodes["RecorderSettings96"].Visible = !isAnalogPresent;
		}

		private bool TryFindAndShowNode(string key)
		{
			if (key == "")
			{
				return false;
			}

			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in this.ultraTree1.Nodes)
			{
				if (node.Visible && node.Key == key)
				{
					this.ultraTree1.SelectedNodes.Clear();
					this.ultraTree1.ActiveNode = node;
					node.Selected = true;
					return true;
				}

				foreach (Infragistics.Win.UltraWinTree.UltraTreeNode chNode in node.Nodes)
				{
					if (chNode.Visible && chNode.Key == key)
					{
						this.ultraTree1.SelectedNodes.Clear();
						this.ultraTree1.ActiveNode = chNode;
						chNode.Selected = true;
						return true;
					}
				}
			}
			return false;
		}

		private void ShowNode(string firstVisibleNode)
		{
			if (!TryFindAndShowNode(Key))
			{
				if (TryFindAndShowNode(firstVisibleNode))
				{
					Key = firstVisibleNode;
				}
			}
		}

		public void LoadList(System.Collections.ArrayList lst)
		{
            ultraButtonApply.Enabled = false;
            _Modified = false;

			Lst=lst;

			string allowedTags = this.GetAllowedNodeTags(lst);
            ((RALMEFEN.Utils.IMessageLogger)RALMEFEN.Utils.Log.Instance).Debug("GetAllowedNodeTags(): {0}", allowedTags);

			string key = MakeVisibleAllowedNodes(allowedTags);
			ResolveSpecialNodes(Lst, allowedTags);

			// Restore and show last watched node
			this.ultraTree1.ExpandAll();
			ShowNode(key);
		}

		public void UnloadList()
		{
			if(Lst!=null)
			{
				for (int i = 0; i < this.Lst.Count; ++i)
				{
					SbChannel channel = (SbChannel)Lst[i];
					channel.DeleteObjectSettings();
				}
			}

			propertyGrid1.SelectedObjects=null;

			Lst=null;
		}

		public bool ApplyAll()
		{
            SbChannel.SAWarningGenerator_TrunOffPresenceRecordWarnig = false;
            SbChannel.SAWarningRecord_PresenceSignalWillBeTrunOffWarnig = false;

            object[] objs = this.propertyGrid1.SelectedObjects;

			for (int i = 0; i < objs.Length; i++)
			{
				PropertyGridUtils.PropDispNameWrapper wrapper = (PropertyGridUtils.PropDispNameWrapper)objs[i];
                IObjectSettings os = (IObjectSettings)wrapper.Unwrap;
				
				try
				{
					if(!os.Check())
						return false;
				}
				catch (System.Exception ex)
				{
					ErrorsHandling.Errors.LogAndShow (ErrorsHandling.Errors.Modules.SoundBlock, ex);
					Close();
					return false;
				}
			}

			for (int i = 0; i < objs.Length; i++)
			{
				PropertyGridUtils.PropDispNameWrapper wrapper = (PropertyGridUtils.PropDispNameWrapper)objs[i];
				IObjectSettings os = (IObjectSettings)wrapper.Unwrap;

				try
				{
					os.Apply();
				}
				catch (System.Exception ex)
				{
					ErrorsHandling.Errors.LogAndShow (ErrorsHandling.Errors.Modules.SoundBlock, ex);
					Close();
					return false;
				}
			}
            _Modified = false;
            ultraButtonApply.Enabled = false;
			return true;
		}

		private void RefreshAll()
		{
			foreach (PropertyGridUtils.PropDispNameWrapper wrapper in this.propertyGrid1.SelectedObjects)
			{
				IObjectSettings os = (IObjectSettings)wrapper.Unwrap;
				try
				{
					os.Refresh();
				}
				catch (System.Exception ex)
				{
					ErrorsHandling.Errors.LogAndShow (ErrorsHandling.Errors.Modules.SoundBlock, ex);
					Close();
					break;
				}
			}
		}

		private void CheckOnErrors()
		{
			foreach (SbChannel ch in Lst)
			{
				if (ch.CardType == RemoteSbInterface.CARDSID.SIDSE)
			{
					int iAttempt = 5; //wait for 50 ms
                    while (ch.CommonChannel().ErrorDetectedType == RemoteSbInterface.CHANDETECTEDERRORS.VALID && iAttempt-- > 0)
                        System.Threading.Thread.Sleep(10);

                    if (ch.CommonChannel().ErrorDetectedType == RemoteSbInterface.CHANDETECTEDERRORS.CONFIGURATIONERROR)
					{
						//Show Warning
						StringBuilder strb = new StringBuilder();
						strb.AppendFormat(NetUIResources.ResStringLoader.LoadString(@"CommonChannelConfigurationError"), RemoteSbInterface.Helper.GetCardName(ch.CardType), ch.CardID);
						strb.Append(' ');
                        strb.Append(NetUIResources.ResStringLoader.LoadString(@"CommonChannelConfigurationError" + RemoteSbInterface.Helper.GetCardName(ch.CardType)));

						MessageBox.Show(this, strb.ToString(), NetUIResources.ResStringLoader.LoadString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}

		private void ultraButtonOK_Click(object sender, System.EventArgs e)
		{
            if (ApplyAll())
			    Close();
		}

		private void ultraButtonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void ultraButtonApply_Click(object sender, System.EventArgs e)
		{
			ApplyAll();
		}

		private void ultraButtonRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshAll();
		}

		private void ultraButtonDefaultSettings_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.GridItem SelGridItem = propertyGrid1.SelectedGridItem;

			if ((SelGridItem != null) && (!SelGridItem.PropertyDescriptor.IsReadOnly))
			{
				propertyGrid1.ResetSelectedProperty();
			}
		}

		private void ultraNumericEditor1_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void FormObjectSettings_Closed(object sender, System.EventArgs e)
		{
			UnloadList();
		}

		private void os_OnModified(bool isStateChanged, SbChannel channel)
		{
            for (int i = 0; i < _Objects.Length; ++i)
            {
                PropertyGridUtils.PropDispNameWrapper wrapper = (PropertyGridUtils.PropDispNameWrapper)_Objects[i];
                IObjectSettings os = (IObjectSettings)wrapper.Unwrap;

                _Modified |= os.IsModified;
            }

            this.ultraButtonApply.Enabled = _Modified;
		}

		public bool Modified
		{
			get
			{
				return _Modified;
			}
		}

		private void os_OnReadOnlyChanged()
		{
			propertyGrid1.SelectedObjects = _Objects;

    }

    private void ultraButtonApply_EnabledChanged(object sender, EventArgs e)
    {

    }
	}
}
