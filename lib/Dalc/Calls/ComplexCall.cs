using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalc
{
    /// <summary>
    /// Составной вызов: части одного вызова (записи с одним CallLID); строка таблицы вызовов повторяет первую часть,
    /// части - дочерние строки
    /// </summary>
    [Serializable]
    public class ComplexCall : CallBase
    {
        public List<Call> m_Calls = new List<Call>();

        public ComplexCall()
        {
        }

        public ComplexCall(IEnumerable<Call> _calls)
        {
            m_Calls.AddRange(_calls);
            Refresh();
        }

        /// <summary>
        /// Части вызова
        /// </summary>
        public List<Call> Calls
        {
            get { return m_Calls; }
        }

        public int Count
        {
            get { return m_Calls.Count; }
        }

        /// <summary>
        /// Самая ранняя часть вызова
        /// </summary>
        public Call FirstCall
        {
            get { return m_Calls.OrderBy(x => x.m_StartTime).FirstOrDefault(); }
        }

        public void Add(Call _call)
        {
            m_Calls.Add(_call);
            Refresh();
        }

        public void Remove(Call _call)
        {
            m_Calls.Remove(_call);
            Refresh();
        }

        /// <summary>
        /// Заголовок снова повторяет первую часть; длительность - от начала первой части до конца последней
        /// </summary>
        public void Refresh()
        {
            var first = FirstCall;
            if (first == null)
                return;
            var calls = m_Calls;
            CopyFrom(first);
            m_Duration = (int)(calls.Max(x => x.m_StartTime.AddSeconds(x.m_Duration)) - first.m_StartTime).TotalSeconds;
            m_IsComplexCall = calls.Count > 1;
        }

        public static implicit operator Call(ComplexCall _complexCall)
        {
            return _complexCall == null ? null : _complexCall.FirstCall;
        }
    }
}
