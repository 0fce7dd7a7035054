/*
 * Base control for calls-filter parts that pick values from a checked list filled by the derived
 * class's LoadItems. Loading waits until the control's Load or the first read of the checks, and
 * text set before that is held in m_pendingText and applied once the items exist. The filter state
 * travels as text of quoted keys. EditedText writes and reads that text, GetState and SetState
 * pair it with the enable flag, and every change ends in OnControlStateChanged. The group, label
 * and theme filters differ only in where their items come from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallsFilterLib;
using DataClient;
using DataService;
using Dalc;
using Infragistics.Win.UltraWinEditors;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// Calls filter by a list of values (as UCFilterOperator): an enabling check box, a list with check marks and a clear
    /// button. The state text is the checked keys in quotes joined by ", " ("'a', 'b'").
    /// </summary>
    public abstract class UCFilterCheckedList : UserControl, IReadableProperty
    {
        private UltraCheckEditor clab_check;
        private CheckedListBox lbItems;
        private Infragistics.Win.Misc.UltraButton ultraButtonClear;
        /// <summary>
        /// Number of spaces before each name in TextDescription.
        /// </summary>
        private int tabCount = 2;
        private string textExtended;
        /// <summary>
        /// Set once LoadItems has run; in the designer it stays false.
        /// </summary>
        private bool m_loaded;
        /// <summary>
        /// Checked keys set before the list is loaded
        /// </summary>
        private string m_pendingText;

        public delegate void UpdateInfoString();

        /// <summary>
        /// Event that starts further checks when the element's state changes
        /// </summary>
        public event UpdateInfoString OnControlStateChanged;

        protected UCFilterCheckedList()
        {
            clab_check = new UltraCheckEditor { Dock = DockStyle.Top, Height = 22 };
            ultraButtonClear = new Infragistics.Win.Misc.UltraButton { Dock = DockStyle.Right, Width = 24, Text = "x" };
            lbItems = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            // The top check box is added last, so it docks first across the full width; then the
            // button takes the right edge and the list fills the rest.
            Controls.Add(lbItems);
            Controls.Add(ultraButtonClear);
            Controls.Add(clab_check);
            Height = 96;
            clab_check.CheckedChanged += (s, e) => { EnableControls(); FireStateChanged(); };
            ultraButtonClear.Click += (s, e) => { ClearChecks(); FireStateChanged(); };
            lbItems.ItemCheck += (s, e) => BeginInvokeStateChanged();
            Load += (s, e) => EnsureLoaded();
            EnableControls();
        }

        /// <summary>
        /// The list's items: key (the filter's value) and name
        /// </summary>
        protected abstract IEnumerable<KeyValuePair<string, string>> LoadItems();

        #region Свойства рассчитанные на дизайнер

        [DefaultValue(2)]
        public int TabCount { get { return tabCount; } set { tabCount = value; } }

        [Localizable(true)]
        [DefaultValue("")]
        public string TextExtended
        {
            get { return textExtended; }
            set { textExtended = value; clab_check.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool UCEnabled { get { return clab_check.Checked; } set { clab_check.Checked = value; } }

        #endregion

        /// <summary>
        /// The checked keys in quotes joined by ", "; an empty string if nothing is checked
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string EditedText
        {
            get
            {
                if (!m_loaded)
                    return m_pendingText ?? string.Empty;
                // Checked keys a and b give "'a', 'b'", in the order of the list.
                return string.Join(", ", CheckedItems.Select(x => string.Format("'{0}'", x.Key)));
            }
            set
            {
                // Null or empty text changes nothing: it neither checks nor clears, so clearing is
                // left to ClearChecks.
                if (string.IsNullOrEmpty(value))
                    return;
                if (!m_loaded)
                {
                    m_pendingText = value;
                    return;
                }
                // Splits on commas and quotes, so "'a', 'b'" gives a and b after trimming, plus a
                // blank piece. Keys are matched ignoring case, and checks are only added: items
                // already checked stay checked.
                var keys = value.Split(new[] { ',', '\'' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim());
                foreach (string key in keys)
                {
                    for (int i = 0; i < lbItems.Items.Count; i++)
                    {
                        if (string.Equals(((Item)lbItems.Items[i]).Key, key, StringComparison.OrdinalIgnoreCase))
                            lbItems.SetItemChecked(i, true);
                    }
                }
            }
        }

        public string TextDescription
        {
            get
            {
                var items = CheckedItems.ToList();
                // With TextExtended "Groups", tabCount 2 and Sales and Support checked, the text
                // is "Groups:" followed by "  Sales" and "  Support", each on its own line.
                if (!UCEnabled || items.Count == 0)
                    return string.Empty;
                string tab = new string(' ', tabCount);
                var sb = new StringBuilder();
                sb.AppendFormat("{0}:", textExtended);
                foreach (Item item in items)
                    sb.AppendLine().Append(tab).Append(item.Name);
                return sb.ToString();
            }
        }

        public FilterText GetState()
        {
            return new FilterText { Enabled = UCEnabled, Text = EditedText };
        }

        public void SetState(FilterText state)
        {
            // Setting the enable flag may already raise CheckedChanged and its event. The checks
            // are then replaced rather than merged, because EditedText only adds.
            UCEnabled = state.Enabled;
            ClearChecks();
            EditedText = state.Text;
            FireStateChanged();
        }

        public void Reset()
        {
            ClearChecks();
            UCEnabled = false;
            FireStateChanged();
        }

        private IEnumerable<Item> CheckedItems
        {
            get
            {
                // Reading the checks forces loading, so TextDescription called before Load still
                // sees the items.
                EnsureLoaded();
                return lbItems.CheckedItems.Cast<Item>();
            }
        }

        private void EnsureLoaded()
        {
            // In the designer no data is loaded, so the list stays empty there.
            if (m_loaded || DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // Set before the items and the pending text go in. This makes the EditedText call
            // below parse the text instead of storing it as pending again, and stops a nested read
            // from loading twice.
            m_loaded = true;
            foreach (var pair in LoadItems())
                lbItems.Items.Add(new Item { Key = pair.Key, Name = pair.Value });
            string pending = m_pendingText;
            m_pendingText = null;
            EditedText = pending;
        }

        private void ClearChecks()
        {
            // The pending text is dropped too, so a state set before loading does not come back
            // after ClearChecks.
            m_pendingText = null;
            for (int i = 0; i < lbItems.Items.Count; i++)
                lbItems.SetItemChecked(i, false);
        }

        private void EnableControls()
        {
            lbItems.Enabled = clab_check.Checked;
            ultraButtonClear.Enabled = clab_check.Checked;
        }

        /// <summary>
        /// Without a window handle, no event is posted for a check change.
        /// </summary>
        private void BeginInvokeStateChanged()
        {
            // ItemCheck comes before the check mark changes: report after it
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(FireStateChanged));
        }

        private void FireStateChanged()
        {
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }

        private class Item
        {
            public string Key;
            public string Name;

            /// <summary>
            /// The list shows Name, while Key only goes into the filter text.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
    }

    /// <summary>
    /// Filter by operator groups
    /// </summary>
    public class UCFilterGroup : UCFilterCheckedList
    {
        protected override IEnumerable<KeyValuePair<string, string>> LoadItems()
        {
            // The first item has the empty Guid's text as its key and the NoString caption, ahead
            // of the groups.
            yield return new KeyValuePair<string, string>(Guid.Empty.ToString(), ResStringLoader.LoadString("NoString"));
            foreach (CTIGroup group in CTIDALC.Instance.GetGroups())
                yield return new KeyValuePair<string, string>(group.ID.ToString(), group.ToString());
        }
    }

    /// <summary>
    /// Filter by the calls' colour labels
    /// </summary>
    public class UCFilterLabel : UCFilterCheckedList
    {
        protected override IEnumerable<KeyValuePair<string, string>> LoadItems()
        {
            yield return new KeyValuePair<string, string>(Guid.Empty.ToString(), ResStringLoader.LoadString("NoString"));
            // The localized name is used when it is present, otherwise Name.
            foreach (CallLabel label in CallLabelDALC.Instance.GetLabels())
                yield return new KeyValuePair<string, string>(label.ID.ToString(), string.IsNullOrEmpty(label.LocalizedName) ? label.Name : label.LocalizedName);
        }
    }

    /// <summary>
    /// Filter by call themes (theme number; 0 - no theme): the themes the calls in the database have
    /// </summary>
    public class UCFilterTheme : UCFilterCheckedList
    {
        protected override IEnumerable<KeyValuePair<string, string>> LoadItems()
        {
            yield return new KeyValuePair<string, string>("0", ResStringLoader.LoadString("NoString"));
            var command = new DataCommand
                {
                    CommandText = "SELECT DISTINCT [ThemeId] FROM [dbo].[Calls] WHERE [ThemeId] IS NOT NULL ORDER BY [ThemeId]",
                    CommandType = CommandType.Text
                };
            DataSet ds;
            // The method is an iterator, so the query runs only when EnsureLoaded enumerates it,
            // and the client is disposed before any theme is yielded.
            using (DataServiceClient serviceClient = DataServiceClient.Create())
                ds = serviceClient.ExecuteQuery(command);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Theme numbers serve as both key and caption, in ascending order after the "0"
                // item.
                string theme = Convert.ToString(row[0]);
                yield return new KeyValuePair<string, string>(theme, theme);
            }
        }
    }
}
