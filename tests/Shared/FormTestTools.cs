using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Shared
{
    /// <summary>
    /// What the QM and score card tests share: the administrator login Program.Main makes after a granted licence, a form's
    /// designer fields and handlers, and answering the modal dialogs the code opens (they would block the test).
    /// </summary>
    internal static class FormTestTools
    {
        public static void LoginAdmin()
        {
            if (ArGui.ArManager.Instance.User == null)
                Xunit.Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
        }

        public static T Field<T>(object _owner, string _name)
        {
            for (Type type = _owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(_name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(_owner);
            }
            throw new MissingFieldException(_owner.GetType().Name, _name);
        }

        public static T Prop<T>(object _owner, string _name)
        {
            return (T)_owner.GetType().GetProperty(_name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(_owner, null);
        }

        public static object Call(object _owner, string _name, params object[] _args)
        {
            for (Type type = _owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == _name && m.GetParameters().Length == _args.Length);
                if (method != null)
                    return method.Invoke(_owner, _args);
            }
            throw new MissingMethodException(_owner.GetType().Name, _name);
        }

        /// <summary>Runs _action while a timer hands every modal TForm it opens to _onShown and closes it with _result (None: _onShown closes it).</summary>
        public static int CloseDialogs<TForm>(Action _action, DialogResult _result = DialogResult.OK, Action<TForm> _onShown = null) where TForm : Form
        {
            int closed = 0;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (TForm form in Application.OpenForms.OfType<TForm>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        timer.Stop();
                        _onShown?.Invoke(form);
                        if (form.Visible && _result != DialogResult.None)
                            form.DialogResult = _result;
                        closed++;
                        timer.Start();
                    }
                };
                timer.Start();
                _action();
            }
            return closed;
        }

        /// <summary>Runs _action while a timer answers each message box it shows with the button named _button.</summary>
        public static int AnswerMessageBoxes(Action _action, string _button)
        {
            return CloseDialogs<Form>(_action, DialogResult.None, form =>
            {
                Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == _button);
                if (button != null)
                    button.PerformClick();
            });
        }
    }
}
