/*
 * Keeps an ordered list of sort columns in which each column appears at most once and a column's
 * position is its sort priority. An item may carry a UCSortingOrder control that shows the item's
 * 1-based position and direction. InitControls refreshes those controls after a removal, and
 * RemoveAll resets them before clearing the list.
 */
using System.Collections;


namespace OperatorUI
{
	/// <summary>
	/// Порядок сортировки вызовов.
	/// </summary>
    public class CallsSortingOrder
    {
        /// <summary>
        /// Список перечисленных столбцов, по которым происходит сортировка.
        /// </summary>
        public ArrayList Lst = new ArrayList();

        public CallsSortingOrder() { }

        public bool Contains(string _column)
        {
            return (GetColumnIndex(_column) != -1);
        }

        /// <summary>
        /// Linear search with case-sensitive string comparison; returns -1 when the column is
        /// absent.
        /// </summary>
        private int GetColumnIndex(string _column)
        {
            for (int i = 0; i < Count; i++)
            {
                CallsSortingOrderItem item = (CallsSortingOrderItem)(Lst[i]);

                if (item.Column == _column)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// A column already present keeps its position and only its direction changes. A new column
        /// goes to the end, with the lowest priority.
        /// </summary>
        public void AddItem(string column, bool asc)
        {
            if (GetColumnIndex(column) == -1)
            {
                CallsSortingOrderItem item = new CallsSortingOrderItem(column, asc);
                Lst.Add(item);
            }
            else
            {
                this.SetAsc(column, asc);
            }
        }

        /// <summary>
        /// Binds uc to the column's item, new or existing. The order shown is the column's
        /// 1-based position.
        /// </summary>
        public void AddItem(string propertyIDname, bool asc, UCSortingOrder uc)
        {
            // uc must not be null, because its Order is set below.
            this.AddItem(propertyIDname, asc);
            int index = GetColumnIndex(propertyIDname);
            CallsSortingOrderItem item = (CallsSortingOrderItem)(Lst[index]);
            item.Uc = uc;
            uc.Order = (index + 1).ToString();
        }

        public void SetAsc(string column, bool asc)
        {
            int index = GetColumnIndex(column);
            if (index != -1)
            {
                CallsSortingOrderItem item = this[index];
                item.Asc = asc;
            }
        }

        public void RemoveItem(string column)
        {
            int index = GetColumnIndex(column);
            if (index != -1)
            {
                this.Lst.RemoveAt(index);
                // Renumbers the remaining controls: with A, B and C where B is removed, C's
                // control then shows "2".
                InitControls();
            }
        }

        public void InitControls()
        {
            for (int i = 0; i < this.Count; ++i)
            {
                CallsSortingOrderItem item = (CallsSortingOrderItem)(Lst[i]);
                if (item.Uc != null)
                {
                    item.Uc.Order = (i + 1).ToString();
                    item.Uc.UCAsc = item.Asc;
                }
            }
        }

        /// <summary>
        /// Adds StartTime as descending at the end, with the lowest priority, only when no item
        /// already sorts by it. An existing StartTime item keeps its direction.
        /// </summary>
        public void AutoCompleteDateTimeProperty()
        {
            // Проверяем нету ли StartTime
            for (int i = 0; i < Count; i++)
            { 
                CallsSortingOrderItem item = this[i];
                if (item.Column == CallsSortingOrderItem.COLUMN_START_TIME)
                {
                    return;
                }
            }
            // не нашли свойства
            AddItem(CallsSortingOrderItem.COLUMN_START_TIME, false);
        }

        public int Count => this.Lst.Count;

        public CallsSortingOrderItem this[int index]
        {
            get { return (CallsSortingOrderItem)this.Lst[index]; }
        }

        /// <summary>
        /// Sets each bound control to unchecked, not ascending and order "0" before the list is
        /// emptied.
        /// </summary>
        public void RemoveAll()
        {
            for (int i = 0; i < Lst.Count; ++i)
            {
                CallsSortingOrderItem item = (CallsSortingOrderItem)(Lst[i]);
                if (item.Uc != null)
                {
                    item.Uc.UCAsc    = false;
                    item.Uc.Order    = "0";
                    item.Uc.UCChecked = false;
                }
            }
            this.Lst.Clear();
        }
    }
}
