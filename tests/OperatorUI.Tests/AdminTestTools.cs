using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Windows Forms under Mono: the forms of one test at a time (tests on several UI threads at once disturb each other)
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OperatorUI.Tests
{
    /// <summary>
    /// What the Admin* tests share: a form's designer fields, a protected handler, and closing the modal
    /// dialogs OperatorUI's code opens (they would block the test).
    /// </summary>
    internal static class AdminTestTools
    {
        /// <summary>
        /// The administrator db/ seeds, logged in as Program.Main does after a granted licence.
        /// </summary>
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

        /// <summary>
        /// A click on a button the way the user makes it, on a form that is not shown.
        /// </summary>
        public static void Click(Control _button)
        {
            Call(_button, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Runs _action while a timer closes every modal form of type TForm that it opens (answering it
        /// with _result), and returns the number of such forms closed.
        /// </summary>
        public static int CloseDialogs<TForm>(Action _action, DialogResult _result = DialogResult.OK, Action<TForm> _onShown = null) where TForm : Form
        {
            int closed = 0;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (TForm form in Application.OpenForms.OfType<TForm>().Where(f => f.Modal).ToList())
                    {
                        _onShown?.Invoke(form);
                        form.DialogResult = _result;
                        closed++;
                    }
                };
                timer.Start();
                _action();
            }
            return closed;
        }
    }
}
