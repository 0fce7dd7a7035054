/*
 * A user control lists channels and lets an operator set one RCID value on all the channels
 * selected in the table, logging each change. The change button reads the selected channel IDs,
 * opens a dialog, writes the confirmed value to each channel through SourceDALC, logs it and
 * reloads the table. The update button only reloads. Loading in the designer does nothing, and
 * users who are restricted and not administrators get the warning in place of the editing
 * controls.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using ArGui;
using Dalc;
using DBLogView;

namespace OperatorUI 
{
    /// <summary>
    /// Panel, table, buttons and warning are all built by InitializeComponent from the form's
    /// resources.
    /// </summary>
    public class UCRCIDReset : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton btn_update;
        private UCChannelsTable ucChannelsTable1;
        private UCAdminWarn ucAdminWarn1;
        private Infragistics.Win.Misc.UltraButton btn_change;
        private System.ComponentModel.Container components = null;

        public UCRCIDReset()
        {
            InitializeComponent();
        }

        #region Обработчики событий
        private void btn_change_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An empty selection skips everything, so no dialog opens and nothing is written
                // or logged.
                ArrayList sourceIds = ucChannelsTable1.GetSelectedChannelsID();
                if(sourceIds.Count>0)
                {
                    FormRCIDChange form = new FormRCIDChange();
                    // With several channels there is no single current value to show, so the form
                    // opens with its own default.
                    if(sourceIds.Count==1) //by default form shows current value only of one chnnel processed
                    {
                        // The cast assumes the table returns Guids; any other element type throws,
                        // and the catch logs and rethrows.
                        form.Value = Dalc.SourceDALC.Instance.GetRCID((Guid)sourceIds[0]);
                    }
                    if(form.ShowDialog(this)==System.Windows.Forms.DialogResult.OK)
                    {
                        int value = form.Value;
                        // Sources are read once, after the dialog closes, so every channel's name
                        // and old value come from this single snapshot.
                        Source[] sources = SourceDALC.Instance.GetSources();
                        foreach (Guid source_id in sourceIds)
				        {
					        // First throws if a selected channel is missing from the freshly read
					        // sources, and the catch then rethrows after logging; channels
					        // processed before it keep their new value.
					        Source src = sources.First(x=>x.SourceID==source_id);
                            // The logged old value is PrevRCID from the source list read before
                            // the update loop.
                            int oldrcid = src.PrevRCID;
				            // Each channel is written and logged one by one, with no batching, so
				            // a failure partway leaves earlier channels changed.
				            SourceDALC.Instance.SetRCID(source_id, value);
				            // The message arguments are, in order, channel name, old value and new
				            // value.
				            DbLoggerAssistant.Write(
						        EnumDescriptors.EventType.UserAction,
						        EnumDescriptors.MessageID.NetUIOptionsChannelRCIDChanged, source_id,
						        new string[]{src.Name,oldrcid.ToString(),value.ToString()});
                        }
                        // Refresh so the table shows the new values.
                        ucChannelsTable1.FillChannels();
                    }
                }
            }
            catch(Exception ex)
            {
                RALMEFEN.Utils.Log.Instance.Exception(ex).Error("Exception");
                // Rethrown after logging so the failure still reaches the caller.
                throw;
            }
        }

        private void btn_update_Click(object sender, System.EventArgs e)
        {
            // Reloads the table without writing anything.
            ucChannelsTable1.FillChannels();
        }

        private void UCRCIDReset_Load(object sender, EventArgs e)
        {
            // Both checks are used because DesignMode can be false for controls nested inside a
            // designed form.
            if (this.DesignMode || System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            // Without access restriction, or for an administrator, the controls keep their
            // resource-defined visibility.
            if (ArGui.ArManager.Instance.AccessRestrictionEnabled && !ArGui.ArManager.Instance.IsAdministrator)
            {
                foreach (Control c in this.panel1.Controls)
                {
                    // Flipping visibility swaps the editable controls for the admin warning, as in
                    // the label colour panel.
                    c.Visible = !c.Visible;
                }
            }
        }
        #endregion

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UCRCIDReset));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucAdminWarn1 = new UCAdminWarn();
            this.btn_update = new Infragistics.Win.Misc.UltraButton();
            this.ucChannelsTable1 = new UCChannelsTable();
            this.btn_change = new Infragistics.Win.Misc.UltraButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.ucAdminWarn1);
            this.panel1.Controls.Add(this.btn_update);
            this.panel1.Controls.Add(this.ucChannelsTable1);
            this.panel1.Controls.Add(this.btn_change);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // ucAdminWarn1
            // 
            this.ucAdminWarn1.AccessibleDescription = resources.GetString("ucAdminWarn1.AccessibleDescription");
            this.ucAdminWarn1.AccessibleName = resources.GetString("ucAdminWarn1.AccessibleName");
            this.ucAdminWarn1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ucAdminWarn1.Anchor")));
            this.ucAdminWarn1.AutoScroll = ((bool)(resources.GetObject("ucAdminWarn1.AutoScroll")));
            this.ucAdminWarn1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ucAdminWarn1.AutoScrollMargin")));
            this.ucAdminWarn1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ucAdminWarn1.AutoScrollMinSize")));
            this.ucAdminWarn1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ucAdminWarn1.BackgroundImage")));
            this.ucAdminWarn1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ucAdminWarn1.Dock")));
            this.ucAdminWarn1.Enabled = ((bool)(resources.GetObject("ucAdminWarn1.Enabled")));
            this.ucAdminWarn1.Font = ((System.Drawing.Font)(resources.GetObject("ucAdminWarn1.Font")));
            this.ucAdminWarn1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ucAdminWarn1.ImeMode")));
            this.ucAdminWarn1.Location = ((System.Drawing.Point)(resources.GetObject("ucAdminWarn1.Location")));
            this.ucAdminWarn1.Name = "ucAdminWarn1";
            this.ucAdminWarn1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ucAdminWarn1.RightToLeft")));
            this.ucAdminWarn1.Size = ((System.Drawing.Size)(resources.GetObject("ucAdminWarn1.Size")));
            this.ucAdminWarn1.TabIndex = ((int)(resources.GetObject("ucAdminWarn1.TabIndex")));
            this.ucAdminWarn1.Visible = ((bool)(resources.GetObject("ucAdminWarn1.Visible")));
            // 
            // btn_update
            // 
            this.btn_update.AccessibleDescription = resources.GetString("btn_update.AccessibleDescription");
            this.btn_update.AccessibleName = resources.GetString("btn_update.AccessibleName");
            this.btn_update.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btn_update.Anchor")));
            this.btn_update.AutoSize = ((bool)(resources.GetObject("btn_update.AutoSize")));
            this.btn_update.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_update.BackgroundImage")));
            this.btn_update.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btn_update.Dock")));
            this.btn_update.Enabled = ((bool)(resources.GetObject("btn_update.Enabled")));
            this.btn_update.Font = ((System.Drawing.Font)(resources.GetObject("btn_update.Font")));
            this.btn_update.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btn_update.ImeMode")));
            this.btn_update.Location = ((System.Drawing.Point)(resources.GetObject("btn_update.Location")));
            this.btn_update.Name = "btn_update";
            this.btn_update.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btn_update.RightToLeft")));
            this.btn_update.Size = ((System.Drawing.Size)(resources.GetObject("btn_update.Size")));
            this.btn_update.TabIndex = ((int)(resources.GetObject("btn_update.TabIndex")));
            this.btn_update.Text = resources.GetString("btn_update.Text");
            this.btn_update.Visible = ((bool)(resources.GetObject("btn_update.Visible")));
            this.btn_update.Click += new System.EventHandler(this.btn_update_Click);
            // 
            // ucChannelsTable1
            // 
            this.ucChannelsTable1.AccessibleDescription = resources.GetString("ucChannelsTable1.AccessibleDescription");
            this.ucChannelsTable1.AccessibleName = resources.GetString("ucChannelsTable1.AccessibleName");
            this.ucChannelsTable1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ucChannelsTable1.Anchor")));
            this.ucChannelsTable1.AutoScroll = ((bool)(resources.GetObject("ucChannelsTable1.AutoScroll")));
            this.ucChannelsTable1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ucChannelsTable1.AutoScrollMargin")));
            this.ucChannelsTable1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ucChannelsTable1.AutoScrollMinSize")));
            this.ucChannelsTable1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ucChannelsTable1.BackgroundImage")));
            this.ucChannelsTable1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ucChannelsTable1.Dock")));
            this.ucChannelsTable1.Enabled = ((bool)(resources.GetObject("ucChannelsTable1.Enabled")));
            this.ucChannelsTable1.Font = ((System.Drawing.Font)(resources.GetObject("ucChannelsTable1.Font")));
            this.ucChannelsTable1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ucChannelsTable1.ImeMode")));
            this.ucChannelsTable1.Location = ((System.Drawing.Point)(resources.GetObject("ucChannelsTable1.Location")));
            this.ucChannelsTable1.Name = "ucChannelsTable1";
            this.ucChannelsTable1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ucChannelsTable1.RightToLeft")));
            this.ucChannelsTable1.Size = ((System.Drawing.Size)(resources.GetObject("ucChannelsTable1.Size")));
            this.ucChannelsTable1.TabIndex = ((int)(resources.GetObject("ucChannelsTable1.TabIndex")));
            this.ucChannelsTable1.Visible = ((bool)(resources.GetObject("ucChannelsTable1.Visible")));
            // 
            // btn_change
            // 
            this.btn_change.AccessibleDescription = resources.GetString("btn_change.AccessibleDescription");
            this.btn_change.AccessibleName = resources.GetString("btn_change.AccessibleName");
            this.btn_change.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btn_change.Anchor")));
            this.btn_change.AutoSize = ((bool)(resources.GetObject("btn_change.AutoSize")));
            this.btn_change.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_change.BackgroundImage")));
            this.btn_change.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btn_change.Dock")));
            this.btn_change.Enabled = ((bool)(resources.GetObject("btn_change.Enabled")));
            this.btn_change.Font = ((System.Drawing.Font)(resources.GetObject("btn_change.Font")));
            this.btn_change.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btn_change.ImeMode")));
            this.btn_change.Location = ((System.Drawing.Point)(resources.GetObject("btn_change.Location")));
            this.btn_change.Name = "btn_change";
            this.btn_change.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btn_change.RightToLeft")));
            this.btn_change.Size = ((System.Drawing.Size)(resources.GetObject("btn_change.Size")));
            this.btn_change.TabIndex = ((int)(resources.GetObject("btn_change.TabIndex")));
            this.btn_change.Text = resources.GetString("btn_change.Text");
            this.btn_change.Visible = ((bool)(resources.GetObject("btn_change.Visible")));
            this.btn_change.Click += new System.EventHandler(this.btn_change_Click);
            // 
            // UCRCIDReset
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "UCRCIDReset";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.UCRCIDReset_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Nothing shown assigns components, so only the base disposal applies unless it is set
            // elsewhere.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
