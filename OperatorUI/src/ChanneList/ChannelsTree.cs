/*
 * Displays channels from a ChannelSource in a multi-column TreeViewAdv, either flat or grouped by
 * station, by operator group, or by both, and lets the operator sort columns, open a context menu
 * and toggle monitoring of one channel. Setting DataSource creates the nested ChannelsTreeModel,
 * which builds station, group and channel nodes, filters channels through the AvailableChanels
 * privilege cache and orders them with the comparer classes. Structural changes from the source
 * rebuild every node. State-only changes go through ParentArmour, which hands fresh channel
 * objects to the existing nodes under each matching parent. When the source reports it is
 * initialized, the control restores grouping, bring-active-on-top and sorting from the user
 * profile, and SaveLayout and SaveSorting write them back. Monitoring is a static holder of one
 * channel id; SetChannelMonitoring asks MonitoringRequest handlers first and changes that id only
 * when a handler sets Processed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;
using System.Diagnostics;
using System.Threading;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using MMiscLib;
using ColorLines;
using Localization = OperatorUI.Properties.Resources;
using EnumDescriptors;
using UserProfile;
using ChannelManager;
using RALMEFEN.Utils;
using Action = System.Action;
using OperatorUI.Properties;

namespace OperatorUI.ChanneList
{
    public partial class ChannelsTree : TreeViewAdv
    {
        #region Events
        /// <summary>
        /// Raised by SetChannelMonitoring before monitoring starts or stops. The args carry the
        /// channel and whether it is a start request, and the handler's Processed flag decides
        /// whether Monitoring is actually changed afterwards.
        /// </summary>
        public event EventHandler<MonitringRequestEventArgs> MonitoringRequest;
        /// <summary>
        /// Receives every context-menu action except SetMonitoring, which is handled inside this
        /// control instead of being forwarded.
        /// </summary>
        public event EventHandler<ChannelsActionEventArgs> ChannelsAction;
        /// <summary>
        /// Subscriptions are stored on mnuContext itself, so this control keeps no handler list of
        /// its own and handlers get whatever sender the menu passes.
        /// </summary>
        public event EventHandler<ChanelCallLabelRequestEventargs> ChanelCallLabelRequest
        {
            add { mnuContext.ChanelCallLabelRequest += value; }
            remove { mnuContext.ChanelCallLabelRequest -= value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Shows "selected/total" after each status bar update. DoUpdateStatusBar writes this,
        /// Codec, AudioContainer and Mode without a null check, so the host must assign all four
        /// before the first selection change or forwarded action.
        /// </summary>
        public ToolStripStatusLabel Count { get; set; }

        public ToolStripStatusLabel Codec { get; set; }

        public ToolStripStatusLabel AudioContainer { get; set; }

        public ToolStripStatusLabel Mode { get; set; }

        /// <summary>
        /// Shown while RebuildTree runs and hidden in its finally block. Unlike the other labels it
        /// is null-checked, so it may be left unassigned.
        /// </summary>
        public ToolStripStatusLabel Update { get; set; }

        /// <summary>
        /// Name_DrawText uses this for station rows. Assigning null restores the fallback to the
        /// control's own Font, and each assignment invalidates so visible rows are redrawn with the
        /// new font.
        /// </summary>
        public Font StationFont
        {
            get { return m_stationFont ?? Font; }
            set { m_stationFont = value; Invalidate(); }
        }

        /// <summary>
        /// Despite the name, Name_DrawText applies this font to group rows. It falls back to the
        /// control Font in the same way as StationFont.
        /// </summary>
        public Font OperatorFont
        {
            get { return m_operatorFont ?? Font; }
            set { m_operatorFont = value; Invalidate(); }
        }

        /// <summary>
        /// With a model present, the model's flag is the one reported. The local m_groupMode copy
        /// matters only before DataSource is set, when it seeds the new model.
        /// </summary>
        public bool GroupByStation
        {
            get
            {
                if (ChannelsModel != null)
                {
                    return ChannelsModel.GroupByStation;
                }
                // With no model, the flag stored locally is reported.
                return m_groupMode.HasFlag(GroupMode.Stations);
            }
            set
            {
                if (ChannelsModel != null)
                {
                    // The structure is rebuilt with updates suspended, and all nodes are expanded
                    // afterwards. The local flag is kept as well, for a model created later.
                    using (TreeUpdateHelper helper = TreeUpdateHelper.Suspend(this))
                    {
                        helper.NodeStateMode = NodeStateMode.ExpandAll;
                        ChannelsModel.GroupByStation = value;
                    }
                }
                // The local flag is updated by bit operations. For example, with Groups (2)
                // already set, turning stations on gives 2 | 1 = 3, and turning them off again
                // gives 3 & ~1 = 2.
                if (value)
                {
                    m_groupMode = m_groupMode | GroupMode.Stations;
                }
                else
                {
                    m_groupMode = m_groupMode & (~GroupMode.Stations);
                }
            }
        }

        /// <summary>
        /// поиск колонки по ее tag-у
        /// </summary>
        /// <param name="tag">значение поиска</param>
        /// <returns>номер колонки -1 если не найдено</returns>
        internal int getColumnIndex(string tag)
        {
            // Tags are compared as strings, case-sensitively; the first match wins.
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].Tag != null && string.Compare(tag, Columns[i].Tag.ToString()) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Same pattern as GroupByStation, but for the operator-group bit; both flags may be on at
        /// once, which nests groups under stations.
        /// </summary>
        public bool GroupByGroup
        {
            get
            {
                if (ChannelsModel != null)
                {
                    return ChannelsModel.GroupByGroup;
                }
                return m_groupMode.HasFlag(GroupMode.Groups);
            }
            set
            {
                if (ChannelsModel != null)
                {
                    using (TreeUpdateHelper helper = TreeUpdateHelper.Suspend(this))
                    {
                        helper.NodeStateMode = NodeStateMode.ExpandAll;
                        ChannelsModel.GroupByGroup = value;
                    }
                }
                // For example, with Stations (1) set, turning groups on gives 1 | 2 = 3, and
                // turning them off gives 3 & ~2 = 1.
                if (value)
                {
                    m_groupMode = m_groupMode | GroupMode.Groups;
                }
                else
                {
                    m_groupMode = m_groupMode & (~GroupMode.Groups);
                }

            }
        }

        /// <summary>
        /// Reads and writes the flag on the model's sorter. With no model the getter returns false
        /// and the setter does nothing, since there is no local copy as there is for the grouping
        /// flags.
        /// </summary>
        public bool BringActiveOnTop
        {
            get
            {
                bool value = false;
                ChannelsTreeModel model = Model as ChannelsTreeModel;
                if (model != null && model.Sorter != null)
                {
                    value = model.Sorter.BringActiveOnTop;
                }
                return value;
            }
            set
            {
                ChannelsTreeModel model = Model as ChannelsTreeModel;
                if (model != null)
                {
                    ChannelsTreeSorter sorter = model.Sorter;
                    if (sorter == null)
                    {
                        // Setting Sorter rebuilds the tree even when the sorter instance is
                        // unchanged.
                        sorter = new ChannelsTreeSorter();
                    }
                    sorter.BringActiveOnTop = value;
                    model.Sorter = sorter;
                }
            }
        }

        /// <summary>
        /// Only a new, non-null source instance replaces the model. Assigning the same source again
        /// keeps the current tree, sorter and handlers.
        /// </summary>
        public ChannelManager.ChannelSource DataSource
        {
            get
            {
                ChannelsTreeModel model = Model as ChannelsTreeModel;
                return model != null ? model.DataSource : null;
            }
            set
            {
                if (value != null)
                {
                    // The model is replaced only when the source instance changes. Handlers on the
                    // old model are removed first so that it stops driving this control. A null
                    // source is ignored.
                    if (ChannelsModel == null || !ReferenceEquals(ChannelsModel.DataSource, value))
                    {
                        if (ChannelsModel != null)
                        {
                            ChannelsModel.InvalidateView -= ChannelsModel_InvalidateView;
                            ChannelsModel.Initialized -= ChannelsModel_Initialized;
                        }
                        // The saved group mode goes into the new model, so grouping chosen before
                        // a data source is set still applies.
                        Model = new ChannelsTreeModel(value, m_groupMode);
                        ChannelsModel.InvalidateView += ChannelsModel_InvalidateView;
                        ChannelsModel.Initialized += ChannelsModel_Initialized;
                    }
                }
            }
        }
        /// <summary>
        /// Null until DataSource has been set, or whenever Model holds some other ITreeModel; most
        /// members below check for this.
        /// </summary>
        private ChannelsTreeModel ChannelsModel { get { return Model as ChannelsTreeModel; } }

        /// <summary>
        /// Enumerates the source on every read. DoUpdateStatusBar reads it on each refresh of the
        /// status bar.
        /// </summary>
        public int ChannelsCount
        {
            get
            {
                int Result = 0;
                if (DataSource != null)
                {
                    // This counts every channel from the source, including those hidden by the
                    // privileges filter.
                    Result = DataSource.GetChannels(null, null).Count();
                }
                return Result;
            }
        }

        /// <summary>
        /// Builds a new list on every read, so callers may keep or change it without affecting the
        /// tree.
        /// </summary>
        public List<ScreenChannel> SelectedChannels
        {
            get
            {
                return GetSelectedChannels();
            }
        }

        /// <summary>
        /// Passed straight through to the context menu, which owns the labels.
        /// </summary>
        public IEnumerable<Dalc.CallLabel> ColorLabels
        {
            get { return mnuContext.ColorLabels; }
            set { mnuContext.ColorLabels = value; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Guards m_refreshWorker in OnRefresh and in the worker's completion handler, so a new
        /// refresh and a finishing one do not race on the field.
        /// </summary>
        object m_syncRoot = new LockerObject("ChannelsTreeSyncRoot");
        private Font m_stationFont;
        private Font m_operatorFont;

        /// <summary>
        /// Local copy of the grouping flags. It is kept in step by the two grouping setters and
        /// passed to each new ChannelsTreeModel.
        /// </summary>
        private GroupMode m_groupMode = GroupMode.None;
        /// <summary>
        /// Busy flag for RebuildTree. It is volatile because RebuildTree runs on the refresh worker
        /// thread while other code may read the flag.
        /// </summary>
        internal volatile bool _IsRebuildTree;
        /// <summary>
        /// Set by selection changes and forwarded menu actions; UpdateStatusBar does nothing until
        /// it is true.
        /// </summary>
        private volatile bool m_NeedUpdateStatusBar = false;

        /// <summary>
        /// Codec text shown for channels whose output format is not UserDefined. It is loaded once
        /// per control instance.
        /// </summary>
        string m_OriginalCodecName = NetUIResources.ResStringLoader.LoadString("OriginalCodec");

        /// <summary>
        /// The refresh worker currently running, or null. It is read and written only under
        /// m_syncRoot.
        /// </summary>
        AbortableBackgroundWorker m_refreshWorker;
        #endregion

        #region Construction

        /// <summary>
        /// In the designer the constructor stops after InitializeComponent, so no images are
        /// shared, no sort tags are set and no draw or monitoring handlers are attached there.
        /// </summary>
        public ChannelsTree()
        {
            InitializeComponent();
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            // Images go first, because node icon properties read IconManager and will return null
            // for any slot not yet filled.
            InitImages();
            InitSortingtags();
            InitializeDrawEventhandlers();
            InitializeMonitoringEvents();
        }

        /// <summary>
        /// The seven text controls share one handler, which picks a font by node kind and recolours
        /// selected rows.
        /// </summary>
        private void InitializeDrawEventhandlers()
        {
            lblName.DrawText += Name_DrawText;
            lblIdentifier.DrawText += Name_DrawText;
            lblDuration.DrawText += Name_DrawText;
            lblFar.DrawText += Name_DrawText;
            lblNear.DrawText += Name_DrawText;
            lblOperator.DrawText += Name_DrawText;
            lblStation.DrawText += Name_DrawText;
        }

        /// <summary>
        /// IconManager is a single static instance, so when several trees are created, the image
        /// lists of the last one assigned are the ones every node uses.
        /// </summary>
        private void InitImages()
        {
            IconManager.Instance.Nodes = imlNodes;
            IconManager.Instance.States = imlStates;
            IconManager.Instance.Directions = imlDirection;
            IconManager.Instance.GroupedStates = imlGroupedState;
        }

        /// <summary>
        /// Each tag is a ChannelsTreeSorter.Column value. ColumnClicked sorts only columns whose
        /// Tag has that type, SaveSorting writes Tag.ToString(), and RestoreSorting matches that
        /// text back to the enum names.
        /// </summary>
        private void InitSortingtags()
        {
            clmName.Tag = ChannelsTreeSorter.Column.Name;
            clmIdentifier.Tag = ChannelsTreeSorter.Column.Identifier;
            clmAudio.Tag = ChannelsTreeSorter.Column.Audio;
            clmOperator.Tag = ChannelsTreeSorter.Column.Operator;
            clmDuration.Tag = ChannelsTreeSorter.Column.Duration;
            clmNear.Tag = ChannelsTreeSorter.Column.Near;
            clmDirection.Tag = ChannelsTreeSorter.Column.Direction;
            clmFar.Tag = ChannelsTreeSorter.Column.Far;
            clmGroup.Tag = ChannelsTreeSorter.Column.Group;
            clmStation.Tag = ChannelsTreeSorter.Column.Station;
        }

        private void InitializeMonitoringEvents()
        {
            // Monitoring.StateChanged is a static event, so this control is notified whenever any
            // caller enables or disables monitoring.
            Monitoring.StateChanged += Monitoring_StateChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Redraws the rows so that each ChannelNode.Monitor icon reflects the newly monitored
        /// channel id.
        /// </summary>
        private void Monitoring_StateChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        public void RebuildTree()
        {
            // This flag is set only after the handle check, so a call without a created handle
            // skips the rebuild entirely.
            if (_IsRebuildTree)
            {
                return;
            }
            try
            {
                if (IsHandleCreated)
                {
                    // The label is shown through BeginInvoke because OnRefresh calls this method
                    // on its worker thread, where status strip items must not be touched directly.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        if (Update != null)
                        {
                            Update.Visible = true;
                        }
                    }));
                    _IsRebuildTree = true;
                    Log.Instance.Information("[ChannelsTree] Refreshing channels list...");
                    // The design-time and model checks let the method log and toggle the label
                    // even when there is nothing to rebuild.
                    if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime && ChannelsModel != null)
                    {
                        // The data source is refreshed before the structure is rebuilt, so the new
                        // tree reflects the fresh data.
                        ChannelsModel.RefreshModel();
                        ChannelsModel.RebuildStructure();
                    }
                    Log.Instance.Information("[ChannelsTree] Channels tree refreshed");
                }
            }
            finally
            {
                // The finally block posts to the UI thread even when the handle was never created,
                // and clears the busy flag in both cases.
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (Update != null)
                    {
                        Update.Visible = false;
                    }
                }));
                _IsRebuildTree = false;
            }
        }

        /// <summary>
        /// Depth-first search by Id. A child is searched into whenever it is not itself the match,
        /// including children that are not of type T, and the first match in document order wins.
        /// Null _nodes returns null.
        /// </summary>
        private T FindNode<T>(System.Collections.ObjectModel.Collection<Node> _nodes, Guid _id) where T : TreeNode
        {
            T result = null;
            T node = null;
            if (_nodes != null)
            {
                foreach (Node child in _nodes)
                {
                    node = child as T;
                    if (node != null && node.Id == _id)
                    {
                        result = node;
                    }
                    else
                    {
                        result = FindNode<T>(child.Nodes, _id);
                    }
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Raised by RefreshStructure after channel states are applied to existing nodes. The
        /// status bar refresh that follows marshals itself to the UI thread when needed.
        /// </summary>
        private void ChannelsModel_InvalidateView(object sender, EventArgs e)
        {
            Invalidate();
            UpdateStatusBar();
        }

        private void ChannelsModel_Initialized(object sender, EventArgs e)
        {
            // Saved grouping is applied before sorting; both calls rebuild the structure.
            RestoreLayout();
            RestoreSorting();
        }

        /// <summary>
        /// Column click handler. Each click flips the order: a column at None or Descending becomes
        /// Ascending, and one at Ascending becomes Descending. Columns without an enum tag are
        /// ignored.
        /// </summary>
        private void ChannelsTree_ColumnClicked(object sender, TreeColumnEventArgs e)
        {
            TreeColumn column = e.Column;
            if (column.Tag is ChannelsTreeSorter.Column)
            {
                // A column that is not sorted yet starts ascending.
                if (column.SortOrder == SortOrder.Ascending)
                {
                    column.SortOrder = SortOrder.Descending;
                }
                else
                {
                    column.SortOrder = SortOrder.Ascending;
                }
                ApplySorting((ChannelsTreeSorter.Column)column.Tag, column.SortOrder);
            }
        }

        private void ApplySorting(ChannelsTreeSorter.Column _column, SortOrder _order)
        {
            // Without a model the call does nothing, so sorting chosen before DataSource is set is
            // not kept.
            ChannelsTreeModel model = Model as ChannelsTreeModel;
            if (model != null)
            {
                ChannelsTreeSorter sorter = model.Sorter;
                if (sorter == null)
                {
                    sorter = new ChannelsTreeSorter();
                }
                else
                {
                    // Only one sort column is kept: the previous criteria are cleared before the
                    // new one is added.
                    sorter.Clear();
                }
                // Selection and expansion are captured by node tag before the sorter change,
                // because setting Sorter rebuilds the structure with new nodes. They are then
                // restored through TreeNode.Equals, which compares Id and Type.
                object[] selectedChannels = SelectedNodes.Select(x => x.Tag).ToArray();
                object[] expandedNodes = AllNodes.Where(x => x.IsExpanded).Select(x => x.Tag).ToArray();
                // Only the first matching element decides, so with a single element the comparers
                // use just this column.
                sorter.Add(_column, _order);
                model.Sorter = sorter;
                // Every node is reset, so nodes whose tag appears in neither captured array end up
                // collapsed and unselected.
                AllNodes.ForEach(x =>
                {
                    x.IsSelected = selectedChannels.Contains(x.Tag);
                    x.IsExpanded = expandedNodes.Contains(x.Tag);
                });
            }
        }

        /// <summary>
        /// A right click on a channel row shows the menu for the whole current selection, not only
        /// the clicked row; station and group rows open no menu.
        /// </summary>
        private void ChannelsTree_NodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.Node != null)
            {
                TreeNode node = e.Node.Tag as TreeNode;
                if (node != null)
                {
                    switch (node.Type)
                    {
                        case NodeType.Channel:
                            ShowChannelContextMenu(GetSelectedChannels(), true);
                            break;
                    }
                }
            }
        }

        private void ChannelsTree_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            // A left double-click on a node toggles monitoring of that channel unless monitoring
            // is disabled in settings. Any other double-click is marked handled.
            if (e.Button == MouseButtons.Left && e.Node != null && e.Control != null)
            {
                TreeNode node = e.Node.Tag as TreeNode;
                if (node != null && node.Type == NodeType.Channel)
                {
                    // The settings flag is checked on every double-click, so it can be changed at
                    // run time.
                    if (!Settings.Default.DisableMonitoring)
                    {
                        ChannelNode channelNode = node as ChannelNode;
                        if (channelNode != null)
                        {
                            SetChannelMonitoring(channelNode.Channel);
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Channel rows keep the control's default font; only station and group rows change font.
        /// </summary>
        private void Name_DrawText(object sender, DrawEventArgs e)
        {
            if (e.Node != null)
            {
                if (e.Node.Tag is StationNode)
                {
                    e.Font = StationFont;
                }
                else if (e.Node.Tag is GroupNode)
                {
                    e.Font = OperatorFont;
                }
                // Every selected node's text is drawn in the same system colour.
                if (e.Node.IsSelected)
                {
                    // The colour is set after the font choice, so a selected station or group row
                    // gets both its own font and this colour.
                    e.TextColor = SystemColors.InactiveBorder;
                }
            }
        }

        /// <summary>
        /// Row background painter. The colour comes from the node's line state when it has one.
        /// </summary>
        private void ChannelsTree_RowDraw(object sender, TreeViewRowDrawEventArgs e)
        {
            if (e.Node != null)
            {
                TreeNode node = e.Node.Tag as TreeNode;
                if (node != null)
                {
                    // Station and group nodes always return Color.Empty, so they get the
                    // alternating idle colours as well.
                    Color color = node.BackColor;
                    if (color == Color.Empty)
                    {
                        // Rows without a line-state colour alternate between two idle colours by
                        // row parity.
                        if (e.Row % 2 == 0)
                        {
                            color = ColorManager.Instance.ChannelIdle;
                        }
                        else
                        {
                            color = ColorManager.Instance.ChannelIdleAlternate;
                        }
                    }
                    // The brush is disposed after each row because a new one is created per row
                    // and per colour.
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        e.Graphics.FillRectangle(brush, e.RowRect);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the three flags under fixed keys that RestoreLayout reads back.
        /// </summary>
        public void SaveLayout()
        {
            UserProfileConfig.Instance.SaveBoolean("ChannelsTree.GroupByStation", GroupByStation);
            UserProfileConfig.Instance.SaveBoolean("ChannelsTree.GroupByGroup", GroupByGroup);
            UserProfileConfig.Instance.SaveBoolean("ChannelsTree.BringActiveOnTop", BringActiveOnTop);
        }

        /// <summary>
        /// Each setter rebuilds the structure when a model exists. The grouping setters rebuild
        /// only when the flag changes, but BringActiveOnTop always reassigns the sorter and so
        /// always rebuilds.
        /// </summary>
        public void RestoreLayout()
        {
            GroupByStation = UserProfileConfig.Instance.LoadBoolean("ChannelsTree.GroupByStation");
            GroupByGroup = UserProfileConfig.Instance.LoadBoolean("ChannelsTree.GroupByGroup");
            BringActiveOnTop = UserProfileConfig.Instance.LoadBoolean("ChannelsTree.BringActiveOnTop");
        }

        public void SaveSorting()
        {
            // The default saved sort is Identifier descending. This is used when no sortable
            // column has a sort order.
            string value = string.Format("{0}:{1}", ChannelsTreeSorter.Column.Identifier.ToString(), SortOrder.Descending.ToString());
            foreach (TreeColumn column in Columns)
            {
                if (column.Sortable && column.Tag != null && !string.IsNullOrWhiteSpace(column.Tag.ToString()) && column.SortOrder != SortOrder.None)
                {
                    // Only the first sorted column is saved, in the form "Column:Order", for
                    // example "Duration:Ascending".
                    value = string.Format("{0}:{1}", column.Tag.ToString(), column.SortOrder.ToString());
                    break;
                }
            }
            // Stored as one string so RestoreSorting can split it on ':'.
            UserProfileConfig.Instance.Save("ChannelsTree.ColumnSort", value);
        }

        /// <summary>
        /// Trace for "Duration:Ascending": the split gives "Duration" and "Ascending", the order
        /// becomes Ascending, clmDuration matches by tag and enum name, its glyph is set and
        /// ApplySorting rebuilds the tree. For "Foo:Up" no column matches and "Up" is not an order,
        /// so Identifier is sorted with order None.
        /// </summary>
        public void RestoreSorting()
        {
            ChannelsTreeSorter.Column column = ChannelsTreeSorter.Column.Identifier;
            SortOrder order = SortOrder.Descending;
            string columnName = "";
            string orderName = "";
            // An empty or missing value leaves both names empty, so the defaults Identifier and
            // Descending are applied.
            string value = UserProfileConfig.Instance.Load("ChannelsTree.ColumnSort");
            if (!string.IsNullOrWhiteSpace(value))
            {
                string[] parts = value.Split(new char[] { ':' });
                // The value must hold exactly one ':'. Anything else falls back to Identifier
                // descending.
                if (parts != null && parts.Length == 2)
                {
                    columnName = parts[0].Trim();
                    orderName = parts[1].Trim();
                }
            }
            if (!string.IsNullOrWhiteSpace(columnName) && !string.IsNullOrWhiteSpace(orderName))
            {
                if (string.Compare(SortOrder.Ascending.ToString(), orderName, true) == 0)
                {
                    order = SortOrder.Ascending;
                }
                else if (string.Compare(SortOrder.Descending.ToString(), orderName, true) == 0)
                {
                    order = SortOrder.Descending;
                }
                else
                {
                    // An unknown order name clears the sort order, while the column is still
                    // applied.
                    order = SortOrder.None;
                }
                // GetEnumNames and GetEnumValues both list members in the same order, so index i
                // in one array matches index i in the other.
                string[] names = typeof(ChannelsTreeSorter.Column).GetEnumNames();
                Array values = typeof(ChannelsTreeSorter.Column).GetEnumValues();
                foreach (TreeColumn treeColumn in Columns)
                {
                    // The saved column name must match both a sortable column's tag and an enum
                    // name, ignoring case. Otherwise the default Identifier column is kept.
                    if (treeColumn.Sortable && treeColumn.Tag != null && !string.IsNullOrWhiteSpace(treeColumn.Tag.ToString()) && string.Compare(columnName, treeColumn.Tag.ToString(), true) == 0)
                    {
                        for (int i = 0; i < names.Length && i < values.Length; i++)
                        {
                            if (string.Compare(treeColumn.Tag.ToString(), names[i], true) == 0)
                            {
                                column = (ChannelsTreeSorter.Column)values.GetValue(i);
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            // Sets the header glyph on the column that was chosen; ApplySorting below sets the
            // actual sorter.
            switch (column)
            {
                case ChannelsTreeSorter.Column.Name:
                    clmName.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Identifier:
                    clmIdentifier.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Audio:
                    clmAudio.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Operator:
                    clmOperator.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Duration:
                    clmDuration.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Near:
                    clmNear.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Direction:
                    clmDirection.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Far:
                    clmFar.SortOrder = order;
                    break;
                case ChannelsTreeSorter.Column.Group:
                    clmGroup.SortOrder = order;
                    break;
                // Station has no case here, so its order is put on the Identifier column instead.
                default:
                    clmIdentifier.SortOrder = order;
                    break;
            }
            // This always replaces the sorter's criteria and rebuilds the tree, even when the
            // saved sort equals the current one.
            ApplySorting(column, order);
        }

        /// <summary>
        /// The menu is shown only when Initialize accepts the channel list. It appears at the mouse
        /// position, not at the selected row.
        /// </summary>
        public void ShowChannelContextMenu(IEnumerable<ScreenChannel> _channels, bool fromChannelsList = true)
        {
            if (mnuContext.Initialize(_channels, fromChannelsList))
            {
                mnuContext.Show(Cursor.Position);
            }
        }

        private void mnuContext_ChannelsAction(object sender, ChannelsActionEventArgs e)
        {
            if (e.Action == ChannelAction.SetMonitoring)
            {
                // Only the first channel of the action is used. It is looked up by SourceId in the
                // current tree, so monitoring is set on the node's current channel object, which
                // ApplyStates may have replaced.
                ScreenChannel channel = e.Channels.FirstOrDefault();
                if (channel != null && Model is ChannelsTreeModel)
                {
                    ChannelNode node = ((ChannelsTreeModel)Model).FindChannelNode(channel.SourceId);
                    if (node != null)
                    {
                        SetChannelMonitoring(node.Channel);
                    }
                }
            }
            else
            {
                EventTools.Raize(ChannelsAction, this, e);
                // Other actions are forwarded. The status bar is then marked for update on the
                // next view invalidation.
                m_NeedUpdateStatusBar = true;
            }
        }

        /// <summary>
        /// Runs inside a Locker on this control. The selection count is read once, and each index
        /// is copied under try/catch.
        /// </summary>
        private List<ScreenChannel> GetSelectedChannels()
        {
            List<ScreenChannel> result = new List<ScreenChannel>();
            // The lock object is the control itself, so any other code that locks on this control
            // is held off while the selection is copied.
            using (new Locker(this))
            {
                if (SelectedNodes != null)
                {
                    List<TreeNodeAdv> nodes = new List<TreeNodeAdv>();
                    // Indexed access is wrapped in try/catch, so a selection that shrinks during
                    // the copy is logged and skipped instead of throwing.
                    for (int count = SelectedNodes.Count, i = 0; i < count; i++)
                    {
                        try
                        {
                            nodes.Add(SelectedNodes[i]);
                        }
                        catch (Exception ex)
                        {
                            Log.Instance.Exception(ex).Warning("[GetSelectedChannels] Exception occured");
                        }
                    }
                    // A node tag that is not a ChannelNode, such as a station or group row, adds
                    // nothing, so a selection of only parent rows gives an empty list.
                    ChannelNode channelNode = null;
                    foreach (TreeNodeAdv node in nodes)
                    {
                        channelNode = node.Tag as ChannelNode;
                        // Duplicate channels are skipped, so each channel appears once.
                        if (channelNode != null && !result.Contains(channelNode.Channel))
                        {
                            result.Add(channelNode.Channel);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A null channel is ignored. The comparison uses SourceId, which is also ChannelNode.Id,
        /// so the Monitor icon and this check agree on which channel is monitored.
        /// </summary>
        public void SetChannelMonitoring(ScreenChannel _channel)
        {
            if (_channel != null)
            {
                MonitringRequestEventArgs args = null;
                // A request on the channel already monitored stops it; any other request switches
                // monitoring to this channel. State changes only when a handler sets Processed.
                if (Monitoring.Enabled && Monitoring.ChannelId == _channel.SourceId)
                {
                    Log.Instance.Debug("ChannelsTree.SetChannelMonitoring: # Stopping monitoring of channel id: '{0}', source id: '{1}'", _channel.SourceIdentifier, _channel.SourceId);
                    EventTools.Raize(MonitoringRequest, this, args = new MonitringRequestEventArgs(_channel, false));
                    if (args.Processed)
                    {
                        Monitoring.Disable();
                    }
                }
                else
                {
                    Log.Instance.Debug("ChannelsTree.SetChannelMonitoring: # Starting monitoring of channel id: '{0}', source id: '{1}'", _channel.SourceIdentifier, _channel.SourceId);
                    EventTools.Raize(MonitoringRequest, this, args = new MonitringRequestEventArgs(_channel, true));
                    if (args.Processed)
                    {
                        Monitoring.Enable(_channel.SourceId);
                    }
                }
            }
        }

        /// <summary>
        /// Example: two selected channels, both UserDefined with codec "X", both in the same record
        /// mode and container, give codec "X" and the two resource texts. With no selection, or
        /// only channels without state, all three stay null and the labels are cleared.
        /// </summary>
        private void DoUpdateStatusBar()
        {
            string codec = null;
            string mode = null;
            string container = null;
            RemoteGatewayInterface.ChannelState.RecordMode recordMode = default(RemoteGatewayInterface.ChannelState.RecordMode);
            RemoteGatewayInterface.ChannelState.AudioContainer audioContainer = default(RemoteGatewayInterface.ChannelState.AudioContainer);
            // A copy of the selection is taken once, so the count shown matches the channels
            // examined.
            List<ScreenChannel> channels = SelectedChannels;
            foreach (ScreenChannel channel in channels)
            {
                if (channel.State != null)
                {
                    string channelCodec = channel.State.ChannelOutputFormat == RemoteGatewayInterface.ChannelState.OutputFormat.UserDefined
                        ? channel.State.ChannelUserDefinedCodec
                        : m_OriginalCodecName;
                    // A summary field shows text only when every selected channel with state
                    // agrees on it. On the first mismatch it is cleared and the loop stops, which
                    // also leaves any fields not yet checked from the earlier channels.
                    if (codec == null)
                    {
                        codec = channelCodec;
                    }
                    else if (codec != channelCodec)
                    {
                        codec = null;
                        break;
                    }
                    if (mode == null)
                    {
                        // The first channel's mode is kept in recordMode so that later channels
                        // are compared by enum value rather than by the loaded text.
                        recordMode = channel.State.ChannelRecordMode;
                        // The resource key is built from the enum name, for example "RecordMode_"
                        // followed by the mode's name.
                        string modeKey = string.Format("RecordMode_{0}", recordMode);
                        mode = NetUIResources.ResStringLoader.LoadString(modeKey);
                    }
                    else if (recordMode != channel.State.ChannelRecordMode)
                    {
                        mode = null;
                        break;
                    }
                    if (container == null)
                    {
                        audioContainer = channel.State.ChannelAudioContainer;
                        string containerKey = string.Format("AudioContainer_{0}", audioContainer);
                        container = NetUIResources.ResStringLoader.LoadString(containerKey);
                    }
                    else if (audioContainer != channel.State.ChannelAudioContainer)
                    {
                        container = null;
                        break;
                    }
                }
            }
            // Shows selected over total, for example "3/120"; the total includes channels hidden
            // by the privileges filter.
            Count.Text = string.Format("{0}/{1}", channels.Count, ChannelsCount);
            Codec.Text = codec;
            AudioContainer.Text = container;
            Mode.Text = mode;
        }

        /// <summary>
        /// Refreshes the operator list first, then starts a progress worker that rebuilds the tree
        /// off the UI thread.
        /// </summary>
        public void OnRefresh()
        {
            ChannelManager.CTIManager.Instance.Operators.OnRefresh();
            using (new Locker(m_syncRoot))
            {
                // Only one refresh worker runs at a time; a refresh requested while one is busy is
                // ignored. The operators refresh above still runs on every call.
                if (m_refreshWorker != null && m_refreshWorker.IsBusy)
                {
                    return;
                }
                // The worker is attached to the parent control, or to the form when the tree has
                // no parent.
                SLProgressWorker worker = new SLProgressWorker(Parent ?? FindForm());
                m_refreshWorker = worker;
                worker.LockerPanel.Text = Localization.FormRefreshChannels_text;
                worker.DoWork += (s, args) =>
                {
                    // The tree rebuild runs on the worker thread while tree updates are suspended.
                    using (TreeUpdateHelper.Suspend(this))
                    {
                        RebuildTree();
                    }
                };
                // Completion runs under the same lock as the start check, so the busy test in a
                // later call sees either the old worker or null.
                worker.RunWorkerCompleted += (_sender, ea) =>
                {
                    using (new Locker(m_syncRoot))
                    {
                        // Only the current worker clears the field, so a completion from an older
                        // worker does not drop a newer one.
                        if (_sender == m_refreshWorker)
                        {
                            m_refreshWorker = null;
                        }
                    }
                };
                // The worker is started while m_syncRoot is still held, so a second call cannot
                // slip in between the busy check and the start.
                worker.RunWorkerAsync();
            }
        }

        private void UpdateStatusBar()
        {
            // Status bar refreshes are skipped until a selection change or an action sets the
            // flag. The flag is never cleared here, so once set, every view invalidation refreshes
            // the bar.
            if (!m_NeedUpdateStatusBar)
            {
                return;
            }
            // The status labels belong to the UI thread, so calls from model events raised on
            // other threads are marshalled to it.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DoUpdateStatusBar));
                return;
            }
            DoUpdateStatusBar();
        }

        /// <summary>
        /// Each selection change forces a status bar refresh and also turns the flag on for later
        /// view invalidations.
        /// </summary>
        private void ChannelsTree_SelectionChanged(object sender, EventArgs e)
        {
            m_NeedUpdateStatusBar = true;
            UpdateStatusBar();
        }

        private void ChannelsTree_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion

        #region Override

        /// <summary>
        /// Tree model over a ChannelSource. It builds a fresh node tree on each structural change,
        /// answers TreeViewAdv's GetChildren and IsLeaf queries, and updates channel states in
        /// place through ParentArmour.
        /// </summary>
        class ChannelsTreeModel : ITreeModel
        {
            #region Events
            public event EventHandler<TreeModelEventArgs> NodesChanged;
            public event EventHandler<TreeModelEventArgs> NodesInserted;
            public event EventHandler<TreeModelEventArgs> NodesRemoved;
            /// <summary>
            /// RebuildStructure raises this with an empty path after each full rebuild, so the view
            /// reloads everything from the root.
            /// </summary>
            public event EventHandler<TreePathEventArgs> StructureChanged;
            /// <summary>
            /// Raised only after RefreshStructure has applied a non-empty state list, telling the
            /// control to repaint without a structure change.
            /// </summary>
            public event EventHandler<EventArgs> InvalidateView;
            /// <summary>
            /// Raised once the source reports initialization and the first rebuild is done; the
            /// control restores saved layout and sorting in response.
            /// </summary>
            public event EventHandler<EventArgs> Initialized;
            #endregion

            #region Properties

            /// <summary>
            /// Reads the model's own flag. The setter rebuilds only when the value actually
            /// changes.
            /// </summary>
            public bool GroupByStation
            {
                get
                {
                    return m_groupMode.HasFlag(GroupMode.Stations);
                }
                set
                {
                    SetGroupBy(GroupMode.Stations, value);
                }
            }

            public bool GroupByGroup
            {
                get
                {
                    return m_groupMode.HasFlag(GroupMode.Groups);
                }
                set
                {
                    SetGroupBy(GroupMode.Groups, value);
                }
            }

            /// <summary>
            /// Read-only; the source is fixed for the model's lifetime and replacing it means
            /// creating a new model.
            /// </summary>
            public ChannelSource DataSource
            {
                get
                {
                    return m_dataSource;
                }
            }

            /// <summary>
            /// Assigning, even the same instance, stores the sorter under m_syncRoot and rebuilds
            /// the whole structure.
            /// </summary>
            public ChannelsTreeSorter Sorter
            {
                get { return m_sorter; }
                set
                {
                    using (new Locker(m_syncRoot))
                    {
                        m_sorter = value;
                        RebuildStructure();
                    }
                }
            }

            #endregion

            #region Fields

            /// <summary>
            /// Serializes rebuilds and state refreshes against each other.
            /// </summary>
            private object m_syncRoot = new object();

            private GroupMode m_groupMode;
            /// <summary>
            /// Root of the node tree. It is replaced on every rebuild, so nodes from an earlier
            /// tree are never reused.
            /// </summary>
            private Node m_root;
            private ChannelSource m_dataSource;
            private ChannelsTreeSorter m_sorter;
            /// <summary>
            /// True while a rebuild or refresh runs. RefreshStructure skips its work while it is
            /// set.
            /// </summary>
            private volatile bool m_busy = false;
            /// <summary>
            /// Index from station or group ids to parent nodes. It is rebuilt with each new root
            /// and used only by RefreshStructure.
            /// </summary>
            private ParentArmour m_parents;

            #endregion

            /// <summary>
            /// Subscribes to the source's initialization and collection events at once, so a source
            /// that is already initialized does not build a tree until one of them fires. A null
            /// source throws.
            /// </summary>
            public ChannelsTreeModel(ChannelSource _dataSource, GroupMode _mode)
            {
                if (_dataSource != null)
                {
                    m_dataSource = _dataSource;
                    m_groupMode = _mode;
                    m_dataSource.Initialized += DataSource_Initialized;
                    m_dataSource.CollectionChanged += DataSource_CollectionChanged;
                }
                else
                {
                    throw new ArgumentNullException("_dataSource");
                }
            }

            /// <summary>
            /// Collection change handler. A structural change rebuilds every node; any other change
            /// only reapplies states to the existing nodes.
            /// </summary>
            private void DataSource_CollectionChanged(object sender, CollectionChangedEventArgs e)
            {
                if (e.StructureChanged)
                {
                    RebuildStructure();
                }
                else
                {
                    RefreshStructure();
                }
            }

            /// <summary>
            /// The tree is rebuilt before Initialized is raised, so restoring layout and sorting in
            /// the handler rebuilds it again.
            /// </summary>
            private void DataSource_Initialized(object sender, EventArgs e)
            {
                RebuildStructure();
                EventTools.Raize(Initialized, this, EventArgs.Empty);
            }

            /// <summary>
            /// Example: with mode Stations (1), setting Groups gives 1 | 2 = 3 and rebuilds;
            /// setting Groups again leaves 3 unchanged and skips the rebuild.
            /// </summary>
            private void SetGroupBy(GroupMode _group, bool _set)
            {
                bool needRebuild = false;
                if (_set)
                {
                    if (!m_groupMode.HasFlag(_group))
                    {
                        m_groupMode = m_groupMode | _group;
                        needRebuild = true;
                    }
                }
                else
                {
                    if (m_groupMode.HasFlag(_group))
                    {
                        m_groupMode = m_groupMode & ~(_group);
                        needRebuild = true;
                    }
                }
                if (needRebuild)
                {
                    RebuildStructure();
                }
            }

            /// <summary>
            /// An empty path means the root. Otherwise the path's elements are followed level by
            /// level from the root, and null is returned when any element is not found.
            /// </summary>
            public Node FindNode(TreePath _path)
            {
                Node result = m_root;
                if (!_path.IsEmpty())
                {
                    result = FindNode(m_root, _path, 0);
                }
                return result;
            }

            /// <summary>
            /// Depth-first search from the root by channel id. It returns the first match or null,
            /// and under grouping a channel may appear under several groups.
            /// </summary>
            public ChannelNode FindChannelNode(Guid _id)
            {
                return FindChannelNode(m_root, _id);
            }

            private ChannelNode FindChannelNode(Node _parent, Guid _id)
            {
                ChannelNode result = null;
                ChannelNode channelNode = null;
                if (_parent != null)
                {
                    foreach (Node node in _parent.Nodes)
                    {
                        channelNode = node as ChannelNode;
                        if (channelNode != null && channelNode.Id == _id)
                        {
                            result = channelNode;
                        }
                        else
                        {
                            result = FindChannelNode(node, _id);
                        }
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
                return result;
            }

            public IEnumerable GetChildren(TreePath treePath)
            {
                // An unknown path yields no children rather than failing.
                Node node = FindNode(treePath);
                // GetChildren is an iterator, so FindNode runs only when the caller enumerates the
                // result.
                if (node != null && node.Nodes.Count > 0)
                {
                    foreach (Node n in node.Nodes)
                        yield return n;
                }
            }
            private Node FindNode(Node _parent, TreePath _path, int _level)
            {
                foreach (Node node in _parent.Nodes)
                {
                    // Path elements are matched by reference, not by TreeNode.Equals, so a path is
                    // valid only for nodes of the current m_root.
                    if ((object)node == _path.FullPath[_level])
                    {
                        if (_level == _path.FullPath.Length - 1)
                        {
                            return node;
                        }
                        return FindNode(node, _path, _level + 1);
                    }
                }
                return null;
            }

            public bool IsLeaf(TreePath treePath)
            {
                bool value = true;
                // A path whose last node is not a TreeNode, including the root path, is reported
                // as a leaf.
                if (treePath != null && treePath.LastNode is TreeNode)
                {
                    value = (treePath.LastNode as TreeNode).IsLeaf;
                }
                return value;
            }

            /// <summary>
            /// Delegates to the source. RebuildTree calls this before RebuildStructure so the
            /// rebuild reads refreshed data.
            /// </summary>
            public void RefreshModel()
            {
                m_dataSource.RefreshModel();
            }

            public void RebuildStructure()
            {
                // A rebuild requested during another rebuild or refresh waits for the lock
                // rather than being dropped; m_busy is cleared even if the rebuild throws.
                m_busy = true;
                try
                {
                    using (new Locker(m_syncRoot))
                    {
                        // A new root replaces the old one, and ProcessRoot builds a new
                        // ParentArmour for it, so the old node instances are no longer referenced
                        // by the model.
                        ProcessRoot(m_root = new Node());
                    }
                    // An empty TreePath signals that the whole tree changed.
                    EventTools.Raize(StructureChanged, this, new TreePathEventArgs());
                }
                finally
                {
                    m_busy = false;
                }
            }

            /// <summary>
            /// Обновить статусы каналов в дереве
            /// </summary>
            private void RefreshStructure()
            {
                using (new Locker(m_syncRoot))
                {
                    // Skips the update while a full rebuild is running, or before the first
                    // rebuild has created m_parents. Only states of existing nodes are updated
                    // here; no nodes are added or removed.
                    if (!m_busy && m_parents != null)
                    {
                        m_busy = true;

                        // The filter and sort below repeat those in AddChannels, so each parent's
                        // state list comes out in the same order as the nodes AddChannels created.
                        var states = m_dataSource.GetChannels(null, null).ToList();
                        // An empty list returns early without raising InvalidateView, so nodes
                        // keep their last states.
                        if (states.Count > 0)
                        {
                            // Removal runs backwards so that RemoveAt does not shift indices that
                            // have not been visited yet.
                            for (int i = states.Count - 1; i >= 0; i--)
                            {
                                if (!AvailableChanels.Instance.Contains(states[i].SourceId))
                                {
                                    states.RemoveAt(i);
                                }
                            }
                            if (m_sorter != null)
                            {
                                states.Sort(new ScreenChannelComparer(m_sorter));
                            }
                            // Process regroups the list by parent and hands each state to the node
                            // in the same position under that parent.
                            m_parents.Process(states);
                            EventTools.Raize(InvalidateView, this, EventArgs.Empty);
                        }
                        // The flag is cleared whether or not the list was empty.
                        m_busy = false;
                    }
                }
            }
            /// <summary>
            /// Fills a new root according to the grouping flags, then builds the parent index over
            /// the finished tree, which is why ParentArmour is created last.
            /// </summary>
            private void ProcessRoot(Node _node)
            {
                if (_node != null)
                {
                    // Station grouping takes precedence; groups then nest under each station.
                    if (GroupByStation)
                    {
                        AddStations(_node);
                    }
                    else
                    {
                        if (GroupByGroup)
                        {
                            AddGroups(_node, null);
                        }
                        else
                        {
                            AddChannels(_node, null, null);
                        }
                    }
                    m_parents = new ParentArmour(_node, m_groupMode);
                }
            }
            /// <summary>
            /// Under a station, groups are listed for that station only, or its channels are added
            /// directly when group grouping is off.
            /// </summary>
            private void ProcessStation(StationNode _node)
            {
                if (_node != null)
                {
                    if (GroupByGroup)
                    {
                        AddGroups(_node, _node.Station);
                    }
                    else
                    {
                        AddChannels(_node, _node.Station, null);
                    }
                }
            }
            private void ProcessGroup(GroupNode _node)
            {
                if (_node != null)
                {
                    ScreenStation station = null;
                    // A group under a station limits its channels to that station. A top-level
                    // group passes a null station.
                    if (_node.Parent is StationNode)
                    {
                        station = (_node.Parent as StationNode).Station;
                    }
                    AddChannels(_node, station, _node.Group);
                }
            }
            /// <summary>
            /// Stations are sorted with the station comparer when a sorter exists. Each station is
            /// added and then filled with its own groups or channels.
            /// </summary>
            private void AddStations(Node _parent)
            {
                var stations = m_dataSource.GetStations().ToList();
                if (m_sorter != null)
                {
                    stations.Sort(new ScreenStationComparer(m_sorter));
                }

                foreach (var wrapper in
                    stations.Select(x => new StationNode(x)))
                {
                    _parent.Nodes.Add(wrapper);
                    ProcessStation(wrapper);
                }
            }
            private void AddGroups(Node _parent, ScreenStation _station)
            {
                // A null station is passed for top-level groups.
                var groups = m_dataSource.GetGroups(_station).ToList();
                if (m_sorter != null)
                {
                    groups.Sort(new ScreenGroupComparer(m_sorter));
                }

                foreach (var wrapper in
                    groups.Select(x => new GroupNode(x)))
                {
                    _parent.Nodes.Add(wrapper);
                    ProcessGroup(wrapper);
                }
            }
            /// <summary>
            /// Channels for the given station and group, or for either given as null, are kept only
            /// when AvailableChanels allows state monitoring for them. They are then sorted and
            /// wrapped as ChannelNode children of _parent.
            /// </summary>
            private void AddChannels(Node _parent, ScreenStation _station, ScreenGroup _group)
            {
                var states = m_dataSource.GetChannels(_station, _group).ToList();

                for (int i = states.Count - 1; i >= 0; i--)
                {
                    if (!AvailableChanels.Instance.Contains(states[i].SourceId))
                    {
                        states.RemoveAt(i);
                    }
                }

                if (m_sorter != null)
                {
                    states.Sort(new ScreenChannelComparer(m_sorter));
                }
                TreeListTools.AddNodes(_parent, states.Select(x => new ChannelNode(x)));
            }
        }
        /// <summary>
        /// Maps each parent node, the root, a station or a group, to an ItemTag built from its
        /// station and group ids. Process can then send a channel's new state to every parent whose
        /// tag matches the channel's own tags.
        /// </summary>
        private class ParentArmour
        {
            public ScreenChannelComparer Comparer { get; set; }

            /// <summary>
            /// The mode must be the one the tree was built with, because it decides which nodes
            /// count as parents and which ids the tags keep.
            /// </summary>
            public ParentArmour(Node _root, GroupMode _mode)
            {
                if (_root != null)
                {
                    m_root = _root;
                    m_mode = _mode;
                    Initialize();
                }
                else
                {
                    throw new ArgumentNullException("_mode");
                }
            }

            public void Process(IEnumerable<ScreenChannel> _states)
            {
                if (_states != null)
                {
                    // State lists are cleared first because Process is given the full current
                    // channel list on every refresh, not a delta.
                    m_parents.Values.ForEach(x => x.States.Clear());

                    Item parent = null;
                    foreach (ScreenChannel state in _states)
                    {
                        // A channel in several operator groups yields one tag per group, so it is
                        // added to every group parent that matches.
                        foreach (ItemTag tag in ItemTag.ListTags(state, m_mode))
                        {
                            if (m_parents.TryGetValue(tag, out parent))
                            {
                                parent.States.Add(state);
                            }
                        }
                    }
                    using (var profiler = new ChannelManager.TimeProfiler("ChannelTree::Process"))
                    {
                        // Each parent applies its collected states to its own channel children
                        // once all states have been sorted into parents.
                        m_parents.Values.ForEach(x => x.ApplyStates());
                    }
                }
            }

            /// <summary>
            /// Parents whose tags are equal share one dictionary entry, and the later one replaces
            /// the earlier.
            /// </summary>
            private void Initialize()
            {
                Item node = null;
                m_parents = new Dictionary<ItemTag, Item>();
                foreach (Node child in EnumerateParents(m_root))
                {
                    node = new Item(child, m_mode);
                    m_parents[node.Tag] = node;
                }
            }

            /// <summary>
            /// Example with Stations|Groups: for root → station S → group G, this yields G only.
            /// With Stations alone it yields S, and with Groups alone it yields each top-level
            /// group.
            /// </summary>
            private IEnumerable<Node> EnumerateParents(Node _parent)
            {
                // With no grouping, the root itself is the only parent. With Groups on, a station
                // is descended into so that only its group nodes become parents.
                if (m_mode != GroupMode.None)
                {
                    foreach (Node node in _parent.Nodes)
                    {
                        if (node is StationNode)
                        {
                            if (m_mode.HasFlag(GroupMode.Groups))
                            {
                                foreach (Node child in EnumerateParents(node))
                                {
                                    yield return child;
                                }
                            }
                            else
                            {
                                yield return node;
                            }
                        }
                        else if (node is GroupNode)
                        {
                            yield return node;
                        }
                    }
                }
                else
                {
                    yield return _parent;
                }
            }

            private Node m_root;
            private GroupMode m_mode;
            private Dictionary<ItemTag, Item> m_parents;

            /// <summary>
            /// One parent node and the states gathered for it during the current Process call.
            /// </summary>
            private class Item
            {
                private Node m_node;
                private ItemTag m_tag;
                private List<ScreenChannel> m_states = new List<ScreenChannel>();

                public Node Node { get { return m_node; } }
                public ItemTag Tag { get { return m_tag; } }
                public List<ScreenChannel> States { get { return m_states; } }

                public Item(Node _node, GroupMode _groupMode)
                {
                    if (_node != null)
                    {
                        m_tag = new ItemTag(m_node = _node, _groupMode);
                    }
                    else
                    {
                        throw new ArgumentNullException("_node");
                    }
                }

                /// <summary>
                /// An empty state list leaves every channel node under this parent holding its
                /// previous channel.
                /// </summary>
                public void ApplyStates()
                {
                    int i = 0;
                    ChannelNode node = null;
                    if (m_states != null && m_states.Count > 0)
                    {
                        foreach (Node child in m_node.Nodes)
                        {
                            if ((node = (child as ChannelNode)) != null)
                            {
                                // This relies on the children of this parent being in the same
                                // order as the sorted states handed to Process. The i-th
                                // ChannelNode receives the i-th state, so a different sort order
                                // or a different set of available channels would put the wrong
                                // channel on a node. Any extra states beyond the number of nodes
                                // are ignored.
                                node.Channel = m_states[i];
                                if (((++i) >= m_states.Count)) break;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Key for parent lookup: a station id and a group id, where ids outside the grouping
            /// mode are left empty.
            /// </summary>
            private class ItemTag
            {
                public Guid StationId { get; private set; }

                public Guid GroupId { get; private set; }

                public ItemTag(Guid _stationId, Guid _groupId, GroupMode _groupMode)
                {
                    SetIds(_stationId, _groupId, _groupMode);
                }

                /// <summary>
                /// A station node gives its own id. A group node gives its id plus its parent
                /// station's id, which is empty for a top-level group. Any other node, such as the
                /// root, gives two empty ids.
                /// </summary>
                public ItemTag(Node _node, GroupMode _groupMode)
                {
                    if (_node != null)
                    {
                        Guid stationd = Guid.Empty, groupId = Guid.Empty;
                        if (_node is StationNode)
                        {
                            stationd = GetNodeId(_node as StationNode);
                        }
                        else
                        {
                            if (_node is GroupNode)
                            {
                                groupId = GetNodeId(_node as GroupNode);
                                stationd = GetNodeId(_node.Parent as StationNode);
                            }
                        }
                        SetIds(stationd, groupId, _groupMode);
                    }
                    else
                    {
                        throw new ArgumentNullException("_node");
                    }
                }

                private void SetIds(Guid _stationId, Guid _groupId, GroupMode _groupMode)
                {
                    // Ids outside the active grouping mode stay Guid.Empty. This lets a channel's
                    // tag equal its parent's tag only on the dimensions the tree is actually
                    // grouped by.
                    if ((_groupMode & GroupMode.Stations) == GroupMode.Stations)
                    {
                        StationId = _stationId;
                    }
                    if ((_groupMode & GroupMode.Groups) == GroupMode.Groups)
                    {
                        GroupId = _groupId;
                    }
                }

                /// <summary>
                /// Returns an empty id for null, which covers a group whose parent is not a
                /// station.
                /// </summary>
                private Guid GetNodeId(TreeNode _node)
                {
                    return _node != null ? _node.Id : Guid.Empty;
                }

                /// <summary>
                /// Example with Stations|Groups: a channel on station S whose operator belongs to
                /// G1 and G2 yields (S,G1) and (S,G2). With Stations only it yields (S, empty),
                /// which equals the tag of station node S.
                /// </summary>
                public static IEnumerable<ItemTag> ListTags(ScreenChannel _channel, GroupMode _groupMode)
                {
                    if (_channel != null)
                    {
                        if (_groupMode != GroupMode.None)
                        {
                            Guid stationId = Guid.Empty;
                            // With no operator or no groups, the channel uses an empty group id.
                            // It then matches only a parent whose tag also has an empty GroupId.
                            IEnumerable<Guid> groupsId = new Guid[] { Guid.Empty };

                            if (_channel.Station != null)
                            {
                                stationId = _channel.Station.Id;
                            }
                            if (_groupMode.HasFlag(GroupMode.Groups))
                            {
                                if (_channel.Operator != null)
                                {
                                    if (_channel.Operator.Groups.Length > 0)
                                    {
                                        groupsId = _channel.Operator.Groups.Select(x => x.Id);
                                    }
                                }
                            }
                            foreach (Guid groupId in groupsId)
                            {
                                yield return new ItemTag(stationId, groupId, _groupMode);
                            }
                        }
                        else
                        {
                            // With no grouping, the only tag is two empty ids, which equals the
                            // root's tag.
                            yield return new ItemTag(Guid.Empty, Guid.Empty, GroupMode.None);
                        }
                    }
                }

                public override int GetHashCode()
                {
                    // The hash must agree with Equals, which compares StationId and GroupId only.
                    return StationId.GetHashCode() ^ GroupId.GetHashCode();
                }

                /// <summary>
                /// Two tags are equal when both ids match, so tags built from a node and from a
                /// channel meet in the dictionary.
                /// </summary>
                public override bool Equals(object obj)
                {
                    bool value = ReferenceEquals(this, obj);
                    if (!value)
                    {
                        ItemTag item = obj as ItemTag;
                        if (item != null)
                        {
                            value = StationId == item.StationId && GroupId == item.GroupId;
                        }
                    }
                    return value;
                }
            }
        }

        /// <summary>
        /// Cache of whether each channel id may be shown, based on its state-monitoring privilege.
        /// The single instance is created on first use and subscribes to rights changes at that
        /// point.
        /// </summary>
        private class AvailableChanels
        {
            private static AvailableChanels m_instance = new AvailableChanels();

            private object m_syncRoot = new object();
            private Dictionary<Guid, bool> m_cache;

            public static AvailableChanels Instance { get { return m_instance; } }

            private AvailableChanels()
            {
                ArGui.ArManager.Instance.OnRightsChanged += new ArGui.ArManager.ArManagerDelegate(OnRightsChanged);
                ClearCache();
            }

            /// <summary>
            /// Every channel filter in the model calls this. Only the first query for an id reaches
            /// ArManager until the next rights change.
            /// </summary>
            public bool Contains(Guid _channelId)
            {
                bool value = false;
                using (new Locker(m_syncRoot))
                {
                    // A missing entry is resolved once through the privileges lookup and then
                    // cached. A null privileges result is cached as false. The cache is dropped
                    // whenever rights change.
                    if (!m_cache.TryGetValue(_channelId, out value))
                    {
                        var privs = ArGui.ArManager.Instance.GetSourcePrivileges(_channelId);
                        if (privs != null)
                        {
                            value = privs.CanStateMonitoring;
                        }
                        m_cache[_channelId] = value;
                    }
                }
                return value;
            }

            /// <summary>
            /// A new dictionary replaces the old one under the lock, so a lookup in progress never
            /// sees a partly cleared cache.
            /// </summary>
            public void ClearCache()
            {
                using (new Locker(m_syncRoot))
                {
                    m_cache = new Dictionary<Guid, bool>();
                }
            }

            private void OnRightsChanged()
            {
                ClearCache();
            }
        }

        /// <summary>
        /// Base for the three comparers. It requires a non-null sorter and iterates the sorter's
        /// column and order elements in sequence.
        /// </summary>
        private abstract class ScreenComparer
        {
            private ChannelsTreeSorter m_sorter;

            protected ChannelsTreeSorter Sorter
            {
                get { return m_sorter; }
            }

            public ScreenComparer(ChannelsTreeSorter _sorter)
            {
                if (_sorter != null)
                {
                    m_sorter = _sorter;
                }
                else
                {
                    throw new ArgumentNullException("_sorter");
                }
            }
        }

        /// <summary>
        /// Orders stations for AddStations.
        /// </summary>
        private class ScreenStationComparer : ScreenComparer, IComparer<ScreenStation>
        {

            public ScreenStationComparer(ChannelsTreeSorter _sorter) : base(_sorter) { }

            public int Compare(ScreenStation x, ScreenStation y)
            {
                int result = 0;
                if (!x.Equals(y))
                {
                    foreach (var element in Sorter)
                    {
                        switch (element.Column)
                        {
                            case ChannelsTreeSorter.Column.Name:
                                result = string.Compare(x.Name, y.Name);
                                break;
                        }
                        if (result != 0)
                        {
                            // Ascending negates the raw comparison, as in the channel comparer, so
                            // a raw string.Compare result orders descending. Only the Name column
                            // is compared; any other sort column leaves stations at 0, so their
                            // order is unspecified.
                            if (element.Order == SortOrder.Ascending)
                            {
                                result = -result;
                            }
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Orders groups for AddGroups. Only the Name column is compared; under any other sort
        /// column all groups compare 0, and Ascending negates the raw string comparison.
        /// </summary>
        private class ScreenGroupComparer : ScreenComparer, IComparer<ScreenGroup>
        {

            public ScreenGroupComparer(ChannelsTreeSorter _sorter) : base(_sorter) { }

            public int Compare(ScreenGroup x, ScreenGroup y)
            {
                int result = 0;
                if (!x.Equals(y))
                {
                    foreach (var element in Sorter)
                    {
                        switch (element.Column)
                        {
                            case ChannelsTreeSorter.Column.Name:
                                result = string.Compare(x.Name, y.Name);
                                break;
                        }
                        if (result != 0)
                        {
                            if (element.Order == SortOrder.Ascending)
                            {
                                result = -result;
                            }
                            break;
                        }
                    }
                }
                return result;
            }
        }

        private class ScreenChannelComparer : ScreenComparer, IComparer<ScreenChannel>
        {

            public ScreenChannelComparer(ChannelsTreeSorter _sorter) : base(_sorter) { }

            /// <summary>
            /// Orders channels for AddChannels and RefreshStructure. The two must agree, because
            /// ApplyStates pairs states with nodes by position.
            /// </summary>
            public int Compare(ScreenChannel x, ScreenChannel y)
            {
                int result = 0;
                // The same instance is always equal. A null channel sorts before any non-null one,
                // before the sort direction is applied.
                if (ReferenceEquals(x, y))
                {
                    result = 0;
                }
                else
                {
                    if (x == null || y == null)
                    {
                        result = x == null ? -1 : 1;
                    }
                    else
                    {
                        foreach (var element in Sorter)
                        {
                            switch (element.Column)
                            {
                                case ChannelsTreeSorter.Column.Identifier:
                                    // Equal number strings fall back to the source identifier.
                                    // Otherwise both are parsed and an unparsable one counts as 0.
                                    // For example, "5" against "12" gives 5 < 12, a raw -1, which
                                    // Ascending turns into 1.
                                    if (x.ChannelNumber == y.ChannelNumber)
                                    {
                                        result = string.Compare(x.SourceIdentifier, y.SourceIdentifier);
                                    }
                                    else
                                    {
                                        int ix = 0, iy = 0;
                                        int.TryParse(x.ChannelNumber, out ix);
                                        int.TryParse(y.ChannelNumber, out iy);
                                        result = ix < iy ? -1 : 1;
                                    }
                                    break;
                                case ChannelsTreeSorter.Column.Name:
                                case ChannelsTreeSorter.Column.Operator:
                                case ChannelsTreeSorter.Column.Near:
                                case ChannelsTreeSorter.Column.Far:
                                case ChannelsTreeSorter.Column.Group:
                                    string sx = GetChannelString(x, element.Column);
                                    string sy = GetChannelString(y, element.Column);
                                    result = string.Compare(sx, sy);
                                    break;
                                case ChannelsTreeSorter.Column.Audio:
                                case ChannelsTreeSorter.Column.Video:
                                    // Record modes are compared as enum values after the pause bit
                                    // is removed.
                                    var rx = GetChannelRecordMode(x, element.Column);
                                    var ry = GetChannelRecordMode(y, element.Column);

                                    // The paused flag is cleared before comparing, so a paused
                                    // channel sorts together with the same mode without the pause.
                                    if (rx.HasFlag(DomainModel.SourceMode.DF_RECORDING_PAUSED))
                                    {
                                        rx = rx & ~DomainModel.SourceMode.DF_RECORDING_PAUSED;
                                    }
                                    if (ry.HasFlag(DomainModel.SourceMode.DF_RECORDING_PAUSED))
                                    {
                                        ry = ry & ~DomainModel.SourceMode.DF_RECORDING_PAUSED;
                                    }
                                    if (rx != ry)
                                    {
                                        result = rx < ry ? -1 : 1;
                                    }
                                    break;
                                case ChannelsTreeSorter.Column.Duration:
                                    // Compares the raw duration values; equal durations leave the
                                    // result 0, so the next sort element may decide.
                                    if (x.Duration != y.Duration)
                                    {
                                        result = x.Duration < y.Duration ? -1 : 1;
                                    }
                                    break;
                                case ChannelsTreeSorter.Column.Direction:
                                    // Directions are compared by their underlying integer values.
                                    if (x.Direction != y.Direction)
                                    {
                                        result = (int)x.Direction < (int)y.Direction ? -1 : 1;
                                    }
                                    break;
                            }
                            // The first column with a non-zero result decides. Ascending negates
                            // the raw result, so the raw comparison gives descending order.
                            if (result != 0)
                            {
                                if (element.Order == SortOrder.Ascending)
                                {
                                    result = -result;
                                }
                                break;
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Columns other than Audio and Video give DF_NONE.
            /// </summary>
            private DomainModel.SourceMode GetChannelRecordMode(ScreenChannel _channel, ChannelsTreeSorter.Column _column)
            {
                DomainModel.SourceMode result = DomainModel.SourceMode.DF_NONE;
                switch (_column)
                {
                    case ChannelsTreeSorter.Column.Audio:
                        result = _channel.AudioMode;
                        break;
                    case ChannelsTreeSorter.Column.Video:
                        result = _channel.VideoMode;
                        break;
                }
                return result;
            }

            /// <summary>
            /// Columns without a string mapping give an empty string, so they all compare equal.
            /// </summary>
            private string GetChannelString(ScreenChannel _channel, ChannelsTreeSorter.Column _column)
            {
                string result = String.Empty;
                switch (_column)
                {
                    case ChannelsTreeSorter.Column.Name:
                        result = _channel.SourceName;
                        break;
                    case ChannelsTreeSorter.Column.Near:
                        result = _channel.NearName;
                        break;
                    case ChannelsTreeSorter.Column.Far:
                        result = _channel.FarName;
                        break;
                    case ChannelsTreeSorter.Column.Operator:
                        result = _channel.OperatorName;
                        break;
                    case ChannelsTreeSorter.Column.Group:
                        result = _channel.GroupsList;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Single shared table of node icons filled from the control's image lists. Each property
        /// reads a slot by its ImageIndex.
        /// </summary>
        private class IconManager
        {
            #region Static

            private static IconManager m_instance = new IconManager();

            public static IconManager Instance { get { return m_instance; } }

            #endregion

            #region Properties
            public Image ChannelSb { get { return m_images[(int)ImageIndex.ChannelSb]; } }
            public Image ChannelIp { get { return m_images[(int)ImageIndex.ChannelIp]; } }
            public Image Station { get { return m_images[(int)ImageIndex.Station]; } }
            public Image Group { get { return m_images[(int)ImageIndex.Group]; } }
            public Image Monitoring { get { return m_images[(int)ImageIndex.Monitoring]; } }
            /// <summary>
            /// No image is stored for this slot; it stands for drawing nothing in an icon column.
            /// </summary>
            public Image Void { get { return null; } }
            public Image Disabled { get { return m_images[(int)ImageIndex.Disabled]; } }
            public Image Enabled { get { return m_images[(int)ImageIndex.Enabled]; } }
            public Image Ringing { get { return m_images[(int)ImageIndex.Ringing]; } }
            public Image Recording { get { return m_images[(int)ImageIndex.Recording]; } }
            public Image EnabledPause { get { return m_images[(int)ImageIndex.EnabledPause]; } }
            public Image RecordingPause { get { return m_images[(int)ImageIndex.RecordingPause]; } }
            public Image Incoming { get { return m_images[(int)ImageIndex.Incoming]; } }
            public Image Outgoing { get { return m_images[(int)ImageIndex.Outgoing]; } }
            public Image Calling { get { return m_images[(int)ImageIndex.Calling]; } }
            public Image Single { get { return m_images[(int)ImageIndex.GroupSingle]; } }
            public Image Master { get { return m_images[(int)ImageIndex.GroupMaster]; } }
            public Image Slave { get { return m_images[(int)ImageIndex.GroupSlave]; } }
            #endregion

            #region Fields
            private Image[] m_images;
            #endregion

            /// <summary>
            /// Write-only setters copy images out of the list by position. The list must hold at
            /// least as many images as the highest index read: five here, six for States and three
            /// each for Directions and GroupedStates.
            /// </summary>
            public ImageList Nodes
            {
                set
                {
                    // Index positions follow the order of the images in the designer's image
                    // lists; reordering those lists changes which icon each property returns.
                    m_images[(int)ImageIndex.Station] = value.Images[0];
                    m_images[(int)ImageIndex.Group] = value.Images[1];
                    m_images[(int)ImageIndex.ChannelSb] = value.Images[2];
                    m_images[(int)ImageIndex.ChannelIp] = value.Images[3];
                    m_images[(int)ImageIndex.Monitoring] = value.Images[4];
                }
            }

            public ImageList States
            {
                set
                {
                    m_images[(int)ImageIndex.Disabled] = value.Images[0];
                    m_images[(int)ImageIndex.Enabled] = value.Images[1];
                    m_images[(int)ImageIndex.Ringing] = value.Images[2];
                    m_images[(int)ImageIndex.Recording] = value.Images[3];
                    m_images[(int)ImageIndex.EnabledPause] = value.Images[4];
                    m_images[(int)ImageIndex.RecordingPause] = value.Images[5];
                }
            }

            public ImageList Directions
            {
                set
                {
                    m_images[(int)ImageIndex.Incoming] = value.Images[0];
                    m_images[(int)ImageIndex.Outgoing] = value.Images[1];
                    m_images[(int)ImageIndex.Calling] = value.Images[2];
                }
            }

            public ImageList GroupedStates
            {
                set
                {
                    m_images[(int)ImageIndex.GroupSingle] = value.Images[0];
                    m_images[(int)ImageIndex.GroupMaster] = value.Images[1];
                    m_images[(int)ImageIndex.GroupSlave] = value.Images[2];
                }
            }

            private IconManager()
            {
                // The array has one slot per ImageIndex name, and each slot stays null until its
                // image list setter has run.
                int length = Enum.GetNames(typeof(ImageIndex)).Length;
                m_images = new Image[length];
            }
        }
        /// <summary>
        /// Base for station, group and channel nodes. Equality by Id and Type lets ApplySorting
        /// restore selection and expansion onto new node objects with the same identity.
        /// </summary>
        private abstract class TreeNode : Node
        {
            public abstract string Name { get; }
            public abstract string Identifier { get; }
			public abstract Guid Id { get; }
			public abstract NodeType Type { get; }
			public abstract Color BackColor { get; }
			#region Compare

			public override int GetHashCode()
			{
				// Id and Type together identify a node, so a station and a group with the same
				// Guid stay distinct.
				return Id.GetHashCode() ^ Type.GetHashCode();
			}
			public override bool Equals(object obj)
			{
				TreeNode node = obj as TreeNode;
				bool value = node != null;
				if (value)
				{
					value = Id == node.Id && Type == node.Type;
				}
				return value;
			}
			#endregion
		}
        /// <summary>
        /// Row for one channel. Its identity is the channel's SourceId, while the ScreenChannel it
        /// holds is replaced by ApplyStates whenever states refresh.
        /// </summary>
        private class ChannelNode : TreeNode
        {
            private ScreenChannel m_channel;
            private string m_groups;

			/// <summary>
			/// Only VoIP and trunk source types have an icon; any other type shows none.
			/// </summary>
			public Image Icon
			{
				get
				{
					Image icon = null;
					switch (Channel.Type)
					{
						case DomainModel.SourceType.ST_2W_VOIP:
							icon = IconManager.Instance.ChannelIp;
							break;
						case DomainModel.SourceType.ST_2W_TRUNK:
							icon = IconManager.Instance.ChannelSb;
							break;
					}
					return icon;
				}
			}
			public override string Identifier
			{
				get { return m_channel.SourceIdentifier; }
			}
			public override string Name
			{
				get { return m_channel.SourceName; }
			}

			public override NodeType Type
			{
				get
				{
					return NodeType.Channel;
				}
			}

			/// <summary>
			/// Passed straight from the channel, while station and group nodes return -1.
			/// </summary>
			public int Level
            {
                get
                {
                    return m_channel.Level;
                }
            }
            /// <summary>
            /// The master flag is checked first, so a channel with both master and slave flags
            /// shows the master icon.
            /// </summary>
            public Image GroupedState
            {
                get
                {
                    Image icon = IconManager.Instance.Single;
					if (m_channel.GroupedState.HasFlag(DomainModel.GroupedChannelState.DF_MASTER_CHANNEL))
					{
						icon = IconManager.Instance.Master;
					}
					else
					{
						if (m_channel.GroupedState.HasFlag(DomainModel.GroupedChannelState.DF_SLAVE_CHANNEL))
						{
							icon = IconManager.Instance.Slave;
						}
					}
                    return icon;
                }
            }

			public Image Audio
			{
				get
				{
					return GetSourceModeImage(m_channel.AudioMode, m_channel.GroupedState);
				}
			}
			public Image Video
			{
				get
				{
					return GetSourceModeImage(m_channel.VideoMode, m_channel.GroupedState);
				}
			}

			public Image Monitor
			{
				get
				{
					Image icon = IconManager.Instance.Void;
					// Only the single channel held in Monitoring shows the icon; all other
					// channels get no image.
					if (Monitoring.ChannelId == Id)
					{
						icon = IconManager.Instance.Monitoring;
					}
					return icon;
				}
			}

			public string Near
			{
				get
				{
					return m_channel.NearName;
				}
			}

			/// <summary>
			/// A channel that is calling shows the calling icon whatever its direction. Directions
			/// other than incoming and outgoing show none.
			/// </summary>
			public Image Direction
			{
				get
				{
					Image icon = null;
					if (Channel.IsCalling)
					{
						icon = IconManager.Instance.Calling;
					}
					else
					{
						switch (m_channel.Direction)
						{
							case DomainModel.CallDirection.DF_INCOMING:
								icon = IconManager.Instance.Incoming;
								break;
							case DomainModel.CallDirection.DF_OUTGOING:
								icon = IconManager.Instance.Outgoing;
								break;
						}
					}
					return icon;
				}
			}

			public string Far
			{
				get
				{
					return m_channel.FarName;
				}
			}

			public TimeSpan Duration
            {
                get
                {
                    // Duration is a count of seconds. For example, 125 gives 00:02:05.
                    return new TimeSpan(0, 0, m_channel.Duration);
                }
			}

			/// <summary>
			/// Empty when the channel has no operator, so the column shows a blank cell.
			/// </summary>
			public string Operator
			{
				get
				{
					return m_channel.Operator == null ? string.Empty : m_channel.Operator.Name;
				}
			}

			public Guid OperatorId
			{
				get
				{
					return m_channel.Operator == null ? Guid.Empty : m_channel.Operator.Id;
				}
			}

            public string StationName
            {
                get
                {
                    return m_channel.Station == null ? string.Empty : m_channel.Station.Name;
                }
            }

			public string Address
			{
				get
				{
					return m_channel.LocalAddress;
				}
			}

			/// <summary>
			/// Computed on first read and cached. For example, operator groups named "Alpha" and
			/// "Beta" give "Alpha, Beta", and no operator or no groups gives an empty string.
			/// </summary>
			public string Groups
			{
				get
				{
					if (m_groups == null)
					{
						if (m_channel.Operator != null && m_channel.Operator.Groups.Length > 0)
						{
							m_groups = String.Join(", ", m_channel.Operator.Groups.Select(x => x.Name).ToArray());
						}
						else
						{
							m_groups = string.Empty;
						}
					}
					return m_groups;
				}
			}

			public override Guid Id
			{
				get { return m_channel.SourceId; }
			}

			public ScreenChannel Channel
            {
                get
                {
                    return m_channel;
                }
                internal set
                {
                    Guid operatorId = OperatorId;
                    m_channel = value;
                    // Cached group names are reset only when the operator id changes. A change in
                    // the operator's groups under the same id keeps the old text.
                    if (operatorId != OperatorId)
                    {
                        m_groups = null;
                    }
                }
            }

            /// <summary>
            /// Recomputed from the current line state on every read, so a state refresh changes the
            /// row colour without any further step.
            /// </summary>
            public override Color BackColor
            {
                get
                {
                    return GetBackgroundColor();
                }
			}

			#region Construction
			/// <summary>
			/// A null channel throws, so every ChannelNode has a channel and its members can read
			/// m_channel without checks.
			/// </summary>
			public ChannelNode(ScreenChannel _channel)
			{
				if (_channel != null)
				{
					m_channel = _channel;
				}
				else
				{
					throw new ArgumentNullException("_channel");
				}
			}
			#endregion

			#region Helper

			private Image GetSourceModeImage(DomainModel.SourceMode _mode, DomainModel.GroupedChannelState _grouped)
            {
                Image icon = IconManager.Instance.Disabled;
				// Icon choice: disabled unless recording is enabled, then started or idle, each
				// with a paused variant when the grouped state has monitoring paused.
				if (_mode.HasFlag(DomainModel.SourceMode.DF_RECORDING_ENABLED))
				{
					if (_mode.HasFlag(DomainModel.SourceMode.DF_RECORDING_STARTED))
					{
						if (_grouped.HasFlag(DomainModel.GroupedChannelState.DF_MONITORING_PAUSED))
						{
							icon = IconManager.Instance.RecordingPause;
						}
						else
						{
							icon = IconManager.Instance.Recording;
						}
					}
					else
					{
						if (_grouped.HasFlag(DomainModel.GroupedChannelState.DF_MONITORING_PAUSED))
						{
							icon = IconManager.Instance.EnabledPause;
						}
						else
						{
							icon = IconManager.Instance.Enabled;
						}
					}
				}
				return icon;
			}

            private Color GetBackgroundColor()
            {
                Color result = Color.Empty;
				// Line states not listed return Color.Empty, and RowDraw then uses the alternating
				// idle colours.
				switch (Channel.LineState)
				{
					case DomainModel.LineState.LS_DEFAULT:
						result = ColorManager.Instance.ChannelUndefined;
						break;
					case DomainModel.LineState.LS_BUSY:
						result = ColorManager.Instance.ChannelCall;
						break;
					case DomainModel.LineState.LS_DISC:
						result = ColorManager.Instance.ChannelNoConnection;
						break;
					case DomainModel.LineState.LS_BREAK:
						result = ColorManager.Instance.ChannelLineBreak;
						break;
				}
                return result;
            }

			#endregion
		}
		/// <summary>
		/// Row for an operator group. Its children are the group's channels, limited to the parent
		/// station when grouped by station as well.
		/// </summary>
		private class GroupNode : TreeNode
        {
            private ScreenGroup m_group;

            public override string Name
            {
                get
                {
                    // A group with an empty or null name shows a localized placeholder instead.
                    if (string.IsNullOrEmpty(m_group.Name))
                    {
                        return NetUIResources.ResStringLoader.LoadString("GroupListEditor_GroupEmpty");
                    }
                    return m_group.Name;
                }
            }
            public override string Identifier
            {
                get { return string.Empty; }
            }
            
            public override Guid Id
			{
				get
				{
					return m_group != null ? m_group.Id : Guid.Empty;
				}
			}

			public override NodeType Type
			{
				get
				{
					return NodeType.Group;
				}
			}


			/// <summary>
			/// Every group row shows the same group icon.
			/// </summary>
			public Image Icon
			{
				get
				{
					return IconManager.Instance.Group;
				}
			}

			public ScreenGroup Group
			{
				get
				{
					return m_group;
				}
			}

			public override Color BackColor
			{
				get
				{
					return Color.Empty;
				}
			}

			public int Level
            {
                get
                {
                    // Stations and groups return -1 for the level column bound to "Level".
                    return -1;
                }
            }

            #region Construction
            public GroupNode(ScreenGroup _group)
			{
				if (_group != null)
				{
					m_group = _group;
				}
				else
				{
					throw new ArgumentNullException("_group");
				}
			}
			#endregion
		}
		/// <summary>
		/// Row for a station. Its children are its groups or its channels, depending on
		/// GroupByGroup.
		/// </summary>
		private class StationNode : TreeNode
        {
            private ScreenStation m_station;
            public override string Name
            {
                get
                {
                    return m_station.Name;
                }
            }
			public override string Identifier
			{
				get
				{
					return string.Empty;
				}
			}

			public Image Icon
			{
				get
				{
					return IconManager.Instance.Station;
				}
			}

			public override NodeType Type
			{
				get
				{
					return NodeType.Station;
				}
			}


			public override Guid Id
			{
				get
				{
					return m_station.Id;
				}
			}

			public ScreenStation Station
			{
				get
				{
					return m_station;
				}
			}

			public override Color BackColor
			{
				get
				{
					return Color.Empty;
				}
			}

			public int Level
            {
                get
                {
                    return -1;
                }
            }

        #region Construction
        public StationNode(ScreenStation _station)
			{
				if (_station != null)
				{
					m_station = _station;
				}
				else
				{
                    // The parameter name passed here does not match the constructor parameter.
                    throw new ArgumentNullException("_wrapper");
                }
            }
            #endregion
        }
        
        /// <summary>
        /// Kind of tree row; TreeNode equality compares it together with the Id.
        /// </summary>
        private enum NodeType
        {
			Station,
			Group,
			Channel
        }

		/// <summary>
		/// Fixed row colours for line states and idle rows. Each property returns a new Color value
		/// on every read.
		/// </summary>
		public class ColorManager
		{
			public Color ChannelUndefined
			{
				get
				{
					return Color.FromArgb(250, 244, 225);
				}
			}
			public Color ChannelIdle
			{
				get
				{
					return Color.White;
				}
			}
			public Color ChannelIdleAlternate
			{
				get
				{
					return Color.FromArgb(249, 249, 249);
				}
			}
			public Color ChannelCall
			{
				get
				{
					return Color.FromArgb(228, 255, 202);
				}
			}
			public Color ChannelNoConnection
			{
				get
				{
					return Color.FromArgb(242, 242, 242);
				}
			}
			public Color ChannelLineBreak
			{
				get
				{
					return Color.FromArgb(252, 152, 152);
				}
			}

			public static ColorManager Instance
			{
				get
				{
					return m_instance;
				}
			}

			private static ColorManager m_instance = new ColorManager();

			private ColorManager()
			{
			}
		}
		/// <summary>
		/// Processed starts false, so a request with no handlers, or whose handlers leave it false,
		/// changes nothing.
		/// </summary>
		public class MonitringRequestEventArgs : EventArgs
		{
			public ScreenChannel Channel
			{
				get;
				private set;
			}

			public bool Enable
			{
				get;
				private set;
			}

			public bool Processed
			{
				get;
				set;
			}

			public MonitringRequestEventArgs(ScreenChannel _channel, bool _enable)
			{
				Channel = _channel;
				Enable = _enable;
			}
		}
		/// <summary>
		/// Process-wide state of the one monitored channel, shared by every ChannelsTree through
		/// its static members.
		/// </summary>
		internal class Monitoring
		{
			public static event EventHandler StateChanged;

			public static Guid ChannelId
			{
				get
				{
					return m_channelId;
				}
			}

			public static bool Enabled
			{
				get
				{
					// Monitoring is on exactly when a channel id is set, so at most one channel is
					// monitored at a time.
					return m_channelId != Guid.Empty;
				}
			}

			private static Guid m_channelId = Guid.Empty;
			private static object m_syncRoot = new object();

			/// <summary>
			/// Replaces any previously monitored channel and raises StateChanged even when the id
			/// is unchanged.
			/// </summary>
			public static void Enable(Guid _channelId)
			{
				using (new Locker(m_syncRoot))
				{
					m_channelId = _channelId;
					// StateChanged is raised inside the lock, so handlers run while m_syncRoot is
					// held.
					OnStateChanged();
				}
			}

			/// <summary>
			/// Clears the id, which makes Enabled false and hides every Monitor icon.
			/// </summary>
			public static void Disable()
			{
				using (new Locker(m_syncRoot))
				{
					m_channelId = Guid.Empty;
					OnStateChanged();
				}
			}

			/// <summary>
			/// Handlers receive a null sender, since the state is static.
			/// </summary>
			private static void OnStateChanged()
			{
				if (StateChanged != null)
				{
					StateChanged(null, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Flags used both by the control's local copy and by the model; 3 means stations with
		/// groups nested inside them.
		/// </summary>
		[Flags]
		private enum GroupMode
		{
			None = 0,
			Stations = 1,
			Groups = 2
		}
		#endregion

		#region Controls
		/// <summary>
		/// Holds the call-label subscriptions and colour labels that this control exposes.
		/// </summary>
		private ChannelsTreeContextMenu mnuContext;

		private TreeColumn clmName;
		private TreeColumn clmAudio;
		private TreeColumn clmMonitor;
		private TreeColumn clmDuration;
		private TreeColumn clmNear;
		private TreeColumn clmDirection;
		private TreeColumn clmFar;
		private TreeColumn clmOperator;

		private NodeIcon imgIcom;
		private NodeTextBox lblName;
		private NodeIcon imgAudio;
		private NodeTextBox lblDuration;
		private NodeTextBox lblNear;
		private NodeIcon imgDirection;
		private NodeTextBox lblFar;
		private NodeIcon imgVideo;
		private NodeTextBox lblOperator;
		/// <summary>
		/// IconManager reads images from these lists by position, so their order must match the
		/// index mapping in its setters.
		/// </summary>
		private ImageList imlNodes;
		private ImageList imlStates;
		private ImageList imlDirection;
		private NodeTextBox lblStation;
		private TreeColumn clmStation;
		private TreeColumn clmLevel;
		private NodeProgress barProgress;
		private NodeIcon imgMonitor;
		private TreeColumn clmGroup;
		private NodeTextBox lblGroup;
		private TreeColumn clmIdentifier;
		private NodeTextBox lblIdentifier;
		private TreeColumn clmAddress;
		private NodeTextBox lblAddress;
		private ImageList imlGroupedState;
		private NodeIcon imgGrouped;
		#endregion
	}
}
