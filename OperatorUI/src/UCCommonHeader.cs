/*
 * A header strip for a grid screen, holding a label, a filter box tied to whichever grid is
 * assigned, and an add button whose click is re-raised as OnAddButtonClicked. Layout, text and the
 * button's look come from the control's localized resources.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using OperatorUI.Properties;

namespace OperatorUI
{
    public class UCCommonHeader : UserControl
    {
        private UltraGrid _Grid;
        private IContainer components;
        private QMCommon.BasicControls.UCGridFilterBox ucGridFilterBox1;
        private Label label1;
        private Infragistics.Win.Misc.UltraButton ultraButton1;

        public event EventHandler OnAddButtonClicked;

        [Localizable(true)]
        public string LabelText
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        /// This property is hidden from designer serialization, so the grid is assigned in code
        /// after construction. Each assignment passes the grid to the filter box.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGrid Grid
        {
            get { return _Grid; }
            set
            {
                _Grid = value;
                ucGridFilterBox1.Initialize(value);
            }
        }

        public UCCommonHeader()
        {
            InitializeComponent();
        }

        private void ultraButton1_Click(object sender, EventArgs e)
        {
            // The check skips raising the event when nothing has subscribed.
            if (OnAddButtonClicked != null)
                OnAddButtonClicked(this, e);
        }

        public void Clear()
        {
            // Only the search text is reset, and the assigned grid stays bound to the filter box.
            ucGridFilterBox1.SearchString = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCCommonHeader));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ucGridFilterBox1 = new QMCommon.BasicControls.UCGridFilterBox();
            this.label1 = new Label();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // ucGridFilterBox1
            // 
            resources.ApplyResources(this.ucGridFilterBox1, "ucGridFilterBox1");
            this.ucGridFilterBox1.Name = "ucGridFilterBox1";
            this.ucGridFilterBox1.SearchResultsDetails = "...";
            this.ucGridFilterBox1.SearchString = "";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            appearance1.Image = Resources.add_import;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraButton1.Appearance = appearance1;
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Click += new EventHandler(this.ultraButton1_Click);
            // 
            // UCCommonHeader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucGridFilterBox1);
            this.MinimumSize = new System.Drawing.Size(352, 57);
            this.Name = "UCCommonHeader";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
