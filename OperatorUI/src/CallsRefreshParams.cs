using System;
using CallsFilterLib;

namespace OperatorUI
{
	/// <summary>
	/// Параметры для обновления списка вызовов.
	/// </summary>
    public class CallsRefreshParams
    {
        /// <summary>
        /// Загружать все данные.
        /// </summary>
        public bool MustReadAllData { get; private set; }

        #region Аргументы. Входные параметры процедуры
        /// <summary>
        /// Loads with no call ID list and without reading all data.
        /// </summary>
        public CallsRefreshParams(FilterCommandData _filterCommandData, int _top)
            : this(_filterCommandData, _top, false, null)
        { 
        }

        public CallsRefreshParams(FilterCommandData _filterCommandData, int _top, bool _mustReadAllData, string _callIDs)
        {
            if (_filterCommandData == null)
            {
                throw new ArgumentNullException("_filterCommandData");
            }
            // Zero is allowed; a negative value throws before any field is set.
            if (_top < 0)
	        {
                throw new ArgumentOutOfRangeException("_top", "'Top' must be equal or greater than 0");
	        }
            FilterCommandData = _filterCommandData;
            MustReadAllData = _mustReadAllData;
            Top = _top;
            CallIDs = _callIDs;
            // Result starts false, so a request is treated as failed until a load sets it true.
            Result = false;
            ResultException = null;
        }
        #endregion
        #region Результаты выполнения процедуры
        /// <summary>
        /// Результат выполнения. true, если успешно, false, если была ошибка при выполнении процедуры. 
        /// Ошибка может быть в дальнейшем отображена с помощью ExceptionMessage
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// Обработанный Exception, который произошел при выполнении процедуры.
        /// </summary>
        public Exception ResultException { get; set; }
        #endregion

        #region дополнительные параметры 
        // Filter params
        public FilterCommandData FilterCommandData { get; private set; }

        // CallIds - через запятую             
        public string CallIDs { get; private set; }
        // Top count
        public int Top { get; set; }

        #endregion
    }
}
