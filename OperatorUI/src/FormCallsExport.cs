/*
 * Dialog that gathers call-export options into a CallsExportSettings object. The setter copies a
 * settings object into the controls, and the getter writes the controls back into that same object
 * and returns it, so the setter must run before the getter. Mode index 0 sets ExportFiles to false
 * and disables the whole media group box. UpdateUI rebuilds the format list and the enabled states
 * whenever mode, joining, audio or video change, and UpdateWarningVisible toggles the watermark
 * warning. The OK button is enabled only while the file name passes the checks in
 * te_FileName_TextChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using System.IO;
using DomainModel;
using MediaUtils;

namespace OperatorUI
{
    public partial class FormCallsExport : Form
    {
        public FormCallsExport()
        {
            InitializeComponent();
            // Codecs are read once here, and UpdateUI copies them into the format list each time
            // it rebuilds that list.
            m_AvaliableCodecs.AddRange(CompressionInfo.GetAvaliable());
        }

        private CallsExportSettings m_CallsExportSettings;

        public CallsExportSettings CallsExportSettings
        {
            get
            {
                m_CallsExportSettings.ExportedColumns = tree_Columns.Columns;
                // Any index other than 0, including no selection (-1), counts as exporting files.
                m_CallsExportSettings.ExportFiles = !cb_Mode.SelectedIndex.Equals(0);
                m_CallsExportSettings.JoinComplexCalls = cb_JoinCalls.Checked;
                m_CallsExportSettings.ExportAudio = cb_Audio.Checked;
                m_CallsExportSettings.ExportVideo = cb_Video.Checked;
                m_CallsExportSettings.ExportFax = cb_Fax.Checked;
                m_CallsExportSettings.ExportTranscription = cb_Transcription.Checked;
                m_CallsExportSettings.ExportAsrResults = cb_AsrResults.Checked;
                m_CallsExportSettings.ExportSlavic = cb_slavic.Checked;
                m_CallsExportSettings.FileName = te_FileName.Text;
                // With no selection (free text typed in the box), the first item is taken, as
                // UpdateUI selects it when nothing matches.
                m_CallsExportSettings.CompressionInfo = (CompressionInfo)(cb_Format.SelectedItem ?? cb_Format.Items[0]).DataValue;

                // Returns the stored instance itself, so the caller and this form hold the same
                // object.
                return m_CallsExportSettings;
            }
            set
            {
                m_CallsExportSettings = value;
                // Each assignment below may raise the handlers wired in the designer (UpdateUI,
                // UpdateWarningVisible, file-name validation), so those handlers can run while the
                // settings are only partly applied.
                tree_Columns.Columns = m_CallsExportSettings.ExportedColumns;
                cb_Mode.SelectedIndex = m_CallsExportSettings.ExportFiles ? 1 : 0;
                cb_JoinCalls.Checked = m_CallsExportSettings.JoinComplexCalls;
                cb_Audio.Checked = m_CallsExportSettings.ExportAudio;
                cb_Video.Checked = m_CallsExportSettings.ExportVideo;
                cb_Fax.Checked = m_CallsExportSettings.ExportFax;
                cb_Transcription.Checked = m_CallsExportSettings.ExportTranscription;
	            cb_AsrResults.Checked = m_CallsExportSettings.ExportAsrResults;
                cb_slavic.Checked = m_CallsExportSettings.ExportSlavic;
            // When the text changes, te_FileName_TextChanged runs and decides whether OK is
            // enabled.
            te_FileName.Text = m_CallsExportSettings.FileName;
                
                // UpdateUI keeps a previous format selection if one exists, so the loop below then
                // selects the stored format explicitly.
                UpdateUI();

                CompressionInfo info = m_CallsExportSettings.CompressionInfo;
                if (info != null)
                {
                    int i = 0;
                    // Formats match on FormatTag, ChannelsCount and Bitrate; if none matches, the
                    // first item stays selected.
                    cb_Format.SelectedIndex = 0;
                    foreach (Infragistics.Win.ValueListItem item in cb_Format.Items)
                    {
                        CompressionInfo current = (CompressionInfo)item.DataValue;
                        if (current.FormatTag == info.FormatTag &&
                            current.ChannelsCount == info.ChannelsCount &&
                            current.Bitrate == info.Bitrate)
                        {
                            cb_Format.SelectedIndex = i;
                            break;
                        }
                        i++;
                    }
                }
            }
        }

        private List<CompressionInfo> m_AvaliableCodecs = new List<CompressionInfo>();
        private List<string> m_ValidExtensions;
        private char[] m_InvalidCharacters;

        private void FormCallsExport_Load(object sender, EventArgs e)
        {
            // Restores this form's saved user-profile state before the first UpdateUI; FormClosing
            // saves it again.
            UserProfile.UserProfileConfig.Instance.Load(this);

            UpdateUI();
        }

        private void FormCallsExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        private void te_FileName_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            string s = te_FileName.Text;

            try
            {
                // The dialog starts in the folder of the current text. A blank text, or a path
                // that GetDirectoryName rejects, leaves the starting folder empty.
                s = s != null && s.Trim().Length != 0 ? Path.GetDirectoryName(te_FileName.Text) : ""; 
            }
            catch
            {
                s = "";
            }

            m_SaveFileDialog.InitialDirectory = s;
            m_SaveFileDialog.OverwritePrompt = false;

            if (m_SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                te_FileName.Text = m_SaveFileDialog.FileName;
            }
        }

        private void te_FileName_TextChanged(object sender, EventArgs e)
        {
            // Valid extensions are parsed once from the dialog's filter. For example, a filter
            // "CSV|*.csv" splits into "CSV" and "*.csv", and only the second yields ".csv". With
            // an empty filter the list stays null, so the Contains call below throws, and the
            // catch then disables OK.
            if (m_ValidExtensions == null && !string.IsNullOrWhiteSpace(m_SaveFileDialog.Filter))
            {
                m_ValidExtensions = new List<string>();
                foreach (string item in m_SaveFileDialog.Filter.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (item.StartsWith("*."))
                    {
                        string ext = Path.GetExtension(item);
                        if (!string.IsNullOrWhiteSpace(ext))
                        {
                            m_ValidExtensions.Add(ext.ToLower());
                        }                        
                    }
                }
                
            }
            
            // Built once: the wildcard characters plus the characters Path reports as invalid in
            // paths.
            if (m_InvalidCharacters == null)
            {
                List<char> invalidChars = new List<char>();
                invalidChars = new List<char>();
                invalidChars.Add('?');
                invalidChars.Add('*');
                invalidChars.AddRange(Path.GetInvalidPathChars());
                m_InvalidCharacters = invalidChars.ToArray();
            }
            
            
            try
            {
                string fullPath = te_FileName.Text;
                if (fullPath != null)
                {
                    fullPath = fullPath.Trim();
                }
                // The file name is whatever follows the directory part, so it starts with a
                // separator that the trim below removes. The extension is taken from it first,
                // lower-cased to match the list. With no directory part, Path.GetFileName(null)
                // gives null and the check fails.
                string dirName = Path.GetDirectoryName(fullPath);
                string fileName = dirName != null ? fullPath.Remove(0, dirName.Length) : Path.GetFileName(dirName);
                string ext = string.IsNullOrWhiteSpace(fileName) ? "" : Path.GetExtension(fileName.ToLower());

                if (dirName != null)
                {
                    dirName = dirName.Trim();
                }
                if (fileName != null)
                {
                    fileName = fileName.Trim("\\ /".ToCharArray());
                }
                
                // Example: C:\calls\out.csv gives directory C:\calls and file out.csv with
                // extension .csv, and OK is enabled only if .csv is in the filter list. A
                // directory shorter than 3 characters or ending in ':' is rejected, as is any
                // wildcard or invalid character; C:\out.csv passes, since its directory C:\ is 3
                // characters long.
                btn_OK.Enabled = 
                    (dirName != null && dirName.Length >= 3 && dirName.IndexOfAny(m_InvalidCharacters) == -1 && dirName[dirName.Length - 1] != ':') && 
                    (fileName != null && fileName.Length >= 1 && fileName.IndexOfAny(m_InvalidCharacters) == -1 && m_ValidExtensions.Contains(ext));
                    
            }
            catch
            {
                // Any exception from path parsing disables OK.
                btn_OK.Enabled = false;
            }            
        }

        private void cb_Mode_ValueChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void cb_JoinCalls_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
            // Joining and audio both feed the watermark warning, so the warning is refreshed after
            // UpdateUI.
            UpdateWarningVisible();
        }

        private void cb_Audio_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
            UpdateWarningVisible();
        }

        private void cb_Video_CheckedChanged(object sender, EventArgs e)
        {
            // Video plays no part in the watermark warning, so only UpdateUI runs.
            UpdateUI();

        }

        private void cb_Format_SelectionChanged(Object sender, EventArgs e)
        {
            // Of all the checks UpdateUI makes, only the warning depends on the selected format.
            UpdateWarningVisible();
        }

        private void UpdateUI()
        {
            // In list mode (index 0), every control in the media group box is disabled; in file
            // mode all are enabled first, and some are disabled again below.
            bool isTree = cb_Mode.SelectedIndex.Equals(0);
            foreach (Control ctl in ultraGroupBox2.Controls)
            {
                ctl.Enabled = !isTree;
            }

            bool isJoinedCalls = cb_JoinCalls.Checked;

            // Clearing the items drops the selection, so the current choice (or, if none, the
            // stored setting) is restored below.
            CompressionInfo wanted = cb_Format.SelectedItem != null
                ? (CompressionInfo)cb_Format.SelectedItem.DataValue
                : (m_CallsExportSettings != null ? m_CallsExportSettings.CompressionInfo : null);
            cb_Format.Items.Clear();
            if (!isJoinedCalls)
            {
                // Without joining, an extra first entry with FormatTag -1 is offered. It never
                // raises the watermark warning, because the warning needs FormatTag above 0.
                cb_Format.Items.Add(new CompressionInfo(-1, 0, 0));
            }

            foreach (CompressionInfo cur in m_AvaliableCodecs)
            {
                cb_Format.Items.Add(cur);
            }

            int i = 0;
            // Index 0 is the fallback when nothing matches. For example, if joining is switched on
            // while the -1 entry was selected, that entry is gone and the first codec is selected.
            cb_Format.SelectedIndex = 0;
            if (wanted != null)
            {
                foreach (Infragistics.Win.ValueListItem item in cb_Format.Items)
                {
                    CompressionInfo current = (CompressionInfo)item.DataValue;
                    if (current.FormatTag == wanted.FormatTag &&
                        current.ChannelsCount == wanted.ChannelsCount &&
                        current.Bitrate == wanted.Bitrate)
                    {
                        cb_Format.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }

            // In list mode the loop above has already disabled these, so they are adjusted only in
            // file mode: video, fax and transcription are available only when calls are not
            // joined.
            if (!isTree)
            {
                cb_Video.Enabled = !isJoinedCalls;
                cb_Fax.Enabled = !isJoinedCalls;
                cb_Transcription.Enabled = !isJoinedCalls;
            }

            cb_Format.Enabled = !isTree && cb_Audio.Checked;
            // Example: not joined, audio off and video on enables it; joined with audio off
            // disables it, since only audio counts when joining.
            cb_slavic.Enabled = !isTree && (isJoinedCalls ? cb_Audio.Checked : cb_Audio.Checked || cb_Video.Checked);

        }

        private void UpdateWarningVisible()
        {
            // Shown only when audio is exported and either calls are joined or a format with
            // FormatTag above 0 is selected.
            bool isVisible = (cb_Audio.Checked &&
                              (cb_JoinCalls.Checked ||
                               (cb_Format.SelectedItem != null && ((CompressionInfo)cb_Format.SelectedItem.DataValue).FormatTag > 0)));
                
            lWarnWatermarks.Visible = isVisible;
            pictureBoxWarn.Visible = isVisible;
        }
    }
}
