namespace OperatorUI
{
    partial class UCRecordLabel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorUI.UCRecordLabel));
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.ultraCheckEditorProcessed = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorImportant = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTextEditorComment = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraButtonSave = new Infragistics.Win.Misc.UltraButton();
            this.ultraTextEditorLastName2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditorMidName2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditorFirstName2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditorNumber2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditorLastName1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditorMidName1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditorFirstName1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditorNumber1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraComboEditorDirection = new NetUtils.SafeUltraComboEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelChannelID = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelStationName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelStartTime = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelDuration = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditorCompleted = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraButtonClose = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonPrev = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonNext = new Infragistics.Win.Misc.UltraButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ultraLabelCallID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraCheckEditorHasTextFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorIsArchived = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorIsFaxDecoded = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorIsFax = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.lblGroup = new Infragistics.Win.Misc.UltraLabel();
            this.lblOperator = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.edtGroup = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.edtOperator = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraCheckEditorIsMissed = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorIsTrash = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditorKeywords = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraButtonUndo = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonPlay = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorProcessed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorImportant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLastName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorMidName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorFirstName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorNumber2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLastName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorMidName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorFirstName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorNumber1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorCompleted)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraLabelCallID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorHasTextFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsArchived)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsFaxDecoded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsFax)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsMissed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsTrash)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorKeywords)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraCheckEditorProcessed
            // 
            this.ultraCheckEditorProcessed.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorProcessed, "ultraCheckEditorProcessed");
            this.ultraCheckEditorProcessed.Name = "ultraCheckEditorProcessed";
            this.toolTip1.SetToolTip(this.ultraCheckEditorProcessed, resources.GetString("ultraCheckEditorProcessed.ToolTip"));
            // 
            // ultraCheckEditorImportant
            // 
            this.ultraCheckEditorImportant.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorImportant, "ultraCheckEditorImportant");
            this.ultraCheckEditorImportant.Name = "ultraCheckEditorImportant";
            this.toolTip1.SetToolTip(this.ultraCheckEditorImportant, resources.GetString("ultraCheckEditorImportant.ToolTip"));
            // 
            // ultraTextEditorComment
            // 
            this.ultraTextEditorComment.AcceptsReturn = true;
            this.ultraTextEditorComment.HideSelection = false;
            resources.ApplyResources(this.ultraTextEditorComment, "ultraTextEditorComment");
            this.ultraTextEditorComment.MaxLength = 3000;
            this.ultraTextEditorComment.Name = "ultraTextEditorComment";
            this.ultraTextEditorComment.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.toolTip1.SetToolTip(this.ultraTextEditorComment, resources.GetString("ultraTextEditorComment.ToolTip"));
            this.ultraTextEditorComment.DoubleClick += new System.EventHandler(this.ultraTextEditorComment_DoubleClick);
            this.ultraTextEditorComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditorComment_KeyDown);
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraButtonSave
            // 
            resources.ApplyResources(this.ultraButtonSave, "ultraButtonSave");
            this.ultraButtonSave.Name = "ultraButtonSave";
            this.toolTip1.SetToolTip(this.ultraButtonSave, resources.GetString("ultraButtonSave.ToolTip"));
            this.ultraButtonSave.Click += new System.EventHandler(this.ultraButtonSave_Click);
            // 
            // ultraTextEditorLastName2
            // 
            resources.ApplyResources(this.ultraTextEditorLastName2, "ultraTextEditorLastName2");
            this.ultraTextEditorLastName2.MaxLength = 50;
            this.ultraTextEditorLastName2.Name = "ultraTextEditorLastName2";
            this.toolTip1.SetToolTip(this.ultraTextEditorLastName2, resources.GetString("ultraTextEditorLastName2.ToolTip"));
            // 
            // ultraTextEditorMidName2
            // 
            resources.ApplyResources(this.ultraTextEditorMidName2, "ultraTextEditorMidName2");
            this.ultraTextEditorMidName2.MaxLength = 50;
            this.ultraTextEditorMidName2.Name = "ultraTextEditorMidName2";
            this.toolTip1.SetToolTip(this.ultraTextEditorMidName2, resources.GetString("ultraTextEditorMidName2.ToolTip"));
            // 
            // ultraTextEditorFirstName2
            // 
            resources.ApplyResources(this.ultraTextEditorFirstName2, "ultraTextEditorFirstName2");
            this.ultraTextEditorFirstName2.MaxLength = 50;
            this.ultraTextEditorFirstName2.Name = "ultraTextEditorFirstName2";
            this.toolTip1.SetToolTip(this.ultraTextEditorFirstName2, resources.GetString("ultraTextEditorFirstName2.ToolTip"));
            // 
            // ultraTextEditorNumber2
            // 
            resources.ApplyResources(this.ultraTextEditorNumber2, "ultraTextEditorNumber2");
            this.ultraTextEditorNumber2.MaxLength = 256;
            this.ultraTextEditorNumber2.Name = "ultraTextEditorNumber2";
            this.toolTip1.SetToolTip(this.ultraTextEditorNumber2, resources.GetString("ultraTextEditorNumber2.ToolTip"));
            this.ultraTextEditorNumber2.ValueChanged += new System.EventHandler(this.ultraTextEditorNumber2_ValueChanged);
            // 
            // ultraTextEditorLastName1
            // 
            resources.ApplyResources(this.ultraTextEditorLastName1, "ultraTextEditorLastName1");
            this.ultraTextEditorLastName1.MaxLength = 50;
            this.ultraTextEditorLastName1.Name = "ultraTextEditorLastName1";
            this.toolTip1.SetToolTip(this.ultraTextEditorLastName1, resources.GetString("ultraTextEditorLastName1.ToolTip"));
            // 
            // ultraTextEditorMidName1
            // 
            resources.ApplyResources(this.ultraTextEditorMidName1, "ultraTextEditorMidName1");
            this.ultraTextEditorMidName1.MaxLength = 50;
            this.ultraTextEditorMidName1.Name = "ultraTextEditorMidName1";
            this.toolTip1.SetToolTip(this.ultraTextEditorMidName1, resources.GetString("ultraTextEditorMidName1.ToolTip"));
            this.ultraTextEditorMidName1.ValueChanged += new System.EventHandler(this.ultraTextEditorMidName1_ValueChanged);
            // 
            // ultraTextEditorFirstName1
            // 
            resources.ApplyResources(this.ultraTextEditorFirstName1, "ultraTextEditorFirstName1");
            this.ultraTextEditorFirstName1.MaxLength = 50;
            this.ultraTextEditorFirstName1.Name = "ultraTextEditorFirstName1";
            this.toolTip1.SetToolTip(this.ultraTextEditorFirstName1, resources.GetString("ultraTextEditorFirstName1.ToolTip"));
            // 
            // ultraTextEditorNumber1
            // 
            resources.ApplyResources(this.ultraTextEditorNumber1, "ultraTextEditorNumber1");
            this.ultraTextEditorNumber1.MaxLength = 256;
            this.ultraTextEditorNumber1.Name = "ultraTextEditorNumber1";
            this.toolTip1.SetToolTip(this.ultraTextEditorNumber1, resources.GetString("ultraTextEditorNumber1.ToolTip"));
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraComboEditorDirection
            // 
            this.ultraComboEditorDirection.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            valueListItem3.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            this.ultraComboEditorDirection.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            resources.ApplyResources(this.ultraComboEditorDirection, "ultraComboEditorDirection");
            this.ultraComboEditorDirection.Name = "ultraComboEditorDirection";
            this.toolTip1.SetToolTip(this.ultraComboEditorDirection, resources.GetString("ultraComboEditorDirection.ToolTip"));
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Click += new System.EventHandler(this.ultraLabel8_Click);
            // 
            // ultraLabel9
            // 
            resources.ApplyResources(appearance8, "appearance8");
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "FontData|";
            this.ultraLabel9.Appearance = appearance8;
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // ultraLabelChannelID
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraLabelChannelID.Appearance = appearance2;
            resources.ApplyResources(this.ultraLabelChannelID, "ultraLabelChannelID");
            this.ultraLabelChannelID.Name = "ultraLabelChannelID";
            this.toolTip1.SetToolTip(this.ultraLabelChannelID, resources.GetString("ultraLabelChannelID.ToolTip"));
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // ultraLabelStationName
            // 
            resources.ApplyResources(this.ultraLabelStationName, "ultraLabelStationName");
            this.ultraLabelStationName.Name = "ultraLabelStationName";
            this.toolTip1.SetToolTip(this.ultraLabelStationName, resources.GetString("ultraLabelStationName.ToolTip"));
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // ultraLabelStartTime
            // 
            resources.ApplyResources(this.ultraLabelStartTime, "ultraLabelStartTime");
            this.ultraLabelStartTime.Name = "ultraLabelStartTime";
            this.toolTip1.SetToolTip(this.ultraLabelStartTime, resources.GetString("ultraLabelStartTime.ToolTip"));
            // 
            // ultraLabelDuration
            // 
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "FontData|";
            this.ultraLabelDuration.Appearance = appearance7;
            resources.ApplyResources(this.ultraLabelDuration, "ultraLabelDuration");
            this.ultraLabelDuration.Name = "ultraLabelDuration";
            this.toolTip1.SetToolTip(this.ultraLabelDuration, resources.GetString("ultraLabelDuration.ToolTip"));
            // 
            // ultraCheckEditorCompleted
            // 
            appearance1.ForeColorDisabled = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.ultraCheckEditorCompleted.Appearance = appearance1;
            this.ultraCheckEditorCompleted.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorCompleted, "ultraCheckEditorCompleted");
            this.ultraCheckEditorCompleted.Name = "ultraCheckEditorCompleted";
            this.toolTip1.SetToolTip(this.ultraCheckEditorCompleted, resources.GetString("ultraCheckEditorCompleted.ToolTip"));
            // 
            // ultraButtonClose
            // 
            resources.ApplyResources(this.ultraButtonClose, "ultraButtonClose");
            this.ultraButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonClose.Name = "ultraButtonClose";
            this.toolTip1.SetToolTip(this.ultraButtonClose, resources.GetString("ultraButtonClose.ToolTip"));
            this.ultraButtonClose.Click += new System.EventHandler(this.ultraButtonClose_Click);
            // 
            // ultraButtonPrev
            // 
            resources.ApplyResources(this.ultraButtonPrev, "ultraButtonPrev");
            this.ultraButtonPrev.Name = "ultraButtonPrev";
            this.toolTip1.SetToolTip(this.ultraButtonPrev, resources.GetString("ultraButtonPrev.ToolTip"));
            this.ultraButtonPrev.Click += new System.EventHandler(this.ultraButtonPrev_Click);
            // 
            // ultraButtonNext
            // 
            resources.ApplyResources(this.ultraButtonNext, "ultraButtonNext");
            this.ultraButtonNext.Name = "ultraButtonNext";
            this.toolTip1.SetToolTip(this.ultraButtonNext, resources.GetString("ultraButtonNext.ToolTip"));
            this.ultraButtonNext.Click += new System.EventHandler(this.ultraButtonNext_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ultraLabelCallID);
            this.groupBox1.Controls.Add(this.ultraCheckEditorHasTextFile);
            this.groupBox1.Controls.Add(this.ultraCheckEditorIsArchived);
            this.groupBox1.Controls.Add(this.ultraCheckEditorIsFaxDecoded);
            this.groupBox1.Controls.Add(this.ultraCheckEditorIsFax);
            this.groupBox1.Controls.Add(this.ultraLabelDuration);
            this.groupBox1.Controls.Add(this.ultraLabel8);
            this.groupBox1.Controls.Add(this.ultraLabel9);
            this.groupBox1.Controls.Add(this.ultraLabelChannelID);
            this.groupBox1.Controls.Add(this.ultraLabel11);
            this.groupBox1.Controls.Add(this.ultraLabelStartTime);
            this.groupBox1.Controls.Add(this.ultraLabel10);
            this.groupBox1.Controls.Add(this.ultraLabelStationName);
            this.groupBox1.Controls.Add(this.ultraLabel7);
            this.groupBox1.Controls.Add(this.ultraCheckEditorCompleted);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ultraLabelCallID
            // 
            resources.ApplyResources(this.ultraLabelCallID, "ultraLabelCallID");
            this.ultraLabelCallID.Name = "ultraLabelCallID";
            this.ultraLabelCallID.ReadOnly = true;
            this.toolTip1.SetToolTip(this.ultraLabelCallID, resources.GetString("ultraLabelCallID.ToolTip"));
            this.ultraLabelCallID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditorComment_KeyDown);
            // 
            // ultraCheckEditorHasTextFile
            // 
            appearance3.ForeColorDisabled = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.ultraCheckEditorHasTextFile.Appearance = appearance3;
            this.ultraCheckEditorHasTextFile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorHasTextFile, "ultraCheckEditorHasTextFile");
            this.ultraCheckEditorHasTextFile.Name = "ultraCheckEditorHasTextFile";
            this.toolTip1.SetToolTip(this.ultraCheckEditorHasTextFile, resources.GetString("ultraCheckEditorHasTextFile.ToolTip"));
            // 
            // ultraCheckEditorIsArchived
            // 
            appearance4.ForeColorDisabled = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            this.ultraCheckEditorIsArchived.Appearance = appearance4;
            this.ultraCheckEditorIsArchived.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorIsArchived, "ultraCheckEditorIsArchived");
            this.ultraCheckEditorIsArchived.Name = "ultraCheckEditorIsArchived";
            this.toolTip1.SetToolTip(this.ultraCheckEditorIsArchived, resources.GetString("ultraCheckEditorIsArchived.ToolTip"));
            // 
            // ultraCheckEditorIsFaxDecoded
            // 
            appearance5.ForeColorDisabled = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "|FontData";
            this.ultraCheckEditorIsFaxDecoded.Appearance = appearance5;
            this.ultraCheckEditorIsFaxDecoded.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorIsFaxDecoded, "ultraCheckEditorIsFaxDecoded");
            this.ultraCheckEditorIsFaxDecoded.Name = "ultraCheckEditorIsFaxDecoded";
            this.toolTip1.SetToolTip(this.ultraCheckEditorIsFaxDecoded, resources.GetString("ultraCheckEditorIsFaxDecoded.ToolTip"));
            // 
            // ultraCheckEditorIsFax
            // 
            appearance6.ForeColorDisabled = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "|FontData";
            this.ultraCheckEditorIsFax.Appearance = appearance6;
            this.ultraCheckEditorIsFax.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorIsFax, "ultraCheckEditorIsFax");
            this.ultraCheckEditorIsFax.Name = "ultraCheckEditorIsFax";
            this.toolTip1.SetToolTip(this.ultraCheckEditorIsFax, resources.GetString("ultraCheckEditorIsFax.ToolTip"));
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(appearance9, "appearance9");
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            appearance9.ForceApplyResources = "FontData|";
            this.ultraLabel7.Appearance = appearance9;
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ultraTextEditorFirstName2);
            this.groupBox2.Controls.Add(this.ultraTextEditorFirstName1);
            this.groupBox2.Controls.Add(this.ultraLabel14);
            this.groupBox2.Controls.Add(this.lblGroup);
            this.groupBox2.Controls.Add(this.lblOperator);
            this.groupBox2.Controls.Add(this.ultraLabel4);
            this.groupBox2.Controls.Add(this.edtGroup);
            this.groupBox2.Controls.Add(this.ultraLabel2);
            this.groupBox2.Controls.Add(this.ultraLabel3);
            this.groupBox2.Controls.Add(this.edtOperator);
            this.groupBox2.Controls.Add(this.ultraTextEditorMidName2);
            this.groupBox2.Controls.Add(this.ultraTextEditorNumber2);
            this.groupBox2.Controls.Add(this.ultraTextEditorMidName1);
            this.groupBox2.Controls.Add(this.ultraTextEditorNumber1);
            this.groupBox2.Controls.Add(this.ultraLabel1);
            this.groupBox2.Controls.Add(this.ultraComboEditorDirection);
            this.groupBox2.Controls.Add(this.ultraCheckEditorImportant);
            this.groupBox2.Controls.Add(this.ultraCheckEditorProcessed);
            this.groupBox2.Controls.Add(this.ultraCheckEditorIsMissed);
            this.groupBox2.Controls.Add(this.ultraCheckEditorIsTrash);
            this.groupBox2.Controls.Add(this.ultraTextEditorLastName1);
            this.groupBox2.Controls.Add(this.ultraTextEditorLastName2);
            this.groupBox2.Controls.Add(this.ultraLabel15);
            this.groupBox2.Controls.Add(this.ultraLabel12);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // lblGroup
            // 
            resources.ApplyResources(this.lblGroup, "lblGroup");
            this.lblGroup.Name = "lblGroup";
            // 
            // lblOperator
            // 
            resources.ApplyResources(this.lblOperator, "lblOperator");
            this.lblOperator.Name = "lblOperator";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // edtGroup
            // 
            resources.ApplyResources(this.edtGroup, "edtGroup");
            this.edtGroup.MaxLength = 50;
            this.edtGroup.Name = "edtGroup";
            this.edtGroup.ReadOnly = true;
            this.toolTip1.SetToolTip(this.edtGroup, resources.GetString("edtGroup.ToolTip"));
            // 
            // edtOperator
            // 
            resources.ApplyResources(this.edtOperator, "edtOperator");
            this.edtOperator.MaxLength = 50;
            this.edtOperator.Name = "edtOperator";
            this.edtOperator.ReadOnly = true;
            this.toolTip1.SetToolTip(this.edtOperator, resources.GetString("edtOperator.ToolTip"));
            // 
            // ultraCheckEditorIsMissed
            // 
            resources.ApplyResources(this.ultraCheckEditorIsMissed, "ultraCheckEditorIsMissed");
            this.ultraCheckEditorIsMissed.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.ultraCheckEditorIsMissed.Name = "ultraCheckEditorIsMissed";
            // 
            // ultraCheckEditorIsTrash
            // 
            this.ultraCheckEditorIsTrash.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraCheckEditorIsTrash, "ultraCheckEditorIsTrash");
            this.ultraCheckEditorIsTrash.Name = "ultraCheckEditorIsTrash";
            this.toolTip1.SetToolTip(this.ultraCheckEditorIsTrash, resources.GetString("ultraCheckEditorIsTrash.ToolTip"));
            // 
            // ultraLabel15
            // 
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ultraTextEditorComment);
            this.groupBox3.Controls.Add(this.ultraLabel6);
            this.groupBox3.Controls.Add(this.ultraLabel13);
            this.groupBox3.Controls.Add(this.ultraTextEditorKeywords);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // ultraTextEditorKeywords
            // 
            resources.ApplyResources(this.ultraTextEditorKeywords, "ultraTextEditorKeywords");
            this.ultraTextEditorKeywords.MaxLength = 50;
            this.ultraTextEditorKeywords.Name = "ultraTextEditorKeywords";
            this.toolTip1.SetToolTip(this.ultraTextEditorKeywords, resources.GetString("ultraTextEditorKeywords.ToolTip"));
            // 
            // ultraButtonUndo
            // 
            resources.ApplyResources(this.ultraButtonUndo, "ultraButtonUndo");
            this.ultraButtonUndo.Name = "ultraButtonUndo";
            this.toolTip1.SetToolTip(this.ultraButtonUndo, resources.GetString("ultraButtonUndo.ToolTip"));
            this.ultraButtonUndo.Click += new System.EventHandler(this.ultraButtonUndo_Click);
            // 
            // ultraButtonPlay
            // 
            resources.ApplyResources(this.ultraButtonPlay, "ultraButtonPlay");
            this.ultraButtonPlay.Name = "ultraButtonPlay";
            this.toolTip1.SetToolTip(this.ultraButtonPlay, resources.GetString("ultraButtonPlay.ToolTip"));
            this.ultraButtonPlay.Click += new System.EventHandler(this.ultraButtonPlay_Click);
            // 
            // UCRecordLabel
            // 
            this.Controls.Add(this.ultraButtonPlay);
            this.Controls.Add(this.ultraButtonUndo);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ultraButtonNext);
            this.Controls.Add(this.ultraButtonPrev);
            this.Controls.Add(this.ultraButtonClose);
            this.Controls.Add(this.ultraButtonSave);
            this.Name = "UCRecordLabel";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCRecordLabel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorProcessed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorImportant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLastName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorMidName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorFirstName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorNumber2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLastName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorMidName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorFirstName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorNumber1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorCompleted)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraLabelCallID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorHasTextFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsArchived)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsFaxDecoded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsFax)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsMissed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorIsTrash)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorKeywords)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion //Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
