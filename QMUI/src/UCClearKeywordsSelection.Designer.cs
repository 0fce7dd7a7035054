namespace QMUI
{
    partial class UCClearKeywordsSelection
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCClearKeywordsSelection));
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.ugSelectedKeywords = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ugSelectedKeywords)).BeginInit();
            this.SuspendLayout();
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // ugSelectedKeywords
            // 
            resources.ApplyResources(this.ugSelectedKeywords, "ugSelectedKeywords");
            this.ugSelectedKeywords.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugSelectedKeywords.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ugSelectedKeywords.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ugSelectedKeywords.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugSelectedKeywords.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugSelectedKeywords.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugSelectedKeywords.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugSelectedKeywords.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugSelectedKeywords.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugSelectedKeywords.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugSelectedKeywords.Name = "ugSelectedKeywords";
            this.ugSelectedKeywords.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugSelectedKeywords_InitializeLayout);
            this.ugSelectedKeywords.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ugSelectedKeywords_ClickCell);
            this.ugSelectedKeywords.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.ugSelectedKeywords_DoubleClickCell);
            this.ugSelectedKeywords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugSelectedKeywords_KeyDown);
            // 
            // UCClearKeywordsSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ugSelectedKeywords);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Name = "UCClearKeywordsSelection";
            ((System.ComponentModel.ISupportInitialize)(this.ugSelectedKeywords)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugSelectedKeywords;
    }
}
