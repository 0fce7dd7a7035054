using System;
namespace OperatorUI
{
    public partial class UCOptionsLdap
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PropertyGrid propertyGridSettings;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox listBoxServers;
        private System.Windows.Forms.TableLayoutPanel tblLayoutPanel;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlServers;
        private System.Windows.Forms.Label lblLdapServers;
        private System.Windows.Forms.Panel pnlPropertyGrid;
        private System.Windows.Forms.Label lblPropertiesGrid;        
        private System.Windows.Forms.Panel pnlCheckConnection;
        private System.Windows.Forms.Button btnTestConnection;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">True si les ressources managées doivent être supprimées ; sinon, False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Composants Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOptionsLdap));
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listBoxServers = new System.Windows.Forms.ListBox();
            this.propertyGridSettings = new System.Windows.Forms.PropertyGrid();
            this.tblLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPropertyGrid = new System.Windows.Forms.Panel();
            this.lblPropertiesGrid = new System.Windows.Forms.Label();
            this.pnlServers = new System.Windows.Forms.Panel();
            this.lblLdapServers = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlCheckConnection = new System.Windows.Forms.Panel();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.tblLayoutPanel.SuspendLayout();
            this.pnlPropertyGrid.SuspendLayout();
            this.pnlServers.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlCheckConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listBoxServers
            // 
            resources.ApplyResources(this.listBoxServers, "listBoxServers");
            this.listBoxServers.FormattingEnabled = true;
            this.listBoxServers.Name = "listBoxServers";
            this.listBoxServers.SelectedIndexChanged += new System.EventHandler(this.listBoxServers_SelectedIndexChanged);
            // 
            // propertyGridSettings
            // 
            resources.ApplyResources(this.propertyGridSettings, "propertyGridSettings");
            this.propertyGridSettings.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGridSettings.Name = "propertyGridSettings";
            this.propertyGridSettings.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGridSettings.ToolbarVisible = false;
            this.propertyGridSettings.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridSettings_PropertyValueChanged);
            // 
            // tblLayoutPanel
            // 
            resources.ApplyResources(this.tblLayoutPanel, "tblLayoutPanel");
            this.tblLayoutPanel.Controls.Add(this.pnlPropertyGrid, 1, 0);
            this.tblLayoutPanel.Controls.Add(this.pnlServers, 0, 0);
            this.tblLayoutPanel.Controls.Add(this.pnlButtons, 0, 1);
            this.tblLayoutPanel.Controls.Add(this.pnlCheckConnection, 1, 1);
            this.tblLayoutPanel.Name = "tblLayoutPanel";
            // 
            // pnlPropertyGrid
            // 
            this.pnlPropertyGrid.Controls.Add(this.propertyGridSettings);
            this.pnlPropertyGrid.Controls.Add(this.lblPropertiesGrid);
            resources.ApplyResources(this.pnlPropertyGrid, "pnlPropertyGrid");
            this.pnlPropertyGrid.Name = "pnlPropertyGrid";
            // 
            // lblPropertiesGrid
            // 
            resources.ApplyResources(this.lblPropertiesGrid, "lblPropertiesGrid");
            this.lblPropertiesGrid.Name = "lblPropertiesGrid";
            // 
            // pnlServers
            // 
            this.pnlServers.Controls.Add(this.listBoxServers);
            this.pnlServers.Controls.Add(this.lblLdapServers);
            resources.ApplyResources(this.pnlServers, "pnlServers");
            this.pnlServers.Name = "pnlServers";
            // 
            // lblLdapServers
            // 
            resources.ApplyResources(this.lblLdapServers, "lblLdapServers");
            this.lblLdapServers.Name = "lblLdapServers";
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // pnlCheckConnection
            // 
            resources.ApplyResources(this.pnlCheckConnection, "pnlCheckConnection");
            this.pnlCheckConnection.Controls.Add(this.btnTestConnection);
            this.pnlCheckConnection.Name = "pnlCheckConnection";
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // UCOptionsLdap
            // 
            this.Controls.Add(this.tblLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(550, 100);
            this.Name = "UCOptionsLdap";
            resources.ApplyResources(this, "$this");
            this.tblLayoutPanel.ResumeLayout(false);
            this.tblLayoutPanel.PerformLayout();
            this.pnlPropertyGrid.ResumeLayout(false);
            this.pnlPropertyGrid.PerformLayout();
            this.pnlServers.ResumeLayout(false);
            this.pnlServers.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlCheckConnection.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
