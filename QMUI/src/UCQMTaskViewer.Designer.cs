namespace QMUI
{
    partial class UCQMTaskViewer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCQMTaskViewer));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.cbShowOnlyTaskCalls = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ctrlErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnApply = new Infragistics.Win.Misc.UltraButton();
            this.ucTaskSelector = new QMCommon.UCQMTaskSelector();
            this.btnRefresh = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowOnlyTaskCalls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cbShowOnlyTaskCalls
            // 
            resources.ApplyResources(this.cbShowOnlyTaskCalls, "cbShowOnlyTaskCalls");
            this.cbShowOnlyTaskCalls.Name = "cbShowOnlyTaskCalls";
            // 
            // ctrlErrorProvider
            // 
            this.ctrlErrorProvider.ContainerControl = this;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ucTaskSelector
            // 
            resources.ApplyResources(this.ucTaskSelector, "ucTaskSelector");
            this.ucTaskSelector.Name = "ucTaskSelector";
            // 
            // btnRefresh
            // 
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.btnRefresh.Appearance = appearance1;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // UCQMTaskVeiwer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.ucTaskSelector);
            this.Controls.Add(this.cbShowOnlyTaskCalls);
            this.Name = "UCQMTaskVeiwer";
            this.Load += new System.EventHandler(this.UCQMTaskVeiwer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbShowOnlyTaskCalls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbShowOnlyTaskCalls;
        private System.Windows.Forms.ErrorProvider ctrlErrorProvider;
        private QMCommon.UCQMTaskSelector ucTaskSelector;
        private Infragistics.Win.Misc.UltraButton btnApply;
        private Infragistics.Win.Misc.UltraButton btnRefresh;
    }
}
