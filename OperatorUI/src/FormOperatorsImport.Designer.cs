namespace OperatorUI
{
    partial class FormOperatorsImport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOperatorsImport));
            this.ucOperatorsImport1 = new OperatorUI.UCOperatorsImport();
            this.SuspendLayout();
            // 
            // ucOperatorsImport1
            // 
            resources.ApplyResources(this.ucOperatorsImport1, "ucOperatorsImport1");
            this.ucOperatorsImport1.Name = "ucOperatorsImport1";
            // 
            // FormOperatorsImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucOperatorsImport1);
            this.Name = "FormOperatorsImport";
            this.ResumeLayout(false);

        }

        #endregion
        public event System.EventHandler ImportComplete
        {
            add { ucOperatorsImport1.ImportComplete += value; }
            remove { ucOperatorsImport1.ImportComplete -= value; }
        }
        private UCOperatorsImport ucOperatorsImport1;
    }
}
