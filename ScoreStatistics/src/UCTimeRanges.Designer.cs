using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using ScoreStatistics.Classes;
using NetUIResources;
using NetUtils;

namespace ScoreStatistics
{
    partial class UCTimeRanges
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCBottomBorderedBar ucBottomBorderedBar1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private RadioButton rbCustomTimeRange;
        private RadioButton rbExistingTimeRange;
        private UltraGroupBox gbCustomTimeRange;
        private Panel pnlCustomTimeRange;
        private Label label3;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartTo;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartFrom;
        private Label label2;
        private UltraGroupBox gbExistingTimeRange;
        private Panel pnlExistingTimeRange;
        private UltraLabel ultraLabel3;
        private SafeUltraComboEditor cmbTimeRange;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTimeRanges));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbCustomTimeRange = new System.Windows.Forms.RadioButton();
            this.rbExistingTimeRange = new System.Windows.Forms.RadioButton();
            this.gbCustomTimeRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlCustomTimeRange = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.dteStartTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dteStartFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.gbExistingTimeRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlExistingTimeRange = new System.Windows.Forms.Panel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbTimeRange = new NetUtils.SafeUltraComboEditor();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCustomTimeRange)).BeginInit();
            this.gbCustomTimeRange.SuspendLayout();
            this.pnlCustomTimeRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbExistingTimeRange)).BeginInit();
            this.gbExistingTimeRange.SuspendLayout();
            this.pnlExistingTimeRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.rbCustomTimeRange);
            this.panel1.Controls.Add(this.rbExistingTimeRange);
            this.panel1.Controls.Add(this.gbCustomTimeRange);
            this.panel1.Controls.Add(this.gbExistingTimeRange);
            this.panel1.Name = "panel1";
            // 
            // rbCustomTimeRange
            // 
            resources.ApplyResources(this.rbCustomTimeRange, "rbCustomTimeRange");
            this.rbCustomTimeRange.Name = "rbCustomTimeRange";
            this.rbCustomTimeRange.UseVisualStyleBackColor = true;
            this.rbCustomTimeRange.CheckedChanged += new System.EventHandler(this.rbCustomTimeRange_CheckedChanged);
            // 
            // rbExistingTimeRange
            // 
            resources.ApplyResources(this.rbExistingTimeRange, "rbExistingTimeRange");
            this.rbExistingTimeRange.Checked = true;
            this.rbExistingTimeRange.Name = "rbExistingTimeRange";
            this.rbExistingTimeRange.TabStop = true;
            this.rbExistingTimeRange.UseVisualStyleBackColor = true;
            this.rbExistingTimeRange.CheckedChanged += new System.EventHandler(this.rbExistingTimeRange_CheckedChanged);
            // 
            // gbCustomTimeRange
            // 
            resources.ApplyResources(this.gbCustomTimeRange, "gbCustomTimeRange");
            this.gbCustomTimeRange.Controls.Add(this.pnlCustomTimeRange);
            this.gbCustomTimeRange.Name = "gbCustomTimeRange";
            this.gbCustomTimeRange.SupportThemes = false;
            // 
            // pnlCustomTimeRange
            // 
            resources.ApplyResources(this.pnlCustomTimeRange, "pnlCustomTimeRange");
            this.pnlCustomTimeRange.Controls.Add(this.label3);
            this.pnlCustomTimeRange.Controls.Add(this.dteStartTo);
            this.pnlCustomTimeRange.Controls.Add(this.dteStartFrom);
            this.pnlCustomTimeRange.Controls.Add(this.label2);
            this.pnlCustomTimeRange.Name = "pnlCustomTimeRange";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dteStartTo
            // 
            resources.ApplyResources(this.dteStartTo, "dteStartTo");
            this.dteStartTo.DateTime = new System.DateTime(2011, 2, 15, 0, 0, 0, 0);
            this.dteStartTo.MaskInput = "mm/dd/yyyy, hh:mm";
            this.dteStartTo.Name = "dteStartTo";
            this.dteStartTo.Value = new System.DateTime(2011, 2, 15, 0, 0, 0, 0);
            // 
            // dteStartFrom
            // 
            resources.ApplyResources(this.dteStartFrom, "dteStartFrom");
            this.dteStartFrom.DateTime = new System.DateTime(2011, 2, 15, 0, 0, 0, 0);
            this.dteStartFrom.MaskInput = "mm/dd/yyyy, hh:mm";
            this.dteStartFrom.Name = "dteStartFrom";
            this.dteStartFrom.Value = new System.DateTime(2011, 2, 15, 0, 0, 0, 0);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbExistingTimeRange
            // 
            resources.ApplyResources(this.gbExistingTimeRange, "gbExistingTimeRange");
            this.gbExistingTimeRange.Controls.Add(this.pnlExistingTimeRange);
            this.gbExistingTimeRange.Name = "gbExistingTimeRange";
            this.gbExistingTimeRange.SupportThemes = false;
            // 
            // pnlExistingTimeRange
            // 
            resources.ApplyResources(this.pnlExistingTimeRange, "pnlExistingTimeRange");
            this.pnlExistingTimeRange.Controls.Add(this.ultraLabel3);
            this.pnlExistingTimeRange.Controls.Add(this.cmbTimeRange);
            this.pnlExistingTimeRange.Name = "pnlExistingTimeRange";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // cmbTimeRange
            // 
            resources.ApplyResources(this.cmbTimeRange, "cmbTimeRange");
            this.cmbTimeRange.DisplayMember = "";
            this.cmbTimeRange.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbTimeRange.Name = "cmbTimeRange";
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // UCTimeRanges
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Name = "UCTimeRanges";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCustomTimeRange)).EndInit();
            this.gbCustomTimeRange.ResumeLayout(false);
            this.pnlCustomTimeRange.ResumeLayout(false);
            this.pnlCustomTimeRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbExistingTimeRange)).EndInit();
            this.gbExistingTimeRange.ResumeLayout(false);
            this.pnlExistingTimeRange.ResumeLayout(false);
            this.pnlExistingTimeRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
