/*
 * Shows a PlayerSettings object in a property grid as a dialog with OK, Cancel, Apply, Refresh and
 * default-settings buttons. On Load it refreshes the settings, subscribes to their OnModified
 * event, wraps them in a PropDispNameWrapper and hands the wrapper to the grid. The settings
 * object keeps a reference to that wrapper. Edits enable the Apply button. OK and Apply both push
 * the values through PlayerSettings.Apply. SettingsObject must be assigned before the form loads,
 * because Load uses it without a null check.
 */
namespace PlayerGUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Mixer;
    using PropertyGridUtils;

    public class FormPlayerSettingsGrid : Form
    {
        /// <summary>
        /// Records whether settings changed since the last Apply; it is set by the OnModified
        /// handler and cleared only by the Apply button.
        /// </summary>
        private bool _Modified;
        private PlayerSettings _PlayerSettings;
        private PropertyGrid propertyGrid1;
        private UltraButton ultraButtonDefaultSettings;
        private UltraButton ultraButtonRefresh;
        private UltraButton ultraButtonApply;
        private UltraButton ultraButtonCancel;
        private UltraButton ultraButtonOK;
        private ToolTip toolTip1;
        private IContainer components;

        public FormPlayerSettingsGrid()
            : this(true)
        {
        }

        /// <summary>
        /// Set after InitializeComponent and read only when Load builds the wrapper, so changing it
        /// after the form has loaded has no effect.
        /// </summary>
        private bool m_showVideoSettings = true;

        public FormPlayerSettingsGrid(bool _showVideoSettings)
        {
            this.InitializeComponent();
            m_showVideoSettings = _showVideoSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlayerSettingsGrid));
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.ultraButtonDefaultSettings = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonRefresh = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonApply = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid1.ToolbarVisible = false;
            this.toolTip1.SetToolTip(this.propertyGrid1, resources.GetString("propertyGrid1.ToolTip"));
            // 
            // ultraButtonDefaultSettings
            // 
            resources.ApplyResources(this.ultraButtonDefaultSettings, "ultraButtonDefaultSettings");
            this.ultraButtonDefaultSettings.Name = "ultraButtonDefaultSettings";
            this.toolTip1.SetToolTip(this.ultraButtonDefaultSettings, resources.GetString("ultraButtonDefaultSettings.ToolTip"));
            this.ultraButtonDefaultSettings.Click += new System.EventHandler(this.ultraButtonDefaultSettings_Click);
            // 
            // ultraButtonRefresh
            // 
            resources.ApplyResources(this.ultraButtonRefresh, "ultraButtonRefresh");
            this.ultraButtonRefresh.Name = "ultraButtonRefresh";
            this.toolTip1.SetToolTip(this.ultraButtonRefresh, resources.GetString("ultraButtonRefresh.ToolTip"));
            this.ultraButtonRefresh.Click += new System.EventHandler(this.ultraButtonRefresh_Click);
            // 
            // ultraButtonApply
            // 
            resources.ApplyResources(this.ultraButtonApply, "ultraButtonApply");
            this.ultraButtonApply.Name = "ultraButtonApply";
            this.toolTip1.SetToolTip(this.ultraButtonApply, resources.GetString("ultraButtonApply.ToolTip"));
            this.ultraButtonApply.Click += new System.EventHandler(this.ultraButtonApply_Click);
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            this.toolTip1.SetToolTip(this.ultraButtonCancel, resources.GetString("ultraButtonCancel.ToolTip"));
            this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
            // 
            // ultraButtonOK
            // 
            resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
            this.ultraButtonOK.Name = "ultraButtonOK";
            this.toolTip1.SetToolTip(this.ultraButtonOK, resources.GetString("ultraButtonOK.ToolTip"));
            this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
            // 
            // FormPlayerSettingsGrid
            // 
            this.AcceptButton = this.ultraButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.ultraButtonDefaultSettings);
            this.Controls.Add(this.ultraButtonRefresh);
            this.Controls.Add(this.ultraButtonApply);
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.ultraButtonOK);
            this.Controls.Add(this.propertyGrid1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormPlayerSettingsGrid";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FormPlayerSettingsGrid_Load);
            this.ResumeLayout(false);

        }

        public PlayerSettings SettingsObject
        {
            get
            {
                return _PlayerSettings;
            }
            set
            {
                _PlayerSettings = value;
            }
        }

        private void FormPlayerSettingsGrid_Load(object sender, System.EventArgs e)
        {
            try
            {
                // If Refresh throws, the subscription on the next line is skipped, but the wrapper
                // below is still built and shown.
                _PlayerSettings.Refresh();
                _PlayerSettings.OnModified += new PlayerSettings.delegateOnModified(_PlayerSettings_OnModified);
            }
            catch (System.SystemException ex)
            {
                ErrorsHandling.Errors.LogAndShow(
                    ErrorsHandling.Errors.Modules.MODULE_MIXER,
                    ex);
            }
            // The grid edits the wrapper rather than the settings object.
            PropDispNameWrapper wrap = new PropDispNameWrapper(_PlayerSettings, m_showVideoSettings);
            _PlayerSettings.Wrapper = wrap;
            propertyGrid1.SelectedObject = wrap;
        }

        private void ultraButtonOK_Click(object sender, System.EventArgs e)
        {
            ApplyAll();
            this.Close();
        }

        private void ultraButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unlike OK, the form stays open, and the button stays disabled until the next OnModified
        /// event re-enables it.
        /// </summary>
        private void ultraButtonApply_Click(object sender, System.EventArgs e)
        {
            ApplyAll();
            _Modified = false;
            ultraButtonApply.Enabled = false;
        }

        /// <summary>
        /// Failures are logged and shown instead of rethrown, so the OK button still closes the
        /// form after a failed apply.
        /// </summary>
        private void ApplyAll()
        {
            try
            {
                _PlayerSettings.Apply();
            }
            catch (System.SystemException ex)
            {
                ErrorsHandling.Errors.LogAndShow(
                    ErrorsHandling.Errors.Modules.MODULE_MIXER,
                    ex);
            }
        }

        private void ultraButtonRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                _PlayerSettings.Refresh();
            }
            catch (System.SystemException ex)
            {
                ErrorsHandling.Errors.LogAndShow(
                    ErrorsHandling.Errors.Modules.MODULE_MIXER,
                    ex);
            }
        }

        private void ultraButtonDefaultSettings_Click(object sender, EventArgs e)
        {
            // When the selected grid row holds a MyMixer, every element of it gets
            // RestoreDefaults. Otherwise only the selected property is reset by the grid.
            if ((propertyGrid1.SelectedGridItem != null) && (propertyGrid1.SelectedGridItem.Value is Mixer.MyMixer))
            {
                Mixer.MyMixer _mixer = (Mixer.MyMixer)propertyGrid1.SelectedGridItem.Value;
                for (int i = 0; i < _mixer.Count; i++)
                {
                    _mixer[i].RestoreDefaults();
                }
            }
            else
            {
                propertyGrid1.ResetSelectedProperty();
            }
        }

        /// <summary>
        /// The bool argument is ignored and IsModified is read instead. Because of the OR, the flag
        /// stays true after the first change until Apply clears it.
        /// </summary>
        private void _PlayerSettings_OnModified(bool modified)
        {
            _Modified |= _PlayerSettings.IsModified;
            ultraButtonApply.Enabled = _Modified;
        }
    }
}
