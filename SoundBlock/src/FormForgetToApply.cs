/*
 * Shows a small fixed dialog whose label and button text come from resources and reports the
 * user's choice as a DialogResult of Yes, No or Cancel. Each button handler sets that result and
 * closes the form, so a caller that shows it modally reads the result from the return value. Enter
 * activates the Yes button through AcceptButton, and Escape activates Cancel through CancelButton.
 */
using System;

using System.Windows.Forms;

using Infragistics.Win.Misc;

namespace SoundBlock
{
    /// <summary>
    /// Summary description for FormForgetToApply.
    /// </summary>
    public class FormForgetToApply : Form
    {
        private UltraLabel ultraLabel1;
        private UltraButton ultraButtonYes;
        private UltraButton ultraButtonNo;
        private UltraButton ultraButtonCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FormForgetToApply()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose, not on the finalizer
            // path.
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormForgetToApply));
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraButtonYes = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonNo = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraButtonYes
            // 
            resources.ApplyResources(this.ultraButtonYes, "ultraButtonYes");
            this.ultraButtonYes.Name = "ultraButtonYes";
            this.ultraButtonYes.Click += new System.EventHandler(this.ultraButtonYes_Click);
            // 
            // ultraButtonNo
            // 
            resources.ApplyResources(this.ultraButtonNo, "ultraButtonNo");
            this.ultraButtonNo.Name = "ultraButtonNo";
            this.ultraButtonNo.Click += new System.EventHandler(this.ultraButtonNo_Click);
            // 
            // ultraButtonCancel
            // 
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
            // 
            // FormForgetToApply
            // 
            this.AcceptButton = this.ultraButtonYes;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.ultraButtonNo);
            this.Controls.Add(this.ultraButtonYes);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormForgetToApply";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Setting DialogResult before Close makes this choice the value the caller reads.
        /// </summary>
        private void ultraButtonYes_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Yes;
            Close();
        }

        private void ultraButtonNo_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.No;
            Close();
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel, so clicking it or pressing
        /// Escape both end with Cancel.
        /// </summary>
        private void ultraButtonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }
}
