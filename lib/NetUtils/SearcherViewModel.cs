using System;
using System.ComponentModel;
using MMiscLib;

namespace NetUtils.Wpf.Controls.Searcher
{
    /// <summary>
    /// Строка поиска по тексту: Text (Changed - текст изменился), найдено Count, текущее Current,
    /// Next / Back - переходы к следующему и предыдущему найденному (их поднимает вид строки поиска, SearcherView).
    /// </summary>
    public class SearcherViewModel : INotifyPropertyChanged
    {
        private string m_Text;
        private long m_Count;
        private long m_Current;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<EventArgs<string>> Changed;
        public event EventHandler Next;
        public event EventHandler Back;

        public string Text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value)
                    return;
                m_Text = value;
                OnPropertyChanged("Text");
                if (Changed != null)
                    Changed(this, new EventArgs<string>(value));
            }
        }

        public long Count
        {
            get { return m_Count; }
            set { m_Count = value; OnPropertyChanged("Count"); }
        }

        public long Current
        {
            get { return m_Current; }
            set { m_Current = value; OnPropertyChanged("Current"); }
        }

        /// <summary>
        /// Переход к следующему найденному (кнопка вида)
        /// </summary>
        public void OnNext()
        {
            if (Next != null)
                Next(this, EventArgs.Empty);
        }

        /// <summary>
        /// Переход к предыдущему найденному (кнопка вида)
        /// </summary>
        public void OnBack()
        {
            if (Back != null)
                Back(this, EventArgs.Empty);
        }

        private void OnPropertyChanged(string _name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_name));
        }
    }
}
