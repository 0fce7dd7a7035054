using System;
using System.Collections.Generic;
using Dalc;

using RALMEFEN.Utils;
using CallsFilterLib;

namespace OperatorUI
{
	/// <summary>
	/// Таблица вызовов, загруженных с сервера.
	/// </summary>
    public class CallsTable
    {
        /// <summary>
        /// Таблица вызовов.
        /// </summary>
        private CallsTableList m_CallsList;

        /// <summary>
        /// Была ли загрузка переразбиваемых вызовов.
        /// </summary>
        public bool CallsHasParts
        {
            get { return m_CallsList != null && m_CallsList.CallsHasParts; }
        }

        /// <summary>
        /// Количество загруженных вызовов табличном представлении.
        /// </summary>
        public int Count
        {
	        get { return m_CallsList != null ? m_CallsList.Count : 0; }
        }

        /// <summary>
        /// Источник данных для отображения таблицы вызовов.
        /// </summary>
        public object DataSource
        {
            get { return m_CallsList != null ? m_CallsList.DataSource : null; }
        }

        /// <summary>
        /// Количество найденных вызовов в БД в соответствии с введенными критериями фильтра.
        /// </summary>
        public int DbCount
        {
            get { return m_CallsList != null ? m_CallsList.DbCount : 0; }
        }

        /// <summary>
        /// Параметры фильтра.
        /// </summary>
        public FilterCommandData FilterCommandData
        {
            get { return m_CallsList != null ? m_CallsList.FilterCommandData : null; }
        }

        /// <summary>
        /// Количество скрытых вызовов.
        /// </summary>
        public int FilteredOutCount
        {
            get { return m_CallsList != null ? m_CallsList.FilteredOutCount : 0; }
        }

        /// <summary>
        /// Количество случайных вызовов.
        /// </summary>
        /// <remarks>Данные требуются для сохранения настроек для контроля</remarks>
        public int RandomCallsCount
        {
            get { return m_CallsList != null ? m_CallsList.RandomCallsCount: 0; }
        }

        /// <summary>
        /// Максимальное время начала вызова в результирующей выборке данных.
        /// </summary>
        public DateTime ResultMaxStartTime
        {
            // Unlike the other properties, this has no null check and throws before a load.
            get { return m_CallsList.ResultMaxStartTime; }
        }

        /// <summary>
        /// Минимальное время начала вызова в результирующей выборке данных.
        /// </summary>
        public DateTime ResultMinStartTime
        {
            get { return m_CallsList.ResultMinStartTime; }
        }

        /// <summary>
        /// Возвращает количество вызовов в коллекции.
        /// </summary>
        public int TotalCount
        {
            get { return m_CallsList != null ? m_CallsList.TotalCount : 0; }
        }

        /// <summary>
        /// Количество загруженных вызовов в коллекции.
        /// </summary>
        public int VisibleCount
        {
            get { return m_CallsList != null ? m_CallsList.VisibleCount: 0; }
        }

        /// <summary>
        /// получить имя папки по ее ID
        /// </summary>
        /// <param name="folder_id">IDпапки</param>
        /// <returns>имя папки</returns>
        public static string GetFolderNameByID(System.Guid folder_id)
        {
            return Dalc.BasicDalc<Dalc.CallDALC>.Instance.GetFolderNameByID(folder_id);
        }

        #region Методы
        #region Public методы
        /// <summary>
        /// Загружает вызовы.
        /// </summary>
        /// <param name="_requestParameters">Параметры выборки.</param>
        /// <param name="_showOnlyQmTaskCalls">
        /// Скрыть вызовы не связанные с текущим поручением.
        /// Отображаются только вызовы, привязанные к текущему поручению. Для несвязанных вызовов отображается окно с просьбой привязать данный вызов к текущему поручению.
        /// </param>
        public void Create(CallsRefreshParams _requestParameters, Dalc.QM.Task _qmTask, bool _showOnlyQmTaskCalls, string writeToLogInfo)
        {
            // Errors are stored in the request parameters and not rethrown; callers must check
            // Result.
            try
            {
                Log.Instance.Debug("{0} > CallsTable.Create > call CallsTableList.Create({1})...", writeToLogInfo, _requestParameters.FilterCommandData.ToString());

                this.m_CallsList = CallsTableList.Create(
                    _requestParameters.FilterCommandData,
                    _requestParameters.Top,
                    _showOnlyQmTaskCalls,
                    _qmTask,
                    //дальше фильтрация звонков
                    c => false, //пропускаем только вызовы с размером 0 байт в корзину
                    ArGui.ArManager.Instance.CanShow);
            }
            catch (Exception ex)
            {
                _requestParameters.ResultException = ex;
                _requestParameters.Result = false;
                return;
            }
            _requestParameters.Result = true;
        }

        /// <summary>
        /// Удаляет вызов с сервера.
        /// </summary>
        public void DeleteCall(Guid _callID, DateTime _callStartTime)
        {
            Dalc.BasicDalc<Dalc.CallDALC>.Instance.DeleteCall(_callID, _callStartTime);
        }

        /// <summary>
        /// корректирует расположение вызоввов, разнесенных по разным дням
        /// </summary>
        public void Merge()
        {
            this.m_CallsList.Merge();
        }

        /// <summary>
        /// Загружает вызовы по CallIDs.
        /// </summary>
        /// <param name="_requestParameters">Параметры выборки.</param>
        public void RefreshByCallIDs(CallsRefreshParams _requestParameters, Dalc.QM.Task _qmTask, bool _showOnlyQmTaskCalls, string writeToLogInfo)
        {
            try
            {
                Log.Instance.Debug("{0} > CallsTable.RefreshByCallIDs > call CallsTableList.Create({1})...", writeToLogInfo, _requestParameters.CallIDs);

                this.m_CallsList = CallsTableList.Create(
                    _requestParameters.CallIDs
                    );
            }
            catch (Exception ex)
            {
                _requestParameters.ResultException = ex;
                _requestParameters.Result = false;
                // Unlike Create, this rethrows after recording the error, so callers get both the
                // exception and Result false.
                throw;
            }
            _requestParameters.Result = true;
        }

        /// <summary>
        /// Обновляет коллекцию вызовов.
        /// </summary>
        /// <param name="_showOnlyQmTaskCalls">
        /// Скрыть вызовы не связанные с текущим поручением.
        /// Отображаются только вызовы, привязанные к текущему поручению. Для несвязанных вызовов отображается окно с просьбой привязать данный вызов к текущему поручению.
        /// </param>
        public void Update(bool _showOnlyQmTaskCalls)
        {
            if (this.m_CallsList != null)
            {
                this.m_CallsList.ShowOnlyTaskCalls = _showOnlyQmTaskCalls;
                this.m_CallsList.Update();
            }
        }

        /// <summary>
        /// Throws if no list was ever created.
        /// </summary>
        internal void CloseDummyOnConnect()
        {
            this.m_CallsList.Close(); 
        }

        internal void CreateDummyOnConnect()
        {
            this.m_CallsList = CallsTableList.CreateDummy();
        }
        public Dictionary<Dalc.ComplexCall, IList<Dalc.Call>> GetCallsListByComplexCalls(IList<Dalc.ComplexCall> complexCalls)
        {
            // Throws if called before a load.
            return m_CallsList.GetCallsListByComplexCalls_QM_optimized_algo(complexCalls,
                 ArGui.ArManager.Instance.CanShow);
        }
        #endregion

        #endregion
    }
}
