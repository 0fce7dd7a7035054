namespace OperatorUI
{
    partial class FormKeywordsFilterWizard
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKeywordsFilterWizard));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.btnKeywordAdd = new Infragistics.Win.Misc.UltraButton();
            this.btnKeywordAddOperator = new Infragistics.Win.Misc.UltraButton();
            this.lvGroup = new System.Windows.Forms.ListView();
            this.btnGroupAdd = new Infragistics.Win.Misc.UltraButton();
            this.btnGroupAddOperator = new Infragistics.Win.Misc.UltraButton();
            this.btnGroupRemove = new Infragistics.Win.Misc.UltraButton();
            this.ugbPrepareKywordsGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnKeywordRemove = new Infragistics.Win.Misc.UltraButton();
            this.ugbSummary = new Infragistics.Win.Misc.UltraGroupBox();
            this.lvSummary = new System.Windows.Forms.ListView();
            this.btnApply = new Infragistics.Win.Misc.UltraButton();
            this.ucbKeyword = new NetUtils.SafeUltraComboEditor();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrepareKywordsGroup)).BeginInit();
            this.ugbPrepareKywordsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSummary)).BeginInit();
            this.ugbSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucbKeyword)).BeginInit();
            this.SuspendLayout();
            // 
            // btnKeywordAdd
            // 
            resources.ApplyResources(this.btnKeywordAdd, "btnKeywordAdd");
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.btnKeywordAdd.Appearance = appearance1;
            this.btnKeywordAdd.CausesValidation = false;
            this.btnKeywordAdd.Name = "btnKeywordAdd";
            this.btnKeywordAdd.Click += new System.EventHandler(this.btnKeywordAdd_Click);
            // 
            // btnKeywordAddOperator
            // 
            resources.ApplyResources(this.btnKeywordAddOperator, "btnKeywordAddOperator");
            this.btnKeywordAddOperator.CausesValidation = false;
            this.btnKeywordAddOperator.Name = "btnKeywordAddOperator";
            this.btnKeywordAddOperator.Click += new System.EventHandler(this.btnKeywordAddOperator_Click);
            // 
            // lvGroup
            // 
            resources.ApplyResources(this.lvGroup, "lvGroup");
            this.lvGroup.Name = "lvGroup";
            this.lvGroup.ShowItemToolTips = true;
            this.lvGroup.UseCompatibleStateImageBehavior = false;
            this.lvGroup.View = System.Windows.Forms.View.List;
            this.lvGroup.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvGroup_ItemSelectionChanged);
            this.lvGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvGroup_KeyDown);
            // 
            // btnGroupAdd
            // 
            resources.ApplyResources(this.btnGroupAdd, "btnGroupAdd");
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            this.btnGroupAdd.Appearance = appearance2;
            this.btnGroupAdd.CausesValidation = false;
            this.btnGroupAdd.Name = "btnGroupAdd";
            this.btnGroupAdd.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // btnGroupAddOperator
            // 
            resources.ApplyResources(this.btnGroupAddOperator, "btnGroupAddOperator");
            this.btnGroupAddOperator.CausesValidation = false;
            this.btnGroupAddOperator.Name = "btnGroupAddOperator";
            this.btnGroupAddOperator.Click += new System.EventHandler(this.btnAddGrpOperator_Click);
            // 
            // btnGroupRemove
            // 
            resources.ApplyResources(this.btnGroupRemove, "btnGroupRemove");
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            this.btnGroupRemove.Appearance = appearance3;
            this.btnGroupRemove.CausesValidation = false;
            this.btnGroupRemove.Name = "btnGroupRemove";
            this.btnGroupRemove.Click += new System.EventHandler(this.btnGroupRemove_Click);
            // 
            // ugbPrepareKywordsGroup
            // 
            resources.ApplyResources(this.ugbPrepareKywordsGroup, "ugbPrepareKywordsGroup");
            this.ugbPrepareKywordsGroup.Controls.Add(this.lvGroup);
            this.ugbPrepareKywordsGroup.Controls.Add(this.btnKeywordAdd);
            this.ugbPrepareKywordsGroup.Controls.Add(this.btnKeywordAddOperator);
            this.ugbPrepareKywordsGroup.Controls.Add(this.btnKeywordRemove);
            this.ugbPrepareKywordsGroup.Name = "ugbPrepareKywordsGroup";
            this.ugbPrepareKywordsGroup.SupportThemes = false;
            // 
            // btnKeywordRemove
            // 
            resources.ApplyResources(this.btnKeywordRemove, "btnKeywordRemove");
            this.btnKeywordRemove.CausesValidation = false;
            this.btnKeywordRemove.Name = "btnKeywordRemove";
            this.btnKeywordRemove.Click += new System.EventHandler(this.btnKeywordRemove_Click);
            // 
            // ugbSummary
            // 
            resources.ApplyResources(this.ugbSummary, "ugbSummary");
            this.ugbSummary.Controls.Add(this.lvSummary);
            this.ugbSummary.Controls.Add(this.btnGroupRemove);
            this.ugbSummary.Controls.Add(this.btnGroupAddOperator);
            this.ugbSummary.Controls.Add(this.btnGroupAdd);
            this.ugbSummary.Name = "ugbSummary";
            this.ugbSummary.SupportThemes = false;
            // 
            // lvSummary
            // 
            resources.ApplyResources(this.lvSummary, "lvSummary");
            this.lvSummary.MultiSelect = false;
            this.lvSummary.Name = "lvSummary";
            this.lvSummary.ShowItemToolTips = true;
            this.lvSummary.UseCompatibleStateImageBehavior = false;
            this.lvSummary.View = System.Windows.Forms.View.List;
            this.lvSummary.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSummary_ItemSelectionChanged);
            this.lvSummary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvSummary_KeyDown);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.CausesValidation = false;
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ucbKeyword
            // 
            resources.ApplyResources(this.ucbKeyword, "ucbKeyword");
            this.ucbKeyword.AutoComplete = true;
            this.ucbKeyword.Name = "ucbKeyword";
            this.ucbKeyword.ShowOverflowIndicator = true;
            this.ucbKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ucbKeyword_KeyDown);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormKeywordsFilterWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ucbKeyword);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.ugbSummary);
            this.Controls.Add(this.ugbPrepareKywordsGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKeywordsFilterWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormKeywordsFilterWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrepareKywordsGroup)).EndInit();
            this.ugbPrepareKywordsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbSummary)).EndInit();
            this.ugbSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucbKeyword)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnKeywordAdd;
        private Infragistics.Win.Misc.UltraButton btnKeywordAddOperator;
        private System.Windows.Forms.ListView lvGroup;
        private Infragistics.Win.Misc.UltraButton btnGroupAdd;
        private Infragistics.Win.Misc.UltraButton btnGroupAddOperator;
        private Infragistics.Win.Misc.UltraButton btnGroupRemove;
        private Infragistics.Win.Misc.UltraGroupBox ugbPrepareKywordsGroup;
        private Infragistics.Win.Misc.UltraGroupBox ugbSummary;
        private Infragistics.Win.Misc.UltraButton btnApply;
        private Infragistics.Win.Misc.UltraButton btnKeywordRemove;
        private System.Windows.Forms.ListView lvSummary;
        private NetUtils.SafeUltraComboEditor ucbKeyword;
        private Infragistics.Win.Misc.UltraButton btnCancel;
    }
}
