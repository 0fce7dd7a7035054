/*
 * In-memory implementations of the Dalc operator interfaces. TestOperatorsModel keeps a list of
 * TestOperatorTimeLine and exposes it both directly and, through explicit interface members, as
 * IOperatorTimeLine for indexing, counting and enumeration. TestOperatorTimeLineSelection wraps
 * one timeline: it forwards name, id and video to it and works out its own Start and Length from
 * the videos when it is built. TestTaskCall holds call data and maps its FileInfo audio file to
 * and from a path string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalc;

namespace TimeControls
{
    public class TestOperatorsModel : Dalc.IOperatorsModel
    {
        public List<TestOperatorTimeLine> Operators
        {
            get
            {
                return m_operators;
            }
        }

        public void Sort( Func<IOperatorTimeLine, IOperatorTimeLine, int> cmp )
        {
            // The lambda adapts the interface-typed comparer to the Comparison that List.Sort
            // needs. List.Sort is not stable, so operators that compare equal may change order.
            m_operators.Sort( new Comparison<TestOperatorTimeLine>( ( a, b ) => { return cmp( a, b ); } ) );
        }

        List<TestOperatorTimeLine> m_operators = new List<TestOperatorTimeLine>();

        #region IOperatorsModel Members

        IOperatorTimeLine IOperatorsModel.this[int _index]
        {
            get
            {
                return m_operators[_index];
            }
        }

        #endregion
        #region IEnumerable<IOperatorTimeLine> Members

        IEnumerator<IOperatorTimeLine> IEnumerable<IOperatorTimeLine>.GetEnumerator()
        {
            // The cast works through IEnumerable<T> covariance, so callers can enumerate the list
            // as IOperatorTimeLine without it being copied.
            return ( (IEnumerable<IOperatorTimeLine>)m_operators ).GetEnumerator();
        }

        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator uses the same covariant view of the list.
            return ( (IEnumerable<IOperatorTimeLine>)m_operators ).GetEnumerator();
        }

        #endregion

        int IOperatorsModel.Count
        {
            get
            {
                return m_operators.Count;
            }
        }
    }

    public class TestOperatorTimeLineSelection : IOperatorTimeLineSelection
    {
        #region IOperatorTimeLine Members

        /// <summary>
        /// The name, the id and the video all read from and write to the wrapped timeline, so a
        /// change here changes the timeline too.
        /// </summary>
        public string OperatorName
        {
            get
            {
                return m_timeLine.OperatorName;
            }
            set
            {
                m_timeLine.OperatorName = value;
            }
        }

        public Guid OperatorId
        {
            get
            {
                return m_timeLine.OperatorId;
            }
            set
            {
                m_timeLine.OperatorId = value;
            }
        }

        public IEnumerable<IVideo> Video
        {
            get
            {
                return m_timeLine.Video;
            }
        }

        #endregion
        #region IInterval Members

        /// <summary>
        /// Start and Length are set by the constructor and can be overwritten later.
        /// </summary>
        public TimeSpan Start
        {
            get;
            set;
        }

        public TimeSpan Length
        {
            get;
            set;
        }

        #endregion
        #region IOperatorTimeLineSelection Members

        public TestOperatorTimeLineSelection( TestOperatorTimeLine _timeLine )
        {
            m_timeLine = _timeLine;
            // Start is the earliest video start. Enumerable.Min throws InvalidOperationException
            // if the timeline has no video. Both values are computed only once, so video added
            // later does not change them.
            Start = _timeLine.Video.Select( x => x.Start ).Min();
            // Length holds the span from Start to the latest end time; with videos 2..5 and
            // 4..10 minutes, Start is 2 and Length is 8.
            Length = _timeLine.Video.Select( x => x.Start + x.Length ).Max() - Start;
        }


        /// <summary>
        /// The constructor does not set DateStart, so it stays default(DateTime) until it is
        /// assigned.
        /// </summary>
        public DateTime DateStart
        {
            get;
            set;
        }

        #endregion

        private TestOperatorTimeLine m_timeLine;
    }

    public class TestTaskCall : IVideoCall
    {
        #region IVideoCall Members

        public TimeSpan Start
        {
            get;
            set;
        }

        public TimeSpan Length
        {
            get;
            set;
        }

        public Guid CallId
        {
            get;
            set;
        }

        public System.IO.FileInfo AudioFile
        {
            get;
            set;
        }

        /// <summary>
        /// Through the string view, null or an empty string stores a null FileInfo, and the getter
        /// returns null for it. Any other path is wrapped in a FileInfo, and the getter returns its
        /// FullName, which turns a relative path into a full one based on the current directory.
        /// </summary>
        string IVideoCall.AudioFile
        {
            get
            {
                return AudioFile != null ? AudioFile.FullName : null;
            }
            set
            {
                AudioFile = String.IsNullOrEmpty( value ) ? null : new System.IO.FileInfo( value );
            }
        }
        #endregion
        #region IInterval Members

        public DateTime DateStart
        {
            // This always returns default(DateTime) and has no setter.
            get { return default( DateTime ); }
        }

        #endregion
    }
}
