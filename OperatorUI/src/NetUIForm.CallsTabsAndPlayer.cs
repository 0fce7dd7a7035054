/*
 * Runs the calls tab strip, the embedded call player and the replies to the external transcription
 * editor for the main operator form. A right-click on a calls tab stores that tab in the tab
 * context menu's Tag, and the rename and filter handlers read it back from there. To play calls,
 * the code requests any archived calls, picks the earliest one, stops live operator monitoring,
 * can show a download progress strip wired to player events, and records which calls the player
 * loaded. Editor requests are answered with byte payloads, and saved transcripts are committed to
 * storage through a retrying idle action. Two helpers create and empty the temporary cache folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CallsFilterLib;
using ChannelManager;
using Dalc;
using ErrorsHandling;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using MMiscLib;
using OperatorUI.Controls.wpf_TranscrResults;
using OperatorUI.Properties;
using PlayerGUI;
using RALMEFEN.Utils;
using Transcr2SL;
using UserProfile;

namespace OperatorUI
{
    public partial class NetUIForm : Form
    {
	      /// <summary>
        /// Удаление временных файлов.
        /// </summary>
        private void DeleteTempFiles()
        {
            // Two levels of catch: the inner one skips a single file that cannot be deleted and
            // goes on with the rest, and this outer one catches a failure to expand or enumerate
            // the cache path. Neither rethrows.
            try
            {
                var tempCachePath = Settings.Default.ExpandCacheDir();
                Log.Instance.Debug("NetUIForm.DeleteTempFiles(): expanded as '{0}'", tempCachePath);
                if (Directory.Exists(tempCachePath))
                {
                    Log.Instance.Debug("NetUIForm.DeleteTempFiles(): directory found.");
                    // The search covers all subdirectories, but only files are removed, so the
                    // folder tree itself stays in place for later use.
                    var tempDirectoryFiles = Directory.GetFiles(tempCachePath, "*.*", SearchOption.AllDirectories);
                    foreach (var fileName in tempDirectoryFiles)
                    {
                        try
                        {
                            Log.Instance.Debug("NetUIForm.DeleteTempFiles: Deleting file: '{0}'...", fileName);
                            File.Delete(fileName);
                        }
                        catch (Exception exception)
                        {
                            Log.Instance.Exception(exception).Warning("NetUIForm.DeleteTempFiles: Failed to delete file!");
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Instance.Exception(exception).Warning("NetUIForm.DeleteTempFiles: Failed to delete directory!");
            }
        }

        /// <summary>
        /// Создание каталогов временных файлов.
        /// </summary>
        private void CreateTempCacheDir()
        {
            // Any failure is only logged, so startup continues even without a cache folder.
            try
            {
                var tempCachePath = Settings.Default.ExpandCacheDir();
                if (!Directory.Exists(tempCachePath))
                {
                    Log.Instance.Debug("NetUIForm.CreateTempCacheDir: Creating directory: '{0}'...", tempCachePath);
                    // CreateDirectory also creates any missing parent folders of the expanded
                    // path. If the folder already exists, the Exists check skips this step.
                    Directory.CreateDirectory(tempCachePath);
                    Log.Instance.Debug("NetUIForm.CreateTempCacheDir: Directory created OK.");
                }
            }
            catch (Exception exception)
            {
                Log.Instance.Exception(exception).Error("NetUIForm.CreateTempCacheDir: Error!");
            }
        }

        /// <summary>
        /// Right-button handler that shows the calls tab menu only when the click falls on a calls
        /// tab header.
        /// </summary>
        private void UltraTabControlCallsOnMouseDown(object _sender, MouseEventArgs _mouseEventArgs)
        {
          if (_mouseEventArgs.Button == MouseButtons.Right)
          {
              var tabControl = _sender as UltraTabControl;
              if (tabControl != null)
              {
                  // The control's own strip is cleared on every right-click, so a click on a tab
                  // of another kind or on empty space opens no menu at all.
                  tabControl.ContextMenuStrip = null;
                  UIElement elementFromPoint = tabControl.UIElement.ElementFromPoint(_mouseEventArgs.Location);
                  if (elementFromPoint != null)
                  {
                      // The hit-tested element may be a child of the tab header, such as its text
                      // or image, so the code walks up to the enclosing TabItemUIElement. A click
                      // outside any tab yields null.
                      var tabItemControl = (TabItemUIElement)elementFromPoint.GetAncestor(typeof (TabItemUIElement));
                      if (tabItemControl != null)
                      {
                          UltraTab oTab = (UltraTab)tabItemControl.TabItem;
                          if (oTab is UltraTabCalls)
                          {
                              // The rename and filter menu handlers take their target from this
                              // Tag and not from the selected tab. A right-click therefore acts on
                              // the tab under the cursor even when it is not active.
                              cmCallsTabs.Tag = oTab;
                              cmCallsTabs.Show(tabControl.PointToScreen(_mouseEventArgs.Location));
                          }
                      }
                  }
              }
          }
        }

        private void cmCallsTabRenameClick(object _sender, EventArgs _eventArgs)
        {
          try
          {
	          var oTab = cmCallsTabs.Tag as UltraTabCalls;
	          if (oTab != null)
	          {
	              // The mask limits which keys can be typed to word characters, space, comma,
	              // period, square brackets and parentheses. The validator below allows from 0 to
	              // 20 of those characters, so "Shift (night)" with 13 characters passes and a
	              // 21-character name is rejected.
	              var tabNameCharacterMask = new System.Text.RegularExpressions.Regex("[\\w ,\\.\\[\\]\\(\\)]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
	              var tabNameValueValidator = new System.Text.RegularExpressions.Regex("^[\\w ,\\.\\[\\]\\(\\)]{0,20}$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
	              var oForm = new MMiscLib.frmInputBox { CharacterMask = tabNameCharacterMask, ValueValidator = tabNameValueValidator, Text = Localization.txt_renameTabCaption, Message = Localization.txt_renameTabText, Value = oTab.Text, ValidationErrorMessage = Localization.txt_tabNameValidationErrorMessage };
	              if (oForm.ShowDialog() == DialogResult.OK)
	              {
	                  string sText = oForm.Value;
	                  // An empty or whitespace-only value passes the validator but is dropped
	                  // here, so the tab keeps its old name. The stored options and the visible
	                  // caption are updated together.
	                  if (!string.IsNullOrWhiteSpace(sText))
	                  {
	                      oTab.CallsTable.Options.TabName = sText;
	                      oTab.Text = sText;
	                  }
	              }
	          }
          }
          catch (Exception ex)
          {
            Log.Instance.Exception(ex).Error("Exception occured in event handler");
          }
        }

        private void cmCallsTabsFilters(object _sender, EventArgs _eventArgs)
        {
          try
          { var oTab = cmCallsTabs.Tag as UltraTabCalls;
	          if (oTab != null)
	          {
	              // Opens the filter editing of the tab picked by the right-click, then refreshes
	              // the toolbar filter icon, which depends on the active table's filter.
	              oTab.CallsTable.OnFilter();
	              UpdateFilterImage();
	          }
          }
          catch (Exception ex)
          {
            Log.Instance.Exception(ex).Error("Exception occured in event handler");
          }
        }

        private void CreateFilteredCallsTable(Guid opId, string opName, DateTime from, DateTime to, Guid callid)
        {
	          // All the work is posted to the UI thread, so callers on any thread can use this.
	          // Errors are logged inside the posted action and never reach the caller.
	          BeginInvoke(new Action(() =>
	          {
	              try
	              {
	                  var options = new OperatorTabOptions();
	                  // Auto refresh is off so the fixed range below is not replaced.
	                  options.AutoRefreshEnabled = false;
	                  options.CustomDateTimeFrom = from;
	                  options.CustomDateTimeTo = to;
	                  options.Id = Guid.NewGuid();
	                  // Gives a caption such as "Name: <from> - <to>", with both times formatted
	                  // by the current culture's default DateTime format.
	                  options.TabName = string.Format("{0}: {1} - {2}", opName, from.ToString(), to.ToString());
	                  options.Filter = new CallsFilterState();
	                  options.Filter.Operator = new FilterText();
	                  // The operator filter matches on the operator's Guid written as text.
	                  options.Filter.Operator.Text = string.Format("{0}", opId);
	                  options.Filter.Operator.Enabled = true;
	                  options.Filter.SortingOrderList = new List<SortingOrderState>();
	                  options.Filter.SortingOrderList.Add(new SortingOrderState("StartTime", true, true));
	                  // add new tab
	                  var newTab = AddNewCallsTab(options);
	                  // set time range
	                  newTab.CallsTable.SetTimeRange(from, to);
	                  // select the call
	                  newTab.CallsTable.PostRefreshSelectedCall = callid;
	                  // activate tab and refresh, after the table's connect that AddNewCallsTab queued: its first connect
	                  // binds the grid to an empty list, which replaced the calls of the refresh the tab's first showing starts
	                  BeginInvoke(new Action(() =>
	                  {
	                      ultraTabControlCalls.SelectedTab = newTab;
	                      newTab.CallsTable.OnRefresh();
	                  }));
	              }
	              catch (Exception e)
	              {
	                  Log.Instance.Exception(e).Error("NetUIForm.CreateFilteredCallsTable throw exception: ", e);
	              }
	          }));
        }

        /// <summary>
        /// Close player
        /// </summary>
        private void StopClosePlayer()
        {
          // Does nothing when the player control is absent. Failures are logged so that callers,
          // including the play handler's error path, do not throw again.
          try
          {
            if (ucPlayer1 != null)
            {
              ucPlayer1.StopDownloadingFiles();
              // Stops any download in progress, then clears the stop flag so the next download is
              // not cancelled at once, and only then stops and closes playback.
              ucPlayer1.StopDownloadingFlag = false;
              ucPlayer1.StopClose();
            }
          }
          catch (Exception e)
          {
            Log.Instance.Exception(e).Error("NetUIForm.StopClosePlayer: Exception occured.");
          }
        }

        /// <summary>
        /// Plays a set of calls. The earliest call is opened in the player, and offset, when
        /// positive, is the start position given to SetPosition.
        /// </summary>
        private void UcCallsTable_OnPlaySoundFile(PlayerGUI.PlayerDataLoader _data, UCCallsTable uc, IEnumerable<Dalc.Call> calls, int offset)
        {
          try
          {
	          // Adjust UI
	          PlayerPane.Show();
	          // Video playback on the operators tab is paused so two sources do not play at the
	          // same time.
	          OperatorVideoTab.PlayerPause();
	
	          // disable realtime monitoring of the operators
	          if(m_channelManager != null && m_fullVersion)
	          {
	              // This first stop of monitoring happens only when a channel manager exists and
	              // the full version flag is set. The second stop below happens whenever there is
	              // a call to play.
	              m_channelManager.StopMonitoring();
	              ucOperatorList1.DisableMonitoring();
	          }

	          // Find a call and play with specified offset.
	          Call callToPlay = null;
	          Log.Instance.Debug("[Player] OnPlaySoundFile(downloadBeforePlay={0}): ", PlayerGUI.UCPlayer.DownloadFilesBeforePlay);
	          foreach (var callIt in calls)
	          {
	              // RT call emulation
	
	              if (callIt.CallState == Call.CallStateValues.Inactive || callIt.CallState == Call.CallStateValues.ArchiveIsMissing)
	              {
	                  BasicDalc<CallDALC>.Instance.MakePendingCall(callIt.CallID, callIt.m_StartTime);
	                  callIt.CallState = Call.CallStateValues.PreviousCallRequestPending;
	              }
	
	              // Keeps the call with the smallest StartTime. With equal times the first one
	              // listed wins. An empty sequence leaves callToPlay null, and then only the pane
	              // and monitoring changes above take effect.
	              if (callToPlay == null || callIt.StartTime < callToPlay.StartTime)
	              {
	                  callToPlay = callIt;
	              }
	          }
	          {
	              if (callToPlay != null)
	              {
	                  // disable realtime monitoring of the operators
	                  OperatorUI.ChanneList.ChannelsTree.Monitoring.Disable();
	                  ucOperatorList1.DisableMonitoring();

	                  // With download-before-play on, stale downloads are stopped and the flag is
	                  // reset before the progress strip is shown on the calling table.
	                  if (PlayerGUI.UCPlayer.DownloadFilesBeforePlay)
	                  {
	                      // reset stop downloading flag state
	                      ucPlayer1.StopDownloadingFiles();
	                      ucPlayer1.StopDownloadingFlag = false;
	                      // create download progress views
	                      CreateDownloadProgress(uc);
	                  }
	                  if (m_karaokeControl != null)
	                  {
	                      // The karaoke controller gets the chosen call together with the whole
	                      // set.
	                      m_karaokeControl.Controller.Push(callToPlay, calls, true);
	                  }
	                  // On success, every call ID in the loader's file list is marked as loaded in
	                  // the player, not only callToPlay. When PlayFile returns false, the player
	                  // is stopped and closed.
	                  if (ucPlayer1.PlayFile(_data, callToPlay.m_CallLID, callToPlay.ChannelID, callToPlay.m_StartTime))
	                  {
	                      callToPlay.m_IsProcessed = true;        // mark as processed (fix blue colors)
	                      // mark calls loaded in player

	                      var callIds = _data.Files.Select(fd => fd.CallID).ToList();
	                      MarkLoadedCallsInPlayer(callIds);

	                      // An offset of zero or below leaves the player at its default position.
	                      if (offset > 0)
	                      {
	                          ucPlayer1.SetPosition(offset);
	                      }
	                  }
	                  else
	                  {
	                      StopClosePlayer();
	                  }
	              }
	          }
          }
          catch (Exception e)
          {
            // The log lists every file name in the loader. The user sees the exception message,
            // and the player is closed so it is not left half-open.
            Log.Instance.Exception(e).Error("[Player] OnPlaySoundFile(): Event info\r\n\tPlayerData:\r\n\t\t{0}", string.Join("\r\n\t\t", _data.Files.Select(x => x.FileName)));
            MessageBox.Show(e.Message, Localization.txt_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            StopClosePlayer();
          }
        }

        /// <summary>
        /// Создает компоненты UI для отображения прогресса загрузки вайлов в плеер и добавляет их на форму.
        /// </summary>
        private void CreateDownloadProgress(UCCallsTable uc)
        {
            // helper
            Action DownloadProgressIndicatorShow = () =>
            {
                // The show helper stops any running download, resets the bar to 0, makes the bar
                // and its wrapper visible and docks the wrapper at the top of uc. Adding a control
                // to another Controls collection moves it there from its previous parent.
                ucPlayer1.StopDownloadingFiles();

                if (m_downloadProgressIndicator != null)
                {
                    m_downloadProgressIndicator.Value = 0;
                    m_downloadProgressIndicator.Parent.Visible = true;
                    m_downloadProgressIndicator.Visible = true;
                    var parentControl = m_downloadProgressIndicator.Parent;
                    uc.Controls.Add(parentControl);
                    parentControl.Dock = DockStyle.Top;
                }
                uc.Enabled = true;
            };

            // helper
            Action downloadProgressIndicatorHide = () =>
            {
                // The hide helper takes the wrapper out of uc and hides it. The controls are kept
                // so a later call can show them again.
                ucPlayer1.StopDownloadingFiles();

                if (m_downloadProgressIndicator != null)
                {
                    uc.Controls.Remove(m_downloadProgressIndicator.Parent);
                    m_downloadProgressIndicator.Parent.Visible = false;
                    m_downloadProgressIndicator.Visible = false;
                }
                uc.Enabled = true;
            };

            // create if not exist
            if (m_downloadProgressIndicator == null)
            {
                // The controls are built only on the first call. The events below are therefore
                // attached once, and their handlers close over the uc and hide helper of that
                // first call.
                m_downloadProgressIndicator = new UltraProgressBar()
                {
                    Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous,
                    Text = Localization.DownloadProgressIndicatorTextInitial,
                    Enabled = true,
                    Dock = DockStyle.Fill
                };
                m_downloadProgressCancelButton = new UltraButtonEx()
                {
                    Text = Localization.DownloadProgressCancelButtonText,
                    Enabled = true,
                    Dock = DockStyle.Right
                };
                
                // Registering the button as the form's CancelButton lets the Escape key click it,
                // which hides the strip.
                CancelButton = m_downloadProgressCancelButton;
                // The 30-pixel wrapper holds the bar, which fills the space, and the cancel
                // button, which is docked to the right. Showing and hiding work on this wrapper as
                // one unit.
                var wrapperControl = new UserControl() { Height = 30 };
                wrapperControl.Controls.Add(m_downloadProgressIndicator);
                wrapperControl.Controls.Add(m_downloadProgressCancelButton);
                // show box
                DownloadProgressIndicatorShow();
                // wire on close
                m_downloadProgressCancelButton.Click += (sender, args) =>
                {
                    // close progress bar
                    downloadProgressIndicatorHide();
                };
                // wire download progress updates
                ucPlayer1.DownloadProgressChanged += (value) =>
                {
                    // BeginInvoke posts the update to the form's UI thread, so the bar is only
                    // changed there whatever thread raised the event.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        m_downloadProgressIndicator.Value = value;
                        m_downloadProgressIndicator.Text = string.Format(Localization.DownloadProgressIndicatorText, value);
                    }));
                };
                // wire download list completions
                ucPlayer1.DownloadProgressCompleted += (exception) =>
                {
                    // A completion carries an exception on failure. Its message is shown first,
                    // and the strip is hidden in both cases.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        if (exception != null)
                        {
                            // show error before close progress
                            MessageBox.Show(exception.Message, NetUIResources.ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // close progress bar
                        downloadProgressIndicatorHide();
                    }));
                };
            }
            // unhide if needed
            DownloadProgressIndicatorShow();
        }

        #region Native Message Handlers

        /// <summary>
        /// Обработчик закрытия вкладки
        /// </summary>
        /// <param name="_sender">Отправитель</param>
        /// <param name="_tabClosingEventArgs">Параметры закрытия вкладки</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void UltraTabControlCallsOnTabClosing(object _sender, Infragistics.Win.UltraWinTabControl.TabClosingEventArgs _tabClosingEventArgs)
        {
	        // MethodImplOptions.Synchronized locks on the form instance, so only one closing
	        // handler runs at a time.
	        try
	        {
	            if (_sender == null || _tabClosingEventArgs == null || _tabClosingEventArgs.Tab == null)
	            {
	                return;
	            }
	
	            UltraTab tab = _tabClosingEventArgs.Tab;
	
	            // When the closing tab is the selected one, selection moves before the close.
	            // Example: with visible tabs 0 (the Net tab), 1 and 2 and tab 2 closing, Take(2)
	            // leaves tabs 0 and 1, and the last one that is not the Net tab is tab 1.
	            if (ultraTabControlCalls.VisibleTabs.Count > 0 && ultraTabControlCalls.SelectedTab == _tabClosingEventArgs.Tab)
	            {
	                var index = ultraTabControlCalls.SelectedTab.VisibleIndex;
	                UltraTab newTabToSelect = ultraTabControlCalls.VisibleTabs.Cast<UltraTab>().
	                        Take(index).LastOrDefault(ultraTab => ultraTab.Visible && !ultraTab.Key.Equals(Resources.NetTabTag));
	
	                if (newTabToSelect == null)
	                {
	                    // Fallback when no earlier tab qualifies: the first suitable tab after the
	                    // closing one. Example: closing tab 1 with only the Net tab before it
	                    // picks the first non-Net tab from index 2 onward. If there is none, the
	                    // selection becomes null.
	                    newTabToSelect = ultraTabControlCalls.VisibleTabs.Cast<UltraTab>().
	                        Skip( index + 1 ).FirstOrDefault(ultraTab => ultraTab.Visible && !ultraTab.Key.Equals(Resources.NetTabTag));
	                }
	
	                ultraTabControlCalls.SelectedTab = newTabToSelect;
	            }
	
	            // Calls tabs are closed through CloseCallsTab. The fixed tabs, matched by key,
	            // only clear their visibility flag in the user profile. An unknown key falls
	            // through with nothing done here.
	            if (tab is UltraTabCalls)
	            {
	                CloseCallsTab(tab as UltraTabCalls);
	            }
	            else if (tab.Key.Equals("StartPage"))
	            {
	                UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible = false;
	            }
	            else if (tab.Key.Equals("Dashboard"))
	            {
	                UserProfileConfig.Instance.IsDashboardVisible = false;
	            }
	            else if (tab.Key.Equals("EventLog"))
	            {
	                UserProfileConfig.Instance.IsEventLogVisible = false;
	            }
	            else if (tab.Key.Equals("QMEditor"))
	            {
	                UserProfileConfig.Instance.IsQMEditorVisible = false;
	            }
	 
	            else if (tab.Key.Equals("VIPEditor"))
	            {
	                UserProfileConfig.Instance.IsVipEditorVisible = false;
	            }
	            else if (tab.Key.Equals("ReportsBrowser"))
	            {
	                UserProfileConfig.Instance.IsReportBrowserVisible = false;
	            }
	            else if (tab.Key.Equals("OperatorsVideo"))
	            {
	                UserProfileConfig.Instance.IsOperatorsVideoVisible = false;
	                var ov = tab as UltraTabOperatorsVideo;
	                if (ov != null)
	                {
	                    // The operators video tab also closes its player, so playback does not go
	                    // on after the tab is gone.
	                    ov.PlayerClose();
	                }
	            }
	        }
	        catch (Exception e)
	        {
	            Log.Instance.Exception(e).Error("Exception in event handler");
	        }
        }

        #endregion


        /// <summary>
        /// Удаление списка помеченных звонков плеера
        /// </summary>
        private void UnmarkLoadedCallsInPlayer()
        {
            // Clears the record of calls loaded in the player while the Locker over that list is
            // held. The lock is released when the using block ends.
            using (new Locker(m_LoadedCallsInPlayer))
            {
                m_LoadedCallsInPlayer.Clear();
            }
        }

        /// <summary>
        /// Обновление картинки в меню фильтра
        /// </summary>
	    public void UpdateFilterImage()
        {
            UCCallsTable oActiveCallsTable = ActiveCallsTable;
            bool bMenuEnabled = (oActiveCallsTable != null);
            // The filter menu is shown and enabled only when a calls table is active. Its icon is
            // image 1 when that table has a filter and image 0 otherwise.
            ultraToolbarsManager1.Tools["FilterListMenu"].SharedProps.Visible = bMenuEnabled;
            ultraToolbarsManager1.Tools["FilterListMenu"].SharedProps.Enabled = bMenuEnabled;
            ultraToolbarsManager1.Tools["UltraToolbarCallsMainExt_Filter"].SharedProps.Visible = false;
            ultraToolbarsManager1.Tools["FilterListMenu"].SharedProps.AppearancesSmall.Appearance.Image = (oActiveCallsTable != null) && (oActiveCallsTable.Options.Filter != null) ? imageList1.Images[1] : imageList1.Images[0];
            ultraToolbarsManager1.Tools["UltraToolbarCallsMainExt_Filter"].SharedProps.Visible = bMenuEnabled;
            ultraToolbarsManager1.Tools["UltraToolbarCallsMainExt_Filter"].SharedProps.Enabled = bMenuEnabled;
        }

        #region Form.NetUIListener

        /// <summary>
        /// Обработчик события для передачи параметров
        /// </summary>
        private void _FormNetUIListener_OnChannelsRequest()
        {
            // The channel list string goes to the editor as one byte per character. Each char is
            // cast to byte, which keeps only its low 8 bits, so 'A' (65) becomes 65.
            string strChannellist = ucChannelsTable2.GetChannelsList();

            byte[] data = new byte[strChannellist.Length];

            for (int index = 0; index < strChannellist.Length; index++)
            {
                data[index] = (byte)strChannellist[index];
            }

            NativeWindowsMessagesWrapper.EditorMessagesWrapper.SendMessageToEditor(
                NativeWindowsMessagesWrapper.EditorMessagesWrapper.EditorCommands.PASS_CHANNEL_LIST_MESSAGE, data, data.Length);
        }

        private void _FormNetUIListener_OnFaxDecoded(Guid callID, bool decoded)
        {
            // The fax result is committed to storage before MakeFaxDecoded runs.
            EditingFileStorage.GetInstance().CommitFaxFile(callID, decoded);
            FormNetUIListener.delegateOnFaxDecoded d = new FormNetUIListener.delegateOnFaxDecoded(MakeFaxDecoded);
            AsyncCallback cb = new AsyncCallback(Callback);
            // BeginInvoke runs MakeFaxDecoded on a pool thread, and EndInvoke right after it
            // blocks this handler until that call has finished and rethrows any exception from it.
            var ar = d.BeginInvoke(callID, decoded, cb, null);
            d.EndInvoke(ar);
        }

        private void _FormNetUIListener_OnLabelRequest(Guid callID)
        {
            delegateMakeLabelRequest d = new delegateMakeLabelRequest(MakeLabelRequest);
            AsyncCallback cb = new AsyncCallback(Callback);
            string text;
            // EndInvoke waits for MakeLabelRequest and gives back its out text. The text is then
            // converted from UTF-16 to code page 1251 bytes for the editor, and characters that
            // code page lacks are replaced by the encoding's fallback.
            var ar = d.BeginInvoke(callID, out text, cb, null);
            d.EndInvoke(out text, ar);
            Encoding win1251 = Encoding.GetEncoding(1251);
            Encoding unicode = Encoding.Unicode;
            byte[] unicodeBytes = unicode.GetBytes(text);
            byte[] win1251Bytes = Encoding.Convert(unicode, win1251, unicodeBytes);
            NativeWindowsMessagesWrapper.EditorMessagesWrapper.SendMessageToEditor(
                NativeWindowsMessagesWrapper.EditorMessagesWrapper.EditorCommands.PASS_META_INFO_MESSAGE, win1251Bytes, win1251Bytes.Length);
        }

        private void _FormNetUIListener_OnSaveText(Guid callID)
        {
          try
          {
            Log.Instance.Debug("From Transcriber: _FormNetUIListener_OnSaveText " + callID.ToString());
            // The file is only flagged as changed here. The commit itself runs in the idle action
            // below, which is created once and reused by later saves.
            EditingFileStorage.GetInstance().MarkTranscriberFileAsChanged(callID);

	          if (m_IdleActionCommit == null)
	          {
	            m_IdleActionCommit = new IdleAction(() =>
	            {
	              // Tries up to three times. A success breaks out of the loop, and a failure is
	              // logged and followed by a 2000 ms pause before the next try. After a third
	              // failure the loop ends without throwing.
	              for (int i = 1; i <= 3; i++ )
	              {
	                try
	                {
	                  EditingFileStorage.GetInstance().CommitChangedTranscriberFiles();
	                }
	                catch(Exception e)
	                {
	                  Log.Instance.Exception(e).Error("_FormNetUIListener_OnSaveText>SaveIdleAction error!");
	                  Thread.Sleep(2000);
	                  continue;
	                }
	                break;
	              }
	            });
	          }
	
	          // 5 * 1000 is 5000.
	          m_IdleActionCommit.Idle(5 * 1000);
	          m_IdleActionCommit.Execute(true, true);

            FormNetUIListener.delegateOnSaveText d = new FormNetUIListener.delegateOnSaveText(MakeSaveText);
            AsyncCallback cb = new AsyncCallback(Callback);
            // As with the fax handler, EndInvoke blocks until MakeSaveText finishes on its pool
            // thread.
            var ar = d.BeginInvoke(callID, cb, null);
            d.EndInvoke(ar);
          }
          catch (Exception e)
          {
            Log.Instance.Exception(e).Error("_FormNetUIListener_OnSaveText error!");
          }
        }
        #endregion

        private void t2SlService_OnRecordingClosed(object sender, Transcr2SL.RecordingClosedEventArgs e)
        {
          try
          {
            if(wordTransClosedEvent != null)
            {
              // Sets the wait handle, when there is one, so code waiting for the recording to
              // close can go on. Any transcriber changes still pending are then committed at once.
              wordTransClosedEvent.Set();
            }
            EditingFileStorage.GetInstance().CommitChangedTranscriberFiles();
          }
          catch (Exception ex)
          {
            Log.Instance.Exception(ex).Error("t2SlService_OnRecordingClosed error!");
          }
        }

        private void t2SlService_OnRecordingSaved(object sender, Transcr2SL.RecordingSavedEventArgs e)
        {
            // A save reported by the service takes the same path as a save message from the
            // editor.
            _FormNetUIListener_OnSaveText(e.CallID);
        }

      private void timer1_Tick(object sender, EventArgs e)
      {
        if(m_isNeedJobServerCheck)
        {
          // The flag is cleared before the check, so the check runs only once. The modal error box
          // keeps dispatching timer ticks, and those ticks then do nothing.
          m_isNeedJobServerCheck = false;
          if (!BasicDalc<StationDALC>.Instance.IsJobServerRegistered())
            MessageBox.Show(NetUIResources.ResStringLoader.LoadString("JobServerCheckFailed"), NetUIResources.ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      private void trwChannels_ChanelCallLabelRequest(object sender, OperatorUI.ChanneList.ChanelCallLabelRequestEventargs e)
      {
        try
        {
          // Without a channel manager, the LabelId in the event args is left unchanged. A lookup
          // failure is logged and also shown to the user as a player error.
          if(m_channelManager != null) e.LabelId = m_channelManager.GetLChannelLabelId(e.ChannelId);
        }
        catch (Exception ex)
        {
          Log.Instance.Exception(ex).Error("Exception occured in event handler");
          Errors.Show(Errors.Modules.Player, ex.Message);
        }
      }
	}
}
