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
            Control owner = _control.OutermostWindow();
            if (!owner.InvokeRequired)
                return _func();
            if (!owner.IsHandleCreated)
                return default(T);
            // The control may be disposed while the code waits for the window's thread (a window that pumps messages
            // as it is disposed runs it then), so it is checked again there.
            return (T)owner.Invoke((Func<T>)(() => _control.IsDisposed || _control.Disposing ? default(T) : _func()));
        }

        /// <summary>
        /// The outermost control that holds _control and has a window (_control while none has one): its
        /// InvokeRequired tells the window's thread. Mono asks the control alone, which may have no window yet or not
        /// know the thread of the one it has (seen for the calls tabs and the operators list), and then ran code meant
        /// for the window's thread on the caller's.
        /// </summary>
        public static Control OutermostWindow(this Control _control)
        {
            Control owner = _control;
            for (Control parent = _control; parent != null; parent = parent.Parent)
                if (parent.IsHandleCreated)
                    owner = parent;
            return owner;
        }

        public static void BeginInvokeSafe(this Control _control, Action _action)
        {
            if (_control.IsDisposed || _control.Disposing || !_control.IsHandleCreated)
                return;
            _control.BeginInvoke(_action);
        }
    }
}
