using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace NetUtils
{
    /// <summary>
    /// Таблица строк, которую DataSrc отдаёт привязанной сетке.
    /// </summary>
    public interface IDbTable
    {
        int Count { get; }
        object this[int index] { get; set; }
    }

    /// <summary>
    /// Источник данных сетки над IDbTable. Сетка берёт колонки по свойствам строк; SendResetEvent
    /// перечитывает все строки (в потоке контрола, если вызван из другого потока).
    /// </summary>
    public class DataSrc : IBindingList
    {
        private IDbTable m_Table;
        private Control m_Control;
        private bool m_AllowNew;
        private bool m_AllowEdit;
        private bool m_AllowRemove;
        private bool m_SupportsChangeNotification;

        public event ListChangedEventHandler ListChanged;

        public DataSrc(IDbTable _table, Control _control, bool _allowNew, bool _allowEdit, bool _allowRemove, bool _supportsChangeNotification)
        {
            m_Table = _table;
            m_Control = _control;
            m_AllowNew = _allowNew;
            m_AllowEdit = _allowEdit;
            m_AllowRemove = _allowRemove;
            m_SupportsChangeNotification = _supportsChangeNotification;
        }

        /// <summary>Сообщает сетке, что строки таблицы изменились.</summary>
        public void SendResetEvent()
        {
            if (m_Control != null && m_Control.IsHandleCreated && m_Control.InvokeRequired)
            {
                m_Control.BeginInvoke(new MethodInvoker(SendResetEvent));
                return;
            }
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>Сообщает сетке, что строка с этим индексом изменилась.</summary>
        public void SendChangeEvent(int _index)
        {
            if (m_Control != null && m_Control.IsHandleCreated && m_Control.InvokeRequired)
            {
                m_Control.BeginInvoke(new MethodInvoker(() => SendChangeEvent(_index)));
                return;
            }
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, _index));
        }

        #region IBindingList
        public bool AllowNew { get { return m_AllowNew; } }
        public bool AllowEdit { get { return m_AllowEdit; } }
        public bool AllowRemove { get { return m_AllowRemove; } }
        public bool SupportsChangeNotification { get { return m_SupportsChangeNotification; } }
        public bool SupportsSearching { get { return false; } }
        public bool SupportsSorting { get { return false; } }
        public bool IsSorted { get { return false; } }
        public PropertyDescriptor SortProperty { get { return null; } }
        public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
        public object AddNew() { throw new NotSupportedException(); }
        public void AddIndex(PropertyDescriptor property) { }
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
        public void RemoveIndex(PropertyDescriptor property) { }
        public void RemoveSort() { throw new NotSupportedException(); }
        #endregion

        #region IList
        public object this[int index]
        {
            get { return m_Table[index]; }
            set { m_Table[index] = value; }
        }
        public bool IsReadOnly { get { return !m_AllowEdit; } }
        public bool IsFixedSize { get { return true; } }
        public int Count { get { return m_Table.Count; } }
        public object SyncRoot { get { return m_Table; } }
        public bool IsSynchronized { get { return false; } }
        public int Add(object value) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public void Insert(int index, object value) { throw new NotSupportedException(); }
        public void Remove(object value) { throw new NotSupportedException(); }
        public void RemoveAt(int index) { throw new NotSupportedException(); }

        public bool Contains(object value)
        {
            return IndexOf(value) != -1;
        }

        public int IndexOf(object value)
        {
            for (int i = 0; i < m_Table.Count; i++)
            {
                if (Equals(m_Table[i], value))
                    return i;
            }
            return -1;
        }

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < m_Table.Count; i++)
                array.SetValue(m_Table[i], index + i);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Table.Count; i++)
                yield return m_Table[i];
        }
        #endregion
    }
}
