using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataClient;
using DataService;
using EnumDescriptors;

namespace DBLogView
{
    /// <summary>
    /// The event log ([dbo].[EventLog], written by DBLoggerLib.DBLogger) of a period: GetEvents reads it
    /// (off the UI thread), UpdateList shows it with the counts of events, errors and warnings.
    /// </summary>
    public class UCLogView : UserControl
    {
        public delegate void FilterChangedHandler();

        /// <summary>
        /// The filter of event types changed
        /// </summary>
        public event FilterChangedHandler OnFilterChanged;

        // Levels of EnumDescriptors.EventType
        private const int ErrorType = 10, WarnType = 20;

        private DataGridView m_Grid;
        private ComboBox m_TypeFilter;
        private DataTable m_Loaded;
        private object m_ActiveRowId;
        private int m_Filter;

        public UCLogView()
        {
            m_Grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            m_Grid.CellFormatting += m_Grid_CellFormatting;
            m_TypeFilter = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            m_TypeFilter.Items.AddRange(new object[] { "All", "Errors", "Warnings" });
            m_TypeFilter.SelectedIndex = 0;
            m_TypeFilter.SelectedIndexChanged += (s, e) =>
            {
                m_Filter = m_TypeFilter.SelectedIndex;
                if (OnFilterChanged != null) OnFilterChanged();
            };
            Controls.Add(m_Grid);
            Controls.Add(m_TypeFilter);
            MaxCount = 5000;
        }

        #region Properties
        public string ConnectionString { get; set; }

        /// <summary>
        /// Two-letter language of the texts
        /// </summary>
        public string Culture { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public int EventCount { get; set; }

        public int ErrorEventCount { get; set; }

        public int WarnEventCount { get; set; }

        /// <summary>
        /// User named as the one who exported the log
        /// </summary>
        public string ExportInitiator { get; set; }

        /// <summary>
        /// Only the events of channels (with a call)
        /// </summary>
        public bool IsChannelEventMode { get; set; }

        /// <summary>
        /// At most this many of the latest events are read
        /// </summary>
        public int MaxCount { get; set; }

        /// <summary>
        /// Time of the earliest / latest event read; MinValue when none was read
        /// </summary>
        public DateTime ResultMinDate { get; private set; }

        public DateTime ResultMaxDate { get; private set; }

        /// <summary>
        /// The events shown
        /// </summary>
        public DataTable Events
        {
            get { return m_Grid.DataSource as DataTable; }
        }
        #endregion

        /// <summary>
        /// Reads the events of the period (DateFrom to DateTo), latest first; may run off the UI thread
        /// </summary>
        public void GetEvents()
        {
            int filter = m_Filter;
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [EventLogID], [EventTime], [EventType], [MessageID], [UserName], [Computer], [CallID], [Parameters] " +
                                  "FROM [dbo].[EventLog] WHERE [EventTime] >= @dateFrom AND [EventTime] < @dateTo " +
                                  "AND (@type = 0 OR [EventType] = @type) AND (@channels = 0 OR [CallID] IS NOT NULL) " +
                                  "ORDER BY [EventTime] DESC, [EventLogID] DESC OFFSET 0 ROWS FETCH NEXT @maxCount ROWS ONLY",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@dateFrom", DateFrom);
                command.Parameters.AddWithValue("@dateTo", DateTo);
                command.Parameters.AddWithValue("@type", filter == 1 ? ErrorType : filter == 2 ? WarnType : 0);
                command.Parameters.AddWithValue("@channels", IsChannelEventMode ? 1 : 0);
                command.Parameters.AddWithValue("@maxCount", MaxCount);
                DataSet ds = serviceClient.ExecuteQuery(command);
                m_Loaded = ds.Tables[0];
            }
        }

        /// <summary>
        /// Shows what GetEvents read
        /// </summary>
        public void UpdateList()
        {
            DataTable events = m_Loaded;
            if (events == null)
                return;
            m_Grid.DataSource = events;
            foreach (DataGridViewColumn column in m_Grid.Columns)
                column.HeaderText = NetUIResources.ResStringLoader.LoadString("UCLogView_" + column.Name);
            var types = events.Rows.Cast<DataRow>().Select(x => Convert.ToInt32(x["EventType"])).ToList();
            EventCount = types.Count;
            ErrorEventCount = types.Count(x => x == ErrorType);
            WarnEventCount = types.Count(x => x == WarnType);
            var times = events.Rows.Cast<DataRow>().Select(x => (DateTime)x["EventTime"]).ToList();
            ResultMinDate = times.Count > 0 ? times.Min() : DateTime.MinValue;
            ResultMaxDate = times.Count > 0 ? times.Max() : DateTime.MinValue;
        }

        /// <summary>
        /// A row's type and event by their texts in Culture (EnumDescriptors' texts, e.g. EventType_Error)
        /// </summary>
        private void m_Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string column = m_Grid.Columns[e.ColumnIndex].DataPropertyName;
            if ((column != "EventType" && column != "MessageID") || e.Value == null || e.Value is DBNull)
                return;
            int value = Convert.ToInt32(e.Value);
            string name = column == "EventType" ? ((EventType)value).ToString() : ((MessageID)value).ToString();
            e.Value = EnumHelper.GetResourceString(column + "_" + name, Culture) ?? name;
            e.FormattingApplied = true;
        }

        public void RememberActiveRow()
        {
            m_ActiveRowId = m_Grid.CurrentRow != null && m_Grid.CurrentRow.DataBoundItem is DataRowView
                ? ((DataRowView)m_Grid.CurrentRow.DataBoundItem)["EventLogID"] : null;
        }

        public void RestoreActiveRow()
        {
            if (m_ActiveRowId == null)
                return;
            foreach (DataGridViewRow row in m_Grid.Rows)
            {
                if (Equals(((DataRowView)row.DataBoundItem)["EventLogID"], m_ActiveRowId))
                {
                    m_Grid.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }
    }
}
