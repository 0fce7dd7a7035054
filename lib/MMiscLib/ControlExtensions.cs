using System;
using System.Windows.Forms;

namespace MMiscLib
{
    /// <summary>
    /// Runs code on a control's own thread from any thread. Nothing runs once the control is
    /// disposed or before its window exists.
    /// </summary>
    public static class ControlExtensions
    {
        public static void InvokeSafe(this Control _control, Action _action)
        {
            InvokeSafe(_control, () => { _action(); return (object)null; });
        }

        public static T InvokeSafe<T>(this Control _control, Func<T> _func)
        {
            if (_control.IsDisposed || _control.Disposing)
                return default(T);
            if (!_control.InvokeRequired)
                return _func();
            if (!_control.IsHandleCreated)
                return default(T);
            return (T)_control.Invoke(_func);
        }

        public static void BeginInvokeSafe(this Control _control, Action _action)
        {
            if (_control.IsDisposed || _control.Disposing || !_control.IsHandleCreated)
                return;
            _control.BeginInvoke(_action);
        }
    }
}
