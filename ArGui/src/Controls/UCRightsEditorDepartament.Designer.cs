namespace ArGui.Controls
{
    partial class UCRightsEditorDepartament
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRightsEditorDepartament));
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnPriveleges = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGridDepartamentOperators = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblDepartamentText = new Infragistics.Win.Misc.UltraLabel();
            this.mainLayoutPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDepartamentOperators)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutPanel
            // 
            resources.ApplyResources(this.mainLayoutPanel, "mainLayoutPanel");
            this.mainLayoutPanel.Controls.Add(this.panel3, 1, 0);
            this.mainLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnPriveleges);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnPriveleges
            // 
            resources.ApplyResources(this.btnPriveleges, "btnPriveleges");
            this.btnPriveleges.Name = "btnPriveleges";
            this.btnPriveleges.Click += new System.EventHandler(this.btnPriveleges_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraGridDepartamentOperators);
            this.panel1.Controls.Add(this.lblDepartamentText);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ultraGridDepartamentOperators
            // 
            resources.ApplyResources(this.ultraGridDepartamentOperators, "ultraGridDepartamentOperators");
            this.ultraGridDepartamentOperators.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridDepartamentOperators.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDepartamentOperators.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridDepartamentOperators.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridDepartamentOperators.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDepartamentOperators.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ultraGridDepartamentOperators.Name = "ultraGridDepartamentOperators";
            this.ultraGridDepartamentOperators.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridDepartamentOperators_InitializeLayout);
            // 
            // lblDepartamentText
            // 
            resources.ApplyResources(this.lblDepartamentText, "lblDepartamentText");
            this.lblDepartamentText.Name = "lblDepartamentText";
            // 
            // UCRightsEditorDepartament
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(282, 89);
            this.Name = "UCRightsEditorDepartament";
            this.mainLayoutPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDepartamentOperators)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraButton btnPriveleges;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridDepartamentOperators;
        private Infragistics.Win.Misc.UltraLabel lblDepartamentText;
    }
}
