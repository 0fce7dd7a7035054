/*
 * Shows progress for an export that another thread drives. Each IncreaseProgress call adds one to
 * the bar, and RaiseClose shuts the form. Both are sent to the UI thread when called from
 * elsewhere. Apart from the button's DialogResult, a cancel click only sets a flag that the worker
 * reads through Cancelled. The Load handler marks the form as created, and RaiseClose waits for
 * that mark before closing, so a close requested before the form has loaded is held back until it
 * can work.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetUIResources;

namespace OperatorUI
{
	public class FormExportProgress : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
        internal Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
        internal Infragistics.Win.Misc.UltraButton buttonCancel;

        /// <summary>
        /// Written by the UI thread on a cancel click and read by other threads through Cancelled;
        /// volatile so those readers see the change without a lock.
        /// </summary>
        private volatile bool cancelled_ = false;

        public FormExportProgress()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ShowInTaskbar = true;
            Text = ResStringLoader.LoadString("Export");
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
				    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        public void IncreaseProgress()
        {
            // From a worker thread the increment is queued with BeginInvoke and the call returns
            // at once; on the UI thread it runs directly.
            if (InvokeRequired)
                BeginInvoke(new Action(delegate()
                                                    {
                                                        ultraProgressBar1.Value += 1;
                                                    }));
            else
                ultraProgressBar1.Value += 1;
        }

        public void RaiseClose()
        {
            // Polls every 100 ms until the Load handler sets m_IsCreated, because BeginInvoke
            // needs the window handle. If the form never loads, this loop keeps waiting.
            while (!m_IsCreated)
                    System.Threading.Thread.Sleep(100);
            // Any exception from BeginInvoke or Close is discarded here, so callers see no
            // failure.
            try
            {

                if (InvokeRequired)
                    BeginInvoke(new Action(delegate() { Close(); }));
                else
                    Close();
            }
            catch
            {
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportProgress));
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            resources.ApplyResources(this.ultraProgressBar1, "ultraProgressBar1");
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormExportProgress
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.ultraProgressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormExportProgress";
            this.Load += new System.EventHandler(this.FormExportProgress_Load);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Set only by FormExportProgress_Load; RaiseClose waits on it.
        /// </summary>
        private volatile bool m_IsCreated;
        public bool Cancelled { get { return cancelled_; } }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only records the request; the exporting code has to poll Cancelled and stop itself.
            cancelled_ = true;
        }
        
        private void FormExportProgress_Load(object sender, EventArgs e)
        {
            m_IsCreated = true;
        }

    }
}
