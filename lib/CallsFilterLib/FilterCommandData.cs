/*
 * Carries the period and filter state of a call query and renders them as the XML argument string
 * of the query. The constructor rejects a null filter so that ToXml can always call ToXmlValues.
 */
using System;
using System.Globalization;

namespace CallsFilterLib
{
    /// <summary>
    /// Параметры запроса вызовов: период и фильтр
    /// </summary>
    public class FilterCommandData
    {
        /// <summary>
        /// Year, month and day without separators, then 24-hour time; the invariant culture keeps
        /// the text independent of the thread culture.
        /// </summary>
        private const string DateFormat = "yyyyMMdd HH:mm:ss";

        public FilterCommandData(DateTime _dateFrom, DateTime _dateTo, CallsFilterState _filterState)
        {
            if (_filterState == null)
            {
                throw new ArgumentNullException("_filterState");
            }
            DateFrom = _dateFrom;
            DateTo = _dateTo;
            FilterState = _filterState;
        }

        public DateTime DateFrom { get; private set; }

        public DateTime DateTo { get; private set; }

        public CallsFilterState FilterState { get; private set; }

        /// <summary>
        /// Фильтр запроса: &lt;Args&gt;&lt;row Top="" DateFrom="" DateTill="" условия/&gt;&lt;/Args&gt;
        /// </summary>
        public string ToXml(int _top)
        {
            // Whatever ToXmlValues returns is placed verbatim inside the row element, right after
            // the DateTill attribute.
            return string.Format("<Args><row Top=\"{0}\" DateFrom=\"{1}\" DateTill=\"{2}\"{3}/></Args>", _top,
                                 DateFrom.ToString(DateFormat, CultureInfo.InvariantCulture),
                                 DateTo.ToString(DateFormat, CultureInfo.InvariantCulture), FilterState.ToXmlValues());
        }

        public override string ToString()
        {
            // Uses Top="0" because ToString has no row count to pass.
            return ToXml(0);
        }
    }
}
