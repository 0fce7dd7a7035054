using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalc.AR;
using EnumDescriptors;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ArGui.Tests
{
    /// <summary>
    /// What the access-rights tests share: ArManager is one per process, the database one per machine, so each
    /// test makes its own users and roles under fresh names.
    /// </summary>
    internal static class AccessRights
    {
        public static User NewUser(GlobalPrivileges _privileges = 0, string _password = "secret")
        {
            var user = new User { UserName = "u" + Guid.NewGuid().ToString("N").Substring(0, 10), Password = _password, Privileges = _privileges };
            ArDalc.Instance.SetUser(user);
            return user;
        }

        public static Role NewRole(GlobalPrivileges _privileges)
        {
            var role = new Role { RoleName = "r" + Guid.NewGuid().ToString("N").Substring(0, 10), Privileges = _privileges };
            ArDalc.Instance.SetRole(role);
            return role;
        }

        /// <summary>
        /// Signs in as a new administrator with access restriction on, as the console does after its start
        /// </summary>
        public static User SignInAdministrator()
        {
            User admin = NewUser(GlobalPrivileges.GP_Administrator);
            Assert.True(ArManager.Instance.Login(admin.UserName, admin.Password));
            ArManager.Instance.SetAccessRestrictionEnabled(true, null, true);
            return admin;
        }

        public static T Field<T>(object _owner, string _name)
        {
            return (T)_owner.GetType().GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(_owner);
        }

        public static object Call(object _owner, string _name, params object[] _arguments)
        {
            return _owner.GetType().GetMethod(_name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_owner, _arguments);
        }

        /// <summary>
        /// Runs the action and answers each message box it opens with the given result
        /// </summary>
        public static List<string> Answering(DialogResult _answer, Action _action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(form.Text);
                        Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == _answer ||
                                                                                       b.Text.Replace("&", "") == _answer.ToString());
                        if (button != null)
                            button.PerformClick();
                        else
                            form.DialogResult = _answer;
                    }
                };
                timer.Start();
                _action();
            }
            return texts;
        }

        /// <summary>
        /// Runs the action; the first dialog of type T it opens is filled in by _fill and then accepted with its OK button
        /// </summary>
        public static void Driving<T>(Action<T> _fill, Action _action) where T : Form
        {
            bool done = false;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null || done)
                        return;
                    done = true;
                    _fill(form);
                    form.AcceptButton.PerformClick();
                };
                timer.Start();
                _action();
            }
        }

        /// <summary>
        /// Runs the action with a main window shown, whose signed-in user's rights ArManager watches as in the console;
        /// the window is closed at the end, which stops the watching
        /// </summary>
        public static void Watching(Action<Form> _action)
        {
            var main = new Form();
            main.Show();
            ArManager.Instance.SetMainForm(main);
            try
            {
                _action(main);
            }
            finally
            {
                if (!main.IsDisposed)
                    main.Close();
            }
        }

        /// <summary>
        /// Has ArManager look at the signed-in user's rights now, then lets the main window work until _done holds
        /// (at most 10 s); returns whether it does
        /// </summary>
        public static bool RightsChecked(Func<bool> _done)
        {
            Call(ArManager.Instance, "UpdateCurrentUser");
            for (int i = 0; i < 200 && !_done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return _done();
        }

        /// <summary>
        /// A directory of one domain for the directory stand-in, and the domain in the database
        /// </summary>
        public static LdapDomain NewDomain(string _directoryXml)
        {
            string name = "D" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ldap");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name + ".xml"), _directoryXml);
            var settings = new RALMEFEN.SmartLogger2.LDAP_Provider.DirectoryServiceSettings { DomainName = name, ServerName = "localhost", ServerPort = 389 };
            var domain = new LdapDomain { Name = name, Settings = settings.SaveToXML() };
            domain.Id = ArDalc.Instance.AddLdapDomain(domain);
            return domain;
        }

        /// <summary>
        /// Removes the domain, its groups' matching to roles and its directory file
        /// </summary>
        public static void DropDomain(LdapDomain _domain)
        {
            Dictionary<string, Guid> matching = ArDalc.Instance.GetLdapGroupRoles();
            foreach (string group in matching.Keys.Where(k => k.StartsWith(_domain.Name + "\\")).ToList())
                matching.Remove(group);
            ArDalc.Instance.SetLdapGroupRoles(matching);
            ArDalc.Instance.DeleteLdapDomain(_domain.Id);
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ldap", _domain.Name + ".xml"));
        }
    }
}
