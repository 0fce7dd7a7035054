using System;
using System.Windows.Forms;
using CallsFilterLib;

namespace OperatorUI
{
    partial class UCSubscriber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSubscriber));
            this.ultraCheckEditorMiddleName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorFirstName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorLastName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorSubscriber = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraButtonClearSubscriber = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonClearLastName = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonClearFirstName = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonClearMiddleName = new Infragistics.Win.Misc.UltraButton();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraTextEditorSubscriber = new UCEditorWithDelay();
            this.ultraTextEditorMiddleName = new UCEditorWithDelay();
            this.ultraTextEditorFirstName = new UCEditorWithDelay();
            this.ultraTextEditorLastName = new UCEditorWithDelay();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorMiddleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorFirstName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorSubscriber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorSubscriber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorMiddleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorFirstName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLastName)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraCheckEditorMiddleName
            // 
            resources.ApplyResources(this.ultraCheckEditorMiddleName, "ultraCheckEditorMiddleName");
            this.ultraCheckEditorMiddleName.Name = "ultraCheckEditorMiddleName";
            this.toolTip1.SetToolTip(this.ultraCheckEditorMiddleName, resources.GetString("ultraCheckEditorMiddleName.ToolTip"));
            this.ultraCheckEditorMiddleName.CheckedChanged += new System.EventHandler(this.ultraCheckEditorMiddleName_CheckedChanged);
            // 
            // ultraCheckEditorFirstName
            // 
            resources.ApplyResources(this.ultraCheckEditorFirstName, "ultraCheckEditorFirstName");
            this.ultraCheckEditorFirstName.Name = "ultraCheckEditorFirstName";
            this.toolTip1.SetToolTip(this.ultraCheckEditorFirstName, resources.GetString("ultraCheckEditorFirstName.ToolTip"));
            this.ultraCheckEditorFirstName.CheckedChanged += new System.EventHandler(this.ultraCheckEditorFirstName_CheckedChanged);
            // 
            // ultraCheckEditorLastName
            // 
            resources.ApplyResources(this.ultraCheckEditorLastName, "ultraCheckEditorLastName");
            this.ultraCheckEditorLastName.Name = "ultraCheckEditorLastName";
            this.toolTip1.SetToolTip(this.ultraCheckEditorLastName, resources.GetString("ultraCheckEditorLastName.ToolTip"));
            this.ultraCheckEditorLastName.CheckedChanged += new System.EventHandler(this.ultraCheckEditorLastName_CheckedChanged);
            // 
            // ultraCheckEditorSubscriber
            // 
            resources.ApplyResources(this.ultraCheckEditorSubscriber, "ultraCheckEditorSubscriber");
            this.ultraCheckEditorSubscriber.Name = "ultraCheckEditorSubscriber";
            this.toolTip1.SetToolTip(this.ultraCheckEditorSubscriber, resources.GetString("ultraCheckEditorSubscriber.ToolTip"));
            this.ultraCheckEditorSubscriber.CheckedChanged += new System.EventHandler(this.ultraCheckEditorSubscriber_CheckedChanged);
            // 
            // ultraButtonClearSubscriber
            // 
            resources.ApplyResources(this.ultraButtonClearSubscriber, "ultraButtonClearSubscriber");
            this.ultraButtonClearSubscriber.Name = "ultraButtonClearSubscriber";
            this.ultraButtonClearSubscriber.Click += new System.EventHandler(this.ultraButtonClearSubscriber_Click);
            // 
            // ultraButtonClearLastName
            // 
            resources.ApplyResources(this.ultraButtonClearLastName, "ultraButtonClearLastName");
            this.ultraButtonClearLastName.Name = "ultraButtonClearLastName";
            this.ultraButtonClearLastName.Click += new System.EventHandler(this.ultraButtonClearLastName_Click);
            // 
            // ultraButtonClearFirstName
            // 
            resources.ApplyResources(this.ultraButtonClearFirstName, "ultraButtonClearFirstName");
            this.ultraButtonClearFirstName.Name = "ultraButtonClearFirstName";
            this.ultraButtonClearFirstName.Click += new System.EventHandler(this.ultraButtonClearFirstName_Click);
            // 
            // ultraButtonClearMiddleName
            // 
            resources.ApplyResources(this.ultraButtonClearMiddleName, "ultraButtonClearMiddleName");
            this.ultraButtonClearMiddleName.Name = "ultraButtonClearMiddleName";
            this.ultraButtonClearMiddleName.Click += new System.EventHandler(this.ultraButtonClearMiddleName_Click);
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            this.ultraToolTipManager1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // ultraTextEditorSubscriber
            // 
            resources.ApplyResources(this.ultraTextEditorSubscriber, "ultraTextEditorSubscriber");
            this.ultraTextEditorSubscriber.Name = "ultraTextEditorSubscriber";
            this.ultraTextEditorSubscriber.TextDataChangedDelay = 1000;
            this.ultraTextEditorSubscriber.TextDataChanged += new System.EventHandler(this.ultraTextEditorSubscriber_TextDataChanged);
            this.ultraTextEditorSubscriber.ValueChanged += new System.EventHandler(this.ultraTextEditor_ValueChanged);
            // 
            // ultraTextEditorMiddleName
            // 
            resources.ApplyResources(this.ultraTextEditorMiddleName, "ultraTextEditorMiddleName");
            this.ultraTextEditorMiddleName.Name = "ultraTextEditorMiddleName";
            this.ultraTextEditorMiddleName.TextDataChangedDelay = 1000;
            this.ultraTextEditorMiddleName.TextDataChanged += new System.EventHandler(this.ultraTextEditorMiddleName_TextDataChanged);
            // 
            // ultraTextEditorFirstName
            // 
            resources.ApplyResources(this.ultraTextEditorFirstName, "ultraTextEditorFirstName");
            this.ultraTextEditorFirstName.Name = "ultraTextEditorFirstName";
            this.ultraTextEditorFirstName.TextDataChangedDelay = 1000;
            this.ultraTextEditorFirstName.TextDataChanged += new System.EventHandler(this.ultraTextEditorFirstName_TextDataChanged);
            this.ultraTextEditorFirstName.ValueChanged += new System.EventHandler(this.ultraTextEditor_ValueChanged);
            // 
            // ultraTextEditorLastName
            // 
            resources.ApplyResources(this.ultraTextEditorLastName, "ultraTextEditorLastName");
            this.ultraTextEditorLastName.Name = "ultraTextEditorLastName";
            this.ultraTextEditorLastName.TextDataChangedDelay = 1000;
            this.ultraTextEditorLastName.TextDataChanged += new System.EventHandler(this.ultraTextEditorLastName_TextDataChanged);
            // 
            // UCSubscriber
            // 
            this.Controls.Add(this.ultraButtonClearSubscriber);
            this.Controls.Add(this.ultraTextEditorSubscriber);
            this.Controls.Add(this.ultraCheckEditorSubscriber);
            this.Controls.Add(this.ultraButtonClearMiddleName);
            this.Controls.Add(this.ultraButtonClearFirstName);
            this.Controls.Add(this.ultraButtonClearLastName);
            this.Controls.Add(this.ultraTextEditorMiddleName);
            this.Controls.Add(this.ultraTextEditorFirstName);
            this.Controls.Add(this.ultraTextEditorLastName);
            this.Controls.Add(this.ultraCheckEditorMiddleName);
            this.Controls.Add(this.ultraCheckEditorFirstName);
            this.Controls.Add(this.ultraCheckEditorLastName);
            this.Name = "UCSubscriber";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCSubscriber_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorMiddleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorSubscriber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorSubscriber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorMiddleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorLastName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorMiddleName;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorFirstName;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorLastName;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorSubscriber;
        private UCEditorWithDelay ultraTextEditorSubscriber;
        private UCEditorWithDelay ultraTextEditorLastName;
        private UCEditorWithDelay ultraTextEditorFirstName;
        private UCEditorWithDelay ultraTextEditorMiddleName;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraButton ultraButtonClearSubscriber;
        private Infragistics.Win.Misc.UltraButton ultraButtonClearLastName;
        private Infragistics.Win.Misc.UltraButton ultraButtonClearFirstName;
        private Infragistics.Win.Misc.UltraButton ultraButtonClearMiddleName;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
    }
}
