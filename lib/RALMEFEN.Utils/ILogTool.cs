using System;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// Writes formatted messages at the usual levels.
    /// </summary>
    public interface IMessageLogger
    {
        void Debug(string _format, params object[] _args);
        void Information(string _format, params object[] _args);
        void Warning(string _format, params object[] _args);
        void Error(string _format, params object[] _args);
        void Fatal(string _format, params object[] _args);
    }

    /// <summary>
    /// Fluent form: Exception(ex).Error("...") writes the message together with the exception.
    /// </summary>
    public interface IExceptionLogger
    {
        IMessageLogger Exception(Exception _exception);
    }

    public interface ILogTool : IMessageLogger, IExceptionLogger
    {
    }
}
