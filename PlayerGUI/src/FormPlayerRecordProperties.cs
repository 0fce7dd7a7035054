/*
 * Shows a recording's properties in a fixed tool window. The top label holds the sound format and
 * is set directly by the caller through the internal field. The two-column list below holds
 * metadata names and values and is filled by SetDataContext.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace PlayerGUI
{
    /// <summary>
    /// The recording's properties: the sound format (ultraLabelFormat) and the file's metadata (field - value).
    /// </summary>
    public class FormPlayerRecordProperties : Form
    {
        internal UltraLabel ultraLabelFormat;
        private ListView listViewMetadata;

        public FormPlayerRecordProperties()
        {
            ultraLabelFormat = new UltraLabel { Dock = DockStyle.Top, Height = 40 };
            listViewMetadata = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
            listViewMetadata.Columns.Add("", 160);
            listViewMetadata.Columns.Add("", 240);
            Controls.Add(listViewMetadata);
            // The Fill list is added before the Top label so the label claims its strip first and
            // the list fills only the rest.
            Controls.Add(ultraLabelFormat);
            ClientSize = new Size(420, 300);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = NetUIResources.ResStringLoader.LoadString("FormPlayerRecordProperties");
        }

        public void SetDataContext(Dictionary<string, string> _metadata)
        {
            // Clearing first makes each call replace the rows, which then appear in the
            // dictionary's enumeration order.
            listViewMetadata.Items.Clear();
            foreach (KeyValuePair<string, string> field in _metadata)
                listViewMetadata.Items.Add(new ListViewItem(new[] { field.Key, field.Value }));
        }
    }
}
