/*
 * Lets a user view and edit four lists of phone masks (inbound near and far, outbound near and
 * far), along with a black/white priority choice, a wait-for-SMDR flag and a global enable flag,
 * all stored through BwListExDALC. The constructor reads the stored state into the controls. OK
 * reads the stored state again, writes the controls' state through BwListsDbWrite, then turns the
 * result into audit entries, an error message or a reload. When another user saved first, the
 * write reports a timestamp mismatch and the form reloads the stored lists. Audit events go
 * through DbLoggerAssistant: one on opening, one when the enable flag changes, and one per added
 * or removed mask after a successful save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using RALMEFEN.Utils;
using MMiscLib;

namespace OperatorUI
{
    public class BWListEx : Form
    {
        public BWListEx()
        {
            // InitializeComponent must run first, because BwListsDbRead writes into controls it
            // creates.
            InitializeComponent();
            // A view event is logged each time the dialog is opened, before the lists are read.
            DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                                     EnumDescriptors.MessageID.NetUIAuditBWListOpen);
            BwListsDbRead();
        }

        /// <summary>
        /// Reads the stored lists and flags and pushes them into the controls. It also runs after a
        /// timestamp conflict, where it overwrites any unsaved edits. Nothing here catches
        /// exceptions, so a read failure leaves the constructor, or reaches the catch in
        /// OkBtn_Click.
        /// </summary>
        private void BwListsDbRead()
        {
            BWListPool bwListPool;
            bool isBlackListPriority, waitForSmdrData, isBWListEbaled;

            BwListExDALC.GetBWList(out bwListPool, out isBlackListPriority, out waitForSmdrData, out isBWListEbaled);

            WaitForSmdrFlag.Checked = waitForSmdrData;

            // The designer leaves this box checked, so loading false raises CheckedChanged and
            // disables AllListsGroup. Loading true changes nothing, and the group stays enabled.
            IsBWListEnabled.Checked = isBWListEbaled;

            // Both radio buttons are set explicitly, so the state shown always matches the stored
            // priority.
            if (isBlackListPriority)
            {
                // Both radio buttons sit in groupBox4, so WinForms also unchecks the other button
                // when one is checked; the second assignment only makes that explicit.
                BlackListPriority.Checked = true;
                WhiteListPriority.Checked = false;
            }
            else
            {
                WhiteListPriority.Checked = true;
                BlackListPriority.Checked = false;
            }

            // Each of the four list controls takes one list of the pool. GetList on the same
            // control is what OkBtn_Click saves back.
            InboundNearBwList.SetList(bwListPool.InboundNearList);
            InboundFarBwList.SetList(bwListPool.InboundFarList);
            OutboundNearBwList.SetList(bwListPool.OutboundNearList);
            OutboundFarBwList.SetList(bwListPool.OutboundFarList);
        }

        /// <summary>
        /// Static and independent of the form's controls. It maps the DALC outcome onto
        /// BwListUpdateResult so the caller can branch without handling exceptions.
        /// </summary>
        public static BwListUpdateResult BwListsDbWrite(BWListPool _listPool, bool _isBlackListPriority,
            bool _waitForSmdrData, bool _isBWListEbaled)
        {
            try
            {
                // A false result from SetBWList means the stored timestamp no longer matches, i.e.
                // another user saved in between.
                if (BwListExDALC.SetBWList(_listPool, _isBlackListPriority, _waitForSmdrData, _isBWListEbaled))
                { return BwListUpdateResult.Ok; }
                else
                { return BwListUpdateResult.BwListTimeStampWrong; }
            }
            catch
            {
                // Any exception from SetBWList, of any type, ends up here and is reported as
                // ConnectionError.
                return BwListUpdateResult.ConnectionError;
            }
        }

        #region Controls Declarations

        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button CancelBtn;
        private Button OkBtn;
        /// <summary>
        /// The four UCBWListEx fields each show and edit one list of the BWListPool, inbound ones
        /// on InboundTab and outbound ones on OutboundTab.
        /// </summary>
        private UCBWListEx InboundNearBwList;
        private UCBWListEx InboundFarBwList;
        private RadioButton BlackListPriority;
        private RadioButton WhiteListPriority;
        private CheckBox IsBWListEnabled;
        /// <summary>
        /// Holds the tab control, the priority radio buttons and WaitForSmdrFlag, so disabling it
        /// greys out all of them at once.
        /// </summary>
        private GroupBox AllListsGroup;
        private CheckBox WaitForSmdrFlag;

        private System.ComponentModel.Container components = null;
        private GroupBox groupBox4;
        private TabControl tabControl1;
        private TabPage InboundTab;
        private TabPage OutboundTab;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private UCBWListEx OutboundFarBwList;
        private UCBWListEx OutboundNearBwList;

        #endregion

        #region Form Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, text and sizes come from the form's resources through ApplyResources.
        /// IsBWListEnabled is added to the form itself, not to AllListsGroup, so it stays clickable
        /// when the group is disabled. Its CheckedChanged handler is attached here, before
        /// BwListsDbRead first runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BWListEx));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.InboundNearBwList = new OperatorUI.UCBWListEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.InboundFarBwList = new OperatorUI.UCBWListEx();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.AllListsGroup = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.InboundTab = new System.Windows.Forms.TabPage();
            this.OutboundTab = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.OutboundFarBwList = new OperatorUI.UCBWListEx();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.OutboundNearBwList = new OperatorUI.UCBWListEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.BlackListPriority = new System.Windows.Forms.RadioButton();
            this.WhiteListPriority = new System.Windows.Forms.RadioButton();
            this.WaitForSmdrFlag = new System.Windows.Forms.CheckBox();
            this.IsBWListEnabled = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.AllListsGroup.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.InboundTab.SuspendLayout();
            this.OutboundTab.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.InboundNearBwList);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // InboundNearBwList
            // 
            resources.ApplyResources(this.InboundNearBwList, "InboundNearBwList");
            this.InboundNearBwList.Name = "InboundNearBwList";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.InboundFarBwList);
            this.groupBox2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // InboundFarBwList
            // 
            resources.ApplyResources(this.InboundFarBwList, "InboundFarBwList");
            this.InboundFarBwList.Name = "InboundFarBwList";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // AllListsGroup
            // 
            resources.ApplyResources(this.AllListsGroup, "AllListsGroup");
            this.AllListsGroup.Controls.Add(this.tabControl1);
            this.AllListsGroup.Controls.Add(this.groupBox4);
            this.AllListsGroup.Controls.Add(this.WaitForSmdrFlag);
            this.AllListsGroup.Name = "AllListsGroup";
            this.AllListsGroup.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.InboundTab);
            this.tabControl1.Controls.Add(this.OutboundTab);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // InboundTab
            // 
            this.InboundTab.Controls.Add(this.groupBox2);
            this.InboundTab.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.InboundTab, "InboundTab");
            this.InboundTab.Name = "InboundTab";
            // 
            // OutboundTab
            // 
            this.OutboundTab.Controls.Add(this.groupBox5);
            this.OutboundTab.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.OutboundTab, "OutboundTab");
            this.OutboundTab.Name = "OutboundTab";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.OutboundFarBwList);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // OutboundFarBwList
            // 
            resources.ApplyResources(this.OutboundFarBwList, "OutboundFarBwList");
            this.OutboundFarBwList.Name = "OutboundFarBwList";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.OutboundNearBwList);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // OutboundNearBwList
            // 
            resources.ApplyResources(this.OutboundNearBwList, "OutboundNearBwList");
            this.OutboundNearBwList.Name = "OutboundNearBwList";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.BlackListPriority);
            this.groupBox4.Controls.Add(this.WhiteListPriority);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // BlackListPriority
            // 
            resources.ApplyResources(this.BlackListPriority, "BlackListPriority");
            this.BlackListPriority.Name = "BlackListPriority";
            // 
            // WhiteListPriority
            // 
            this.WhiteListPriority.Checked = true;
            resources.ApplyResources(this.WhiteListPriority, "WhiteListPriority");
            this.WhiteListPriority.Name = "WhiteListPriority";
            this.WhiteListPriority.TabStop = true;
            // 
            // WaitForSmdrFlag
            // 
            resources.ApplyResources(this.WaitForSmdrFlag, "WaitForSmdrFlag");
            this.WaitForSmdrFlag.Name = "WaitForSmdrFlag";
            // 
            // IsBWListEnabled
            // 
            resources.ApplyResources(this.IsBWListEnabled, "IsBWListEnabled");
            this.IsBWListEnabled.Checked = true;
            this.IsBWListEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IsBWListEnabled.Name = "IsBWListEnabled";
            this.IsBWListEnabled.CheckedChanged += new System.EventHandler(this.IsBWListEnabled_CheckedChanged);
            // 
            // BWListEx
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.AllListsGroup);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.IsBWListEnabled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BWListEx";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.AllListsGroup.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.InboundTab.ResumeLayout(false);
            this.OutboundTab.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion        

        private void OkBtn_Click(object sender, EventArgs e)
        {
            try
            {
                BWListPool newPool;
                BWListPool oldPool;

                bool oldPriority;     
                bool oldWaitForSmdrData,
                     oldIsBWListEbaled;

                // The old state is read from the database just before the write, not kept from
                // load time, so the audit entries describe the difference from what was stored at
                // save time. A failure here is not turned into ConnectionError; it goes to the
                // catch below.
                BwListExDALC.GetBWList(out oldPool, out oldPriority, out oldWaitForSmdrData, out oldIsBWListEbaled);

                // The pool is built from whatever the four list controls currently hold, in
                // inbound near, inbound far, outbound near, outbound far order.
                newPool = new BWListPool(InboundNearBwList.GetList(),
                                         InboundFarBwList.GetList(),
                                         OutboundNearBwList.GetList(),
                                         OutboundFarBwList.GetList());

                // Only BlackListPriority.Checked is passed, so an unchecked black button means
                // white priority.
                BwListUpdateResult res = BwListsDbWrite(newPool, BlackListPriority.Checked, WaitForSmdrFlag.Checked,
                                                         IsBWListEnabled.Checked);

                // Whether the enable flag changed is judged against the database state read just
                // above.
                if (oldIsBWListEbaled != IsBWListEnabled.Checked)
                {
                    if (IsBWListEnabled.Checked)
                    {
                        DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                                                EnumDescriptors.MessageID.NetUIAuditBWListEnabled);
                    }
                    else
                    {
                        DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                                                EnumDescriptors.MessageID.NetUIAuditBWListDisabled);
                    }
                }

                switch (res)
                {
                    case BwListUpdateResult.Ok:
                        // The before lists come from the fresh database read above, and the after
                        // lists from the pool just written.
                        IEnumerable<BWListItem> inbNearBefore = oldPool.InboundNearList.BWList;
                        IEnumerable<BWListItem> inbFarBefore = oldPool.InboundFarList.BWList;
                        IEnumerable<BWListItem> outNearBefore = oldPool.OutboundNearList.BWList;
                        IEnumerable<BWListItem> outFarBefore = oldPool.OutboundFarList.BWList;

                        IEnumerable<BWListItem> inbNearAfter = newPool.InboundNearList.BWList;
                        IEnumerable<BWListItem> inbFarAfter = newPool.InboundFarList.BWList;
                        IEnumerable<BWListItem> outNearAfter = newPool.OutboundNearList.BWList;
                        IEnumerable<BWListItem> outFarAfter = newPool.OutboundFarList.BWList;

                        List<string> loggerHelper = new List<string>();
                        // Renders an item as its mask plus the first letter of its ListType name,
                        // e.g. mask "123*" with a type named "White" gives "123*(W)".
                        Func<BWListItem, string> formatFunc = x => String.Format("{0}({1})", x.PhoneMask, x.ListType.ToString().Substring(0, 1));

                        // Before and after lists are matched by PhoneMask only, so the audit trail
                        // records masks that were added or removed.
                        IEnumerable<BWListItem> removedInbNear = inbNearBefore.ExceptBy(inbNearAfter, x => x.PhoneMask);
                        // An entry appears only when its PhoneMask is absent from the other side.
                        // For example, before {"100","200"} and after {"200","300"} logs "[-]" for
                        // 100 and "[+]" for 300. A mask kept but given another ListType produces
                        // no entry.
                        IEnumerable<BWListItem> addedInbNear = inbNearAfter.ExceptBy(inbNearBefore, x => x.PhoneMask);

                        // For each list, removals are queued before additions, and the lists go in
                        // the order inbound near, inbound far, outbound near, outbound far.
                        loggerHelper.AddRange(removedInbNear.Select(x => String.Format( "Inbound near: [-] '{0}'", formatFunc(x) )));
                        loggerHelper.AddRange(addedInbNear.Select(x => String.Format("Inbound near: [+] '{0}'", formatFunc(x))));

                        IEnumerable<BWListItem> removedInbFar = inbFarBefore.ExceptBy(inbFarAfter, x => x.PhoneMask);
                        IEnumerable<BWListItem> addedInbFar = inbFarAfter.ExceptBy(inbFarBefore, x => x.PhoneMask);

                        loggerHelper.AddRange(removedInbFar.Select(x => String.Format("Inbound far: [-] '{0}'", formatFunc(x))));
                        loggerHelper.AddRange(addedInbFar.Select(x => String.Format("Inbound far: [+] '{0}'", formatFunc(x))));

                        IEnumerable<BWListItem> removedOutNear = outNearBefore.ExceptBy(outNearAfter, x => x.PhoneMask);
                        IEnumerable<BWListItem> addedOutNear = outNearAfter.ExceptBy(outNearBefore, x => x.PhoneMask);

                        loggerHelper.AddRange(removedOutNear.Select(x => String.Format("Outbound near: [-] '{0}'", formatFunc(x))));
                        loggerHelper.AddRange(addedOutNear.Select(x => String.Format("Outbound near: [+] '{0}'", formatFunc(x))));

                        IEnumerable<BWListItem> removedOutFar = outFarBefore.ExceptBy(outFarAfter, x => x.PhoneMask);
                        IEnumerable<BWListItem> addedOutFar = outFarAfter.ExceptBy(outFarBefore, x => x.PhoneMask);

                        loggerHelper.AddRange(removedOutFar.Select(x => String.Format("Outbound far: [-] '{0}'", formatFunc(x))));
                        loggerHelper.AddRange(addedOutFar.Select(x => String.Format("Outbound far: [+] '{0}'", formatFunc(x))));

                        // Each change becomes its own audit record. When no mask changed, nothing
                        // is written here.
                        foreach (string logMessage in loggerHelper)
                        {
                            DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                              EnumDescriptors.MessageID.NetUIAuditBWListUpdate, logMessage);
                        }

                        // The form closes only after a successful write. The other results keep it
                        // open so the user can retry.
                        Close();
                        break;
                    // The edits stay in the controls, so pressing OK again retries the same save.
                    case BwListUpdateResult.ConnectionError:
                        MessageBox.Show("SQL connection error. Try again.");
                        break;
                    // Another user saved first: the form reloads the database state, replacing the
                    // edits made here, and stays open.
                    case BwListUpdateResult.BwListTimeStampWrong:
                        MessageBox.Show("Black and White lists were changed by other user. ");
                        BwListsDbRead();
                        break;

                }
            }
            catch (Exception ex)
            {
                // The exception is logged, then rethrown with throw; so its original stack trace
                // is kept and the caller sees it.
                Log.Instance.Exception(ex).Error("Exception");
                throw;
            }
        }

        /// <summary>
        /// Outcome of BwListsDbWrite. OkBtn_Click handles each value.
        /// </summary>
        public enum BwListUpdateResult { Ok, ConnectionError, BwListTimeStampWrong }

        /// <summary>
        /// Closes without writing to the database or logging anything, so edits are discarded.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// When filtering is off, all list and priority controls are greyed out. Their values are
        /// still saved.
        /// </summary>
        private void IsBWListEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The group follows the box in both directions, so re-checking it makes the lists
            // editable again.
            if (IsBWListEnabled.Checked)
            {
                AllListsGroup.Enabled = true;
            }
            else
            {
                AllListsGroup.Enabled = false;
            }
        }
    }
}
