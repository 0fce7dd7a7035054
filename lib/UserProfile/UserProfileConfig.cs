/*
 * A per-user settings store held as one lazily read singleton. Instance reads the XML file once;
 * Save(key, value) and Load(key) keep strings in Values. The layout methods turn forms, splitters
 * and grids into such strings under Layout. keys, walking child controls recursively. Only Save()
 * writes the file, serializing every public field, and one static lock guards the singleton,
 * Values and file access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using RALMEFEN.Utils;

namespace UserProfile
{
    /// <summary>
    /// The user's own store of layouts and options, kept in a file of the user's own
    /// (ApplicationData\OperatorUI\UserProfile.xml). Values and layouts are kept in memory;
    /// Save() writes the file.
    /// </summary>
    public class UserProfileConfig
    {
        #region Fields
        /// <summary>
        /// Shared by all instances, so reads, writes and the singleton swap exclude one another.
        /// </summary>
        private static readonly object m_syncRoot = new object();
        private static UserProfileConfig m_instance;
        /// <summary>
        /// Built once for the type and reused for reading and writing the file.
        /// </summary>
        private static readonly XmlSerializer m_serializer = new XmlSerializer(typeof(UserProfileConfig));
        #endregion

        public static UserProfileConfig Instance
        {
            get
            {
                lock (m_syncRoot)
                {
                    // The first access reads the file. After ClearAndRemoveFile this returns the
                    // new empty instance, while references taken earlier still point to the old
                    // one.
                    return m_instance ?? (m_instance = ReadFile());
                }
            }
        }

        public static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "OperatorUI", "UserProfile.xml");
            }
        }

        #region Stored options
        /// <summary>
        /// XmlSerializer writes lists but not dictionaries. Save(key, value) keeps keys unique, and
        /// lookups scan the list.
        /// </summary>
        public List<ProfileValue> Values = new List<ProfileValue>();
        public StartPageOptions StartPageOptions = new StartPageOptions();
        public ProfileOptions Options = new ProfileOptions();
        public PlayerSettingsImage PlayerSettingsImage = new PlayerSettingsImage();
        public List<OperatorTabOptions> OperatorTabs = new List<OperatorTabOptions>();
        public List<RecentFilter> RecentFilters = new List<RecentFilter>();
        public bool IsDashboardVisible = true;
        public bool IsEventLogVisible = true;
        public bool IsQMEditorVisible = true;
        public bool IsVipEditorVisible = true;
        public bool IsReportBrowserVisible = true;
        public bool IsOperatorsVideoVisible = true;
        public string ActiveCallsTabKey;
        public double KaraokeThreashold;

        /// <summary>
        /// Set when the stored settings no longer fit (the language was changed): Save() then
        /// writes nothing.
        /// </summary>
        [XmlIgnore]
        public bool IgnoreSettings;
        #endregion

        #region Values
        public void Save(string _key, string _value)
        {
            lock (m_syncRoot)
            {
                // Updates the entry when the key exists and appends one otherwise, so
                // Save("A","1") then Save("A","2") leaves one entry holding "2".
                ProfileValue item = Values.FirstOrDefault(x => x.Key == _key);
                if (item == null)
                    Values.Add(new ProfileValue { Key = _key, Value = _value });
                else
                    item.Value = _value;
            }
        }

        /// <summary>
        /// The value stored under the key; null when there is none.
        /// </summary>
        public string Load(string _key)
        {
            lock (m_syncRoot)
            {
                ProfileValue item = Values.FirstOrDefault(x => x.Key == _key);
                return item == null ? null : item.Value;
            }
        }

        public void SaveBoolean(string _key, bool _value)
        {
            Save(_key, _value.ToString());
        }

        /// <summary>
        /// False when nothing is stored under the key.
        /// </summary>
        public bool LoadBoolean(string _key)
        {
            bool value;
            // bool.ToString writes True or False, which TryParse reads back; null or any other
            // text gives false.
            return bool.TryParse(Load(_key), out value) && value;
        }
        #endregion

        #region Layouts
        /// <summary>
        /// Stores the layout of a control and of the controls in it: a form's place, size and
        /// state, a splitter's position, a grid's column order, widths and visibility.
        /// </summary>
        public void Save(Control _control)
        {
            Save(_control, null);
        }

        public void Save(Control _control, string _key)
        {
            string key = LayoutKey(_control, _key);
            Form form = _control as Form;
            if (form != null)
            {
                // A maximized form keeps its normal rectangle in RestoreBounds, so that rectangle
                // is stored. A minimized state is stored as Normal, giving for example
                // 100;50;800;600;Maximized in invariant culture.
                Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                Save(key, string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4}",
                    bounds.X, bounds.Y, bounds.Width, bounds.Height, form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState));
            }
            else if (_control is SplitContainer)
            {
                Save(key, ((SplitContainer)_control).SplitterDistance.ToString(CultureInfo.InvariantCulture));
            }
            else if (_control is DataGridView)
            {
                // One entry per column in the form name;display index;width;visible, joined by |,
                // for example Name;0;120;True|Date;1;80;False.
                Save(key, string.Join("|", ((DataGridView)_control).Columns.Cast<DataGridViewColumn>()
                    .Select(c => string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3}", c.Name, c.DisplayIndex, c.Width, c.Visible))));
            }
            // Every child is visited whatever its type. With a key, the child's key is
            // key.childName; without one, LayoutKey builds it from the owning form or user
            // control.
            foreach (Control child in _control.Controls)
                Save(child, _key == null ? null : _key + "." + child.Name);
        }

        public void Load(Control _control)
        {
            Load(_control, null);
        }

        public void Load(Control _control, string _key)
        {
            // When nothing is stored, nothing is applied to this control, but its children are
            // still visited.
            string value = Load(LayoutKey(_control, _key));
            try
            {
                if (value != null)
                    ApplyLayout(_control, value.Split(';'));
            }
            catch (Exception ex)
            {
                // Bad stored text is logged as a warning, and only this control is skipped.
                Log.Instance.Exception(ex).Warning("[UserProfile] Layout of {0} not restored", _control.Name);
            }
            foreach (Control child in _control.Controls)
                Load(child, _key == null ? null : _key + "." + child.Name);
        }

        /// <summary>
        /// Components that are not controls (toolbars and dock managers) are stored by the layout
        /// of the controls they hold, where they are controls.
        /// </summary>
        public void Save(Component _component, string _key)
        {
            // Components that are not controls are passed over; nothing is stored or restored for
            // them.
            if (_component is Control)
                Save((Control)_component, _key);
        }

        public void Load(Component _component, string _key)
        {
            if (_component is Control)
                Load((Control)_component, _key);
        }

        private static void ApplyLayout(Control _control, string[] _values)
        {
            Form form = _control as Form;
            if (form != null)
            {
                // Manual placement makes the form keep these bounds when it is shown.
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(int.Parse(_values[0]), int.Parse(_values[1]), int.Parse(_values[2]), int.Parse(_values[3]));
                form.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), _values[4]);
            }
            else if (_control is SplitContainer)
            {
                ((SplitContainer)_control).SplitterDistance = int.Parse(_values[0]);
            }
            else if (_control is DataGridView)
            {
                DataGridView grid = (DataGridView)_control;
                // Load also split the grid's text at ';', so the parts are joined back and then
                // split per column at |.
                string[] columns = string.Join(";", _values).Split('|');
                // Only four-field entries that name an existing column are applied; columns
                // missing from the text keep their layout.
                foreach (string[] column in columns.Select(x => x.Split(';')).Where(x => x.Length == 4 && grid.Columns.Contains(x[0])))
                {
                    grid.Columns[column[0]].Width = int.Parse(column[2]);
                    grid.Columns[column[0]].Visible = bool.Parse(column[3]);
                }
                // Indexes are set from the smallest up, so columns placed earlier are not shifted
                // by later ones. The clamp keeps a value stored from a wider grid in range: with
                // three columns, 4 becomes 2.
                foreach (string[] column in columns.Select(x => x.Split(';')).Where(x => x.Length == 4 && grid.Columns.Contains(x[0]))
                    .OrderBy(x => int.Parse(x[1])))
                    grid.Columns[column[0]].DisplayIndex = Math.Min(int.Parse(column[1]), grid.Columns.Count - 1);
            }
        }

        /// <summary>
        /// A form or user control by its type; a control in it by the type of that form or user
        /// control and the control's name.
        /// </summary>
        private static string LayoutKey(Control _control, string _key)
        {
            // Key "Main" gives Layout.Main, and a form of type Ns.MainForm gives
            // Layout.Ns.MainForm. A control grid1 inside that form gives Layout.Ns.MainForm.grid1,
            // and with no such owner it gives Layout.grid1.
            if (_key != null)
                return "Layout." + _key;
            if (_control is Form || _control is UserControl)
                return "Layout." + _control.GetType().FullName;
            Control owner = _control.Parent;
            // Climbs to the nearest form or user control, so nested panels add nothing to the key.
            while (owner != null && !(owner is Form || owner is UserControl))
                owner = owner.Parent;
            return "Layout." + (owner == null ? string.Empty : owner.GetType().FullName + ".") + _control.Name;
        }
        #endregion

        #region File
        /// <summary>
        /// Writes the profile to the user's file, unless IgnoreSettings is set.
        /// </summary>
        public void Save()
        {
            if (IgnoreSettings)
                return;
            try
            {
                lock (m_syncRoot)
                {
                    // Creates the profile folder on the first save and does nothing when it
                    // already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    // StreamWriter replaces any existing file with the full profile.
                    using (StreamWriter writer = new StreamWriter(FilePath))
                        m_serializer.Serialize(writer, this);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a write error never reaches the caller.
                Log.Instance.Exception(ex).Error("[UserProfile] Could not write {0}", FilePath);
            }
        }

        /// <summary>
        /// Forgets every stored value and removes the user's file; false when the file could not
        /// be removed.
        /// </summary>
        public bool ClearAndRemoveFile()
        {
            lock (m_syncRoot)
            {
                // Memory is cleared before the file is deleted, so the empty profile is in place
                // even when removal fails.
                m_instance = new UserProfileConfig();
                try
                {
                    File.Delete(FilePath);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("[UserProfile] Could not remove {0}", FilePath);
                    return false;
                }
            }
        }

        /// <summary>
        /// Called only from Instance under the lock. A missing, unreadable or invalid file yields
        /// an empty profile.
        /// </summary>
        private static UserProfileConfig ReadFile()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    using (StreamReader reader = new StreamReader(FilePath))
                        return (UserProfileConfig)m_serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("[UserProfile] Could not read {0}, starting with an empty profile", FilePath);
            }
            return new UserProfileConfig();
        }
        #endregion
    }

    /// <summary>
    /// Written as a ProfileValue element, with Key as an attribute and Value as the element's text.
    /// </summary>
    public class ProfileValue
    {
        [XmlAttribute]
        public string Key;
        [XmlText]
        public string Value;
    }
}
