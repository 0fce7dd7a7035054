using System;
using System.IO;
using log4net;
using log4net.Config;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// The program's log. Writes through log4net; ConfigureFromFile names the log4net
    /// configuration file and the logger the program writes to.
    /// </summary>
    public class Log : ILogTool
    {
        #region Fields
        private static readonly Log m_instance = new Log(LogManager.GetLogger("default"));
        private ILog m_logger;
        #endregion

        private Log(ILog _logger)
        {
            m_logger = _logger;
        }

        public static Log Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// A log of its own for a type; it writes through the same log4net configuration.
        /// </summary>
        public static ILogTool GetLogger(Type _type)
        {
            return new Log(LogManager.GetLogger(_type));
        }

        /// <summary>
        /// Reads the log4net configuration from _configFile and writes from now on to the logger _loggerName.
        /// </summary>
        public void ConfigureFromFile(string _configFile, string _loggerName)
        {
            XmlConfigurator.Configure(new FileInfo(_configFile));
            m_logger = LogManager.GetLogger(_loggerName);
        }

        #region IMessageLogger
        public void Debug(string _format, params object[] _args)
        {
            if (m_logger.IsDebugEnabled) m_logger.Debug(Format(_format, _args));
        }

        public void Information(string _format, params object[] _args)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info(Format(_format, _args));
        }

        public void Warning(string _format, params object[] _args)
        {
            if (m_logger.IsWarnEnabled) m_logger.Warn(Format(_format, _args));
        }

        public void Error(string _format, params object[] _args)
        {
            if (m_logger.IsErrorEnabled) m_logger.Error(Format(_format, _args));
        }

        public void Fatal(string _format, params object[] _args)
        {
            if (m_logger.IsFatalEnabled) m_logger.Fatal(Format(_format, _args));
        }
        #endregion

        #region IExceptionLogger
        public IMessageLogger Exception(Exception _exception)
        {
            return new ExceptionLogger(this, _exception);
        }
        #endregion

        /// <summary>
        /// The message as string.Format makes it; a message given without arguments is written as it is.
        /// </summary>
        internal static string Format(string _format, object[] _args)
        {
            if (_args == null || _args.Length == 0) return _format;
            try
            {
                return string.Format(_format, _args);
            }
            catch (FormatException)
            {
                return _format + " " + string.Join(", ", _args);
            }
        }

        /// <summary>
        /// Writes each message with its exception.
        /// </summary>
        private class ExceptionLogger : IMessageLogger
        {
            private readonly Log m_owner;
            private readonly Exception m_exception;

            public ExceptionLogger(Log _owner, Exception _exception)
            {
                m_owner = _owner;
                m_exception = _exception;
            }

            private ILog Logger
            {
                get { return m_owner.m_logger; }
            }

            public void Debug(string _format, params object[] _args)
            {
                if (Logger.IsDebugEnabled) Logger.Debug(Format(_format, _args), m_exception);
            }

            public void Information(string _format, params object[] _args)
            {
                if (Logger.IsInfoEnabled) Logger.Info(Format(_format, _args), m_exception);
            }

            public void Warning(string _format, params object[] _args)
            {
                if (Logger.IsWarnEnabled) Logger.Warn(Format(_format, _args), m_exception);
            }

            public void Error(string _format, params object[] _args)
            {
                if (Logger.IsErrorEnabled) Logger.Error(Format(_format, _args), m_exception);
            }

            public void Fatal(string _format, params object[] _args)
            {
                if (Logger.IsFatalEnabled) Logger.Fatal(Format(_format, _args), m_exception);
            }
        }
    }
}
