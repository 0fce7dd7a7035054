/*
 * Keeps one item per operator, keyed by operator id, and feeds the grid a BindingList of the
 * operators that pass the state check boxes and the search. Data comes in on three paths. Setting
 * DataSource reads the operators and subscribes to the channel source, whose changes reassign each
 * operator's channel. The recording-state bus, started with the first source, updates states by
 * login name, while filter and search changes only rebuild the rows. Every path ends in
 * RefreshAll, which rebuilds the rows, pushes the per-state counts to the filter control and
 * raises OnSourceListChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ChannelManager;
using MMiscLib;
using DomainModel;
using Infragistics.Win.UltraWinGrid;
using VidRecStateInterface;
using RALMEFEN.Utils;

namespace OperatorUI.OperatorList
{
    /// <summary>
    /// Operators of the operators list: one OperatorItem per operator, with the channel it works on now
    /// (from ChannelSource) and the video recording state (VidRecStateMonitorBus). The grid gets the operators that pass
    /// the state filter (UCOperatorFilter) and the search (SearchPattern).
    /// </summary>
    internal class OperatorsDataSource : IEnumerable<OperatorItem>, IDisposable
    {
        #region Delegates & Events

        public delegate void SourceListChangedDelegate();
        public delegate void MonitoringStartedDelegate(ScreenChannel channel, bool isStarted);
        public delegate void FilterChangedDelegate();

        /// <summary>the grid's rows were rebuilt</summary>
        public event SourceListChangedDelegate OnSourceListChanged;
        /// <summary>the monitored operator moved to another channel: monitoring moves to it</summary>
        public event MonitoringStartedDelegate OnMonitoringStarted;
        /// <summary>the user changed the state filter</summary>
        public event FilterChangedDelegate OnFilterChanged;

        #endregion

        #region Fields

        private readonly UltraGrid m_Grid;
        private readonly UCOperatorFilter m_Filter;
        /// <summary>
        /// All operators read by the last OnRefresh, whatever the filter; m_Rows holds the shown
        /// subset, made of the same objects.
        /// </summary>
        private readonly Dictionary<Guid, OperatorItem> m_Items = new Dictionary<Guid, OperatorItem>();
        private readonly BindingList<OperatorItem> m_Rows = new BindingList<OperatorItem>();
        private ChannelSource m_DataSource;
        private VidRecStateMonitorBus m_VidRecMonitor;
        private string m_SearchPattern;

        #endregion

        public OperatorsDataSource(UltraGrid grid, UCOperatorFilter filter)
        {
            m_Grid = grid;
            m_Filter = filter;
            m_Filter.OnStateChanged += Filter_OnStateChanged;
            m_Grid.DataSource = m_Rows;
        }

        #region Properties

        public ChannelSource DataSource
        {
            get { return m_DataSource; }
            set
            {
                if (m_DataSource != null)
                {
                    m_DataSource.Initialized -= DataSource_Changed;
                    m_DataSource.CollectionChanged -= DataSource_Changed;
                }
                m_DataSource = value;
                if (m_DataSource != null)
                {
                    m_DataSource.Initialized += DataSource_Changed;
                    m_DataSource.CollectionChanged += DataSource_Changed;
                    // The recording-state monitor is created and started only once, on the first
                    // non-null source, and it survives later source changes until Dispose.
                    if (m_VidRecMonitor == null)
                    {
                        m_VidRecMonitor = new VidRecStateMonitorBus();
                        m_VidRecMonitor.OnVidRecStatesChanged += VidRecMonitor_OnVidRecStatesChanged;
                        m_VidRecMonitor.Start();
                    }
                }
                // Runs on every assignment, null included: with no source the operators are still
                // read and each one gets a null channel.
                OnRefresh();
            }
        }

        public bool ShowRecording { get { return m_Filter.ShowRecording; } set { m_Filter.ShowRecording = value; RefreshAll(); } }
        public bool ShowReady { get { return m_Filter.ShowReady; } set { m_Filter.ShowReady = value; RefreshAll(); } }
        public bool ShowRecOff { get { return m_Filter.ShowRecOff; } set { m_Filter.ShowRecOff = value; RefreshAll(); } }
        public bool ShowLoggedOff { get { return m_Filter.ShowLoggedOff; } set { m_Filter.ShowLoggedOff = value; RefreshAll(); } }

        /// <summary>the search string (OperatorItem.Contains)</summary>
        public string SearchPattern
        {
            get { return m_SearchPattern; }
            set { m_SearchPattern = value; RefreshAll(); }
        }

        /// <summary>how many operators are in the grid</summary>
        public int SearchFiltered { get { return m_Rows.Count; } }

        /// <summary>how many operators passed the state filter (the search runs among them)</summary>
        public int SearchTotal { get { return m_Items.Values.Count(PassesStateFilter); } }

        /// <summary>
        /// Throws KeyNotFoundException for an id that is not in the list, so call ContainsKey
        /// first.
        /// </summary>
        public OperatorItem this[Guid operatorId] { get { return m_Items[operatorId]; } }

        #endregion

        #region Methods

        public bool ContainsKey(Guid operatorId)
        {
            return m_Items.ContainsKey(operatorId);
        }

        public void SetMonitoringState(OperatorItem item, bool isMonitoring)
        {
            item.SetMonitoringState(isMonitoring);
            // Only a shown row is redrawn; a hidden operator just keeps the new state for when it
            // passes the filter again.
            int index = m_Rows.IndexOf(item);
            if (index >= 0)
                m_Rows.ResetItem(index);
        }

        /// <summary>
        /// Read the operators anew and hand them the source's channels
        /// </summary>
        public void OnRefresh()
        {
            List<Operator> operators = ChannelsDalc.Instance.GetOperatorsModel(true);
            foreach (Operator op in operators)
            {
                OperatorItem item;
                // An item already in the list is reused, so the grid keeps the same object and
                // only its Operator is replaced.
                if (m_Items.TryGetValue(op.Id, out item))
                    item.Operator = op;
                else
                    m_Items[op.Id] = new OperatorItem(op);
            }
            // an operator the source no longer returns (deleted) leaves the list
            foreach (Guid id in m_Items.Keys.Except(operators.Select(x => x.Id)).ToList())
                m_Items.Remove(id);
            // Channels are reassigned against the updated item set, and UpdateChannels ends in
            // RefreshAll, so the grid follows.
            UpdateChannels();
        }

        /// <summary>
        /// Rebuild the grid's rows by the filter and the search
        /// </summary>
        public void RefreshAll()
        {
            // The search applies only among operators that pass the state filter. The counts below
            // run over all items, not just the shown ones, so a state's count does not drop to
            // zero when its box is unchecked.
            List<OperatorItem> visible = m_Items.Values.Where(x => PassesStateFilter(x) && x.Contains(m_SearchPattern)).ToList();
            // Change events are held off while the rows are rebuilt, and the single ResetBindings
            // below makes the grid rebind once instead of once per row.
            m_Rows.RaiseListChangedEvents = false;
            m_Rows.Clear();
            for (int i = 0; i < visible.Count; i++)
            {
                // RowIndex is the item's place among the shown rows: the third shown row gets 2,
                // and hidden items keep their old value.
                visible[i].RowIndex = i;
                m_Rows.Add(visible[i]);
            }
            m_Rows.RaiseListChangedEvents = true;
            m_Rows.ResetBindings();

            m_Filter.RecordingCount = m_Items.Values.Count(x => x.IsRecording);
            m_Filter.ReadyCount = m_Items.Values.Count(x => x.IsReady);
            m_Filter.RecOffCount = m_Items.Values.Count(x => x.IsRecOff);
            m_Filter.LoggedOffCount = m_Items.Values.Count(x => x.IsLoggedOff);

            if (OnSourceListChanged != null)
                OnSourceListChanged();
        }

        public void Dispose()
        {
            // Going through the setter unsubscribes from the source's events; the setter also runs
            // OnRefresh, which leaves every operator without a channel.
            DataSource = null;
            if (m_VidRecMonitor != null)
            {
                m_VidRecMonitor.Stop();
                m_VidRecMonitor.Dispose();
                m_VidRecMonitor = null;
            }
        }

        public IEnumerator<OperatorItem> GetEnumerator()
        {
            // Enumerates a copy, so the caller may trigger a refresh that changes the dictionary
            // while looping.
            return m_Items.Values.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// An operator in one of the four filter states is shown if that state is checked
        /// </summary>
        private bool PassesStateFilter(OperatorItem item)
        {
            // The flags are checked in this order: an item with several flags set falls under the
            // first one, and an item with none set is always shown.
            if (item.IsRecording) return ShowRecording;
            if (item.IsReady) return ShowReady;
            if (item.IsRecOff) return ShowRecOff;
            if (item.IsLoggedOff) return ShowLoggedOff;
            return true;
        }

        private void UpdateChannels()
        {
            Dictionary<Guid, ScreenChannel> channels = new Dictionary<Guid, ScreenChannel>();
            if (m_DataSource != null)
            {
                // If two channels report the same operator, the later one wins; channels with an
                // empty operator id are skipped.
                foreach (ScreenChannel channel in m_DataSource.GetChannels(null, null))
                    if (channel.OperatorId != Guid.Empty)
                        channels[channel.OperatorId] = channel;
            }
            foreach (OperatorItem item in m_Items.Values)
            {
                ScreenChannel channel;
                // An operator on no channel gets null.
                channels.TryGetValue(item.OperatorId, out channel);
                item.Channel = channel;
                // Monitoring follows the operator: he moved to another channel - listen to him there
                if (item.IsMonitoring && channel != null && item.MonitoringSourceId != Guid.Empty
                    && item.MonitoringSourceId != channel.SourceId && OnMonitoringStarted != null)
                {
                    // Raised only when monitoring already has a source id and the operator's
                    // channel has a different one, as when the operator moves from source A to
                    // source B; with an empty monitoring source id nothing is raised.
                    OnMonitoringStarted(channel, true);
                }
            }
            RefreshAll();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Refreshes before raising OnFilterChanged, so listeners see the new rows and counts.
        /// </summary>
        private void Filter_OnStateChanged()
        {
            RefreshAll();
            if (OnFilterChanged != null)
                OnFilterChanged();
        }

        private void DataSource_Changed(object sender, EventArgs e)
        {
            // Both source events come here, and the update is marshalled to the grid's window
            // before the items are touched.
            OnUiThread(UpdateChannels);
        }

        /// <summary>
        /// Video recording states come by Windows login name; it is compared with the operator's name
        /// </summary>
        private void VidRecMonitor_OnVidRecStatesChanged(List<VidRecState> states)
        {
            OnUiThread(() =>
            {
                // Every item whose name equals the login, ignoring case, gets the state; if one
                // batch holds the same login twice, the last state wins.
                foreach (VidRecState state in states)
                    foreach (OperatorItem item in m_Items.Values.Where(x => string.Equals(x.OperatorName, state.WindowsLogin, StringComparison.OrdinalIgnoreCase)))
                        item.VidRecState = state;
                RefreshAll();
            });
        }

        private void OnUiThread(Action action)
        {
            // Uses the grid's outermost window. The action is posted with BeginInvoke only when it
            // is called off that window's thread and the handle exists; otherwise it runs at once
            // on the calling thread.
            Control window = m_Grid.OutermostWindow();
            if (window.InvokeRequired && window.IsHandleCreated)
                window.BeginInvoke(action);
            else
                action();
        }

        #endregion
    }
}
