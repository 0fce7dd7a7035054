using System;
using System.Diagnostics;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// A logged block of work: Create writes its start with the details, ReportException the
    /// failure inside it, Dispose its end with the time it took.
    /// </summary>
    public sealed class LogBlock : IDisposable
    {
        private readonly string m_name;
        private readonly Stopwatch m_watch = Stopwatch.StartNew();

        private LogBlock(string _name)
        {
            m_name = _name;
        }

        public static LogBlock Create(string _name, string _format, params object[] _args)
        {
            Log.Instance.Debug("{0}: begin. {1}", _name, string.Format(_format, _args));
            return new LogBlock(_name);
        }

        public void ReportException(Exception _exception)
        {
            Log.Instance.Exception(_exception).Error("{0}: failed", m_name);
        }

        public void Dispose()
        {
            Log.Instance.Debug("{0}: end, {1} ms", m_name, m_watch.ElapsedMilliseconds);
        }
    }
}
