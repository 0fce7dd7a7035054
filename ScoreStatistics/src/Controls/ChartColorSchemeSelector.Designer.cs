namespace ScoreStatistics.Controls
{
    partial class ChartColorSchemeSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.cmbScheme = new NetUtils.SafeUltraComboEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabStripControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabStripControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnColorDelete = new Infragistics.Win.Misc.UltraButton();
            this.btnColorAdd = new Infragistics.Win.Misc.UltraButton();
            this.ultraGridColors = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnSaveScheme = new Infragistics.Win.Misc.UltraButton();
            this.btnDeleteScheme = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScheme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabStripControl1)).BeginInit();
            this.ultraTabStripControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridColors)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbScheme
            // 
            this.cmbScheme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbScheme.Location = new System.Drawing.Point(3, 21);
            this.cmbScheme.Name = "cmbScheme";
            this.cmbScheme.Size = new System.Drawing.Size(230, 21);
            this.cmbScheme.TabIndex = 0;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(1, 4);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(109, 14);
            this.ultraLabel1.TabIndex = 1;
            this.ultraLabel1.Text = "Select color scheme:";
            // 
            // ultraTabStripControl1
            // 
            this.ultraTabStripControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabStripControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabStripControl1.Location = new System.Drawing.Point(3, 50);
            this.ultraTabStripControl1.Name = "ultraTabStripControl1";
            this.ultraTabStripControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.btnColorDelete,
            this.btnColorAdd,
            this.ultraGridColors});
            this.ultraTabStripControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabStripControl1.Size = new System.Drawing.Size(230, 219);
            this.ultraTabStripControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.ultraTabStripControl1.TabIndex = 2;
            this.ultraTabStripControl1.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            ultraTab1.Key = "col";
            ultraTab1.Text = "Column";
            ultraTab2.Key = "pie";
            ultraTab2.Text = "Pie";
            this.ultraTabStripControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabStripControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabStripControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnColorDelete);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnColorAdd);
            this.ultraTabSharedControlsPage1.Controls.Add(this.ultraGridColors);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(1, 1);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(228, 198);
            // 
            // btnColorDelete
            // 
            this.btnColorDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColorDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColorDelete.Location = new System.Drawing.Point(145, 37);
            this.btnColorDelete.Name = "btnColorDelete";
            this.btnColorDelete.Size = new System.Drawing.Size(75, 23);
            this.btnColorDelete.TabIndex = 18;
            this.btnColorDelete.Text = "Delete";
            // 
            // btnColorAdd
            // 
            this.btnColorAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColorAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColorAdd.Location = new System.Drawing.Point(145, 8);
            this.btnColorAdd.Name = "btnColorAdd";
            this.btnColorAdd.Size = new System.Drawing.Size(75, 23);
            this.btnColorAdd.TabIndex = 17;
            this.btnColorAdd.Text = "Add";
            this.btnColorAdd.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ultraGridColors
            // 
            this.ultraGridColors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridColors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridColors.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridColors.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridColors.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridColors.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridColors.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridColors.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGridColors.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance1.BackColor = System.Drawing.Color.Green;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ultraGridColors.DisplayLayout.Override.RowAppearance = appearance1;
            this.ultraGridColors.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridColors.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridColors.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridColors.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridColors.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridColors.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGridColors.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGridColors.Location = new System.Drawing.Point(8, 8);
            this.ultraGridColors.Name = "ultraGridColors";
            this.ultraGridColors.Size = new System.Drawing.Size(131, 182);
            this.ultraGridColors.TabIndex = 16;
            this.ultraGridColors.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridColors_InitializeRow);
            // 
            // btnSaveScheme
            // 
            this.btnSaveScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveScheme.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveScheme.Location = new System.Drawing.Point(77, 275);
            this.btnSaveScheme.Name = "btnSaveScheme";
            this.btnSaveScheme.Size = new System.Drawing.Size(75, 23);
            this.btnSaveScheme.TabIndex = 17;
            this.btnSaveScheme.Text = "Save";
            this.btnSaveScheme.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDeleteScheme
            // 
            this.btnDeleteScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteScheme.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteScheme.Location = new System.Drawing.Point(158, 275);
            this.btnDeleteScheme.Name = "btnDeleteScheme";
            this.btnDeleteScheme.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteScheme.TabIndex = 18;
            this.btnDeleteScheme.Text = "Delete";
            // 
            // ChartColorSchemeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDeleteScheme);
            this.Controls.Add(this.ultraTabStripControl1);
            this.Controls.Add(this.btnSaveScheme);
            this.Controls.Add(this.cmbScheme);
            this.Controls.Add(this.ultraLabel1);
            this.Name = "ChartColorSchemeSelector";
            this.Size = new System.Drawing.Size(236, 303);
            this.Load += new System.EventHandler(this.ChartColorSchemeSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbScheme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabStripControl1)).EndInit();
            this.ultraTabStripControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridColors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NetUtils.SafeUltraComboEditor cmbScheme;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabStripControl ultraTabStripControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridColors;
        private Infragistics.Win.Misc.UltraButton btnColorDelete;
        private Infragistics.Win.Misc.UltraButton btnColorAdd;
        private Infragistics.Win.Misc.UltraButton btnSaveScheme;
        private Infragistics.Win.Misc.UltraButton btnDeleteScheme;
    }
}
