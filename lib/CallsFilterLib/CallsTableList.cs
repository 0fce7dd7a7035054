using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Dalc;
using Dalc.QM;

namespace CallsFilterLib
{
    /// <summary>
    /// Вызовы, загруженные по фильтру, для таблицы вызовов: составные вызовы (части с одним CallLID), без вызовов,
    /// которые пользователю видеть нельзя
    /// </summary>
    public class CallsTableList
    {
        private List<Call> m_calls = new List<Call>();
        private BindingList<ComplexCall> m_dataSource = new BindingList<ComplexCall>();
        private Func<Call, bool> m_filterOut;
        private Func<Call, bool> m_canShow;
        /// <summary>
        /// Звонки в результатах поручения QM (null - поручение не выбрано)
        /// </summary>
        private HashSet<Guid> m_taskCalls;

        private CallsTableList()
        {
        }

        #region Properties
        /// <summary>
        /// Составные вызовы таблицы (BindingList&lt;ComplexCall&gt;)
        /// </summary>
        public object DataSource
        {
            get { return m_dataSource; }
        }

        public FilterCommandData FilterCommandData { get; private set; }

        /// <summary>
        /// Показывать только вызовы поручения QM
        /// </summary>
        public bool ShowOnlyTaskCalls { get; set; }

        /// <summary>
        /// Число строк таблицы (составных вызовов)
        /// </summary>
        public int Count
        {
            get { return m_dataSource.Count; }
        }

        /// <summary>
        /// Число вызовов в базе, подходящих под фильтр (загружено не больше Top)
        /// </summary>
        public int DbCount { get; private set; }

        /// <summary>
        /// Число загруженных вызовов
        /// </summary>
        public int TotalCount
        {
            get { return m_calls.Count; }
        }

        /// <summary>
        /// Число показанных вызовов
        /// </summary>
        public int VisibleCount { get; private set; }

        /// <summary>
        /// Число загруженных, но скрытых вызовов
        /// </summary>
        public int FilteredOutCount
        {
            get { return TotalCount - VisibleCount; }
        }

        public int RandomCallsCount
        {
            get { return FilterCommandData != null ? FilterCommandData.FilterState.RandomCallsCount : 0; }
        }

        /// <summary>
        /// Есть вызовы из нескольких частей
        /// </summary>
        public bool CallsHasParts
        {
            get { return m_dataSource.Any(x => x.Count > 1); }
        }

        public DateTime ResultMinStartTime { get; private set; }

        public DateTime ResultMaxStartTime { get; private set; }
        #endregion

        #region Creation
        /// <summary>
        /// Загружает вызовы по фильтру
        /// </summary>
        /// <param name="_qmTask">Поручение QM, чьи вызовы показывать при ShowOnlyTaskCalls (null - все вызовы)</param>
        /// <param name="_filterOut">Вызовы, которые скрываются (null - никакие)</param>
        /// <param name="_canShow">Вызовы, которые пользователю можно видеть (null - все)</param>
        public static CallsTableList Create(FilterCommandData _filterCommandData, int _top, bool _showOnlyTaskCalls, Task _qmTask,
                                            Func<Call, bool> _filterOut, Func<Call, bool> _canShow)
        {
            if (_filterCommandData == null)
            {
                throw new ArgumentNullException("_filterCommandData");
            }
            int dbCount;
            var list = new CallsTableList
            {
                FilterCommandData = _filterCommandData,
                ShowOnlyTaskCalls = _showOnlyTaskCalls,
                m_filterOut = _filterOut,
                m_canShow = _canShow,
                m_taskCalls = _qmTask == null ? null : QMDalc.Instance.GetTaskCalls(_qmTask.ID),
                m_calls = CallDALC.Instance.GetCallsWithXmlFilterEx(_top, _filterCommandData.ToXml(_top), out dbCount)
            };
            list.DbCount = dbCount;
            list.Update();
            return list;
        }

        /// <summary>
        /// Загружает вызовы по списку идентификаторов через запятую
        /// </summary>
        public static CallsTableList Create(string _callIDs)
        {
            var list = new CallsTableList { m_calls = CallDALC.Instance.GetCallsByIDs(_callIDs) };
            list.DbCount = list.m_calls.Count;
            list.Update();
            return list;
        }

        /// <summary>
        /// Пустой список (пока нет связи с сервером)
        /// </summary>
        public static CallsTableList CreateDummy()
        {
            return new CallsTableList();
        }
        #endregion

        /// <summary>
        /// Строит таблицу заново из загруженных вызовов
        /// </summary>
        public void Update()
        {
            var visible = m_calls.Where(IsVisible).ToList();
            if (ShowOnlyTaskCalls && m_taskCalls != null)
            {
                // Поручение отмечает первую часть составного вызова: остальные части показываются с ней
                var taskCallLIDs = new HashSet<long>(visible.Where(x => m_taskCalls.Contains(x.m_CallID) && x.m_CallLID != 0).Select(x => x.m_CallLID));
                visible = visible.Where(x => m_taskCalls.Contains(x.m_CallID) || taskCallLIDs.Contains(x.m_CallLID)).ToList();
            }
            VisibleCount = visible.Count;
            ResultMinStartTime = visible.Count > 0 ? visible.Min(x => x.m_StartTime) : DateTime.MinValue;
            ResultMaxStartTime = visible.Count > 0 ? visible.Max(x => x.m_StartTime) : DateTime.MinValue;
            m_dataSource = new BindingList<ComplexCall>(Group(visible));
        }

        /// <summary>
        /// Соединяет строки с частями одного вызова (например, разнесенными по разным дням) в одну
        /// </summary>
        public void Merge()
        {
            m_dataSource = new BindingList<ComplexCall>(Group(m_dataSource.SelectMany(x => x.m_Calls)));
        }

        /// <summary>
        /// Очищает таблицу
        /// </summary>
        public void Close()
        {
            m_calls.Clear();
            m_dataSource = new BindingList<ComplexCall>();
            VisibleCount = 0;
        }

        /// <summary>
        /// Все части составных вызовов из базы, которые пользователю можно видеть
        /// </summary>
        public Dictionary<ComplexCall, IList<Call>> GetCallsListByComplexCalls_QM_optimized_algo(IList<ComplexCall> _complexCalls, Func<Call, bool> _canShow)
        {
            var result = new Dictionary<ComplexCall, IList<Call>>();
            foreach (var complexCall in _complexCalls)
            {
                result[complexCall] = CallDALC.Instance.GetCallsByCallLID(complexCall.m_CallLID)
                                              .Where(x => _canShow == null || _canShow(x)).ToList();
            }
            return result;
        }

        private bool IsVisible(Call _call)
        {
            return (m_filterOut == null || !m_filterOut(_call)) && (m_canShow == null || m_canShow(_call));
        }

        /// <summary>
        /// Составные вызовы из частей с одним CallLID, в порядке первого появления (новые первыми)
        /// </summary>
        private static List<ComplexCall> Group(IEnumerable<Call> _calls)
        {
            return _calls.GroupBy(x => x.m_CallLID == 0 ? x.m_CallID.ToString() : x.CallLID)
                         .Select(x => new ComplexCall(x)).ToList();
        }
    }
}
