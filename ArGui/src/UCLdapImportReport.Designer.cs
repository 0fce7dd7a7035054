namespace ArGui
{
    partial class UCLdapImportReport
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

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbSummary;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLdapImportReport));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbSummary = new System.Windows.Forms.TextBox();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.tbSummary);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // tbSummary
            // 
            this.tbSummary.AccessibleDescription = null;
            this.tbSummary.AccessibleName = null;
            resources.ApplyResources(this.tbSummary, "tbSummary");
            this.tbSummary.BackgroundImage = null;
            this.tbSummary.Font = null;
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.ReadOnly = true;
            // 
            // ucBottomBorderedBar1
            // 
            this.ucBottomBorderedBar1.AccessibleDescription = null;
            this.ucBottomBorderedBar1.AccessibleName = null;
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.BackgroundImage = null;
            this.ucBottomBorderedBar1.Font = null;
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // UCLdapImportReport
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Font = null;
            this.Name = "UCLdapImportReport";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
