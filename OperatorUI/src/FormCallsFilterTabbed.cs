/*
 * Edits a calls-table filter on tabbed controls and turns it into two things: an SQL condition
 * string and a CallsFilterState. The constructor localizes the tabs, adds the external guide
 * controls and indexes each tab's IReadableProperty controls. The Filter setter pushes a state
 * into the controls, and Load restores the profile and binds the presets. Control change events
 * rebuild the summary text and the bold, counted tab captions. FillSearchConditions rebuilds
 * m_conditions through AddCondition, and the Filter getter copies that string into UFFilter, so
 * FillSearchConditions must run first. AllColumns must be set before Filter, and
 * FilterPresetManager before Load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallsFilterLib;
using CallsFilterLib.ExtGuide;
using Dalc;
using static Dalc.CallBase;
using Dalc.ExternalGuide;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using NetUIResources;
using NetUtils;
using OperatorUI.Properties;
using RALMEFEN.Utils;
using UserProfile;

namespace OperatorUI
{
    using System.ComponentModel;

    /// <summary>
    /// Форма фильтров для таблицы вызовов.
    /// </summary>
    public class FormCallsFilterTabbed : Form
    {
        /// <summary>
        /// Ресурс для ввода текста на разных языках.
        /// </summary>
        private System.Resources.ResourceManager m_localResources = new System.Resources.ResourceManager(typeof(FormCallsFilterTabbed));
        /// <summary>
        /// Все колонки, не содержащиеся в сортировке.
        /// </summary>
        private List<UltraColumnInfo> m_allColumns = new List<UltraColumnInfo>();
        /// <summary>
        /// Строка фильтра.
        /// </summary>
        private string m_conditions = "";
        /// <summary>
        /// Строка фильтра по каналам на SQL
        /// </summary>
        private string m_channels;
        /// <summary>
        /// Элементы управлбения для фильтрации по табам ([набор табов],[набор искомых элементов])
        /// </summary>
        private Dictionary<string, List<IReadableProperty>> m_controlsInTabs;
        /// <summary>
        /// Имена вкладок
        /// </summary>
        private Dictionary<string, string> m_tabNames;
        /// <summary>
        /// ToolTip на поля для ввода комментариев и пользовательских полей 
        /// (поиск звонков по маске с большим количеством элементов) 
        /// </summary>
        private UltraToolTipInfo m_tooltipMaxWordCount = new UltraToolTipInfo();
        /// <summary>
        /// Менеджер фильтров.
        /// </summary>
        private FilterPresetManager m_filterPresetManager;
        /// <summary>
        /// Признак поиска случайных звонков вместо поиска по идентификатору.
        /// </summary>
        private bool m_isSearchRandom;
        /// <summary>
        /// Признак видимости настроек пресетов фильтров.
        /// </summary>
        private bool m_isFilterPresetsConfigVisible = true;
        /// <summary>
        /// показан ли таб сведений по качеству
        /// </summary>
        private bool IsQmEnable;

        /// <summary>
        /// ToolTip для контролов фильтрации.
        /// </summary>
        private System.Windows.Forms.ToolTip tooltipCallsFilter = new System.Windows.Forms.ToolTip();

        #region Designer fields

        /// <summary>
        /// Holds components such as ultraToolTipManager1. Dispose releases it when the form is
        /// disposed with disposing true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its tab Keys (Result, CallID, Channels, Callers, Details, Speech, CTI, UserFields,
        /// Sorting, ext_guide, QM) are the keys of m_tabNames and m_controlsInTabs. They are also
        /// the strings used to look tabs up by name.
        /// </summary>
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        /// <summary>
        /// Page of the Details tab. Its groupBox5 holds the flag, text, duration and id-list
        /// filters that FillSearchConditions reads.
        /// </summary>
        private UltraTabPageControl ultraTabPageDetails;
        private UltraTabPageControl ultraTabPageControl6;
        /// <summary>
        /// Supplies the selected channel ids both to AddChannelConditions for the SQL and to the
        /// state's SelectedChannelsID. Its selection event refreshes the summary.
        /// </summary>
        private UCChannelsTable ucChannelsTable1;
        private GroupBox groupBox2;
        /// <summary>
        /// Passed to AddSubscriberConditions with "1", so it filters ObjectName and the *1 name
        /// columns. It is stored as FarEnd.
        /// </summary>
        private UCSubscriber ucSubscriber1;
        private GroupBox groupBox3;
        /// <summary>
        /// Passed to AddSubscriberConditions with "2", so it filters RemotePhoneNumber and the *2
        /// name columns. It is stored as NearEnd.
        /// </summary>
        private UCSubscriber ucSubscriber2;
        private GroupBox groupBox5;
        /// <summary>
        /// Its EditedText is already an SQL fragment, which AddDurationFilter adds unchanged once
        /// the filter is enabled.
        /// </summary>
        private UCFilterDuration ucFilterDuration;
        private UCCheckFilter ucCheckFilterHasVideo;
        private UCFilterGroup ucFilterGroup;
        private UCFilterOperator ucFilterOperator;
        private UCFilterLabel ucFilterLabel;
        private UCCheckFilter ucCheckFilterIsImportant;
        private UCCheckFilter ucCheckFilterIsFaxDecoded;
        private UCCheckFilter ucCheckFilterHasTextFile;
        private UCCheckFilter ucCheckFilterIsFax;
        private UCCheckFilter ucCheckFilterIsTrash;
        private UCCheckFilter ucCheckFilterIsArchived;
        private UCFilterTextField ucFilterTextFieldComments;
        private UCFilterTextFieldKeywords ucFilterTextFieldKeywords;
        /// <summary>
        /// Three-state filter whose UCState feeds AddDirectionCondition. States other than 1 and 2
        /// become CallDirection = 0.
        /// </summary>
        private UCCheckFilter3 ucCheckFilterCallDirection;
        private UCCheckFilter ucCheckFilterIsProcessed;
        private UCCheckFilter ucCheckFilterIsMissed;
        private Panel panel1;
        /// <summary>
        /// SetCallSearchState enables it only in random mode and disables gbSearchById at the same
        /// time.
        /// </summary>
        private UltraGroupBox gbSearchRandom;
        /// <summary>
        /// When random mode is on, its text is parsed as an int into RandomCallsCount. Text that is
        /// not a number gives -1.
        /// </summary>
        private UCFilterNumberField ucFilterRandomID;
        private UltraLabel ultraLabel4;
        /// <summary>
        /// SetCallSearchState enables it only in ID mode.
        /// </summary>
        private UltraGroupBox gbSearchById;
        /// <summary>
        /// Holds comma-separated call ids, which AddCallIDFilter turns into ORed suffix matches on
        /// c.CallLID.
        /// </summary>
        private UCFilterTextFieldCallID ucFilterCallID;
        /// <summary>
        /// Checking either radio button calls SetCallSearchState. This one selects ID mode and
        /// starts checked.
        /// </summary>
        private RadioButton rbFilterByID;
        /// <summary>
        /// Selects random mode. SetCurrentCallsFilterState sets its Checked from the saved
        /// IsRandom.Enabled.
        /// </summary>
        private RadioButton rbFilterRandom;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel6;
        private UltraTabPageControl ultraTabPageControl4;
        private Panel panel7;
        private UltraLabel ultraLabel6;
        /// <summary>
        /// Read-only box that shows the text from FormatFilterDescription. The same text is stored
        /// as the state's Description.
        /// </summary>
        private TextBox txtResultFilterInfo;
        private UltraTabPageControl ultraTabPageControl7;
        private Panel panel8;
        /// <summary>
        /// Speech range filters are saved, loaded and reset in pairs with CallsFilterState fields
        /// by SaveSpeechFilter, LoadSpeechFilter and ResetSpeechFilter.
        /// </summary>
        private UCFilterNumRange ucFilterSpeech6;
        private UCFilterNumRange ucFilterSpeech5;
        private UCFilterNumRange ucFilterSpeech4;
        private UCFilterNumRange ucFilterSpeech3;
        private UCFilterNumRange ucFilterSpeech2;
        private UCFilterNumRange ucFilterSpeech1;
        private UltraTabPageControl ultraTabPageControl8;
        private GroupBox groupBox1;
        private Panel panel9;
        /// <summary>
        /// Text filter on NativeCtiCallId. AddTextFilter splits its text on commas and spaces into
        /// ORed LIKE terms.
        /// </summary>
        private UCFilterTextField ucFilterCti1;
        /// <summary>
        /// Text filter on TransferredTo, split the same way on spaces and commas.
        /// </summary>
        private UCFilterTextField ucFilterCti2;
        private GroupBox groupBox4;
        private UCFilterNumRange ucFilterCti3;
        private UCFilterNumRange ucFilterCti4;
        private UCFilterNumRange ucFilterCti5;
        private UCFilterNumRange ucFilterCti6;
        /// <summary>
        /// Yes/no filter whose UCName, BreakOnHold, AddYesNoFilter uses as the column name.
        /// </summary>
        private UCCheckFilter ucFilterCti7;
        private UCFilterNumRange ucFilterSpeech7;
        private UCFilterNumRange ucFilterCti10;
        private UCFilterNumRange ucFilterCti9;
        private UCFilterNumRange ucFilterCti8;
        /// <summary>
        /// Its ValuesText holds quoted enum names, which AddFilterCallBreakInitiator maps to
        /// numbers.
        /// </summary>
        private UCFilterCallBreakInitiator ucFilterCallBreakInitiator;
        private UltraTabPageControl ultraTabPageControl9;
        private Panel panel10;
        private GroupBox groupBox7;
        /// <summary>
        /// User field text filters on the columns UserDef1 to UserDef5, split on spaces. Each gets
        /// the word-count tooltip and the text-changed check from InitializeToolTip.
        /// </summary>
        private UCFilterTextField ucFilterUserField5;
        private UCFilterTextField ucFilterUserField4;
        private UCFilterTextField ucFilterUserField3;
        private UCFilterTextField ucFilterUserField1;
        private UCFilterTextField ucFilterUserField2;
        /// <summary>
        /// Clears both the sorting and all filters.
        /// </summary>
        private UltraButton ultraButtonResetAll;
        /// <summary>
        /// Its DialogResult is OK. The click handler rebuilds the conditions and may change the
        /// result to Yes.
        /// </summary>
        private UltraButton ultraButtonOk;
        /// <summary>
        /// Also the form's CancelButton, so Esc closes the form with Cancel without rebuilding the
        /// conditions.
        /// </summary>
        private UltraButton ultraButtonCancel;
        private GroupBox gbFilterPresets;
        /// <summary>
        /// Lists the presets from m_filterPresetManager. Its Tag carries the preset id from a
        /// loaded state until InitializeFiltersState selects the match, and its typed text names a
        /// new preset.
        /// </summary>
        private SafeUltraComboEditor cmbFilterPresets;
        /// <summary>
        /// Public flag, written to a preset on save and set from the preset on selection.
        /// </summary>
        private UltraCheckEditor chkIsPublic;
        private UltraButton btnRemoveFilterPreset;
        private UltraButton btnSaveFilterPreset;
        private UCFilterTextField ucFilterTextFieldTextLabels;
        /// <summary>
        /// Theme id list, which AddThemeFilter parses as bytes.
        /// </summary>
        private UCFilterTheme ucFilterTheme1;
        private UltraTabPageControl ultraTabPageControl10;
        /// <summary>
        /// Filled at construction with one UCExtGuideFilter per external guide. Its children are
        /// read and written after a type check.
        /// </summary>
        private Panel panelExtGuideFilter;
        private UCFilterNumRange ucFilterSpeech8;
        private UCFilterNumRange ucFilterSpeech9;
        private UCFilterNumRange ucFilterSpeech10;
        private UCCheckFilter ucFilterSpeech11;
        private UCFilterNumRange ucFilterCti11;
        private UCFilterNumRange ucFilterCti13;
        private UCFilterNumRange ucFilterCti12;
        private UCFilterNumRange ucFilterCti14;
        private UCFilterNumRange ucFilterSpeech12;
        private UCFilterNumRange ucFilterSpeech13;
        private UCFilterNumRange ucFilterSpeech14;
        /// <summary>
        /// Holds the sorted columns. Its AllColumns receives the columns left unsorted, and its
        /// SortedColumns feed SortingOrderList and the summary.
        /// </summary>
        private UCFilterSortingOrder ucFilterSortingOrder1;
        private UCFilterNumRange ucFilterCti15;
        private UCCheckFilter ucCheckFilterIsReCalled;
        /// <summary>
        /// Cleared on each InitializeFiltersState. If it is checked when OK is clicked, the dialog
        /// result becomes Yes.
        /// </summary>
        private UltraCheckEditor cbOpenInNewTab;
        private UCFilterTextField ucFilterTextFTRWords;
        private UCCheckFilter ucFilterHasFTR;
        private GroupBox groupBox6;
        /// <summary>
        /// VIP filter whose state is saved in two parts: the VIP flag and the VIP id text.
        /// </summary>
        private UCFilterVip ucFilterVip1;
        /// <summary>
        /// Shows the word-count warning tooltip explicitly from UcFilterOnTextChanged.
        /// </summary>
        private UltraToolTipManager ultraToolTipManager1;
        private UltraTabPageControl ultraTabPageControl5;
        /// <summary>
        /// QM filter, read and written only when IsQmEnable is true.
        /// </summary>
        private UCFilterQM ucFilterQM1;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FormCallsFilterTabbed"/> class.
        /// </summary>
        public FormCallsFilterTabbed()
        {
            // Must run first, because every line below uses the controls it creates.
            InitializeComponent();

            // At design time the profile, database and licence calls below are skipped.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // Every tab gets a caption, whether it is visible or not.
            foreach (var t in ultraTabControl1.Tabs)
            {
                // The resource name is the tab key with a prefix. For example, the key "CTI" loads
                // the string "FormCallsFilterTabbed_CTI".
                t.Text = ResStringLoader.LoadString("FormCallsFilterTabbed_" + t.Key);
            }
            // The QM tab is shown only when QM is installed and the user may view QM tasks.
            // Otherwise QM state is neither read nor written.
            IsQmEnable = Dalc.BasicDalc<Dalc.QM.QMDalc>.Instance.IsQMInstalled() && ArGui.ArManager.Instance.CanViewQMTemplateTask;
            // Hiding changes only visibility. The tab stays in Tabs, so InitTabName and
            // InitControlsArray still include it.
            ultraTabControl1.Tabs["QM"].Visible = IsQmEnable;

            // Tab names are captured only after the localized captions are loaded above. Ext guide
            // controls must exist before InitControlsArray so they are included in the ext_guide
            // tab's list.
            InitTabName();
            InitExtGuideFilters();
            InitControlsArray();
            // Attaches the warning tooltip and the comma check to the comments and user field
            // controls.
            InitializeToolTip();

            // Every UCFilterNumRange named ucFilterSpeech* under the speech group becomes an
            // integer filter from 0 to 100, replacing the designer's 0 to 99999. ucFilterSpeech7
            // matches the name too, so it is switched back to double afterwards.
            InitializeSpeechFilters(ucFilterSpeech1.Parent ?? ucFilterSpeech1.FindForm());
            ucFilterSpeech7.NumericType = NumericType.Double;
            ucFilterSpeech7.MinValue = 0d;
            ucFilterSpeech7.MaxValue = 100d;
            // The mask allows up to 3 integer digits and 2 decimals, which covers 0.00 to 100.00.
            ucFilterSpeech7.MaskInput = "{double:3.2}";

            // Shown in the preset combo when nothing is selected.
            cmbFilterPresets.NullText = ResStringLoader.LoadString("FilterPreset_UserFilter");

            // m_localResources reads the tooltip text from this form's resources.
            tooltipCallsFilter.SetToolTip(chkIsPublic, m_localResources.GetString("tooltipCallsFilter.chkIsPublic"));
        }

        /// <summary>
        /// Walks the control tree under _parent depth first. The constructor calls it once, with
        /// the parent of ucFilterSpeech1 or with the form if that parent is null.
        /// </summary>
        void InitializeSpeechFilters(Control _parent)
        {
            if (_parent == null)
            {
                // A null parent is rejected before any control is touched.
                throw new ArgumentNullException("_parent");
            }

            // A matching control is configured and not searched further. Any other control is
            // searched recursively for matches.
            foreach (Control control in _parent.Controls.Cast<Control>())
            {
                // The name test ignores case, so ucFilterSpeech12 matches. ucFilterSpeech11 is a
                // UCCheckFilter, so the type test passes over it.
                if (control is UCFilterNumRange
                    && control.Name.StartsWith("ucFilterSpeech", StringComparison.InvariantCultureIgnoreCase))
                {
                    var numericFilter = control as UCFilterNumRange;
                    numericFilter.NumericType = NumericType.Integer;
                    numericFilter.MaxValue = 100;
                    numericFilter.MinValue = 0;
                    continue;
                }

                InitializeSpeechFilters(control);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormCallsFilterTabbed"/> class.
        /// </summary>
        public FormCallsFilterTabbed(CallsFilterState _filter)
            : this()
        {
            // Runs the parameterless constructor first, so the controls exist before the state is
            // pushed into them.
            if (_filter == null)
            {
                throw new ArgumentNullException("_filter");
            }

            // The Filter setter applies the state now. The preset combo is bound later, in Load,
            // so the preset id waits in Tag until then.
            Filter = _filter;
        }

        #region Properties

        /// <summary>
        /// Gets or sets all columns.
        /// </summary>
        /// <value>The all columns.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UltraColumnInfo> AllColumns
        {
            get { return m_allColumns; }
            // The setter keeps the given list itself. SetCurrentCallsFilterState later changes
            // Ascending and SortOrder on its items.
            set { m_allColumns = value; }
        }

        /// <summary>
        /// Строка фильтра.
        /// </summary>
        public string Conditions
        {
            // Empty until FillSearchConditions runs, which happens on OK and on preset save. After
            // that it keeps the last built string.
            get { return m_conditions; }
        }

        /// <summary>
        /// Must be set before the form loads, because InitializeFiltersState calls it without a
        /// null check.
        /// </summary>
        public FilterPresetManager FilterPresetManager
        {
            set { m_filterPresetManager = value; }
            get { return m_filterPresetManager; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CallsFilterState Filter
        {
            // Each read builds a new CallsFilterState from the controls. The SQL part (UFFilter)
            // is the one from the last FillSearchConditions.
            get
            {
                // The getter always starts from a fresh state. Nothing from a state passed to the
                // setter carries over unless a control holds it.
                var callsFilterState = new CallsFilterState();
                // GetCurrentCallsFilterState fills and returns the same object it receives.
                callsFilterState = GetCurrentCallsFilterState(callsFilterState);
                return callsFilterState;
            }

            set
            {
                // A null state is rejected before any control changes.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                SetCurrentCallsFilterState(value);
            }
        }

        #endregion

        /// <summary>
        /// Загружает состояние фильтров, переданное ранее через конструктор.
        /// </summary>
        public void InitializeFiltersState()
        {
            // The manager's list is updated before GetFilterPresets reads it for binding.
            m_filterPresetManager.UpdateList(true);
            List<FilterPreset> filterPresets = m_filterPresetManager.GetFilterPresets();
            // Binding replaces the combo's items, so the selection has to be restored from Tag
            // afterwards.
            cmbFilterPresets.SetDataBinding(filterPresets, null);

            // Tag holds the preset id left by SetCurrentCallsFilterState. If no bound preset has
            // that id, nothing is selected.
            if (cmbFilterPresets.Tag is Guid)
            {
                Guid id = (Guid)cmbFilterPresets.Tag;
                foreach (var item in cmbFilterPresets.Items)
                {
                    var preset = item.ListObject as FilterPreset;
                    if (preset != null && preset.ID == id)
                    {
                        // Setting SelectedItem can raise SelectionChanged, which applies the
                        // preset's saved state through Filter.
                        cmbFilterPresets.SelectedItem = item;
                        break;
                    }
                }
            }

            // Presets can be used only with a logged-in user.
            bool enable = ArGui.ArManager.Instance.User != null;
            // Without a user, the whole preset group is disabled, including save and remove.
            gbFilterPresets.Enabled = enable;
            chkIsPublic.Enabled = enable;

            // Opening in a new tab is cleared on every initialization.
            cbOpenInNewTab.Checked = false;
            
            // Refreshes the summary and the tab captions so they reflect the state that was
            // loaded.
            UpdateFilterInformationString();
        }

        /// <summary>
        /// Adds the CTI terms in this fixed order. Each text filter uses its FieldName as the
        /// column, and each range filter adds its own EditedText.
        /// </summary>
        private void AddCTIFilter()
        {
            AddTextFilter(ucFilterCti1, ucFilterCti1.FieldName);
            AddTextFilter(ucFilterCti2, ucFilterCti2.FieldName);
            AddFilterNumRange(ucFilterCti3);
            AddFilterNumRange(ucFilterCti4);
            AddFilterNumRange(ucFilterCti5);
            AddFilterNumRange(ucFilterCti6);
            AddFilterNumRange(ucFilterCti8);
            AddFilterNumRange(ucFilterCti9);
            AddFilterNumRange(ucFilterCti10);
            AddFilterNumRange(ucFilterCti11);
            AddFilterNumRange(ucFilterCti12);
            AddFilterNumRange(ucFilterCti13);
            AddFilterNumRange(ucFilterCti14);
            AddFilterNumRange(ucFilterCti15);
            // The column name comes from UCName, which is BreakOnHold.
            AddYesNoFilter(ucFilterCti7, ucFilterCti7.UCName);
            AddFilterCallBreakInitiator(ucFilterCallBreakInitiator);
        }

        /// <summary>
        /// Builds one ORed group of suffix matches from the comma-separated call ids.
        /// </summary>
        private void AddCallIDFilter()
        {
            // Call ids filter only in ID mode. In random mode, RandomCallsCount in the saved state
            // carries the choice instead.
            if (!m_isSearchRandom)
            {
                var startState = ucFilterCallID.EditedText;
                if (ucFilterCallID.UCEnabled && startState != null && startState != "")
                {
                    // Only commas separate ids, and blank pieces between commas are skipped.
                    var source = startState.Split(',');
                    var MaskedSourceID = new System.Collections.ArrayList();
                    foreach (string s in source)
                    {
                        string trimmed = s.Trim();
                        if (trimmed != "")
                        {
                            try
                            {
                                MaskedSourceID.Add(trimmed);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    var query = new StringBuilder();
                    // If every piece was blank, nothing is added.
                    if (MaskedSourceID.Count > 0)
                    {
                        query.Append(" (");
                        for (int i = 0; i < MaskedSourceID.Count; i++)
                        {
                            // This is a suffix match with hyphens removed. For example, "12-34"
                            // gives c.CallLID LIKE '%1234'. Several comma-separated ids are ORed.
                            query.Append(string.Format("c.CallLID LIKE '%{0}'", EscapeString(MaskedSourceID[i].ToString().Replace("-", ""))));
                            if (i < MaskedSourceID.Count - 1)
                            {
                                query.Append(" OR ");
                            }
                        }

                        query.Append(") ");
                        AddCondition(query.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the channel group in m_channels. FillSearchConditions passes it to
        /// AddCondition right after.
        /// </summary>
        private void AddChannelConditions()
        {
            // Each item is cast to Guid, so the list must hold only Guid values.
            var listChannels = ucChannelsTable1.GetSelectedChannelsID();

            // Reset first, so channels from a previous call never carry into this one.
            m_channels = "";
            for (int i = 0; i < listChannels.Count; i++)
            {
                // Each selected channel id is ORed. An empty selection leaves m_channels empty,
                // which AddCondition ignores, so no channel restriction applies.
                var SourceID = (Guid)listChannels[i];
                // For ids g1 and g2 the stored result is ( c.SourceID = 'g1' OR c.SourceID = 'g2'
                // ).
                string channelCondition = " c.SourceID = '" + SourceID.ToString() + "'";
                if (m_channels != "")
                {
                    m_channels += " OR ";
                }

                m_channels += channelCondition;
            }

            if (m_channels != "")
            {
                m_channels = " ( " + m_channels + " ) ";
            }
        }

        /// <summary>
        /// Each fragment is wrapped in parentheses and joined with AND, so an OR inside a fragment
        /// stays local. For example, "A OR B" then "C" gives "(A OR B) AND (C)". Null or
        /// whitespace-only fragments add nothing.
        /// </summary>
        private void AddCondition(string c)
        {
            if (string.IsNullOrWhiteSpace(c))
            {
                return;
            }

            if (m_conditions != "")
            {
                m_conditions += " AND ";
            }

            // Parentheses are added even around fragments that already have their own, so the
            // channel group ends up as ( ( ... ) ).
            m_conditions += '(';
            m_conditions += c;
            m_conditions += ')';
        }

        /// <summary>
        /// States 1 and 2 pass through unchanged. Any other state becomes 0.
        /// </summary>
        private void AddDirectionCondition(int dir)
        {
            string s = "";
            switch (dir)
            {
                case 1:
                    s = "1";
                    break;
                case 2:
                    s = "2";
                    break;
                default:
                    s = "0";
                    break;
            }
            // The column is unqualified. For state 2 the term becomes (CallDirection = 2).
            s = "CallDirection = " + s;
            AddCondition(s);
        }

        private void AddDurationFilter()
        {
            // EditedText is read before the enabled check. An enabled filter with empty text adds
            // nothing.
            var cond = ucFilterDuration.EditedText;
            if (!ucFilterDuration.UCEnabled || string.IsNullOrEmpty(cond))
            {
                return;
            }

            AddCondition(cond);
        }

        /// <summary>
        /// Yes gives name = 1. No gives name = 0 and also matches NULL, so an unset flag counts as
        /// false. For example: (IsFax = 0 OR IsFax is NULL).
        /// </summary>
        private void AddYesNoFilter(UCCheckFilter uc, string name)
        {
            // A disabled filter adds nothing, whatever its Yes/No choice.
            if (!uc.UCEnabled) return;
            int mode = 0;
            if (uc.USYesSelected) mode = 1;
            // Yes adds no NULL alternative, so a NULL flag never matches Yes.
            var nullCondition = mode == 0 ? "OR " + name + " is NULL" : "";

            // For Yes on IsImportant this gives (IsImportant = 1 ), with a trailing space where
            // the NULL part would go.
            var s = string.Format("({0} = {1} {2})", name, mode.ToString(), nullCondition);
            AddCondition(s);
        }

        /// <summary>
        /// This tests only whether the column holds a value. Yes gives IS NOT NULL, and No gives IS
        /// NULL.
        /// </summary>
        private void AddHasValueFilter(UCCheckFilter uc, string name)
        {
            if (!uc.UCEnabled) return;
            // For VideoFolderID with No selected, the term is VideoFolderID IS NULL.
            var s = string.Format("{0} IS NULL", name);
            if (uc.USYesSelected) s = string.Format("{0} IS NOT NULL", name);
            AddCondition(s);
        }

        /// <summary>
        /// ValuesText holds comma-separated quoted enum names. Each is replaced by its short value,
        /// and the commas turn into ORs: "'X','Y'" gives "CallBreakInitiator = x OR
        /// CallBreakInitiator = y".
        /// </summary>
        private void AddFilterCallBreakInitiator(UCFilterCallBreakInitiator cbi)
        {
            string values = cbi.ValuesText;
            if (cbi.UCEnabled && !string.IsNullOrEmpty(values))
            {
                values = values.Replace(("'" + CallBreakInitiator.None).ToString() + "'", ((short)CallBreakInitiator.None).ToString());
                values = values.Replace(("'" + CallBreakInitiator.Bc).ToString() + "'", ((short)CallBreakInitiator.Bc).ToString());
                values = values.Replace(("'" + CallBreakInitiator.Ac).ToString() + "'", ((short)CallBreakInitiator.Ac).ToString());
                values = values.Insert(0, "CallBreakInitiator = ");
                // A quoted name that is none of the three members stays quoted in the result.
                values = values.Replace(",", " OR CallBreakInitiator = ");
                AddCondition(values);
            }
        }

        /// <summary>
        /// EditedText is a complete range predicate such as HoldDuration &gt;= 0 AND HoldDuration
        /// &lt;= 0. The parentheses from AddCondition keep its inner AND together.
        /// </summary>
        private void AddFilterNumRange(UCFilterNumRange numRange)
        {
            string startS = numRange.EditedText;
            if (!numRange.UCEnabled || string.IsNullOrEmpty(startS))
            {
                return;
            }

            AddCondition(numRange.EditedText);
        }

        /// <summary>
        /// Builds one ORed group of GroupID matches from a list of quoted GUIDs.
        /// </summary>
        private void AddGroupFilter()
        {
            var startState = ucFilterGroup.EditedText;
            if (ucFilterGroup.UCEnabled && !string.IsNullOrEmpty(startState))
            {
                // The text is split on commas and quotes. Tokens that are not GUIDs are dropped
                // silently, and Guid.Empty means "no group", giving IS NULL.
                var source = startState.Split(',', '\'');
                // Splitting "'a','b'" on commas and quotes leaves empty pieces around each id, and
                // the blank check drops them.
                var sourceID = new System.Collections.ArrayList();
                foreach (string s in source)
                {
                    if (s.Trim() != "")
                    {
                        try
                        {
                            sourceID.Add(new Guid(s));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                var query = new StringBuilder();
                // If no token parsed, the filter adds nothing even though it is enabled.
                if (sourceID.Count > 0)
                {
                    query.Append(" (");
                    for (var i = 0; i < sourceID.Count; i++)
                    {
                        var item = (Guid)sourceID[i];
                        // For the ids Guid.Empty and g, the group is (c.GroupID IS NULL OR
                        // c.GroupID='g').
                        query.Append(item == Guid.Empty ? "c.GroupID IS NULL" : string.Format("c.GroupID='{0}'", item.ToString()));
                        if (i < sourceID.Count - 1)
                        {
                            query.Append(" OR ");
                        }
                    }

                    query.Append(") ");
                    AddCondition(query.ToString());
                }
            }
        }

        /// <summary>
        /// Matches c.Keyword against the GUIDs in the same text that ProcessKeywords sends to
        /// full-text search.
        /// </summary>
        private void AddKeywordFilter()
        {
            var startState = ucFilterTextFieldKeywords.EditedText;
            if (ucFilterTextFieldKeywords.UCEnabled && !string.IsNullOrEmpty(startState))
            {
                // Same parsing as the group filter. Guid.Empty stands for calls without a keyword.
                var source = startState.Split(',', '\'');
                var sourceID = new System.Collections.ArrayList();
                foreach (string s in source)
                {
                    if (s.Trim() != "")
                    {
                        try
                        {
                            sourceID.Add(new Guid(s));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                var query = new StringBuilder();
                if (sourceID.Count > 0)
                {
                    query.Append(" (");
                    for (var i = 0; i < sourceID.Count; i++)
                    {
                        var item = (Guid)sourceID[i];
                        // Guid.Empty gives c.Keyword IS NULL, and any other id gives an equality
                        // test on c.Keyword.
                        query.Append(item == Guid.Empty ? "c.Keyword IS NULL" : string.Format("c.Keyword='{0}'", item.ToString()));
                        if (i < sourceID.Count - 1)
                        {
                            query.Append(" OR ");
                        }
                    }

                    query.Append(") ");
                    AddCondition(query.ToString());
                }
            }
        }

        /// <summary>
        /// Matches c.LabelID against the GUIDs in the label control's text.
        /// </summary>
        private void AddLabelFilter()
        {
            var startState = ucFilterLabel.EditedText;
            if (ucFilterLabel.UCEnabled && !string.IsNullOrEmpty(startState))
            {
                // Same parsing as the group filter. Guid.Empty stands for calls without a label.
                var source = startState.Split(',', '\'');
                var sourceID = new System.Collections.ArrayList();
                foreach (string s in source)
                {
                    if (s.Trim() != "")
                    {
                        try
                        {
                            sourceID.Add(new Guid(s));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                var query = new StringBuilder();
                if (sourceID.Count > 0)
                {
                    query.Append(" (");
                    for (var i = 0; i < sourceID.Count; i++)
                    {
                        var item = (Guid)sourceID[i];
                        // For a single id g the group is (c.LabelID='g').
                        query.Append(item == Guid.Empty ? "c.LabelID IS NULL" : string.Format("c.LabelID='{0}'", item.ToString()));
                        if (i < sourceID.Count - 1)
                        {
                            query.Append(" OR ");
                        }
                    }
                    query.Append(") ");

                    AddCondition(query.ToString());
                }
            }
        }

        /// <summary>
        /// Matches c.OperatorID against the GUIDs in the operator control's text.
        /// </summary>
        private void AddOperatorFilter()
        {
            var startState = ucFilterOperator.EditedText;
            // Null and empty text are checked separately here, with the same effect as
            // IsNullOrEmpty in the group filter.
            if (ucFilterOperator.UCEnabled && startState != null && startState != "")
            {
                // Same parsing as the group filter. Guid.Empty stands for calls without an
                // operator.
                var source = startState.Split(',', '\'');
                var MaskedSourceID = new System.Collections.ArrayList();
                foreach (string s in source)
                {
                    if (s.Trim() != "")
                    {
                        try
                        {
                            MaskedSourceID.Add(new Guid(s));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                var query = new StringBuilder();
                if (MaskedSourceID.Count > 0)
                {
                    query.Append(" (");
                    for (var i = 0; i < MaskedSourceID.Count; i++)
                    {
                        var item = (Guid)MaskedSourceID[i];
                        query.Append(item == Guid.Empty ? "c.OperatorID IS NULL" : string.Format("c.OperatorID='{0}'", item.ToString()));
                        if (i < MaskedSourceID.Count - 1)
                        {
                            query.Append(" OR ");
                        }
                    }

                    query.Append(") ");
                    AddCondition(query.ToString());
                }
            }
        }

        /// <summary>
        /// Passing "1" selects ObjectName and the *1 name columns. Any other value selects
        /// RemotePhoneNumber and the *2 columns. An enabled but empty field matches NULL or ''.
        /// </summary>
        private void AddSubscriberConditions(UCSubscriber ucs, string number)
        {
            // The number part and each name part are tested on their own enabled flag, so each
            // enabled part adds a separate AND term.
            if (ucs.UCSubscriberEnabled)
            {
                string query2 = "";
                // Whitespace-only text counts as empty and selects the NULL-or-empty test.
                bool wrap = ucs.Subscriber.Trim() != "";
                if (number != "1")
                {
                    // These columns are unqualified, unlike the c.-prefixed columns in the id
                    // filters.
                    query2 = wrap ? "RemotePhoneNumber LIKE N'%" : "RemotePhoneNumber IS NULL OR RemotePhoneNumber = ''";
                }
                else
                {
                    query2 = wrap ? "ObjectName LIKE N'%" : "ObjectName IS NULL OR ObjectName = ''";
                }

                if (wrap)
                {
                    // Substring match in an N'' literal with quotes doubled. For example, ab'c
                    // gives LIKE N'%ab''c%'.
                    query2 += EscapeString(ucs.Subscriber);
                    query2 += "%'";
                }
                AddCondition(query2);
            }

            if (ucs.UCFirstNameEnabled)
            {
                string query2 = "";
                bool wrap = ucs.FirstName.Trim() != "";
                if (number == "1")
                {
                    // For subscriber "1" with FirstName Ann, this becomes FirstName1 LIKE
                    // N'%Ann%'.
                    query2 = wrap ? "FirstName1 LIKE N'%" : "FirstName1 IS NULL OR FirstName1 = ''";
                }
                else
                {
                    query2 = wrap ? "FirstName2 LIKE N'%" : "FirstName2 IS NULL OR FirstName2 = ''";
                }

                if (wrap)
                {
                    query2 += EscapeString(ucs.FirstName);
                    query2 += "%'";
                }
                AddCondition(query2);
            }

            if (ucs.UCMiddleNameEnabled)
            {
                string query2 = "";
                bool wrap = ucs.MiddleName.Trim() != "";
                if (number == "1")
                {
                    query2 = wrap ? "MiddleName1 LIKE N'%" : "MiddleName1 IS NULL OR MiddleName1 = ''";
                }
                else
                {
                    query2 = wrap ? "MiddleName2 LIKE N'%" : "MiddleName2 IS NULL OR MiddleName2 = ''";
                }

                if (wrap)
                {
                    query2 += EscapeString(ucs.MiddleName);
                    query2 += "%'";
                }
                AddCondition(query2);
            }

            if (ucs.UCLastNameEnabled)
            {
                string query2 = "";
                bool wrap = ucs.LastName.Trim() != "";
                if (number == "1")
                {
                    query2 = wrap ? "LastName1 LIKE N'%" : "LastName1 IS NULL OR LastName1 = ''";
                }
                else
                {
                    query2 = wrap ? "LastName2 LIKE N'%" : "LastName2 IS NULL OR LastName2 = ''";
                }

                if (wrap)
                {
                    query2 += EscapeString(ucs.LastName);
                    query2 += "%'";
                }
                AddCondition(query2);
            }
        }

        /// <summary>
        /// Empty text matches NULL or ''. Without split chars the whole text is one substring
        /// match. Otherwise each token is a LIKE term joined by OR.
        /// </summary>
        private void AddTextFilter(UCFilterTextField uc, string name)
        {
            // A disabled text filter adds nothing, even if it has text.
            if (!uc.UCEnabled) return;
            string condition;
            if (string.IsNullOrEmpty(uc.EditedText))
            {
                // The caller passes the column name. For example, the comments filter gives
                // Comments IS NULL OR Comments = ''.
                condition = string.Format("{0} IS NULL OR {0} = ''", name);
                AddCondition(condition);
                return;
            }

            // The comments field has an empty split set, so its whole text is always one substring
            // match.
            if (uc.SplitByChars == null || uc.SplitByChars.Length == 0)
            {
                condition = string.Format("{0} LIKE N'%{1}%'", name, EscapeString(uc.EditedText));
                AddCondition(condition);
                return;
            }
            var sb = new StringBuilder();
            // RemoveEmptyEntries stops repeated separators from making '%%' terms. Text made only
            // of separators gives an empty fragment, so no condition is added.
            var items = uc.EditedText.Split(uc.SplitByChars, StringSplitOptions.RemoveEmptyEntries);
            // Terms are joined by OR. For the text red car on UserDef1, the result holds the terms
            // UserDef1 LIKE N'%red%' and UserDef1 LIKE N'%car%', ORed inside one pair of
            // parentheses.
            foreach (var s in items)
            {
                if (sb.Length == 0)
                    sb.AppendFormat("{0} LIKE N'%{1}%'", name, EscapeString(s));
                else
                    sb.AppendFormat("OR {0} LIKE N'%{1}%'", name, EscapeString(s));
            }
            AddCondition(sb.ToString());
        }

        /// <summary>
        /// Matches ThemeId against the byte ids in the theme control's text.
        /// </summary>
        private void AddThemeFilter()
        {
            var startState = ucFilterTheme1.EditedText;
            if (ucFilterTheme1.UCEnabled && startState != null && startState != "")
            {
                var source = startState.Split(',', '\'');
                var sourceID = new System.Collections.ArrayList();
                foreach (string s in source)
                {
                    if (s.Trim() != "")
                    {
                        try
                        {
                            // Theme ids must parse as byte (0 to 255). Other tokens are dropped,
                            // and 0 means no theme, giving IS NULL.
                            sourceID.Add(byte.Parse(s));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                var query = new StringBuilder();
                if (sourceID.Count > 0)
                {
                    query.Append(" (");
                    for (var i = 0; i < sourceID.Count; i++)
                    {
                        var item = (byte)sourceID[i];
                        // Ids are written quoted, so the text "'3','0'" gives (ThemeId='3' OR
                        // ThemeId IS NULL).
                        query.Append(item == 0 ? "ThemeId IS NULL" : string.Format("ThemeId='{0}'", item.ToString()));
                        if (i < sourceID.Count - 1)
                        {
                            query.Append(" OR ");
                        }
                    }

                    query.Append(") ");
                    AddCondition(query.ToString());
                }
            }
        }

        /// <summary>
        /// Each user field uses its FieldName, UserDef1 to UserDef5, as the column.
        /// </summary>
        private void AddUserFieldFilter()
        {
            AddTextFilter(ucFilterUserField1, ucFilterUserField1.FieldName);
            AddTextFilter(ucFilterUserField2, ucFilterUserField2.FieldName);
            AddTextFilter(ucFilterUserField3, ucFilterUserField3.FieldName);
            AddTextFilter(ucFilterUserField4, ucFilterUserField4.FieldName);
            AddTextFilter(ucFilterUserField5, ucFilterUserField5.FieldName);
        }

        /// <summary>
        /// Экранирование значением в одинарных кавычках.
        /// </summary>
        /// <param name="_unescapedString">Неэкранированная строка.</param>
        /// <returns></returns>
        private string EscapeString(string _unescapedString)
        {
            // Null is rejected rather than turned into an empty literal.
            if (_unescapedString == null)
            {
                throw new ArgumentNullException("_unescapedString", "Строка не может быть равна null");
            }
            // Only single quotes are doubled, so O'Brien becomes O''Brien.
            return _unescapedString.Replace("'", "''");
        }

        /// <summary>
        /// Called from the OK click and from both preset save paths, before the state is read.
        /// </summary>
        private void FillSearchConditions()
        {
            // The condition is rebuilt from scratch on every call. The channel fragment comes
            // first, and the rest are ANDed in the order below.
            m_conditions = "";
            AddChannelConditions();
            AddCondition(m_channels);
            // Subscriber 1 is the far end, compared with ObjectName. Subscriber 2 is the near end,
            // compared with RemotePhoneNumber.
            AddSubscriberConditions(ucSubscriber1, "1");
            AddSubscriberConditions(ucSubscriber2, "2");
            // Direction adds a term only when its filter is enabled. AddDirectionCondition itself
            // does not check.
            if (ucCheckFilterCallDirection.UCEnabled)
            {
                AddDirectionCondition(ucCheckFilterCallDirection.UCState);
            }

            // Each flag passes its column name explicitly. The controls' UCName values are not
            // used here.
            AddYesNoFilter(ucCheckFilterIsImportant, "IsImportant");
            AddYesNoFilter(ucCheckFilterIsProcessed, "IsProcessed");
            AddYesNoFilter(ucCheckFilterIsMissed, "IsMissed");
            AddYesNoFilter(ucCheckFilterIsArchived, "IsArchived");
            AddYesNoFilter(ucCheckFilterIsTrash, "IsTrash");
            AddYesNoFilter(ucCheckFilterIsFax, "IsFax");
            AddYesNoFilter(ucCheckFilterIsFaxDecoded, "IsFaxDecoded");
            AddYesNoFilter(ucCheckFilterHasTextFile, "HasTextFile");
            // Video is tested by whether VideoFolderID is set, not by a flag column.
            AddHasValueFilter(ucCheckFilterHasVideo, "VideoFolderID");
            AddTextFilter(ucFilterTextFieldComments, "Comments");
            // Keywords can contribute twice: a full-text CONTAINS term built from the raw text,
            // and an id list from AddKeywordFilter.
            if (ucFilterTextFieldKeywords.UCEnabled)
            {
                ProcessKeywords(ucFilterTextFieldKeywords.EditedText);
            }

            AddKeywordFilter();
            // The remaining id-list and range filters follow. The CTI and user field groups can
            // each add several terms.
            AddDurationFilter();
            AddLabelFilter();
            AddOperatorFilter();
            AddGroupFilter();
            AddThemeFilter();
            AddCallIDFilter();
            AddCTIFilter();
            AddUserFieldFilter();
        }

        /// <summary>
        /// Update repaints the form at once. InitIntelesence runs on every activation, not only on
        /// the first.
        /// </summary>
        private void FormCallsFilterTabbed_Activated(object sender, EventArgs e)
        {
            Update();
            ucChannelsTable1.InitIntelesence();
        }

        private void FormCallsFilterTabbed_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing is saved while the form is hosted in the designer.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            // The profile is saved on every close, whatever the dialog result.
            UserProfileConfig.Instance.Save(this);
            UserProfileConfig.Instance.SaveBoolean("FormCallsFilterTabbed.m_IsFilterPresetsConfigVisible", m_isFilterPresetsConfigVisible);
        }

        private void FormCallsFilterTabbed_Load(object sender, EventArgs e)
        {
            // The design-time guard keeps the designer from touching the profile or the preset
            // manager.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            try
            {
                // This key must match the one saved in FormClosing.
                m_isFilterPresetsConfigVisible = UserProfileConfig.Instance.LoadBoolean("FormCallsFilterTabbed.m_IsFilterPresetsConfigVisible");
                UserProfileConfig.Instance.Load(this);
                // Binds the presets and selects the one parked in Tag. A missing
                // FilterPresetManager fails here, and the error is rethrown below.
                InitializeFiltersState();
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("[FiltersForm] Exception occured");
                // The error is logged and rethrown, so a failed load reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// Fills the given state from the controls and returns it. Both the Filter getter and the
        /// preset save paths pass in a new state.
        /// </summary>
        private CallsFilterState GetCurrentCallsFilterState(CallsFilterState _callsFilterState)
        {
            // The channel ids are stored as the table returns them, the same list that
            // AddChannelConditions reads.
            _callsFilterState.SelectedChannelsID = ucChannelsTable1.GetSelectedChannelsID();

            // Адресат
            _callsFilterState.FarEnd = ucSubscriber1.GetState();
            _callsFilterState.NearEnd = ucSubscriber2.GetState();
            // Control states are copied one to one. SetCurrentCallsFilterState reads the same
            // fields back into the same controls.
            _callsFilterState.CallDirection = ucCheckFilterCallDirection.GetState();
            _callsFilterState.IsImportant = ucCheckFilterIsImportant.GetState();
            _callsFilterState.IsProcessed = ucCheckFilterIsProcessed.GetState();
            _callsFilterState.IsMissed = ucCheckFilterIsMissed.GetState();
            _callsFilterState.IsArchived = ucCheckFilterIsArchived.GetState();
            _callsFilterState.IsTrash = ucCheckFilterIsTrash.GetState();
            _callsFilterState.IsFax = ucCheckFilterIsFax.GetState();
            _callsFilterState.IsFaxDecoded = ucCheckFilterIsFaxDecoded.GetState();
            _callsFilterState.HasTextFile = ucCheckFilterHasTextFile.GetState();
            _callsFilterState.HasVideo = ucCheckFilterHasVideo.GetState();
            _callsFilterState.IsReCalled = ucCheckFilterIsReCalled.GetState();
            _callsFilterState.Comments = ucFilterTextFieldComments.GetState();
            _callsFilterState.Keywords = ucFilterTextFieldKeywords.GetState();
            _callsFilterState.TextLabels = ucFilterTextFieldTextLabels.GetState();
            _callsFilterState.IsFTRPresent = ucFilterHasFTR.GetState();
            _callsFilterState.FTRResultText = ucFilterTextFTRWords.GetState();
            _callsFilterState.IsClientVIP = ucFilterVip1.GetStateIsVip();
            // The id and random controls are both saved in either mode. The mode itself is rebuilt
            // from RandomID below.
            _callsFilterState.CallID = ucFilterCallID.GetState();
            _callsFilterState.RandomID = ucFilterRandomID.GetState();
            // Enabled and State are both taken from RandomID.Enabled. The setter reads
            // IsRandom.Enabled back to restore the search mode.
            _callsFilterState.IsRandom.Enabled = _callsFilterState.RandomID.Enabled;
            _callsFilterState.IsRandom.State = _callsFilterState.RandomID.Enabled;

            // -1 means no random sample. It is used in ID mode, when the random filter is off or
            // empty, and when its text is not an int.
            if (m_isSearchRandom)
            {
                if (ucFilterRandomID.UCEnabled
                    && ucFilterRandomID.EditedText.Length > 0)
                {
                    try
                    {
                        // Random text 25 gives a count of 25. Text such as 2x fails to parse and
                        // gives -1.
                        _callsFilterState.RandomCallsCount =
                            int.Parse(ucFilterRandomID.EditedText);
                    }
                    catch (Exception)
                    {
                        _callsFilterState.RandomCallsCount = -1;
                    }
                }
                else
                {
                    _callsFilterState.RandomCallsCount = -1;
                }
            }
            else
            {
                _callsFilterState.RandomCallsCount = -1;
            }

            // Duplicate keys in SortedColumns are dropped. The first occurrence and its direction
            // win.
            var sortingOrderAdded = new Dictionary<string, bool>();
            // The list is cleared first, so a reused state never keeps old sort entries.
            _callsFilterState.SortingOrderList.Clear();
            foreach (var info in ucFilterSortingOrder1.SortedColumns)
            {
                if (!sortingOrderAdded.ContainsKey(info.Key))
                {
                    // The second argument is always true, and the third keeps the column's
                    // direction.
                    var orderState = new SortingOrderState(info.Key, true, info.Ascending);
                    _callsFilterState.SortingOrderList.Add(orderState);
                    sortingOrderAdded.Add(info.Key, true);
                }
            }

            _callsFilterState.Duration = ucFilterDuration.GetState();
            _callsFilterState.CallLabel = ucFilterLabel.GetState();
            _callsFilterState.Operator = ucFilterOperator.GetState();
            _callsFilterState.ClientVIPId = ucFilterVip1.GetStateVipsText();
            // With QM hidden, these fields keep whatever a new CallsFilterState holds.
            if (IsQmEnable)
            {
                _callsFilterState.QMResultTaskId = ucFilterQM1.GetStateQMResultText();
                _callsFilterState.QMTaskResultRange = ucFilterQM1.GetStateQMTaskResultRange();
                _callsFilterState.QMTaskState = ucFilterQM1.GetStateQMTaskState();
            }
            _callsFilterState.Group = ucFilterGroup.GetState();
            _callsFilterState.Theme = ucFilterTheme1.GetState();
            // Always replaced with a new empty list. No control here fills it.
            _callsFilterState.ScoreCardGlobalParameters = new List<ParamFilterWrapper>();
            SaveSpeechFilter(_callsFilterState);
            SaveCTIFilter(_callsFilterState);
            SaveUserFieldFilter(_callsFilterState);

            // UFFilter is whatever the last FillSearchConditions built, not the current controls.
            // Callers that save or apply the state call FillSearchConditions first.
            _callsFilterState.UFFilter = m_conditions;
            // The summary text shown on the Result tab is stored with the state.
            _callsFilterState.Description = txtResultFilterInfo.Text;

            // The HashSet merges the data ids chosen across all external guide controls, so an id
            // picked twice is stored once.
            var extData = new HashSet<Guid>();
            foreach (var control in panelExtGuideFilter.Controls)
            {
                if (control is UCExtGuideFilter)
                {
                    var uc = control as UCExtGuideFilter;
                    if (uc.SelectedValues != null)
                    {
                        // A null SelectedValues means nothing is chosen in that guide.
                        extData.UnionWith(uc.SelectedValues.Select(d => d.ExtGuideDataId));
                    }
                }
            }
            _callsFilterState.ExternalDictionaries = extData;

            // A preset id is stored only when the combo has a bound item selected. Text typed into
            // the combo does not count.
            if (cmbFilterPresets.SelectedItem != null)
            {
                // Items that are not FilterPreset objects leave the id unset.
                var filterPreset = cmbFilterPresets.SelectedItem.ListObject as FilterPreset;
                if (filterPreset != null)
                    _callsFilterState.SelectedFilterPresetId = filterPreset.ID;
            }

            return _callsFilterState;
        }

        /// <summary>
        /// Returns an empty string when no column is sorted, and FormatFilterDescription then
        /// leaves out the sorting block.
        /// </summary>
        private string GetSortingOrderString()
        {
            var sb = new StringBuilder();
            // One line per sorted column, indented six spaces: the localized column name, then the
            // localized asc/desc label.
            foreach (UltraColumnInfo t in ucFilterSortingOrder1.SortedColumns)
            {
                // Each line is six spaces, the column name loaded with t.Name as a resource key,
                // and the direction label in parentheses.
                sb.AppendLine(string.Format("      {0} ({1})", ResStringLoader.LoadString(t.Name), t.Ascending ? ResStringLoader.LoadString("FormCallsFilterTabbed_SortAsc") : ResStringLoader.LoadString("FormCallsFilterTabbed_SortDesc")));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds m_controlsInTabs from scratch, keyed by tab Key, with each list in TabIndex
        /// order.
        /// </summary>
        private void InitControlsArray()
        {
            m_controlsInTabs = new Dictionary<string, List<IReadableProperty>>();
            foreach (var tab in ultraTabControl1.Tabs)
            {
                // The scan starts at each tab's page, so a control belongs to the tab whose page
                // contains it.
                var control = tab.TabPage;
                var controlsInContainer = SearchControlsInContainer(control);
                // TabIndex is relative to each control's own container, so controls from different
                // group boxes interleave by their own indexes. List.Sort is not stable, so the
                // order of equal TabIndex values is not fixed. This order is the order of the
                // summary lines.
                controlsInContainer.Sort(new ControlListSorter());
                if (controlsInContainer.Count != 0)
                {
                    // Tabs with no readable controls are left out and never get a count in their
                    // caption.
                    m_controlsInTabs.Add(tab.Key, controlsInContainer);
                }
            }
        }

        /// <summary>
        /// Orders readable controls by ascending TabIndex only.
        /// </summary>
        private class ControlListSorter : IComparer<IReadableProperty>
        {
            public int Compare(IReadableProperty _x, IReadableProperty _y)
            {
                // Every IReadableProperty compared here must be a Control. Items from
                // SearchControlsInContainer always are.
                Control xc = (Control)_x;
                Control yc = (Control)_y;
                if (xc.TabIndex < yc.TabIndex)
                {
                    return -1;
                }

                if (xc.TabIndex == yc.TabIndex)
                {
                    return 0;
                }

                return 1;
            }
        }

        /// <summary>
        /// Adds one UCExtGuideFilter per guide in the cache, in the cache's order. Nothing is added
        /// when the cache has no guides.
        /// </summary>
        private void InitExtGuideFilters()
        {
            foreach (var extGuide in ExtGuideCache.Instance.ExternalGuides)
            {
                var uc = new UCExtGuideFilter(extGuide);
                uc.Dock = DockStyle.Top;
                // Any selection change in a guide control refreshes the summary.
                uc.OnControlStateChanged += UpdateFilterInformationString;
                panelExtGuideFilter.Controls.Add(uc);
            }
        }

        /// <summary>
        /// Инициализирует список имен вкладок компонентов на вкладках фильтрации.
        /// </summary>
        private void InitTabName()
        {
            // FormatFilterDescription rebuilds every counted caption from these stored names.
            m_tabNames = new Dictionary<string, string>();

            foreach (var tab in ultraTabControl1.Tabs)
            {
                // Keys must be unique, or Add throws.
                m_tabNames.Add(tab.Key, tab.Text);
            }
        }

        /// <summary>
        /// Mirrors SaveCTIFilter field for field. The control numbers do not follow the field
        /// order; for example, ucFilterCti11 holds MaxHoldDuration.
        /// </summary>
        private void LoadCTIFilter(CallsFilterState callsFilterState)
        {
            ucFilterCti1.SetState(callsFilterState.NativeCtiCallId);
            ucFilterCti2.SetState(callsFilterState.TransferredTo);
            ucFilterCti3.SetState(callsFilterState.TimeToHookOff);
            ucFilterCti4.SetState(callsFilterState.HoldDuration);
            ucFilterCti11.SetState(callsFilterState.MaxHoldDuration);
            ucFilterCti5.SetState(callsFilterState.HoldNumber);
            ucFilterCti12.SetState(callsFilterState.MuteDuration);
            ucFilterCti13.SetState(callsFilterState.MaxMuteDuration);
            ucFilterCti14.SetState(callsFilterState.MuteNumber);
            ucFilterCti6.SetState(callsFilterState.CtiCallTransfersNumber);
            ucFilterCti7.SetState(callsFilterState.BreakOnHold);
            ucFilterCti8.SetState(callsFilterState.CallsLastDay);
            ucFilterCti9.SetState(callsFilterState.CallsLastWeek);
            ucFilterCti10.SetState(callsFilterState.CallsLastMonth);
            ucFilterCti15.SetState(callsFilterState.ClientQueueDuration);
            ucFilterCallBreakInitiator.SetState(callsFilterState.CallBreakInitiator);
        }

        /// <summary>
        /// Turns the flat set of saved data ids back into per-guide selections.
        /// </summary>
        private void LoadExtGuideFilter(CallsFilterState callsFilterState)
        {
            var extGuideDictionary = new Dictionary<Guid, List<ExternalGuideData>>();
            foreach (var dataElementId in callsFilterState.ExternalDictionaries)
            {
                // Each id is looked up in the cache to find the guide it belongs to.
                var guideData = ExtGuideCache.Instance.GetGuideData(dataElementId);
                // Ids that the cache no longer knows are skipped without error.
                if (guideData == null)
                    continue;
                if (!extGuideDictionary.ContainsKey(guideData.ExtGuideId))
                {
                    extGuideDictionary[guideData.ExtGuideId] = new List<ExternalGuideData>();
                }
                // For ids d1 and d2 of guide A and d3 of guide B, A gets [d1, d2] and B gets [d3].
                extGuideDictionary[guideData.ExtGuideId].Add(guideData);
            }
            foreach (var control in panelExtGuideFilter.Controls)
            {
                if (control is UCExtGuideFilter)
                {
                    var uc = control as UCExtGuideFilter;
                    // A guide with no saved ids has its selection cleared, as ResetFilters does.
                    if (extGuideDictionary.ContainsKey(uc.ExtGuide.ExtGuideId))
                    {
                        uc.SelectedValues = extGuideDictionary[uc.ExtGuide.ExtGuideId];
                    }
                    else
                    {
                        uc.SelectedValues = null;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors SaveSpeechFilter. ucFilterSpeech7 holds OperatorToClientSpeechRatio, and
        /// ucFilterSpeech11 holds the yes/no IsSpeechGood.
        /// </summary>
        private void LoadSpeechFilter(CallsFilterState callsFilterState)
        {
            ucFilterSpeech1.SetState(callsFilterState.ClientSpeechDuration);
            ucFilterSpeech2.SetState(callsFilterState.OperatorSpeechDuration);
            ucFilterSpeech7.SetState(callsFilterState.OperatorToClientSpeechRatio);
            ucFilterSpeech3.SetState(callsFilterState.SilenceDuration);
            ucFilterSpeech4.SetState(callsFilterState.TalkOver);
            ucFilterSpeech5.SetState(callsFilterState.ClientInterrupted);
            ucFilterSpeech6.SetState(callsFilterState.OperatorInterrupted);
            ucFilterSpeech8.SetState(callsFilterState.ClientSpeechRatio);
            ucFilterSpeech9.SetState(callsFilterState.OperatorSpeechRatio);
            ucFilterSpeech10.SetState(callsFilterState.Silence);
            ucFilterSpeech12.SetState(callsFilterState.MaxClientSpeechDuration);
            ucFilterSpeech13.SetState(callsFilterState.MaxOperatorSpeechDuration);
            ucFilterSpeech14.SetState(callsFilterState.MaxSilenceDuration);
            ucFilterSpeech11.SetState(callsFilterState.IsSpeechGood);
        }

        private void LoadUserFieldFilter(CallsFilterState callsFilterState)
        {
            ucFilterUserField1.SetState(callsFilterState.UserField1);
            ucFilterUserField2.SetState(callsFilterState.UserField2);
            ucFilterUserField3.SetState(callsFilterState.UserField3);
            ucFilterUserField4.SetState(callsFilterState.UserField4);
            ucFilterUserField5.SetState(callsFilterState.UserField5);
        }

        /// <summary>
        /// Adds a full-text CONTAINS term over FtsContent, built from the raw keyword text.
        /// </summary>
        private void ProcessKeywords(string s)
        {
            if (s == null || s.Trim().Length == 0)
            {
                return;
            }

            // && and || become the full-text operators AND and OR, and quotes are doubled. For
            // example, "a && b" gives contains ([FtsContent], 'a AND b'). Blank text adds nothing.
            s = s.Replace("&&", "AND");
            // && is replaced before ||, so neither replacement affects the other. A single & or |
            // is left as typed.
            s = s.Replace("||", "OR");
            s = s.Replace("'", "''");
            AddCondition(string.Format(" contains ([FtsContent], '{0}')", s));
        }

        /// <summary>
        /// Resets every CTI control, including the yes/no and break initiator filters.
        /// </summary>
        private void ResetCTIFilter()
        {
            ucFilterCti1.Reset();
            ucFilterCti2.Reset();
            ucFilterCti3.Reset();
            ucFilterCti4.Reset();
            ucFilterCti5.Reset();
            ucFilterCti6.Reset();
            ucFilterCti7.Reset();
            ucFilterCti8.Reset();
            ucFilterCti9.Reset();
            ucFilterCti10.Reset();
            ucFilterCti11.Reset();
            ucFilterCti12.Reset();
            ucFilterCti13.Reset();
            ucFilterCti14.Reset();
            ucFilterCti15.Reset();
            ucFilterCallBreakInitiator.Reset();
        }

        /// <summary>
        /// Clears every filter control. It leaves alone the sort order, the ID/random mode, the
        /// preset combo and the new-tab box.
        /// </summary>
        private void ResetFilters()
        {
            ucSubscriber2.Reset();
            ucSubscriber1.Reset();
            ucChannelsTable1.Reset();
            ucCheckFilterCallDirection.Reset();
            ucCheckFilterIsImportant.Reset();
            ucCheckFilterIsProcessed.Reset();
            ucCheckFilterIsMissed.Reset();

            ucCheckFilterIsArchived.Reset();
            ucCheckFilterIsTrash.Reset();
            ucCheckFilterIsFax.Reset();
            ucCheckFilterIsFaxDecoded.Reset();
            ucCheckFilterHasTextFile.Reset();
            ucCheckFilterHasVideo.Reset();
            ucCheckFilterIsReCalled.Reset();
            ucFilterTextFieldKeywords.Reset();
            ucFilterTextFieldComments.Reset();
            ucFilterTextFieldTextLabels.Reset();
            ucFilterDuration.Reset();
            ucFilterLabel.Reset();
            ucFilterOperator.Reset();
            ucFilterVip1.Reset();
            // The QM control is reset even when its tab is hidden.
            ucFilterQM1.Reset();
            ucFilterGroup.Reset();
            ucFilterTheme1.Reset();
            ucFilterCallID.Reset();
            // Both the call id and random controls are reset. The mode radio buttons keep their
            // state.
            ucFilterRandomID.Reset();
            ResetSpeechFilter();
            ResetCTIFilter();
            ResetUserFieldFilter();
            ucFilterHasFTR.Reset();
            ucFilterTextFTRWords.Reset();
            // External guide selections are cleared by setting null. The summary is refreshed once
            // at the end.
            foreach (var control in panelExtGuideFilter.Controls)
            {
                if (control is UCExtGuideFilter)
                {
                    (control as UCExtGuideFilter).SelectedValues = null;
                }
            }

            UpdateFilterInformationString();
        }

        /// <summary>
        /// Clears the sorting control. Used by reset-all and before a preset is applied.
        /// </summary>
        private void ResetSort()
        {
            ucFilterSortingOrder1.Reset();
        }

        private void ResetSpeechFilter()
        {
            ucFilterSpeech1.Reset();
            ucFilterSpeech2.Reset();
            ucFilterSpeech3.Reset();
            ucFilterSpeech4.Reset();
            ucFilterSpeech5.Reset();
            ucFilterSpeech6.Reset();
            ucFilterSpeech7.Reset();
            ucFilterSpeech8.Reset();
            ucFilterSpeech9.Reset();
            ucFilterSpeech10.Reset();
            ucFilterSpeech11.Reset();
            ucFilterSpeech12.Reset();
            ucFilterSpeech13.Reset();
            ucFilterSpeech14.Reset();
        }

        private void ResetUserFieldFilter()
        {
            ucFilterUserField1.Reset();
            ucFilterUserField2.Reset();
            ucFilterUserField3.Reset();
            ucFilterUserField4.Reset();
            ucFilterUserField5.Reset();
        }

        /// <summary>
        /// Copies each CTI control state into its matching field. LoadCTIFilter must use the same
        /// pairs.
        /// </summary>
        private void SaveCTIFilter(CallsFilterState callsFilterState)
        {
            callsFilterState.NativeCtiCallId = ucFilterCti1.GetState();
            callsFilterState.TransferredTo = ucFilterCti2.GetState();
            callsFilterState.TimeToHookOff = ucFilterCti3.GetState();
            callsFilterState.HoldDuration = ucFilterCti4.GetState();
            callsFilterState.MaxHoldDuration = ucFilterCti11.GetState();
            callsFilterState.HoldNumber = ucFilterCti5.GetState();
            callsFilterState.MuteDuration = ucFilterCti12.GetState();
            callsFilterState.MaxMuteDuration = ucFilterCti13.GetState();
            callsFilterState.MuteNumber = ucFilterCti14.GetState();
            callsFilterState.CtiCallTransfersNumber = ucFilterCti6.GetState();
            callsFilterState.BreakOnHold = ucFilterCti7.GetState();
            callsFilterState.CallsLastDay = ucFilterCti8.GetState();
            callsFilterState.CallsLastWeek = ucFilterCti9.GetState();
            callsFilterState.CallsLastMonth = ucFilterCti10.GetState();
            callsFilterState.ClientQueueDuration = ucFilterCti15.GetState();
            callsFilterState.CallBreakInitiator = ucFilterCallBreakInitiator.GetState();
        }

        /// <summary>
        /// Copies each speech control state into its field. LoadSpeechFilter must use the same
        /// pairs.
        /// </summary>
        private void SaveSpeechFilter(CallsFilterState callsFilterState)
        {
            callsFilterState.ClientSpeechDuration = ucFilterSpeech1.GetState();
            callsFilterState.OperatorSpeechDuration = ucFilterSpeech2.GetState();
            callsFilterState.OperatorToClientSpeechRatio = ucFilterSpeech7.GetState();
            callsFilterState.SilenceDuration = ucFilterSpeech3.GetState();
            callsFilterState.TalkOver = ucFilterSpeech4.GetState();
            callsFilterState.ClientInterrupted = ucFilterSpeech5.GetState();
            callsFilterState.OperatorInterrupted = ucFilterSpeech6.GetState();
            callsFilterState.ClientSpeechRatio = ucFilterSpeech8.GetState();
            callsFilterState.OperatorSpeechRatio = ucFilterSpeech9.GetState();
            callsFilterState.Silence = ucFilterSpeech10.GetState();
            callsFilterState.MaxClientSpeechDuration = ucFilterSpeech12.GetState();
            callsFilterState.MaxOperatorSpeechDuration = ucFilterSpeech13.GetState();
            callsFilterState.MaxSilenceDuration = ucFilterSpeech14.GetState();
            callsFilterState.IsSpeechGood = ucFilterSpeech11.GetState();
        }

        private void SaveUserFieldFilter(CallsFilterState callsFilterState)
        {
            callsFilterState.UserField1 = ucFilterUserField1.GetState();
            callsFilterState.UserField2 = ucFilterUserField2.GetState();
            callsFilterState.UserField3 = ucFilterUserField3.GetState();
            callsFilterState.UserField4 = ucFilterUserField4.GetState();
            callsFilterState.UserField5 = ucFilterUserField5.GetState();
        }

        /// <summary>
        /// Поиск элементов управления (<see cref="IReadableProperty"/>) в контейнере.
        /// </summary>
        /// <param name="_container">Контейнер, в котором будет осуществляться поиск.</param>
        /// <returns></returns>
        private List<IReadableProperty> SearchControlsInContainer(Control _container)
        {
            // Rejects a null container before walking its tree.
            if (_container == null)
            {
                throw new ArgumentNullException("_container");
            }

            List<IReadableProperty> resultList = new List<IReadableProperty>();
            // Every descendant is visited, not only the direct children.
            foreach (Control control in GetAllChildrens(_container))
            {
                // Controls nested inside another IReadableProperty are collected too if they
                // implement it.
                if (control is IReadableProperty)
                {
                    resultList.Add((IReadableProperty)control);
                }

                var ucChannelsTable = control as UCChannelsTable;
                if (ucChannelsTable != null)
                {
                    // Side effect: each UCChannelsTable found is prepared for autocomplete while
                    // the tabs are scanned.
                    ucChannelsTable.InitIntelesence();
                }
            }

            return resultList;
        }

        /// <summary>
        /// Gets all childrens.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        static IEnumerable<Control> GetAllChildrens(Control control)
        {
            // For a page holding a panel with controls A and B, the sequence is A, B, then the
            // panel.
            var withAllDescendants = control.Controls.Cast<Control>();

            // Descendants are yielded before their parents, at every level. The sequence is lazy,
            // so each enumeration walks the control tree again.
            return withAllDescendants.SelectMany(c => GetAllChildrens(c)).Concat(withAllDescendants);
        }

        /// <summary>
        /// Only the filter of the inactive mode is switched off. The active one keeps whatever
        /// enabled state the user gave it.
        /// </summary>
        private void SetCallSearchState(bool _isSearchRandom)
        {
            // Also records the mode in m_isSearchRandom, which AddCallIDFilter and
            // GetCurrentCallsFilterState read.
            if (_isSearchRandom)
            {
                gbSearchById.Enabled = false;
                gbSearchRandom.Enabled = true;
                ucFilterCallID.UCEnabled = false;
                m_isSearchRandom = true;
            }
            else
            {
                gbSearchById.Enabled = true;
                gbSearchRandom.Enabled = false;
                ucFilterRandomID.UCEnabled = false;
                m_isSearchRandom = false;
            }
        }

        /// <summary>
        /// устанавливает состояние всех фильтров
        /// </summary>
        /// <param name="_callsFilterState">Состояние всех фильтров</param>
        private void SetCurrentCallsFilterState(CallsFilterState _callsFilterState)
        {
            // Rejects null before touching any control, because the Filter setter is not the only
            // caller.
            if (_callsFilterState == null)
            {
                throw new ArgumentNullException("_callsFilterState");
            }

            // Выбор каналов
            ucChannelsTable1.SetSelectedChannelsID(_callsFilterState.SelectedChannelsID);
            // Адресат
            // Абонент
            ucSubscriber1.SetState(_callsFilterState.FarEnd);
            ucSubscriber2.SetState(_callsFilterState.NearEnd);
            ucCheckFilterCallDirection.SetState(_callsFilterState.CallDirection);
            ucCheckFilterIsImportant.SetState(_callsFilterState.IsImportant);
            ucCheckFilterIsProcessed.SetState(_callsFilterState.IsProcessed);
            ucCheckFilterIsMissed.SetState(_callsFilterState.IsMissed);

            ucCheckFilterIsArchived.SetState(_callsFilterState.IsArchived);
            ucCheckFilterIsTrash.SetState(_callsFilterState.IsTrash);
            ucCheckFilterIsFax.SetState(_callsFilterState.IsFax);
            ucCheckFilterIsFaxDecoded.SetState(_callsFilterState.IsFaxDecoded);
            ucFilterHasFTR.SetState(_callsFilterState.IsFTRPresent);
            ucCheckFilterHasTextFile.SetState(_callsFilterState.HasTextFile);
            ucCheckFilterHasVideo.SetState(_callsFilterState.HasVideo);
            ucCheckFilterIsReCalled.SetState(_callsFilterState.IsReCalled);
            // The VIP control takes two states: the flag here and the id text further down.
            ucFilterVip1.SetState(_callsFilterState.IsClientVIP);
            ucFilterTextFieldComments.SetState(_callsFilterState.Comments);
            ucFilterTextFieldKeywords.SetState(_callsFilterState.Keywords);
            ucFilterTextFieldTextLabels.SetState(_callsFilterState.TextLabels);
            ucFilterTextFTRWords.SetState(_callsFilterState.FTRResultText);

            // Sort keys are matched against m_allColumns, so AllColumns must be assigned before
            // this setter runs. In the constructor that takes a filter, m_allColumns is still
            // empty, so no sort columns are restored there.
            int count = 0;
            //переносим m_allColumns
            var tempData = new List<UltraColumnInfo>(m_allColumns);
            // Old sort entries are cleared before the saved order is rebuilt.
            ucFilterSortingOrder1.SortedColumns.Clear();
            foreach (SortingOrderState item in _callsFilterState.SortingOrderList)
            {
                foreach (UltraColumnInfo ultraColumnInfo in m_allColumns)
                {
                    if (ultraColumnInfo.Key == item.Key)
                    {
                        // The saved direction overwrites the column's Ascending flag.
                        ultraColumnInfo.Ascending = item.Asc;
                        // SortOrder is 1-based and counts only keys that match a column. For
                        // example, [B desc, X, A asc] with X unknown gives B = 1 and A = 2. The
                        // matching UltraColumnInfo objects in m_allColumns are changed in place.
                        ultraColumnInfo.SortOrder = ++count;
                        ucFilterSortingOrder1.SortedColumns.Add(ultraColumnInfo);
                        tempData.Remove(ultraColumnInfo);
                        break;
                    }
                }
            }

            // tempData is m_allColumns minus the matched columns, so the sorting control offers
            // only the columns that are not yet sorted.
            ucFilterSortingOrder1.AllColumns = tempData;

            ucFilterDuration.SetState(_callsFilterState.Duration);
            ucFilterLabel.SetState(_callsFilterState.CallLabel);
            ucFilterOperator.SetState(_callsFilterState.Operator);
            ucFilterVip1.SetState(_callsFilterState.ClientVIPId);
            if (IsQmEnable)
            {
                // The result selection is set before the range, and the range call receives the
                // task id the range belongs to.
                ucFilterQM1.SetQMResultState(_callsFilterState.QMResultTaskId);
                ucFilterQM1.SetQMTaskResultRange(_callsFilterState.QMResultTaskId, _callsFilterState.QMTaskResultRange);
                ucFilterQM1.SetQMTaskState(_callsFilterState.QMTaskState);
            }
            ucFilterGroup.SetState(_callsFilterState.Group);
            ucFilterTheme1.SetState(_callsFilterState.Theme);

            // The random/ID mode comes from IsRandom.Enabled, which the getter sets equal to
            // RandomID.Enabled. Setting rbFilterRandom.Checked can raise its CheckedChanged
            // handler, so the mode is stored in m_isSearchRandom first.
            m_isSearchRandom = _callsFilterState.IsRandom.Enabled;
            rbFilterRandom.Checked = m_isSearchRandom;
            ucFilterCallID.SetState(_callsFilterState.CallID);
            ucFilterRandomID.SetState(_callsFilterState.RandomID);

            LoadSpeechFilter(_callsFilterState);
            LoadCTIFilter(_callsFilterState);
            LoadUserFieldFilter(_callsFilterState);
            // This runs after CallID and RandomID have loaded their states. SetCallSearchState
            // switches off the filter of the inactive mode, which overrides whatever SetState just
            // restored for it.
            SetCallSearchState(m_isSearchRandom);

            LoadExtGuideFilter(_callsFilterState);

            // The preset id is only parked in Tag here. InitializeFiltersState selects the
            // matching combo item after the preset list is bound.
            cmbFilterPresets.Tag = _callsFilterState.SelectedFilterPresetId;
        }

        /// <summary>
        /// Форматируется состояние всех фильтров
        /// </summary>
        /// <returns></returns>
        private string FormatFilterDescription()
        {
            // Also updates every indexed tab's caption and bold state, so each call changes the
            // tab strip as a side effect.
            string s = ResStringLoader.LoadString("FormCallsFilterTabbed_NoData");
            // m_controlsInTabs is null when the constructor returned early at design time. The
            // result is then the "no data" text.
            if (m_controlsInTabs != null)
            {
                StringBuilder complexDescription = new StringBuilder();
                foreach (var pair in m_controlsInTabs)
                {
                    // The count and the lines are collected per tab before it is decided whether
                    // the tab is listed.
                    int selectedCount = 0;
                    StringBuilder tabDescription = new StringBuilder();

                    // An empty TextDescription means the filter is inactive. An IComponentControl
                    // adds its own SelectedCount, and any other control counts as 1.
                    foreach (var property in pair.Value)
                    {
                        // Every TextDescription must be non-null, because its Length is read.
                        if (property.TextDescription.Length != 0)
                        {
                            // Active lines are indented three spaces under the tab heading.
                            tabDescription.AppendLine("   " + property.TextDescription);

                            if (property is IComponentControl)
                            {
                                // For example, a control reporting SelectedCount 4 adds 4, while a
                                // plain control with text adds 1.
                                selectedCount += ((IComponentControl)property).SelectedCount;
                            }
                            else
                            {
                                selectedCount++;
                            }
                        }
                    }

                    // A tab is listed when something in it is set. A tab whose first control is
                    // UCFilterSortingOrder is always listed, bold with "(0)". First() is safe
                    // because InitControlsArray keeps only non-empty lists.
                    if (selectedCount > 0 || (selectedCount == 0 && pair.Value.First() is UCFilterSortingOrder))
                    {
                        // m_tabNames holds the plain localized captions. Rebuilding from it keeps
                        // " (n) " from piling up on repeated refreshes.
                        complexDescription.AppendLine(m_tabNames[pair.Key] + ":");
                        complexDescription.Append(tabDescription);
                        ultraTabControl1.Tabs[pair.Key].Appearance.FontData.Bold = DefaultableBoolean.True;
                        // For the Details tab with three active controls, the caption becomes the
                        // stored name followed by " (3) ".
                        ultraTabControl1.Tabs[pair.Key].Text = m_tabNames[pair.Key] + " (" + selectedCount + ") ";

                    }
                    else
                    {
                        ultraTabControl1.Tabs[pair.Key].Appearance.FontData.Bold = DefaultableBoolean.False;
                        // Inactive tabs get their plain stored caption back and lose the bold.
                        ultraTabControl1.Tabs[pair.Key].Text = m_tabNames[pair.Key];
                    }
                }

                string sortOrderString = GetSortingOrderString();
                if (sortOrderString != "")
                {
                    // This heading uses the Sorting tab's current Text. The loop above may already
                    // have added the " (n) " count to it.
                    complexDescription.AppendLine(ultraTabControl1.Tabs["Sorting"].Text + ":");
                    complexDescription.Append(sortOrderString);
                }

                // When nothing is listed, the localized "no data" text is kept.
                if (complexDescription.Length != 0)
                {
                    s = complexDescription.ToString();
                }
            }
            return s;
        }

        /// <summary>
        /// Loads the given state into the controls, which replaces the form's current state, and
        /// then describes it.
        /// </summary>
        public string FormatFilterDescription(CallsFilterState _callsFilterState)
        {
            // Rejects null before changing any control.
            if (_callsFilterState == null)
            {
                throw new ArgumentNullException("_callsFilterState");
            }

            // The controls keep this state after the call returns.
            SetCurrentCallsFilterState(_callsFilterState);

            return FormatFilterDescription();
        }

        private void UpdateFilterInformationString()
        {
            // Every control change event wired to this method recomputes the whole summary and all
            // tab captions.
            txtResultFilterInfo.Text = FormatFilterDescription();
        }

        private void btnRemoveFilterPreset_Click(object sender, EventArgs e)
        {
            if (cmbFilterPresets.SelectedItem != null)
            {
                // The cast assumes every bound item wraps a FilterPreset.
                var selectedPreset = (FilterPreset)cmbFilterPresets.SelectedItem.ListObject;

                if (MessageBox.Show(
                    string.Format(Localization.FormCallsFilterTabbed_format_presetRemovalConfirmation, selectedPreset.Name),
                    Localization.txt_confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Removal needs a Yes to the confirmation. The list is then rebound and the
                    // combo text cleared.
                    m_filterPresetManager.RemoveFilterPreset(selectedPreset);
                    // Rebinding the data source reloads the list without the removed preset.
                    cmbFilterPresets.DataSource = m_filterPresetManager.GetFilterPresets();
                    cmbFilterPresets.Text = string.Empty;
                }
            }
            else
            {
                // With no selection there is nothing to remove, so only a notice is shown.
                MessageBox.Show(ResStringLoader.LoadString("FilterPreset_NoItemToDelete"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnSaveFilterPreset_Click(object sender, EventArgs e)
        {
            if (cmbFilterPresets.SelectedItem != null)
            {
                // With a preset selected, its state is overwritten. Conditions are rebuilt first
                // so the saved UFFilter matches the controls.
                var filterPreset = (FilterPreset)cmbFilterPresets.SelectedItem.ListObject;
                // The public flag is taken from the checkbox at the moment of saving.
                filterPreset.IsPublic = chkIsPublic.Checked;
                FillSearchConditions();
                filterPreset.CallsFilterState = GetCurrentCallsFilterState(new CallsFilterState());
                m_filterPresetManager.SaveFilterPreset(filterPreset);
                // The list is rebound after each save so it shows the manager's current presets.
                cmbFilterPresets.DataSource = m_filterPresetManager.GetFilterPresets();
            }
            else
            {
                // With no selection, the typed name must be non-blank and unused, or a message is
                // shown instead of saving.
                if (cmbFilterPresets.Text.Trim() != "")
                {
                    FilterPreset fp = new FilterPreset();
                    // A new preset gets a fresh id, and its name is the trimmed combo text.
                    fp.ID = Guid.NewGuid();
                    fp.IsPublic = chkIsPublic.Checked;
                    fp.Name = cmbFilterPresets.Text.Trim();
                    // The name check runs before any conditions are built.
                    if (!m_filterPresetManager.FilterPresetNameExists(fp.Name))
                    {
                        FillSearchConditions();
                        fp.CallsFilterState = GetCurrentCallsFilterState(new CallsFilterState());
                        m_filterPresetManager.SaveFilterPreset(fp);
                        cmbFilterPresets.DataSource = m_filterPresetManager.GetFilterPresets();
                        // DataBind refreshes the items so the new preset can be found by name.
                        cmbFilterPresets.DataBind();

                        // The new preset is located by exact display name after rebinding. If
                        // FindStringExact misses, the list is rebound and searched item by item.
                        int filterIndex = cmbFilterPresets.FindStringExact(fp.Name, 0);
                        if (filterIndex != -1)
                        {
                            cmbFilterPresets.SelectedIndex = filterIndex;
                            // Called directly to apply the new preset's state and public flag. The
                            // handler uses neither sender nor args.
                            cmbFilterPresets_SelectionChanged(this, null);
                        }
                        else
                        {
                            cmbFilterPresets.DataSource = m_filterPresetManager.GetFilterPresets();
                            cmbFilterPresets.DataBind();

                            // The fallback compares each item's DisplayText with the name exactly.
                            for (int i = 0; i < cmbFilterPresets.Items.Count; i++)
                            {
                                if (cmbFilterPresets.Items[i].DisplayText == fp.Name)
                                {
                                    filterIndex = i;
                                    break;
                                }
                            }

                            if (filterIndex != -1)
                            {
                                cmbFilterPresets.SelectedIndex = filterIndex;
                                // As above, the handler is called directly to apply the preset.
                                cmbFilterPresets_SelectionChanged(this, null);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(ResStringLoader.LoadString("FilterPreset_NameExists"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(ResStringLoader.LoadString("FilterPreset_NoName"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void cmbFilterPresets_SelectionChanged(object sender, EventArgs e)
        {
            if (cmbFilterPresets.SelectedItem != null)
            {
                // The sorting control is cleared before the preset's state is applied through the
                // Filter setter.
                ResetSort();
                // The cast assumes the selected item wraps a FilterPreset.
                var filterPreset = (FilterPreset)cmbFilterPresets.SelectedItem.ListObject;
                // Applying the state through Filter also parks this preset's saved id in the
                // combo's Tag.
                Filter = filterPreset.CallsFilterState;
                // The summary is refreshed after the state is applied.
                UpdateFilterInformationString();
                chkIsPublic.Checked = filterPreset.IsPublic;
            }
            else
            {
                // With no preset selected, the typed name and the public flag are cleared.
                cmbFilterPresets.Text = "";
                chkIsPublic.Checked = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, and neither radio handler checks which
        /// it was. The mode left in place is set by whichever handler runs last.
        /// </summary>
        private void rbFilterByID_CheckedChanged(object sender, EventArgs e)
        {
            SetCallSearchState(false);
        }

        /// <summary>
        /// Each call subscribes UcFilterOnTextChanged again to all six controls. The constructor
        /// calls it once.
        /// </summary>
        public void InitializeToolTip()
        {
            m_tooltipMaxWordCount =
                new UltraToolTipInfo(ResStringLoader.LoadString("FormCallsFilterTabbedMaxWildcardWordCountToolTipText"),
                                     ToolTipImage.Warning, ResStringLoader.LoadString("WarningCaption"),
                                     DefaultableBoolean.False);

            // The tooltip uses the system menu font's name and size.
            m_tooltipMaxWordCount.Appearance.FontData.Name = SystemFonts.MenuFont.Name;
            m_tooltipMaxWordCount.Appearance.FontData.SizeInPoints = SystemFonts.MenuFont.SizeInPoints;

            // One UltraToolTipInfo instance is shared by all six controls, so enabling it in
            // UcFilterOnTextChanged affects all of them.
            ultraToolTipManager1.SetUltraToolTip(ucFilterTextFieldComments, m_tooltipMaxWordCount);
            ultraToolTipManager1.SetUltraToolTip(ucFilterUserField1, m_tooltipMaxWordCount);
            ultraToolTipManager1.SetUltraToolTip(ucFilterUserField2, m_tooltipMaxWordCount);
            ultraToolTipManager1.SetUltraToolTip(ucFilterUserField3, m_tooltipMaxWordCount);
            ultraToolTipManager1.SetUltraToolTip(ucFilterUserField4, m_tooltipMaxWordCount);
            ultraToolTipManager1.SetUltraToolTip(ucFilterUserField5, m_tooltipMaxWordCount);

            // The same handler serves all six controls and reads the text from the sender.
            ucFilterTextFieldComments.TextValueChanged += UcFilterOnTextChanged;
            ucFilterUserField1.TextValueChanged += UcFilterOnTextChanged;
            ucFilterUserField2.TextValueChanged += UcFilterOnTextChanged;
            ucFilterUserField3.TextValueChanged += UcFilterOnTextChanged;
            ucFilterUserField4.TextValueChanged += UcFilterOnTextChanged;
            ucFilterUserField5.TextValueChanged += UcFilterOnTextChanged;
        }

        /// <summary>
        /// Валидация количества разделителей слов.
        /// Если в тексте больше (исходя из настроек) разделителей (,) - то показываем ToolTip с сообщением.
        /// </summary>
        private void UcFilterOnTextChanged(object sender, EventArgs eventArgs)
        {
            // Only a sender that is an UltraTextEditor is checked. Otherwise the handler does
            // nothing.
            var ucFilterControl = sender as UltraTextEditor;
            if (ucFilterControl != null && !string.IsNullOrWhiteSpace(ucFilterControl.Text))
            {
                // Counts commas from the start and stops at the first one that reaches the limit.
                int countSpecSymb = 0;
                string text = ucFilterControl.Text;

                foreach (char c in text)
                {
                    if (c.Equals(','))
                    {
                        countSpecSymb++;
                    }

                    // The tooltip appears once the comma count reaches the
                    // FilterMaxWordWildCardCount setting. With a limit of 3, "a,b,c,d" triggers
                    // it.
                    if (countSpecSymb >= Settings.Default.FilterMaxWordWildCardCount)
                    {
                        // The tooltip is enabled just for this explicit show and disabled again,
                        // so hovering does not bring it up.
                        m_tooltipMaxWordCount.Enabled = DefaultableBoolean.True;
                        // The tooltip is always shown for ucFilterTextFieldComments, but it is
                        // placed five pixels right of the top-left corner of the control that
                        // raised the event.
                        ultraToolTipManager1.ShowToolTip(ucFilterTextFieldComments,
                                                         ucFilterControl.PointToScreen(new System.Drawing.Point(5, 0)));
                        m_tooltipMaxWordCount.Enabled = DefaultableBoolean.False;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects random mode. The note on the ID handler applies here too.
        /// </summary>
        private void rbFilterRandom_CheckedChanged(object sender, EventArgs e)
        {
            SetCallSearchState(true);
        }

        /// <summary>
        /// Channel selection changes refresh the summary, like the other filter controls.
        /// </summary>
        private void ucChannelsTable1_OnSelectionChanged()
        {
            UpdateFilterInformationString();
        }

        private void ultraButtonOk_Click(object sender, EventArgs e)
        {
            // Conditions must be rebuilt before the dialog closes so callers read the current
            // filter.
            FillSearchConditions();
            // Yes replaces the button's OK result, so the caller can tell it to open the result in
            // a new tab.
            if (cbOpenInNewTab.Checked)
				DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// The sort is cleared first, then every filter. ResetFilters refreshes the summary at its
        /// end.
        /// </summary>
        private void ultraButtonResetAll_Click(object sender, EventArgs e)
        {
            ResetSort();
            ResetFilters();
        }

        /// <summary>
        /// Clears only the sorting control.
        /// </summary>
        private void ultraButtonResetSort_Click(object sender, EventArgs e)
        {
            ResetSort();
        }

        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components such as the tooltip manager are disposed only when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls and sets their starting values, tab keys and resources. It wires
        /// each filter control's change event to UpdateFilterInformationString, and the range
        /// controls start disabled with limits of 0 to 99999.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCallsFilterTabbed));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            UltraTab ultraTab3 = new UltraTab();
            UltraTab ultraTab4 = new UltraTab();
            UltraTab ultraTab5 = new UltraTab();
            UltraTab ultraTab7 = new UltraTab();
            UltraTab ultraTab8 = new UltraTab();
            UltraTab ultraTab9 = new UltraTab();
            UltraTab ultraTab10 = new UltraTab();
            UltraTab ultraTab11 = new UltraTab();
            UltraTab ultraTab6 = new UltraTab();
            ultraTabPageControl4 = new UltraTabPageControl();
            panel7 = new Panel();
            txtResultFilterInfo = new TextBox();
            ultraLabel6 = new UltraLabel();
            ultraTabPageControl1 = new UltraTabPageControl();
            panel1 = new Panel();
            rbFilterRandom = new RadioButton();
            rbFilterByID = new RadioButton();
            gbSearchById = new UltraGroupBox();
            ucFilterCallID = new UCFilterTextFieldCallID();
            gbSearchRandom = new UltraGroupBox();
            ucFilterRandomID = new UCFilterNumberField();
            ultraLabel4 = new UltraLabel();
            ultraTabPageControl2 = new UltraTabPageControl();
            ucChannelsTable1 = new UCChannelsTable();
            panel2 = new Panel();
            ultraTabPageControl3 = new UltraTabPageControl();
            panel3 = new Panel();
            groupBox6 = new GroupBox();
            ucFilterVip1 = new UCFilterVip();
            groupBox2 = new GroupBox();
            ucSubscriber1 = new UCSubscriber();
            groupBox3 = new GroupBox();
            ucSubscriber2 = new UCSubscriber();
            ultraTabPageDetails = new UltraTabPageControl();
            panel4 = new Panel();
            groupBox5 = new GroupBox();
            ucCheckFilterIsReCalled = new UCCheckFilter();
            ucFilterTheme1 = new UCFilterTheme();
            ucFilterDuration = new UCFilterDuration();
            ucCheckFilterHasVideo = new UCCheckFilter();
            ucFilterGroup = new UCFilterGroup();
            ucFilterOperator = new UCFilterOperator();
            ucFilterLabel = new UCFilterLabel();
            ucCheckFilterIsImportant = new UCCheckFilter();
            ucCheckFilterIsFaxDecoded = new UCCheckFilter();
            ucCheckFilterHasTextFile = new UCCheckFilter();
            ucCheckFilterIsFax = new UCCheckFilter();
            ucCheckFilterIsTrash = new UCCheckFilter();
            ucCheckFilterIsArchived = new UCCheckFilter();
            ucFilterTextFieldTextLabels = new UCFilterTextField();
            ucFilterTextFieldComments = new UCFilterTextField();
            ucFilterTextFieldKeywords = new UCFilterTextFieldKeywords();
            ucCheckFilterCallDirection = new UCCheckFilter3();
            ucCheckFilterIsProcessed = new UCCheckFilter();
            ucCheckFilterIsMissed = new UCCheckFilter();
            ultraTabPageControl7 = new UltraTabPageControl();
            panel8 = new Panel();
            groupBox1 = new GroupBox();
            ucFilterTextFTRWords = new UCFilterTextField();
            ucFilterHasFTR = new UCCheckFilter();
            ucFilterSpeech12 = new UCFilterNumRange();
            ucFilterSpeech13 = new UCFilterNumRange();
            ucFilterSpeech14 = new UCFilterNumRange();
            ucFilterSpeech8 = new UCFilterNumRange();
            ucFilterSpeech7 = new UCFilterNumRange();
            ucFilterSpeech9 = new UCFilterNumRange();
            ucFilterSpeech10 = new UCFilterNumRange();
            ucFilterSpeech11 = new UCCheckFilter();
            ucFilterSpeech1 = new UCFilterNumRange();
            ucFilterSpeech6 = new UCFilterNumRange();
            ucFilterSpeech2 = new UCFilterNumRange();
            ucFilterSpeech5 = new UCFilterNumRange();
            ucFilterSpeech3 = new UCFilterNumRange();
            ucFilterSpeech4 = new UCFilterNumRange();
            ultraTabPageControl8 = new UltraTabPageControl();
            panel9 = new Panel();
            groupBox4 = new GroupBox();
            ucFilterCti15 = new UCFilterNumRange();
            ucFilterCti13 = new UCFilterNumRange();
            ucFilterCti12 = new UCFilterNumRange();
            ucFilterCti14 = new UCFilterNumRange();
            ucFilterCti11 = new UCFilterNumRange();
            ucFilterCti10 = new UCFilterNumRange();
            ucFilterCallBreakInitiator = new UCFilterCallBreakInitiator();
            ucFilterCti9 = new UCFilterNumRange();
            ucFilterCti8 = new UCFilterNumRange();
            ucFilterCti7 = new UCCheckFilter();
            ucFilterCti3 = new UCFilterNumRange();
            ucFilterCti1 = new UCFilterTextField();
            ucFilterCti2 = new UCFilterTextField();
            ucFilterCti4 = new UCFilterNumRange();
            ucFilterCti5 = new UCFilterNumRange();
            ucFilterCti6 = new UCFilterNumRange();
            ultraTabPageControl9 = new UltraTabPageControl();
            panel10 = new Panel();
            groupBox7 = new GroupBox();
            ucFilterUserField5 = new UCFilterTextField();
            ucFilterUserField4 = new UCFilterTextField();
            ucFilterUserField3 = new UCFilterTextField();
            ucFilterUserField1 = new UCFilterTextField();
            ucFilterUserField2 = new UCFilterTextField();
            ultraTabPageControl6 = new UltraTabPageControl();
            panel6 = new Panel();
            ucFilterSortingOrder1 = new UCFilterSortingOrder();
            ultraTabPageControl10 = new UltraTabPageControl();
            panelExtGuideFilter = new Panel();
            ultraTabPageControl5 = new UltraTabPageControl();
            ucFilterQM1 = new UCFilterQM();
            ultraTabControl1 = new UltraTabControl();
            ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            ultraButtonResetAll = new UltraButton();
            ultraButtonOk = new UltraButton();
            ultraButtonCancel = new UltraButton();
            gbFilterPresets = new GroupBox();
            btnRemoveFilterPreset = new UltraButton();
            chkIsPublic = new UltraCheckEditor();
            btnSaveFilterPreset = new UltraButton();
            cmbFilterPresets = new SafeUltraComboEditor();
            cbOpenInNewTab = new UltraCheckEditor();
            ultraToolTipManager1 = new UltraToolTipManager(components);
            ultraTabPageControl4.SuspendLayout();
            panel7.SuspendLayout();
            ultraTabPageControl1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gbSearchById).BeginInit();
            gbSearchById.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gbSearchRandom).BeginInit();
            gbSearchRandom.SuspendLayout();
            ultraTabPageControl2.SuspendLayout();
            ultraTabPageControl3.SuspendLayout();
            panel3.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ultraTabPageDetails.SuspendLayout();
            panel4.SuspendLayout();
            groupBox5.SuspendLayout();
            ultraTabPageControl7.SuspendLayout();
            panel8.SuspendLayout();
            groupBox1.SuspendLayout();
            ultraTabPageControl8.SuspendLayout();
            panel9.SuspendLayout();
            groupBox4.SuspendLayout();
            ultraTabPageControl9.SuspendLayout();
            panel10.SuspendLayout();
            groupBox7.SuspendLayout();
            ultraTabPageControl6.SuspendLayout();
            panel6.SuspendLayout();
            ultraTabPageControl10.SuspendLayout();
            ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ultraTabControl1).BeginInit();
            ultraTabControl1.SuspendLayout();
            gbFilterPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkIsPublic).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbFilterPresets).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbOpenInNewTab).BeginInit();
            SuspendLayout();
            // 
            // ultraTabPageControl4
            // 
            resources.ApplyResources(ultraTabPageControl4, "ultraTabPageControl4");
            ultraTabPageControl4.Controls.Add(panel7);
            ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // panel7
            // 
            resources.ApplyResources(panel7, "panel7");
            panel7.Controls.Add(txtResultFilterInfo);
            panel7.Controls.Add(ultraLabel6);
            panel7.Name = "panel7";
            // 
            // txtResultFilterInfo
            // 
            resources.ApplyResources(txtResultFilterInfo, "txtResultFilterInfo");
            txtResultFilterInfo.Name = "txtResultFilterInfo";
            txtResultFilterInfo.ReadOnly = true;
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(ultraLabel6, "ultraLabel6");
            ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraTabPageControl1
            // 
            resources.ApplyResources(ultraTabPageControl1, "ultraTabPageControl1");
            ultraTabPageControl1.Controls.Add(panel1);
            ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(rbFilterRandom);
            panel1.Controls.Add(rbFilterByID);
            panel1.Controls.Add(gbSearchById);
            panel1.Controls.Add(gbSearchRandom);
            panel1.Controls.Add(ultraLabel4);
            panel1.Name = "panel1";
            // 
            // rbFilterRandom
            // 
            resources.ApplyResources(rbFilterRandom, "rbFilterRandom");
            rbFilterRandom.BackColor = System.Drawing.SystemColors.Control;
            rbFilterRandom.CausesValidation = false;
            rbFilterRandom.Name = "rbFilterRandom";
            rbFilterRandom.UseVisualStyleBackColor = false;
            rbFilterRandom.CheckedChanged += new EventHandler(rbFilterRandom_CheckedChanged);
            // 
            // rbFilterByID
            // 
            resources.ApplyResources(rbFilterByID, "rbFilterByID");
            rbFilterByID.BackColor = System.Drawing.SystemColors.Control;
            rbFilterByID.CausesValidation = false;
            rbFilterByID.Checked = true;
            rbFilterByID.Name = "rbFilterByID";
            rbFilterByID.TabStop = true;
            rbFilterByID.UseVisualStyleBackColor = false;
            rbFilterByID.CheckedChanged += new EventHandler(rbFilterByID_CheckedChanged);
            // 
            // gbSearchById
            // 
            resources.ApplyResources(gbSearchById, "gbSearchById");
            gbSearchById.BackColorInternal = System.Drawing.Color.Transparent;
            gbSearchById.Controls.Add(ucFilterCallID);
            gbSearchById.Name = "gbSearchById";
            // 
            // ucFilterCallID
            // 
            resources.ApplyResources(ucFilterCallID, "ucFilterCallID");
            ucFilterCallID.EditedText = "";
            ucFilterCallID.FieldName = "FilterCallID";
            ucFilterCallID.Name = "ucFilterCallID";
            ucFilterCallID.SplitByChars = new char[] { ',' };
            ucFilterCallID.TabCount = 6;
            ucFilterCallID.Tag = "";
            ucFilterCallID.TextDataChangedDelay = 1000;
            ucFilterCallID.UCEnabled = false;
            ucFilterCallID.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // gbSearchRandom
            // 
            resources.ApplyResources(gbSearchRandom, "gbSearchRandom");
            gbSearchRandom.BackColorInternal = System.Drawing.Color.Transparent;
            gbSearchRandom.Controls.Add(ucFilterRandomID);
            gbSearchRandom.Name = "gbSearchRandom";
            // 
            // ucFilterRandomID
            // 
            resources.ApplyResources(ucFilterRandomID, "ucFilterRandomID");
            ucFilterRandomID.EditedText = "";
            ucFilterRandomID.FieldName = "FilterCallRandomID";
            ucFilterRandomID.Name = "ucFilterRandomID";
            ucFilterRandomID.SplitByChars = null;
            ucFilterRandomID.TabCount = 0;
            ucFilterRandomID.TextDataChangedDelay = 1000;
            ucFilterRandomID.UCEnabled = false;
            ucFilterRandomID.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(ultraLabel4, "ultraLabel4");
            ultraLabel4.Name = "ultraLabel4";
            // 
            // ultraTabPageControl2
            // 
            resources.ApplyResources(ultraTabPageControl2, "ultraTabPageControl2");
            ultraTabPageControl2.Controls.Add(ucChannelsTable1);
            ultraTabPageControl2.Controls.Add(panel2);
            ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ucChannelsTable1
            // 
            resources.ApplyResources(ucChannelsTable1, "ucChannelsTable1");
            ucChannelsTable1.CheckBoxSelectMode = true;
            ucChannelsTable1.Name = "ucChannelsTable1";
            ucChannelsTable1.SelectedCount = 0;
            ucChannelsTable1.ShowFolderName = false;
            ucChannelsTable1.TabCount = 6;
            ucChannelsTable1.OnSelectionChanged += new UCChannelsTable.SelectionChanged(ucChannelsTable1_OnSelectionChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // ultraTabPageControl3
            // 
            resources.ApplyResources(ultraTabPageControl3, "ultraTabPageControl3");
            ultraTabPageControl3.Controls.Add(panel3);
            ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // panel3
            // 
            resources.ApplyResources(panel3, "panel3");
            panel3.Controls.Add(groupBox6);
            panel3.Controls.Add(groupBox2);
            panel3.Controls.Add(groupBox3);
            panel3.Name = "panel3";
            // 
            // groupBox6
            // 
            resources.ApplyResources(groupBox6, "groupBox6");
            groupBox6.Controls.Add(ucFilterVip1);
            groupBox6.Name = "groupBox6";
            groupBox6.TabStop = false;
            // 
            // ucFilterVip1
            // 
            resources.ApplyResources(ucFilterVip1, "ucFilterVip1");
            ucFilterVip1.Name = "ucFilterVip1";
            ucFilterVip1.OnControlStateChanged += new UCFilterVip.UpdateInfoString(UpdateFilterInformationString);
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(ucSubscriber1);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // ucSubscriber1
            // 
            resources.ApplyResources(ucSubscriber1, "ucSubscriber1");
            ucSubscriber1.FirstName = "";
            ucSubscriber1.LastName = "";
            ucSubscriber1.MiddleName = "";
            ucSubscriber1.Name = "ucSubscriber1";
            ucSubscriber1.SelectedCount = 0;
            ucSubscriber1.Subscriber = "";
            ucSubscriber1.TabCount = 6;
            ucSubscriber1.UCFirstNameEnabled = false;
            ucSubscriber1.UCLastNameEnabled = false;
            ucSubscriber1.UCMiddleNameEnabled = false;
            ucSubscriber1.UCSubscriberEnabled = false;
            ucSubscriber1.OnControlStateChanged += new UCSubscriber.UpdateInfoString(UpdateFilterInformationString);
            // 
            // groupBox3
            // 
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Controls.Add(ucSubscriber2);
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // ucSubscriber2
            // 
            resources.ApplyResources(ucSubscriber2, "ucSubscriber2");
            ucSubscriber2.FirstName = "";
            ucSubscriber2.LastName = "";
            ucSubscriber2.MiddleName = "";
            ucSubscriber2.Name = "ucSubscriber2";
            ucSubscriber2.SelectedCount = 0;
            ucSubscriber2.Subscriber = "";
            ucSubscriber2.TabCount = 6;
            ucSubscriber2.UCFirstNameEnabled = false;
            ucSubscriber2.UCLastNameEnabled = false;
            ucSubscriber2.UCMiddleNameEnabled = false;
            ucSubscriber2.UCSubscriberEnabled = false;
            ucSubscriber2.OnControlStateChanged += new UCSubscriber.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ultraTabPageDetails
            // 
            resources.ApplyResources(ultraTabPageDetails, "ultraTabPageDetails");
            ultraTabPageDetails.Controls.Add(panel4);
            ultraTabPageDetails.Name = "ultraTabPageDetails";
            // 
            // panel4
            // 
            resources.ApplyResources(panel4, "panel4");
            panel4.Controls.Add(groupBox5);
            panel4.Name = "panel4";
            // 
            // groupBox5
            // 
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Controls.Add(ucCheckFilterIsReCalled);
            groupBox5.Controls.Add(ucFilterTheme1);
            groupBox5.Controls.Add(ucFilterDuration);
            groupBox5.Controls.Add(ucCheckFilterHasVideo);
            groupBox5.Controls.Add(ucFilterGroup);
            groupBox5.Controls.Add(ucFilterOperator);
            groupBox5.Controls.Add(ucFilterLabel);
            groupBox5.Controls.Add(ucCheckFilterIsImportant);
            groupBox5.Controls.Add(ucCheckFilterIsFaxDecoded);
            groupBox5.Controls.Add(ucCheckFilterHasTextFile);
            groupBox5.Controls.Add(ucCheckFilterIsFax);
            groupBox5.Controls.Add(ucCheckFilterIsTrash);
            groupBox5.Controls.Add(ucCheckFilterIsArchived);
            groupBox5.Controls.Add(ucFilterTextFieldTextLabels);
            groupBox5.Controls.Add(ucFilterTextFieldComments);
            groupBox5.Controls.Add(ucFilterTextFieldKeywords);
            groupBox5.Controls.Add(ucCheckFilterCallDirection);
            groupBox5.Controls.Add(ucCheckFilterIsProcessed);
            groupBox5.Controls.Add(ucCheckFilterIsMissed);
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // ucCheckFilterIsReCalled
            // 
            resources.ApplyResources(ucCheckFilterIsReCalled, "ucCheckFilterIsReCalled");
            ucCheckFilterIsReCalled.Name = "ucCheckFilterIsReCalled";
            ucCheckFilterIsReCalled.UCEnabled = false;
            ucCheckFilterIsReCalled.UCName = "FilterIsCalledBack";
            ucCheckFilterIsReCalled.UCNo = "No";
            ucCheckFilterIsReCalled.UCYes = "Yes";
            ucCheckFilterIsReCalled.USYesSelected = true;
            ucCheckFilterIsReCalled.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterTheme1
            // 
            resources.ApplyResources(ucFilterTheme1, "ucFilterTheme1");
            ucFilterTheme1.Name = "ucFilterTheme1";
            ucFilterTheme1.TabCount = 6;
            ucFilterTheme1.OnControlStateChanged += new UCFilterTheme.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterDuration
            // 
            resources.ApplyResources(ucFilterDuration, "ucFilterDuration");
            ucFilterDuration.EditedText = "Duration = 0";
            ucFilterDuration.Name = "ucFilterDuration";
            ucFilterDuration.UCEnabled = false;
            ucFilterDuration.OnControlStateChanged += new UCFilterDuration.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterHasVideo
            // 
            resources.ApplyResources(ucCheckFilterHasVideo, "ucCheckFilterHasVideo");
            ucCheckFilterHasVideo.Name = "ucCheckFilterHasVideo";
            ucCheckFilterHasVideo.UCEnabled = false;
            ucCheckFilterHasVideo.UCName = "FilterHasVideo";
            ucCheckFilterHasVideo.UCNo = "No";
            ucCheckFilterHasVideo.UCYes = "Yes";
            ucCheckFilterHasVideo.USYesSelected = true;
            ucCheckFilterHasVideo.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterGroup
            // 
            resources.ApplyResources(ucFilterGroup, "ucFilterGroup");
            ucFilterGroup.Name = "ucFilterGroup";
            ucFilterGroup.TabCount = 6;
            ucFilterGroup.OnControlStateChanged += new UCFilterGroup.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterOperator
            // 
            resources.ApplyResources(ucFilterOperator, "ucFilterOperator");
            ucFilterOperator.Name = "ucFilterOperator";
            ucFilterOperator.TabCount = 6;
            ucFilterOperator.OnControlStateChanged += new UCFilterOperator.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterLabel
            // 
            resources.ApplyResources(ucFilterLabel, "ucFilterLabel");
            ucFilterLabel.Name = "ucFilterLabel";
            ucFilterLabel.TabCount = 6;
            ucFilterLabel.OnControlStateChanged += new UCFilterLabel.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterIsImportant
            // 
            resources.ApplyResources(ucCheckFilterIsImportant, "ucCheckFilterIsImportant");
            ucCheckFilterIsImportant.Name = "ucCheckFilterIsImportant";
            ucCheckFilterIsImportant.UCEnabled = false;
            ucCheckFilterIsImportant.UCName = "FilterIsImportant";
            ucCheckFilterIsImportant.UCNo = "No";
            ucCheckFilterIsImportant.UCYes = "Yes";
            ucCheckFilterIsImportant.USYesSelected = true;
            ucCheckFilterIsImportant.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterIsFaxDecoded
            // 
            resources.ApplyResources(ucCheckFilterIsFaxDecoded, "ucCheckFilterIsFaxDecoded");
            ucCheckFilterIsFaxDecoded.Name = "ucCheckFilterIsFaxDecoded";
            ucCheckFilterIsFaxDecoded.UCEnabled = false;
            ucCheckFilterIsFaxDecoded.UCName = "FilterIsFaxDecoded";
            ucCheckFilterIsFaxDecoded.UCNo = "No";
            ucCheckFilterIsFaxDecoded.UCYes = "Yes";
            ucCheckFilterIsFaxDecoded.USYesSelected = true;
            ucCheckFilterIsFaxDecoded.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterHasTextFile
            // 
            resources.ApplyResources(ucCheckFilterHasTextFile, "ucCheckFilterHasTextFile");
            ucCheckFilterHasTextFile.Name = "ucCheckFilterHasTextFile";
            ucCheckFilterHasTextFile.UCEnabled = false;
            ucCheckFilterHasTextFile.UCName = "FilterHasTextFile";
            ucCheckFilterHasTextFile.UCNo = "No";
            ucCheckFilterHasTextFile.UCYes = "Yes";
            ucCheckFilterHasTextFile.USYesSelected = true;
            ucCheckFilterHasTextFile.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterIsFax
            // 
            resources.ApplyResources(ucCheckFilterIsFax, "ucCheckFilterIsFax");
            ucCheckFilterIsFax.Name = "ucCheckFilterIsFax";
            ucCheckFilterIsFax.UCEnabled = false;
            ucCheckFilterIsFax.UCName = "FilterIsFax";
            ucCheckFilterIsFax.UCNo = "No";
            ucCheckFilterIsFax.UCYes = "Yes";
            ucCheckFilterIsFax.USYesSelected = true;
            ucCheckFilterIsFax.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterIsTrash
            // 
            resources.ApplyResources(ucCheckFilterIsTrash, "ucCheckFilterIsTrash");
            ucCheckFilterIsTrash.Name = "ucCheckFilterIsTrash";
            ucCheckFilterIsTrash.UCEnabled = false;
            ucCheckFilterIsTrash.UCName = "FilterIsTrash";
            ucCheckFilterIsTrash.UCNo = "No";
            ucCheckFilterIsTrash.UCYes = "Yes";
            ucCheckFilterIsTrash.USYesSelected = false;
            ucCheckFilterIsTrash.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterIsArchived
            // 
            resources.ApplyResources(ucCheckFilterIsArchived, "ucCheckFilterIsArchived");
            ucCheckFilterIsArchived.Name = "ucCheckFilterIsArchived";
            ucCheckFilterIsArchived.UCEnabled = false;
            ucCheckFilterIsArchived.UCName = "FilterIsArchived";
            ucCheckFilterIsArchived.UCNo = "No";
            ucCheckFilterIsArchived.UCYes = "Yes";
            ucCheckFilterIsArchived.USYesSelected = true;
            ucCheckFilterIsArchived.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterTextFieldTextLabels
            // 
            resources.ApplyResources(ucFilterTextFieldTextLabels, "ucFilterTextFieldTextLabels");
            ucFilterTextFieldTextLabels.EditedText = "";
            ucFilterTextFieldTextLabels.FieldName = "FilterTextLabel";
            ucFilterTextFieldTextLabels.Name = "ucFilterTextFieldTextLabels";
            ucFilterTextFieldTextLabels.SplitByChars = new char[0];
            ucFilterTextFieldTextLabels.TabCount = 0;
            ucFilterTextFieldTextLabels.TextDataChangedDelay = 1000;
            ucFilterTextFieldTextLabels.UCEnabled = false;
            ucFilterTextFieldTextLabels.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterTextFieldComments
            // 
            resources.ApplyResources(ucFilterTextFieldComments, "ucFilterTextFieldComments");
            ucFilterTextFieldComments.EditedText = "";
            ucFilterTextFieldComments.FieldName = "FilterComments";
            ucFilterTextFieldComments.Name = "ucFilterTextFieldComments";
            ucFilterTextFieldComments.SplitByChars = new char[0];
            ucFilterTextFieldComments.TabCount = 0;
            ucFilterTextFieldComments.TextDataChangedDelay = 1000;
            ucFilterTextFieldComments.UCEnabled = false;
            ucFilterTextFieldComments.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterTextFieldKeywords
            // 
            resources.ApplyResources(ucFilterTextFieldKeywords, "ucFilterTextFieldKeywords");
            ucFilterTextFieldKeywords.Name = "ucFilterTextFieldKeywords";
            ucFilterTextFieldKeywords.TabCount = 6;
            ucFilterTextFieldKeywords.OnControlStateChanged += new UCFilterTextFieldKeywords.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterCallDirection
            // 
            resources.ApplyResources(ucCheckFilterCallDirection, "ucCheckFilterCallDirection");
            ucCheckFilterCallDirection.Name = "ucCheckFilterCallDirection";
            ucCheckFilterCallDirection.UCCancel = "No";
            ucCheckFilterCallDirection.UCEnabled = false;
            ucCheckFilterCallDirection.UCName = "FilterCallDirection";
            ucCheckFilterCallDirection.UCNo = "Outbound";
            ucCheckFilterCallDirection.UCState = 1;
            ucCheckFilterCallDirection.UCYes = "Inbound";
            ucCheckFilterCallDirection.OnControlStateChanged += new UCCheckFilter3.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterIsProcessed
            // 
            resources.ApplyResources(ucCheckFilterIsProcessed, "ucCheckFilterIsProcessed");
            ucCheckFilterIsProcessed.Name = "ucCheckFilterIsProcessed";
            ucCheckFilterIsProcessed.UCEnabled = false;
            ucCheckFilterIsProcessed.UCName = "FilterIsProcessed";
            ucCheckFilterIsProcessed.UCNo = "No";
            ucCheckFilterIsProcessed.UCYes = "Yes";
            ucCheckFilterIsProcessed.USYesSelected = true;
            ucCheckFilterIsProcessed.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucCheckFilterIsMissed
            // 
            resources.ApplyResources(ucCheckFilterIsMissed, "ucCheckFilterIsMissed");
            ucCheckFilterIsMissed.Name = "ucCheckFilterIsMissed";
            ucCheckFilterIsMissed.UCEnabled = false;
            ucCheckFilterIsMissed.UCName = "FilterIsMissed";
            ucCheckFilterIsMissed.UCNo = "No";
            ucCheckFilterIsMissed.UCYes = "Yes";
            ucCheckFilterIsMissed.USYesSelected = true;
            ucCheckFilterIsMissed.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ultraTabPageControl7
            // 
            resources.ApplyResources(ultraTabPageControl7, "ultraTabPageControl7");
            ultraTabPageControl7.Controls.Add(panel8);
            ultraTabPageControl7.Name = "ultraTabPageControl7";
            // 
            // panel8
            // 
            resources.ApplyResources(panel8, "panel8");
            panel8.Controls.Add(groupBox1);
            panel8.Name = "panel8";
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(ucFilterTextFTRWords);
            groupBox1.Controls.Add(ucFilterHasFTR);
            groupBox1.Controls.Add(ucFilterSpeech12);
            groupBox1.Controls.Add(ucFilterSpeech13);
            groupBox1.Controls.Add(ucFilterSpeech14);
            groupBox1.Controls.Add(ucFilterSpeech8);
            groupBox1.Controls.Add(ucFilterSpeech7);
            groupBox1.Controls.Add(ucFilterSpeech9);
            groupBox1.Controls.Add(ucFilterSpeech10);
            groupBox1.Controls.Add(ucFilterSpeech11);
            groupBox1.Controls.Add(ucFilterSpeech1);
            groupBox1.Controls.Add(ucFilterSpeech6);
            groupBox1.Controls.Add(ucFilterSpeech2);
            groupBox1.Controls.Add(ucFilterSpeech5);
            groupBox1.Controls.Add(ucFilterSpeech3);
            groupBox1.Controls.Add(ucFilterSpeech4);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // ucFilterTextFTRWords
            // 
            resources.ApplyResources(ucFilterTextFTRWords, "ucFilterTextFTRWords");
            ucFilterTextFTRWords.EditedText = "";
            ucFilterTextFTRWords.FieldName = "FilterFTRWords";
            ucFilterTextFTRWords.Name = "ucFilterTextFTRWords";
            ucFilterTextFTRWords.SplitByChars = new char[0];
            ucFilterTextFTRWords.TabCount = 0;
            ucFilterTextFTRWords.TextDataChangedDelay = 1000;
            ucFilterTextFTRWords.UCEnabled = false;
            // 
            // ucFilterHasFTR
            // 
            resources.ApplyResources(ucFilterHasFTR, "ucFilterHasFTR");
            ucFilterHasFTR.Name = "ucFilterHasFTR";
            ucFilterHasFTR.UCEnabled = false;
            ucFilterHasFTR.UCName = "FilterHasFTR";
            ucFilterHasFTR.UCNo = "No";
            ucFilterHasFTR.UCYes = "Yes";
            ucFilterHasFTR.USYesSelected = true;
            ucFilterHasFTR.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech12
            // 
            resources.ApplyResources(ucFilterSpeech12, "ucFilterSpeech12");
            ucFilterSpeech12.EditedText = "MaxClientSpeechDuration >= 0 AND MaxClientSpeechDuration <= 0";
            ucFilterSpeech12.FieldName = "MaxClientSpeechDuration";
            ucFilterSpeech12.FormatString = null;
            ucFilterSpeech12.MaskInput = "nnnnn";
            ucFilterSpeech12.MaxValue = 99999;
            ucFilterSpeech12.MinValue = 0;
            ucFilterSpeech12.Name = "ucFilterSpeech12";
            ucFilterSpeech12.NumericType = NumericType.Integer;
            ucFilterSpeech12.UCEnabled = false;
            ucFilterSpeech12.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech13
            // 
            resources.ApplyResources(ucFilterSpeech13, "ucFilterSpeech13");
            ucFilterSpeech13.EditedText = "MaxOperatorSpeechDuration >= 0 AND MaxOperatorSpeechDuration <= 0";
            ucFilterSpeech13.FieldName = "MaxOperatorSpeechDuration";
            ucFilterSpeech13.FormatString = null;
            ucFilterSpeech13.MaskInput = "nnnnn";
            ucFilterSpeech13.MaxValue = 99999;
            ucFilterSpeech13.MinValue = 0;
            ucFilterSpeech13.Name = "ucFilterSpeech13";
            ucFilterSpeech13.NumericType = NumericType.Integer;
            ucFilterSpeech13.UCEnabled = false;
            ucFilterSpeech13.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech14
            // 
            resources.ApplyResources(ucFilterSpeech14, "ucFilterSpeech14");
            ucFilterSpeech14.EditedText = "MaxSilenceDuration >= 0 AND MaxSilenceDuration <= 0";
            ucFilterSpeech14.FieldName = "MaxSilenceDuration";
            ucFilterSpeech14.FormatString = null;
            ucFilterSpeech14.MaskInput = "nnnnn";
            ucFilterSpeech14.MaxValue = 99999;
            ucFilterSpeech14.MinValue = 0;
            ucFilterSpeech14.Name = "ucFilterSpeech14";
            ucFilterSpeech14.NumericType = NumericType.Integer;
            ucFilterSpeech14.UCEnabled = false;
            ucFilterSpeech14.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech8
            // 
            resources.ApplyResources(ucFilterSpeech8, "ucFilterSpeech8");
            ucFilterSpeech8.EditedText = "ClientSpeechRatio >= 0 AND ClientSpeechRatio <= 0";
            ucFilterSpeech8.FieldName = "ClientSpeechRatio";
            ucFilterSpeech8.FormatString = null;
            ucFilterSpeech8.MaskInput = "nnnnn";
            ucFilterSpeech8.MaxValue = 99999;
            ucFilterSpeech8.MinValue = 0;
            ucFilterSpeech8.Name = "ucFilterSpeech8";
            ucFilterSpeech8.NumericType = NumericType.Integer;
            ucFilterSpeech8.UCEnabled = false;
            ucFilterSpeech8.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech7
            // 
            resources.ApplyResources(ucFilterSpeech7, "ucFilterSpeech7");
            ucFilterSpeech7.EditedText = "OperatorToClientSpeechRatio >= 0 AND OperatorToClientSpeechRatio <= 0";
            ucFilterSpeech7.FieldName = "OperatorToClientSpeechRatio";
            ucFilterSpeech7.FormatString = "0.00";
            ucFilterSpeech7.MaskInput = "nnnnn";
            ucFilterSpeech7.MaxValue = 99999;
            ucFilterSpeech7.MinValue = 0;
            ucFilterSpeech7.Name = "ucFilterSpeech7";
            ucFilterSpeech7.NumericType = NumericType.Double;
            ucFilterSpeech7.UCEnabled = false;
            ucFilterSpeech7.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech9
            // 
            resources.ApplyResources(ucFilterSpeech9, "ucFilterSpeech9");
            ucFilterSpeech9.EditedText = "OperatorSpeechRatio >= 0 AND OperatorSpeechRatio <= 0";
            ucFilterSpeech9.FieldName = "OperatorSpeechRatio";
            ucFilterSpeech9.FormatString = null;
            ucFilterSpeech9.MaskInput = "nnnnn";
            ucFilterSpeech9.MaxValue = 99999;
            ucFilterSpeech9.MinValue = 0;
            ucFilterSpeech9.Name = "ucFilterSpeech9";
            ucFilterSpeech9.NumericType = NumericType.Integer;
            ucFilterSpeech9.UCEnabled = false;
            ucFilterSpeech9.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech10
            // 
            resources.ApplyResources(ucFilterSpeech10, "ucFilterSpeech10");
            ucFilterSpeech10.EditedText = "Silence >= 0 AND Silence <= 0";
            ucFilterSpeech10.FieldName = "Silence";
            ucFilterSpeech10.FormatString = null;
            ucFilterSpeech10.MaskInput = "nnnnn";
            ucFilterSpeech10.MaxValue = 99999;
            ucFilterSpeech10.MinValue = 0;
            ucFilterSpeech10.Name = "ucFilterSpeech10";
            ucFilterSpeech10.NumericType = NumericType.Integer;
            ucFilterSpeech10.UCEnabled = false;
            ucFilterSpeech10.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech11
            // 
            resources.ApplyResources(ucFilterSpeech11, "ucFilterSpeech11");
            ucFilterSpeech11.Name = "ucFilterSpeech11";
            ucFilterSpeech11.UCEnabled = false;
            ucFilterSpeech11.UCName = "FilterIsSpeechGood";
            ucFilterSpeech11.UCNo = "No";
            ucFilterSpeech11.UCYes = "Yes";
            ucFilterSpeech11.USYesSelected = true;
            ucFilterSpeech11.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech1
            // 
            resources.ApplyResources(ucFilterSpeech1, "ucFilterSpeech1");
            ucFilterSpeech1.EditedText = "ClientSpeechDuration >= 0 AND ClientSpeechDuration <= 0";
            ucFilterSpeech1.FieldName = "ClientSpeechDuration";
            ucFilterSpeech1.FormatString = null;
            ucFilterSpeech1.MaskInput = "nnnnn";
            ucFilterSpeech1.MaxValue = 99999;
            ucFilterSpeech1.MinValue = 0;
            ucFilterSpeech1.Name = "ucFilterSpeech1";
            ucFilterSpeech1.NumericType = NumericType.Integer;
            ucFilterSpeech1.UCEnabled = false;
            ucFilterSpeech1.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech6
            // 
            resources.ApplyResources(ucFilterSpeech6, "ucFilterSpeech6");
            ucFilterSpeech6.EditedText = "OperatorInterrupted >= 0 AND OperatorInterrupted <= 0";
            ucFilterSpeech6.FieldName = "OperatorInterrupted";
            ucFilterSpeech6.FormatString = null;
            ucFilterSpeech6.MaskInput = "nnnnn";
            ucFilterSpeech6.MaxValue = 99999;
            ucFilterSpeech6.MinValue = 0;
            ucFilterSpeech6.Name = "ucFilterSpeech6";
            ucFilterSpeech6.NumericType = NumericType.Integer;
            ucFilterSpeech6.UCEnabled = false;
            ucFilterSpeech6.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech2
            // 
            resources.ApplyResources(ucFilterSpeech2, "ucFilterSpeech2");
            ucFilterSpeech2.EditedText = "OperatorSpeechDuration >= 0 AND OperatorSpeechDuration <= 0";
            ucFilterSpeech2.FieldName = "OperatorSpeechDuration";
            ucFilterSpeech2.FormatString = null;
            ucFilterSpeech2.MaskInput = "nnnnn";
            ucFilterSpeech2.MaxValue = 99999;
            ucFilterSpeech2.MinValue = 0;
            ucFilterSpeech2.Name = "ucFilterSpeech2";
            ucFilterSpeech2.NumericType = NumericType.Integer;
            ucFilterSpeech2.UCEnabled = false;
            ucFilterSpeech2.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech5
            // 
            resources.ApplyResources(ucFilterSpeech5, "ucFilterSpeech5");
            ucFilterSpeech5.EditedText = "ClientInterrupted >= 0 AND ClientInterrupted <= 0";
            ucFilterSpeech5.FieldName = "ClientInterrupted";
            ucFilterSpeech5.FormatString = null;
            ucFilterSpeech5.MaskInput = "nnnnn";
            ucFilterSpeech5.MaxValue = 99999;
            ucFilterSpeech5.MinValue = 0;
            ucFilterSpeech5.Name = "ucFilterSpeech5";
            ucFilterSpeech5.NumericType = NumericType.Integer;
            ucFilterSpeech5.UCEnabled = false;
            ucFilterSpeech5.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech3
            // 
            resources.ApplyResources(ucFilterSpeech3, "ucFilterSpeech3");
            ucFilterSpeech3.EditedText = "SilenceDuration >= 0 AND SilenceDuration <= 0";
            ucFilterSpeech3.FieldName = "SilenceDuration";
            ucFilterSpeech3.FormatString = null;
            ucFilterSpeech3.MaskInput = "nnnnn";
            ucFilterSpeech3.MaxValue = 99999;
            ucFilterSpeech3.MinValue = 0;
            ucFilterSpeech3.Name = "ucFilterSpeech3";
            ucFilterSpeech3.NumericType = NumericType.Integer;
            ucFilterSpeech3.UCEnabled = false;
            ucFilterSpeech3.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterSpeech4
            // 
            resources.ApplyResources(ucFilterSpeech4, "ucFilterSpeech4");
            ucFilterSpeech4.EditedText = "TalkOver >= 0 AND TalkOver <= 0";
            ucFilterSpeech4.FieldName = "TalkOver";
            ucFilterSpeech4.FormatString = null;
            ucFilterSpeech4.MaskInput = "nnnnn";
            ucFilterSpeech4.MaxValue = 99999;
            ucFilterSpeech4.MinValue = 0;
            ucFilterSpeech4.Name = "ucFilterSpeech4";
            ucFilterSpeech4.NumericType = NumericType.Integer;
            ucFilterSpeech4.UCEnabled = false;
            ucFilterSpeech4.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ultraTabPageControl8
            // 
            resources.ApplyResources(ultraTabPageControl8, "ultraTabPageControl8");
            ultraTabPageControl8.Controls.Add(panel9);
            ultraTabPageControl8.Name = "ultraTabPageControl8";
            // 
            // panel9
            // 
            resources.ApplyResources(panel9, "panel9");
            panel9.Controls.Add(groupBox4);
            panel9.Name = "panel9";
            // 
            // groupBox4
            // 
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.Controls.Add(ucFilterCti15);
            groupBox4.Controls.Add(ucFilterCti13);
            groupBox4.Controls.Add(ucFilterCti12);
            groupBox4.Controls.Add(ucFilterCti14);
            groupBox4.Controls.Add(ucFilterCti11);
            groupBox4.Controls.Add(ucFilterCti10);
            groupBox4.Controls.Add(ucFilterCallBreakInitiator);
            groupBox4.Controls.Add(ucFilterCti9);
            groupBox4.Controls.Add(ucFilterCti8);
            groupBox4.Controls.Add(ucFilterCti7);
            groupBox4.Controls.Add(ucFilterCti3);
            groupBox4.Controls.Add(ucFilterCti1);
            groupBox4.Controls.Add(ucFilterCti2);
            groupBox4.Controls.Add(ucFilterCti4);
            groupBox4.Controls.Add(ucFilterCti5);
            groupBox4.Controls.Add(ucFilterCti6);
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // ucFilterCti15
            // 
            resources.ApplyResources(ucFilterCti15, "ucFilterCti15");
            ucFilterCti15.EditedText = "ClientQueueDuration >= 0 AND ClientQueueDuration <= 0";
            ucFilterCti15.FieldName = "ClientQueueDuration";
            ucFilterCti15.FormatString = null;
            ucFilterCti15.MaskInput = "nnnnn";
            ucFilterCti15.MaxValue = 99999;
            ucFilterCti15.MinValue = 0;
            ucFilterCti15.Name = "ucFilterCti15";
            ucFilterCti15.NumericType = NumericType.Integer;
            ucFilterCti15.UCEnabled = false;
            ucFilterCti15.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti13
            // 
            resources.ApplyResources(ucFilterCti13, "ucFilterCti13");
            ucFilterCti13.EditedText = "MaxMuteDuration >= 0 AND MaxMuteDuration <= 0";
            ucFilterCti13.FieldName = "MaxMuteDuration";
            ucFilterCti13.FormatString = null;
            ucFilterCti13.MaskInput = "nnnnn";
            ucFilterCti13.MaxValue = 99999;
            ucFilterCti13.MinValue = 0;
            ucFilterCti13.Name = "ucFilterCti13";
            ucFilterCti13.NumericType = NumericType.Integer;
            ucFilterCti13.UCEnabled = false;
            ucFilterCti13.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti12
            // 
            resources.ApplyResources(ucFilterCti12, "ucFilterCti12");
            ucFilterCti12.EditedText = "MuteDuration >= 0 AND MuteDuration <= 0";
            ucFilterCti12.FieldName = "MuteDuration";
            ucFilterCti12.FormatString = null;
            ucFilterCti12.MaskInput = "nnnnn";
            ucFilterCti12.MaxValue = 99999;
            ucFilterCti12.MinValue = 0;
            ucFilterCti12.Name = "ucFilterCti12";
            ucFilterCti12.NumericType = NumericType.Integer;
            ucFilterCti12.UCEnabled = false;
            ucFilterCti12.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti14
            // 
            resources.ApplyResources(ucFilterCti14, "ucFilterCti14");
            ucFilterCti14.EditedText = "MuteNumber >= 0 AND MuteNumber <= 0";
            ucFilterCti14.FieldName = "MuteNumber";
            ucFilterCti14.FormatString = null;
            ucFilterCti14.MaskInput = "nnnnn";
            ucFilterCti14.MaxValue = 99999;
            ucFilterCti14.MinValue = 0;
            ucFilterCti14.Name = "ucFilterCti14";
            ucFilterCti14.NumericType = NumericType.Integer;
            ucFilterCti14.UCEnabled = false;
            ucFilterCti14.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti11
            // 
            resources.ApplyResources(ucFilterCti11, "ucFilterCti11");
            ucFilterCti11.EditedText = "MaxHoldDuration >= 0 AND MaxHoldDuration <= 0";
            ucFilterCti11.FieldName = "MaxHoldDuration";
            ucFilterCti11.FormatString = null;
            ucFilterCti11.MaskInput = "nnnnn";
            ucFilterCti11.MaxValue = 99999;
            ucFilterCti11.MinValue = 0;
            ucFilterCti11.Name = "ucFilterCti11";
            ucFilterCti11.NumericType = NumericType.Integer;
            ucFilterCti11.UCEnabled = false;
            ucFilterCti11.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti10
            // 
            resources.ApplyResources(ucFilterCti10, "ucFilterCti10");
            ucFilterCti10.EditedText = "CallsLastMonth >= 0 AND CallsLastMonth <= 0";
            ucFilterCti10.FieldName = "CallsLastMonth";
            ucFilterCti10.FormatString = null;
            ucFilterCti10.MaskInput = "nnnnn";
            ucFilterCti10.MaxValue = 99999;
            ucFilterCti10.MinValue = 0;
            ucFilterCti10.Name = "ucFilterCti10";
            ucFilterCti10.NumericType = NumericType.Integer;
            ucFilterCti10.UCEnabled = false;
            ucFilterCti10.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCallBreakInitiator
            // 
            resources.ApplyResources(ucFilterCallBreakInitiator, "ucFilterCallBreakInitiator");
            ucFilterCallBreakInitiator.EditedText = "";
            ucFilterCallBreakInitiator.Name = "ucFilterCallBreakInitiator";
            ucFilterCallBreakInitiator.TabCount = 6;
            ucFilterCallBreakInitiator.UCEnabled = false;
            ucFilterCallBreakInitiator.ValuesText = "";
            ucFilterCallBreakInitiator.OnControlStateChanged += new UCFilterCallBreakInitiator.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti9
            // 
            resources.ApplyResources(ucFilterCti9, "ucFilterCti9");
            ucFilterCti9.EditedText = "CallsLastWeek >= 0 AND CallsLastWeek <= 0";
            ucFilterCti9.FieldName = "CallsLastWeek";
            ucFilterCti9.FormatString = null;
            ucFilterCti9.MaskInput = "nnnnn";
            ucFilterCti9.MaxValue = 99999;
            ucFilterCti9.MinValue = 0;
            ucFilterCti9.Name = "ucFilterCti9";
            ucFilterCti9.NumericType = NumericType.Integer;
            ucFilterCti9.UCEnabled = false;
            ucFilterCti9.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti8
            // 
            resources.ApplyResources(ucFilterCti8, "ucFilterCti8");
            ucFilterCti8.EditedText = "CallsLastDay >= 0 AND CallsLastDay <= 0";
            ucFilterCti8.FieldName = "CallsLastDay";
            ucFilterCti8.FormatString = null;
            ucFilterCti8.MaskInput = "nnnnn";
            ucFilterCti8.MaxValue = 99999;
            ucFilterCti8.MinValue = 0;
            ucFilterCti8.Name = "ucFilterCti8";
            ucFilterCti8.NumericType = NumericType.Integer;
            ucFilterCti8.UCEnabled = false;
            ucFilterCti8.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti7
            // 
            resources.ApplyResources(ucFilterCti7, "ucFilterCti7");
            ucFilterCti7.Name = "ucFilterCti7";
            ucFilterCti7.UCEnabled = false;
            ucFilterCti7.UCName = "BreakOnHold";
            ucFilterCti7.UCNo = "No";
            ucFilterCti7.UCYes = "Yes";
            ucFilterCti7.USYesSelected = true;
            ucFilterCti7.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti3
            // 
            resources.ApplyResources(ucFilterCti3, "ucFilterCti3");
            ucFilterCti3.EditedText = "TimeToHookOff >= 0 AND TimeToHookOff <= 0";
            ucFilterCti3.FieldName = "TimeToHookOff";
            ucFilterCti3.FormatString = null;
            ucFilterCti3.MaskInput = "nnnnn";
            ucFilterCti3.MaxValue = 99999;
            ucFilterCti3.MinValue = 0;
            ucFilterCti3.Name = "ucFilterCti3";
            ucFilterCti3.NumericType = NumericType.Integer;
            ucFilterCti3.UCEnabled = false;
            ucFilterCti3.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti1
            // 
            resources.ApplyResources(ucFilterCti1, "ucFilterCti1");
            ucFilterCti1.EditedText = "";
            ucFilterCti1.FieldName = "NativeCtiCallId";
            ucFilterCti1.Name = "ucFilterCti1";
            ucFilterCti1.SplitByChars = new char[] { ',', ' ' };
            ucFilterCti1.TabCount = 6;
            ucFilterCti1.TextDataChangedDelay = 1000;
            ucFilterCti1.UCEnabled = false;
            ucFilterCti1.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterCti2
            // 
            resources.ApplyResources(ucFilterCti2, "ucFilterCti2");
            ucFilterCti2.EditedText = "";
            ucFilterCti2.FieldName = "TransferredTo";
            ucFilterCti2.Name = "ucFilterCti2";
            ucFilterCti2.SplitByChars = new char[] { ' ', ',' };
            ucFilterCti2.TabCount = 6;
            ucFilterCti2.TextDataChangedDelay = 1000;
            ucFilterCti2.UCEnabled = false;
            ucFilterCti2.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterCti4
            // 
            resources.ApplyResources(ucFilterCti4, "ucFilterCti4");
            ucFilterCti4.EditedText = "HoldDuration >= 0 AND HoldDuration <= 0";
            ucFilterCti4.FieldName = "HoldDuration";
            ucFilterCti4.FormatString = null;
            ucFilterCti4.MaskInput = "nnnnn";
            ucFilterCti4.MaxValue = 99999;
            ucFilterCti4.MinValue = 0;
            ucFilterCti4.Name = "ucFilterCti4";
            ucFilterCti4.NumericType = NumericType.Integer;
            ucFilterCti4.UCEnabled = false;
            ucFilterCti4.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti5
            // 
            resources.ApplyResources(ucFilterCti5, "ucFilterCti5");
            ucFilterCti5.EditedText = "HoldNumber >= 0 AND HoldNumber <= 0";
            ucFilterCti5.FieldName = "HoldNumber";
            ucFilterCti5.FormatString = null;
            ucFilterCti5.MaskInput = "nnnnn";
            ucFilterCti5.MaxValue = 99999;
            ucFilterCti5.MinValue = 0;
            ucFilterCti5.Name = "ucFilterCti5";
            ucFilterCti5.NumericType = NumericType.Integer;
            ucFilterCti5.UCEnabled = false;
            ucFilterCti5.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ucFilterCti6
            // 
            resources.ApplyResources(ucFilterCti6, "ucFilterCti6");
            ucFilterCti6.EditedText = "CtiCallTransfersNumber >= 0 AND CtiCallTransfersNumber <= 0";
            ucFilterCti6.FieldName = "CtiCallTransfersNumber";
            ucFilterCti6.FormatString = null;
            ucFilterCti6.MaskInput = "nnnnn";
            ucFilterCti6.MaxValue = 99999;
            ucFilterCti6.MinValue = 0;
            ucFilterCti6.Name = "ucFilterCti6";
            ucFilterCti6.NumericType = NumericType.Integer;
            ucFilterCti6.UCEnabled = false;
            ucFilterCti6.OnControlStateChanged += new UCFilterNumRange.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ultraTabPageControl9
            // 
            resources.ApplyResources(ultraTabPageControl9, "ultraTabPageControl9");
            ultraTabPageControl9.Controls.Add(panel10);
            ultraTabPageControl9.Name = "ultraTabPageControl9";
            // 
            // panel10
            // 
            resources.ApplyResources(panel10, "panel10");
            panel10.Controls.Add(groupBox7);
            panel10.Name = "panel10";
            // 
            // groupBox7
            // 
            resources.ApplyResources(groupBox7, "groupBox7");
            groupBox7.Controls.Add(ucFilterUserField5);
            groupBox7.Controls.Add(ucFilterUserField4);
            groupBox7.Controls.Add(ucFilterUserField3);
            groupBox7.Controls.Add(ucFilterUserField1);
            groupBox7.Controls.Add(ucFilterUserField2);
            groupBox7.Name = "groupBox7";
            groupBox7.TabStop = false;
            // 
            // ucFilterUserField5
            // 
            resources.ApplyResources(ucFilterUserField5, "ucFilterUserField5");
            ucFilterUserField5.EditedText = "";
            ucFilterUserField5.FieldName = "UserDef5";
            ucFilterUserField5.Name = "ucFilterUserField5";
            ucFilterUserField5.SplitByChars = new char[] { ' ' };
            ucFilterUserField5.TabCount = 6;
            ucFilterUserField5.TextDataChangedDelay = 1000;
            ucFilterUserField5.UCEnabled = false;
            ucFilterUserField5.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterUserField4
            // 
            resources.ApplyResources(ucFilterUserField4, "ucFilterUserField4");
            ucFilterUserField4.EditedText = "";
            ucFilterUserField4.FieldName = "UserDef4";
            ucFilterUserField4.Name = "ucFilterUserField4";
            ucFilterUserField4.SplitByChars = new char[] { ' ' };
            ucFilterUserField4.TabCount = 6;
            ucFilterUserField4.TextDataChangedDelay = 1000;
            ucFilterUserField4.UCEnabled = false;
            ucFilterUserField4.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterUserField3
            // 
            resources.ApplyResources(ucFilterUserField3, "ucFilterUserField3");
            ucFilterUserField3.EditedText = "";
            ucFilterUserField3.FieldName = "UserDef3";
            ucFilterUserField3.Name = "ucFilterUserField3";
            ucFilterUserField3.SplitByChars = new char[] { ' ' };
            ucFilterUserField3.TabCount = 6;
            ucFilterUserField3.TextDataChangedDelay = 1000;
            ucFilterUserField3.UCEnabled = false;
            ucFilterUserField3.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterUserField1
            // 
            resources.ApplyResources(ucFilterUserField1, "ucFilterUserField1");
            ucFilterUserField1.EditedText = "";
            ucFilterUserField1.FieldName = "UserDef1";
            ucFilterUserField1.Name = "ucFilterUserField1";
            ucFilterUserField1.SplitByChars = new char[] { ' ' };
            ucFilterUserField1.TabCount = 6;
            ucFilterUserField1.TextDataChangedDelay = 1000;
            ucFilterUserField1.UCEnabled = false;
            ucFilterUserField1.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ucFilterUserField2
            // 
            resources.ApplyResources(ucFilterUserField2, "ucFilterUserField2");
            ucFilterUserField2.EditedText = "";
            ucFilterUserField2.FieldName = "UserDef2";
            ucFilterUserField2.Name = "ucFilterUserField2";
            ucFilterUserField2.SplitByChars = new char[] { ' ' };
            ucFilterUserField2.TabCount = 6;
            ucFilterUserField2.TextDataChangedDelay = 1000;
            ucFilterUserField2.UCEnabled = false;
            ucFilterUserField2.ControlStateChanged += new MethodInvoker(UpdateFilterInformationString);
            // 
            // ultraTabPageControl6
            // 
            resources.ApplyResources(ultraTabPageControl6, "ultraTabPageControl6");
            ultraTabPageControl6.Controls.Add(panel6);
            ultraTabPageControl6.Name = "ultraTabPageControl6";
            // 
            // panel6
            // 
            resources.ApplyResources(panel6, "panel6");
            panel6.Controls.Add(ucFilterSortingOrder1);
            panel6.Name = "panel6";
            // 
            // ucFilterSortingOrder1
            // 
            resources.ApplyResources(ucFilterSortingOrder1, "ucFilterSortingOrder1");
            ucFilterSortingOrder1.Name = "ucFilterSortingOrder1";
            ucFilterSortingOrder1.SelectedCount = 0;
            ucFilterSortingOrder1.OnSortingChanged += new UCFilterSortingOrder.SortingChangedDelegate(UpdateFilterInformationString);
            // 
            // ultraTabPageControl10
            // 
            resources.ApplyResources(ultraTabPageControl10, "ultraTabPageControl10");
            ultraTabPageControl10.Controls.Add(panelExtGuideFilter);
            ultraTabPageControl10.Name = "ultraTabPageControl10";
            // 
            // panelExtGuideFilter
            // 
            resources.ApplyResources(panelExtGuideFilter, "panelExtGuideFilter");
            panelExtGuideFilter.Name = "panelExtGuideFilter";
            // 
            // ultraTabPageControl5
            // 
            resources.ApplyResources(ultraTabPageControl5, "ultraTabPageControl5");
            ultraTabPageControl5.Controls.Add(ucFilterQM1);
            ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // ucFilterQM1
            // 
            resources.ApplyResources(ucFilterQM1, "ucFilterQM1");
            ucFilterQM1.Name = "ucFilterQM1";
            ucFilterQM1.OnControlStateChanged += new UCFilterQM.UpdateInfoString(UpdateFilterInformationString);
            // 
            // ultraTabControl1
            // 
            resources.ApplyResources(ultraTabControl1, "ultraTabControl1");
            appearance1.BorderColor = System.Drawing.Color.Red;
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.TextTrimming = TextTrimming.None;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            ultraTabControl1.Appearance = appearance1;
            ultraTabControl1.Controls.Add(ultraTabSharedControlsPage1);
            ultraTabControl1.Controls.Add(ultraTabPageControl1);
            ultraTabControl1.Controls.Add(ultraTabPageControl2);
            ultraTabControl1.Controls.Add(ultraTabPageControl3);
            ultraTabControl1.Controls.Add(ultraTabPageDetails);
            ultraTabControl1.Controls.Add(ultraTabPageControl6);
            ultraTabControl1.Controls.Add(ultraTabPageControl4);
            ultraTabControl1.Controls.Add(ultraTabPageControl7);
            ultraTabControl1.Controls.Add(ultraTabPageControl8);
            ultraTabControl1.Controls.Add(ultraTabPageControl9);
            ultraTabControl1.Controls.Add(ultraTabPageControl10);
            ultraTabControl1.Controls.Add(ultraTabPageControl5);
            ultraTabControl1.Name = "ultraTabControl1";
            ultraTabControl1.SharedControlsPage = ultraTabSharedControlsPage1;
            ultraTab1.Key = "Result";
            ultraTab1.TabPage = ultraTabPageControl4;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "CallID";
            ultraTab2.TabPage = ultraTabPageControl1;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "Channels";
            ultraTab3.TabPage = ultraTabPageControl2;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "Callers";
            ultraTab4.TabPage = ultraTabPageControl3;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "Details";
            ultraTab5.TabPage = ultraTabPageDetails;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab7.Key = "Speech";
            ultraTab7.TabPage = ultraTabPageControl7;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            ultraTab8.Key = "CTI";
            ultraTab8.TabPage = ultraTabPageControl8;
            resources.ApplyResources(ultraTab8, "ultraTab8");
            ultraTab8.ForceApplyResources = "";
            ultraTab9.Key = "UserFields";
            ultraTab9.TabPage = ultraTabPageControl9;
            resources.ApplyResources(ultraTab9, "ultraTab9");
            ultraTab9.ForceApplyResources = "";
            ultraTab10.Key = "Sorting";
            ultraTab10.TabPage = ultraTabPageControl6;
            resources.ApplyResources(ultraTab10, "ultraTab10");
            ultraTab10.ForceApplyResources = "";
            ultraTab11.Key = "ext_guide";
            ultraTab11.TabPage = ultraTabPageControl10;
            resources.ApplyResources(ultraTab11, "ultraTab11");
            ultraTab11.ForceApplyResources = "";
            ultraTab6.Key = "QM";
            ultraTab6.TabPage = ultraTabPageControl5;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTabControl1.Tabs.AddRange(new UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11,
            ultraTab6});
            ultraTabControl1.SelectedTabChanged += new SelectedTabChangedEventHandler(ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ultraButtonResetAll
            // 
            resources.ApplyResources(ultraButtonResetAll, "ultraButtonResetAll");
            ultraButtonResetAll.CausesValidation = false;
            ultraButtonResetAll.Name = "ultraButtonResetAll";
            ultraButtonResetAll.Click += new EventHandler(ultraButtonResetAll_Click);
            // 
            // ultraButtonOk
            // 
            resources.ApplyResources(ultraButtonOk, "ultraButtonOk");
            ultraButtonOk.DialogResult = DialogResult.OK;
            ultraButtonOk.Name = "ultraButtonOk";
            ultraButtonOk.Click += new EventHandler(ultraButtonOk_Click);
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(ultraButtonCancel, "ultraButtonCancel");
            ultraButtonCancel.CausesValidation = false;
            ultraButtonCancel.DialogResult = DialogResult.Cancel;
            ultraButtonCancel.Name = "ultraButtonCancel";
            // 
            // gbFilterPresets
            // 
            resources.ApplyResources(gbFilterPresets, "gbFilterPresets");
            gbFilterPresets.Controls.Add(btnRemoveFilterPreset);
            gbFilterPresets.Controls.Add(chkIsPublic);
            gbFilterPresets.Controls.Add(btnSaveFilterPreset);
            gbFilterPresets.Controls.Add(cmbFilterPresets);
            gbFilterPresets.Name = "gbFilterPresets";
            gbFilterPresets.TabStop = false;
            // 
            // btnRemoveFilterPreset
            // 
            resources.ApplyResources(btnRemoveFilterPreset, "btnRemoveFilterPreset");
            btnRemoveFilterPreset.Name = "btnRemoveFilterPreset";
            btnRemoveFilterPreset.Click += new EventHandler(btnRemoveFilterPreset_Click);
            // 
            // chkIsPublic
            // 
            resources.ApplyResources(chkIsPublic, "chkIsPublic");
            chkIsPublic.Name = "chkIsPublic";
            // 
            // btnSaveFilterPreset
            // 
            resources.ApplyResources(btnSaveFilterPreset, "btnSaveFilterPreset");
            btnSaveFilterPreset.Name = "btnSaveFilterPreset";
            btnSaveFilterPreset.Click += new EventHandler(btnSaveFilterPreset_Click);
            // 
            // cmbFilterPresets
            // 
            resources.ApplyResources(cmbFilterPresets, "cmbFilterPresets");
            cmbFilterPresets.Name = "cmbFilterPresets";
            cmbFilterPresets.SelectionChanged += new EventHandler(cmbFilterPresets_SelectionChanged);
            // 
            // cbOpenInNewTab
            // 
            resources.ApplyResources(cbOpenInNewTab, "cbOpenInNewTab");
            cbOpenInNewTab.Name = "cbOpenInNewTab";
            // 
            // ultraToolTipManager1
            // 
            ultraToolTipManager1.ContainingControl = this;
            ultraToolTipManager1.DisplayStyle = ToolTipDisplayStyle.Office2007;
            // 
            // FormCallsFilterTabbed
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ultraButtonCancel;
            Controls.Add(ultraButtonResetAll);
            Controls.Add(gbFilterPresets);
            Controls.Add(ultraButtonCancel);
            Controls.Add(ultraTabControl1);
            Controls.Add(ultraButtonOk);
            Controls.Add(cbOpenInNewTab);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormCallsFilterTabbed";
            ShowIcon = false;
            ShowInTaskbar = false;
            Activated += new EventHandler(FormCallsFilterTabbed_Activated);
            FormClosing += new FormClosingEventHandler(FormCallsFilterTabbed_FormClosing);
            Load += new EventHandler(FormCallsFilterTabbed_Load);
            ultraTabPageControl4.ResumeLayout(false);
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            ultraTabPageControl1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gbSearchById).EndInit();
            gbSearchById.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gbSearchRandom).EndInit();
            gbSearchRandom.ResumeLayout(false);
            ultraTabPageControl2.ResumeLayout(false);
            ultraTabPageControl3.ResumeLayout(false);
            panel3.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ultraTabPageDetails.ResumeLayout(false);
            panel4.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            ultraTabPageControl7.ResumeLayout(false);
            panel8.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ultraTabPageControl8.ResumeLayout(false);
            panel9.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            ultraTabPageControl9.ResumeLayout(false);
            panel10.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            ultraTabPageControl6.ResumeLayout(false);
            panel6.ResumeLayout(false);
            ultraTabPageControl10.ResumeLayout(false);
            ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ultraTabControl1).EndInit();
            ultraTabControl1.ResumeLayout(false);
            gbFilterPresets.ResumeLayout(false);
            gbFilterPresets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chkIsPublic).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbFilterPresets).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbOpenInNewTab).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
