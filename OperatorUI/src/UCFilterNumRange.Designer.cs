namespace OperatorUI
{
    partial class UCFilterNumRange
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterNumRange));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.clab_check = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraButtonClear = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.numFrom = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numTo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ((System.ComponentModel.ISupportInitialize)(this.clab_check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTo)).BeginInit();
            this.SuspendLayout();
            // 
            // clab_check
            // 
            resources.ApplyResources(this.clab_check, "clab_check");
            this.clab_check.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.clab_check.Name = "clab_check";
            this.clab_check.CheckedChanged += new System.EventHandler(this.clab_check_CheckedChanged);
            // 
            // ultraButtonClear
            // 
            resources.ApplyResources(this.ultraButtonClear, "ultraButtonClear");
            this.ultraButtonClear.Name = "ultraButtonClear";
            this.ultraButtonClear.Click += new System.EventHandler(this.ultraButtonClear_Click);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Click += new System.EventHandler(this.ultraLabel1_Click);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.ultraLabel2.Appearance = appearance2;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // numFrom
            // 
            resources.ApplyResources(this.numFrom, "numFrom");
            this.numFrom.MaskInput = "nnnnn";
            this.numFrom.MaxValue = 99999;
            this.numFrom.MinValue = 0;
            this.numFrom.Name = "numFrom";
            this.numFrom.PromptChar = ' ';
            this.numFrom.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numFrom.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // numTo
            // 
            resources.ApplyResources(this.numTo, "numTo");
            this.numTo.MaxValue = 99999;
            this.numTo.MinValue = 0;
            this.numTo.Name = "numTo";
            this.numTo.PromptChar = ' ';
            this.numTo.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numTo.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCFilterNumRange
            // 
            this.Controls.Add(this.numTo);
            this.Controls.Add(this.numFrom);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraButtonClear);
            this.Controls.Add(this.clab_check);
            this.Name = "UCFilterNumRange";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCFilterDuration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.clab_check)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraCheckEditor clab_check;
        private Infragistics.Win.Misc.UltraButton ultraButtonClear;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numFrom;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numTo;
    }
}
