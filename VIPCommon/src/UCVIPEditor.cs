/*
 * Ties a VIP list to a detail editor: picking an entry loads a copy into the editor, and Save,
 * Cancel, Delete, Create New and CSV Import act on it. Database work runs on a ProgressWorker kept
 * in the control's Tag, and every operation starts only when Tag holds no busy worker; each
 * completion handler clears Tag again. After a save, delete or import, the list is reloaded
 * through Reinitialize(Guid), which reselects the VIP with the given Id. The Save button's Enabled
 * state doubles as the "unsaved, valid changes" flag that VipNotSaveCheck reads before switching
 * VIPs or reloading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Dalc.VIP;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using MMiscLib;

using RALMEFEN.Utils;

namespace VIPCommon
{
    public partial class UCVIPEditor : UserControl
    {
        #region Constants

        /// <summary>
        /// Passed as the warning balloon's AutoPopDelay in ShowToolTipWarning.
        /// </summary>
        private const int TOOL_TIP_SHOW_DELAY_TIME = 10000;

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the designer and property grid because the value only exists at run time and
        /// must not be serialized into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public VIPInfo LoadedVip
        {
            get
            {
                // The editor's current item is the working copy with any unsaved edits, not the
                // list's instance.
                return ucvipInfoEditor1.VIPItem;
            }
            // Synchronized locks on this instance, so concurrent setters cannot interleave the
            // unhook and rehook of OnCanSaveInfo.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                try
                {
                    // Unhooked so any OnCanSaveInfo raised while the new item is assigned cannot
                    // re-enable Save; a freshly loaded VIP always starts with Save disabled.
                    ucvipInfoEditor1.OnCanSaveInfo -= UcvipInfoEditorOnCanSaveInfo;
                    ucvipInfoEditor1.TextMessage = null;
                    // Edits are made on what Clone returns, so the object held by the list is only
                    // changed by a reload; null clears the editor.
                    ucvipInfoEditor1.VIPItem = value == null ? null : (VIPInfo)value.Clone();
                    ResetControlsState();
                }
                finally
                {
                    // Rehooked in finally so a failing Clone or assignment never leaves the Save
                    // button permanently detached from the editor.
                    ucvipInfoEditor1.OnCanSaveInfo += UcvipInfoEditorOnCanSaveInfo;
                }
            }
        }

        #endregion



        #region Constructors

        public UCVIPEditor()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because the list control only exists once it
            // has run.
            ucvipList1.VipSelected += UcvipListOnVipSelected;
            ucvipList1.VipRemoveRequest += UcvipListOnVipRemoveRequest;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Mirrors the editor's "can save" signal onto the Save button; the completion handlers
        /// also call it with true to re-enable Save after a failed save or delete so the user can
        /// retry.
        /// </summary>
        private void UcvipInfoEditorOnCanSaveInfo(bool can)
        {
            if (btnSave.Enabled != can)
            {
                btnSave.Enabled = can;
            }
        }

        private void ResetControlsState()
        {
            if (btnSave.Enabled)
            {
                btnSave.Enabled = false;
            }
        }

        private void UcvipListOnVipSelected(object sender, VipSelectedEventArgs vipSelectedEventArgs)
        {
            try
            {
                var vip = vipSelectedEventArgs.SelectedVip;
                
                if (vip != null)
                {
                    // Offers to save pending edits of the current VIP before it is replaced; the
                    // save runs in the background on the old object while the new selection loads
                    // immediately.
                    VipNotSaveCheck();
                    LoadedVip = vip;
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCVIPEditor.UcvipListOnVipSelected()");
                ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(ex);
            }
        }

        /// <summary>
        /// Public entry for refreshing the list while keeping the current VIP selected.
        /// </summary>
        public void Reinitialize()
        {
            try
            {
                Guid activeVipId = Guid.Empty;

                if (LoadedVip != null)
                {
                    // save active VIP ID
                    activeVipId = LoadedVip.Id;

                    // When the user accepted saving, SaveActiveVip's completion already calls
                    // Reinitialize with the VIP's Id, so reloading here as well is skipped.
                    if (!VipNotSaveCheck())
                    {
                        Reinitialize(activeVipId);
                    }

                    return;
                }

                // With no VIP loaded, Guid.Empty is passed as the Id to reselect.
                Reinitialize(activeVipId);
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCVIPEditor.Reinitialize()");
                ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(ex);
            }
        }

        /// <summary>
        /// Prompts only when a VIP is loaded and Save is enabled; returns true whenever the user
        /// answers Yes, after handing the VIP to SaveActiveVip, and false otherwise, including when
        /// the user declines and the edits are dropped.
        /// </summary>
        private bool VipNotSaveCheck()
        {
            VIPInfo activeVip = LoadedVip;
            if (activeVip != null && btnSave.Enabled && MessageBox.Show(this, string.Format(Localization.SaveCheckWarningMessage, LoadedVip.Name), Localization.SaveCheckWarningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
            {
                SaveActiveVip(activeVip);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the list and its filter, then reloads all VIPs in the background and reselects
        /// the VIP whose Id equals _vipIdToSelect; if a worker is busy the list stays cleared and
        /// nothing is reloaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Reinitialize(Guid _vipIdToSelect)
        {
            try
            {
                ucvipList1.VipInfos = null;
                ucvipList1.FilterBox.SearchString = null;

                // The Tag check is shared with save, delete and import, so only one of these runs
                // at a time.
                var worker = Tag as ProgressWorker;
                if (worker == null || !worker.IsBusy)
                {
                    worker = new ProgressWorker(this);
                    Tag = worker;
                    worker.LockerPanel.Text = Localization.Refresh;
                    List<VIPInfo> vips = null;

                    // Runs on the worker; the result is passed out through the captured vips
                    // variable, which is read only after completion.
                    worker.DoWork += delegate
                    {
                        VIPList.Instance.UpdateVIPs();
                        vips = VIPList.Instance.VIPsInfo;
                    };

                    worker.RunWorkerCompleted += delegate(object osender, RunWorkerCompletedEventArgs args)
                    {
                        // InvokeSafe moves the completion work to the UI thread before touching
                        // controls.
                        this.InvokeSafe(delegate()
                        {
                            try
                            {
                                if (args != null && args.Error != null)
                                {
                                    // On a load error the editor is emptied and the error text
                                    // shown; vips is normally still null then, so the list stays
                                    // empty.
                                    LoadedVip = null;
                                    ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(args.Error);
                                }

                                if (vips != null)
                                {
                                    ucvipList1.VipInfos = vips;

                                    // Example: after saving VIP X, its Id is passed in; if X is
                                    // still in the reloaded list it becomes the active row,
                                    // otherwise the editor is cleared and reinitialized.
                                    var activeVip = vips.FirstOrDefault(x => x.Id == _vipIdToSelect);
                                    if (activeVip == null)
                                    {
                                        ucvipInfoEditor1.VIPItem = null;

                                        ucvipInfoEditor1.Reinitialize();
                                    }
                                    else
                                    {
                                        ucvipList1.SetActiveVIP(activeVip);
                                    }
                                }
                            }
                            finally
                            {
                                // Cleared in finally so a failing handler cannot keep later
                                // operations blocked; Save is disabled again because the reloaded
                                // VIP has no pending edits.
                                Tag = null;
                                ResetControlsState();
                            }
                        });
                    }; 

                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCVIPEditor.Reinitialize()");
                ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(ex);
            }
        }

        /// <summary>
        /// Shows a warning balloon anchored above the Save button. Example: a 80-pixel-wide button
        /// gives the point (40, 0), the middle of its top edge, converted to screen coordinates.
        /// </summary>
        private void ShowToolTipWarning(string _text)
        {
            var tooltip = new Infragistics.Win.ToolTip(ucvipInfoEditor1)
            {
                AutoPopDelay = TOOL_TIP_SHOW_DELAY_TIME,
                DisplayStyle = ToolTipDisplayStyle.BalloonTip,
                ToolTipImage = ToolTipImage.Warning,
                ToolTipText = _text,
                ToolTipTitle = Localization.Error
            };

            tooltip.Show(btnSave.PointToScreen(new System.Drawing.Point(btnSave.Width/2, 0)));
        }


        #endregion

        #region UI Events

        /// <summary>
        /// Handles a delete request from the list after a Yes/No confirmation; nothing happens on a
        /// null VIP, a No answer or a busy worker.
        /// </summary>
        private void UcvipListOnVipRemoveRequest(object sender, EventArgs<VIPInfo> eventArgs)
        {
            try
            {
                var vip = eventArgs.Value;
                if (vip == null)
                {
                    return;
                }

                if (MessageBox.Show(Localization.DeleteConfirmation, Localization.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {

                    var worker = Tag as ProgressWorker;
                    if (worker == null || !worker.IsBusy)
                    {
                        worker = new ProgressWorker(this);
                        Tag = worker;
                        worker.LockerPanel.Text = Localization.Deleting;

                        worker.DoWork += delegate
                        {
                            // clearing VIP member phones list
                            vip.Phones.Clear();

                            // The record is not removed: the VIP is written back with an emptied
                            // phone list and IsActual set to false.
                            vip.IsActual = false;
                            VIPDALC.Instance.UpdateVip(vip);
                        };

                        worker.RunWorkerCompleted += (osender, args) => 
                            this.InvokeSafe(() =>
                                                {
                                                    try
                                                    {
                                                        if (args != null && args.Error != null)
                                                        {
                                                            ShowToolTipWarning(VipHelper.GetUserError(args.Error));
                                                            // On failure the warning is shown and Save
                                                            // re-enabled; the list is reloaded in both outcomes.
                                                            UcvipInfoEditorOnCanSaveInfo(true);
                                                        }
                                                        else
                                                        {
                                                            Log.Instance.Information("UCVIPEditor.UcvipListOnVipRemoveRequest() Vip Id='{0}' deleted", vip.Id);
                                                        }

                                                        Reinitialize(vip.Id);
                                                    }
                                                    finally
                                                    {
                                                        Tag = null;
                                                    }
                                                }
            );

                        worker.RunWorkerAsync();
                        // Disables Save while the delete runs, since the editor may still show the
                        // VIP being deleted.
                        ResetControlsState();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCVipEditor.UcvipListOnVipRemoveRequest()");
                ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(ex);
            }
        }

        /// <summary>
        /// Discards edits by reloading the list's own copy with the same Id; the setter clones it
        /// again, and if that Id is no longer in the list the editor is cleared.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (LoadedVip != null && ucvipList1.VipInfos != null)
            {
                LoadedVip = ucvipList1.VipInfos.FirstOrDefault(x => x.Id == LoadedVip.Id);
            }
        }

        /// <summary>
        /// Saves the editor's working copy; a null item is ignored.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                var vip = ucvipInfoEditor1.VIPItem;
                if (vip != null)
                {
                    SaveActiveVip(vip);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCVipEditor.btnSave_Click()");
                ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(ex);
            }
        }

        /// <summary>
        /// Shared by the Save button and VipNotSaveCheck; phones are checked and updated before the
        /// VIP itself is written, both on the worker thread.
        /// </summary>
        private void SaveActiveVip(VIPInfo vip)
        {
            try
            {
                if (vip != null)
                {
                    var worker = Tag as ProgressWorker;
                    if (worker == null || !worker.IsBusy)
                    {
                        worker = new ProgressWorker(this);
                        Tag = worker;
                        worker.LockerPanel.Text = Localization.Saving;

                        worker.DoWork += delegate
                        {
                            VipHelper.CheckAndUpdatePhones(vip);

                            VIPDALC.Instance.UpdateVip(vip);
                        };

                        worker.RunWorkerCompleted += (osender, args) =>
                            this.InvokeSafe(() =>
                            {
                                try
                                {
                                    // On failure the edited copy stays in the editor with Save
                                    // re-enabled; on success the list is reloaded and the same VIP
                                    // reselected, which replaces the editor's copy with the stored
                                    // version.
                                    if (args != null && args.Error != null)
                                    {
                                        ShowToolTipWarning(VipHelper.GetUserError(args.Error));
                                        UcvipInfoEditorOnCanSaveInfo(true);
                                    }
                                    else
                                    {
                                        Log.Instance.Debug("UCVIPEditor.btnSave_Click() Vip Id='{0}' update ", vip.Id);
                                        Reinitialize(vip.Id);
                                    }
                                }
                                finally
                                {
                                    Tag = null;
                                }
                            });

                        worker.RunWorkerAsync();

                        // Runs right after the worker starts, so Save stays disabled until the
                        // completion handler decides.
                        ResetControlsState();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCVipEditor.SaveActiveVip()");
                ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(ex);
            }
        }

        /// <summary>
        /// Loads a blank VIPInfo; the setter clones it and disables Save until the editor reports
        /// it can be saved.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            LoadedVip = new VIPInfo();
        }

        /// <summary>
        /// Keys match the "Import" and "CreateNew" tools defined in the designer; any other key,
        /// such as the "AddNew" popup itself, is ignored.
        /// </summary>
        private void ultraToolBarNew_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Import":
                    ImportVIPListStart();
                    break;
                case "CreateNew":
                    btnCreateNew_Click(sender, new EventArgs());
                    break;
            }
        }

        private void ImportVIPListStart()
        {
            try
            {
                // A null or blank file name means the user chose no file, and nothing further
                // runs.
                var fileName = ImportCSV.GetFileForImport(this);
                var importer = new ImportCSV();
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    var worker = Tag as ProgressWorker;

                    if (worker == null || !worker.IsBusy)
                    {
                        worker = new ProgressWorker(this);
                        Tag = worker;
                        worker.LockerPanel.Text = Localization.Import;

                        worker.DoWork += delegate
                        {
                            // Runs the import on the worker; the importer's line counters are read
                            // afterwards on the UI thread.
                            importer.ImportProcessRun(fileName);
                        };

                        worker.RunWorkerCompleted += (sender, args) =>
                            this.InvokeSafe(() =>
                            {
                                try
                                {
                                    // Shown before the error check, so the counts are reported
                                    // even when the import stopped with an error.
                                    MessageBox.Show(string.Format(Localization.ImportMessage, importer.SuccesLine, importer.ReadLine, importer.ErrorLine), Localization.ImportResult, MessageBoxButtons.OK);

                                    if (args != null && args.Error != null)
                                    {
                                        ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(args.Error);
                                    }
                                    else
                                    {
                                        Log.Instance.Debug("UCVIPEditor.ImportVIPListStart() succes! Filename - '{0}'", fileName);
                                        // On success the list is reloaded with Guid.Empty as the
                                        // Id to reselect.
                                        Reinitialize(Guid.Empty);
                                    }
                                }
                                finally
                                {
                                    Tag = null;
                                }
                            });

                        worker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCVipEditor.ImportVIPListStart()");
                ucvipInfoEditor1.TextMessage = VipHelper.GetUserError(ex);
            }
        }

        #endregion
    }
}
