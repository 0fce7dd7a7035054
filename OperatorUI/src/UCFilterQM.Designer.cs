namespace OperatorUI
{
    partial class UCFilterQM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterQM));
            this.clab_check = new System.Windows.Forms.CheckBox();
            this.ucqmTaskSelector1 = new QMCommon.UCQMTaskSelector();
            this.panelQm = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // clab_check
            // 
            resources.ApplyResources(this.clab_check, "clab_check");
            this.clab_check.Name = "clab_check";
            this.clab_check.UseVisualStyleBackColor = true;
            this.clab_check.CheckedChanged += new System.EventHandler(this.clab_check_CheckedChanged);
            // 
            // ucqmTaskSelector1
            // 
            resources.ApplyResources(this.ucqmTaskSelector1, "ucqmTaskSelector1");
            this.ucqmTaskSelector1.Name = "ucqmTaskSelector1";
            // 
            // panelQm
            // 
            resources.ApplyResources(this.panelQm, "panelQm");
            this.panelQm.Name = "panelQm";
            // 
            // UCFilterQM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelQm);
            this.Controls.Add(this.clab_check);
            this.Controls.Add(this.ucqmTaskSelector1);
            this.Name = "UCFilterQM";
            this.Load += new System.EventHandler(this.UCFilterQM_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private QMCommon.UCQMTaskSelector ucqmTaskSelector1;
        private System.Windows.Forms.CheckBox clab_check;
        private System.Windows.Forms.FlowLayoutPanel panelQm;
    }
}
