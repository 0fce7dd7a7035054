using System;
using System.Windows.Forms;

namespace MMiscLib
{
    /// <summary>
    /// Runs code on the thread of the window that holds a control, from any thread. Nothing runs
    /// once the control is disposed, or from another thread once its window is gone.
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
            // the outermost window that holds the control tells the thread: Mono asks the control alone, which may
            // have no window yet or not know the thread of the one it has (seen for the calls tabs), and then ran
            // code meant for the window's thread on the caller's
            Control owner = _control;
            for (Control parent = _control; parent != null; parent = parent.Parent)
                if (parent.IsHandleCreated)
                    owner = parent;
            if (!owner.InvokeRequired)
                return _func();
            if (!owner.IsHandleCreated)
                return default(T);
            return (T)owner.Invoke(_func);
        }

        public static void BeginInvokeSafe(this Control _control, Action _action)
        {
            if (_control.IsDisposed || _control.Disposing || !_control.IsHandleCreated)
                return;
            _control.BeginInvoke(_action);
        }
    }
}
