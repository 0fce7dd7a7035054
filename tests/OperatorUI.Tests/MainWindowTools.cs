using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArGui;
using BusLib;
using BusLib.Config;
using Dalc;
using MMiscLib;
using DataClient;
using DBLoggerLib;
using EnumDescriptors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using RALMEFEN.Utils;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The main window as Program.Main creates it after a granted login, and its tool keys pressed as the user
    /// presses them (the item of the tool on the menu or a toolbar).
    /// </summary>
    internal static class MainWindowTools
    {
        private static readonly Type s_program = typeof(NetUIForm).Assembly.GetType("OperatorUI.Program");

        private static object Setting(string _name)
        {
            var settings = typeof(NetUIForm).Assembly.GetType("OperatorUI.Properties.Settings");
            var instance = settings.GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            return settings.GetProperty(_name).GetValue(instance);
        }

        /// <summary>
        /// What Program.Main sets up behind the licence (from its parameters to the bus), then the main window,
        /// shown and idle.
        /// </summary>
        public static NetUIForm Start()
        {
            var parameters = Setup();
            NetUIForm.CmdMessage = (WindowMessenger.Message)s_program.GetField("CmdMessage").GetValue(null);
            var form = new NetUIForm();
            ArManager.Instance.SetMainForm(form);
            form.ConnectionName = parameters.ConnectionName;
            form.FullVersion = parameters.IsFullVersion;
            form.Show();
            Idle();
            return form;
        }

        /// <summary>
        /// What Program.Main sets up behind the licence before it creates the main window.
        /// </summary>
        public static ProgramParameters Setup()
        {
            Log.Instance.ConfigureFromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Operator.log4net"), "operator");
            Localizer.Initialize();
            Locker.GlobalLockType = Locker.LockType.Monitor;
            Locker.LockTimeout = (TimeSpan)Setting("GlobalLockTimeout");
            DBLogger.ForceWrite = true;
            var parameters = new ProgramParameters { IsFullVersion = true };
            var connection = DataService.DBServiceConnection.LoadDefault();
            if (connection != null)
                parameters.ConnectionName = connection.Name;
            if (!string.IsNullOrEmpty(parameters.ConnectionName))
                ConfigLib.Config.Instance.ConnectionString = parameters.ConnectionName;
            else
                parameters.ConnectionName = ConfigLib.Config.Instance.ConnectionString;
            s_program.GetProperty("Parameters").SetValue(null, parameters);
            InfragisticsLocalization.InfragisticsControlsResourceCustomizer.Initialize();
            DbLoggerAssistant.Initialize(parameters.ConnectionName);
            SRSvcShared.SRDalc.InitializeHost(parameters.ConnectionName);
            DataServiceClient.InitializeDefaults(parameters.ConnectionName,
                new DataService.UserInfo { Name = SL2Module.Operator, Tag = "client.admin", Id = Guid.NewGuid() });
            using (var client = DataServiceClient.Create())
                DBLogger.Instance.Create(SL2Module.Operator, client.GetConnectionString());
            SRSvcShared.SRDalc.Instance.ConnectionString = ConfigLib.Config.Instance.ConnectionString;
            RecordingAccess.Instance.Update();
            LoginAdmin();
            s_program.GetProperty("IsAccessRestrictionOff").SetValue(null, !ArManager.Instance.AccessRestrictionEnabled);
            s_program.GetMethod("SetResourceReplaces", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            var bus = BusDalc.GetBusConnectionString();
            if (string.IsNullOrWhiteSpace(bus))
                BusConnectionFactory.Instance.Initialize();
            else
                BusConnectionFactory.Instance.Initialize(new BusConfig(bus));
            return parameters;
        }

        /// <summary>
        /// Runs _test on the main window, which the user then closes (the window stops its channels and keeps
        /// the user's profile as it closes).
        /// </summary>
        public static void Run(Action<NetUIForm> _test)
        {
            // the window and its controls listen to the rights for the rest of the process, which ends with the window
            // in the program; here the next test's login must not reach a closed window, so they stop listening
            var rights = typeof(ArManager).GetField("OnRightsChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            object listeners = rights.GetValue(ArManager.Instance);
            var form = Start();
            try
            {
                _test(form);
            }
            finally
            {
                if (!form.IsDisposed)
                    form.Close();
                Idle();
                rights.SetValue(ArManager.Instance, listeners);
            }
        }

        /// <summary>
        /// Lets the window handle what is queued and then go idle, as Application.Run does between messages.
        /// </summary>
        public static void Idle()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Application.RaiseIdle(EventArgs.Empty);
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Lets the window work until _done holds (at most some seconds); returns whether it does.
        /// </summary>
        public static bool Pump(Func<bool> _done)
        {
            for (int i = 0; i < 50 && !_done(); i++)
                Idle();
            return _done();
        }

        /// <summary>
        /// Presses the tool of _key (its item on the menu bar or a toolbar of the window, else, for a key only the
        /// toolbar layout reaches, the tool itself) while a timer answers the modal forms it opens: each is handed
        /// to _onShown, then closed with _result. Returns the forms it closed.
        /// </summary>
        public static List<Form> Press(NetUIForm _form, string _key, Action<Form> _onShown = null, DialogResult _result = DialogResult.Cancel)
        {
            var shown = new List<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.OfType<Form>().Where(f => f.Modal && !shown.Contains(f)).ToList())
                    {
                        shown.Add(dialog);
                        _onShown?.Invoke(dialog);
                        dialog.DialogResult = _result;
                    }
                };
                timer.Start();
                var opened = new List<ToolStripDropDownItem>();
                var strips = Descendants(_form).OfType<ToolStrip>().OrderBy(x => x is MenuStrip ? 0 : 1);
                var item = Find(strips.SelectMany(x => x.Items.Cast<ToolStripItem>()), _key, opened);
                if (item != null)
                    item.PerformClick();
                else
                    Call(Tools(Field<UltraToolbarsManager>(_form, "ultraToolbarsManager1").Tools).First(t => t.Key == _key), "OnItemClick");
                foreach (var menu in Enumerable.Reverse(opened))
                    menu.HideDropDown();
                Idle();
            }
            return shown;
        }

        /// <summary>
        /// The text a dialog shows: a message box's message, else the form's caption.
        /// </summary>
        public static string Text(Form _dialog)
        {
            var message = _dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return message != null ? (string)message.GetValue(_dialog) : _dialog.Text;
        }

        /// <summary>
        /// What _root shows: the texts of its controls, the cells of its grids (and their child bands), the nodes of
        /// its trees and the items of its lists.
        /// </summary>
        public static List<string> Shown(Control _root)
        {
            var texts = new List<string>();
            foreach (Control control in new[] { _root }.Concat(Descendants(_root)))
            {
                texts.Add(control.Text);
                if (control is UltraGrid grid)
                    texts.AddRange(Rows(grid.Rows.Cast<UltraGridRow>()).SelectMany(r => r.Cells.Select(c => Convert.ToString(c.Value))));
                else if (control is TreeView tree)
                    texts.AddRange(Nodes(tree.Nodes).Select(n => n.Text));
                else if (control is ListBox list)
                    texts.AddRange(list.Items.Cast<object>().Select(x => list.GetItemText(x)));
                else if (control is ListView view)
                    texts.AddRange(view.Items.Cast<ListViewItem>().Select(x => x.Text));
            }
            return texts.Where(t => !string.IsNullOrEmpty(t)).ToList();
        }

        private static IEnumerable<Control> Descendants(Control _control)
        {
            return _control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static IEnumerable<UltraGridRow> Rows(IEnumerable<UltraGridRow> _rows)
        {
            return _rows.SelectMany(r => new[] { r }.Concat(r.ChildBands == null ? Enumerable.Empty<UltraGridRow>()
                : Rows(r.ChildBands.Cast<UltraGridChildBand>().SelectMany(b => b.Rows.Cast<UltraGridRow>()))));
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection _nodes)
        {
            return _nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        private static IEnumerable<ToolBase> Tools(IEnumerable<ToolBase> _tools)
        {
            return _tools.SelectMany(t => new[] { t }.Concat(t is PopupMenuTool menu ? Tools(menu.Tools) : Enumerable.Empty<ToolBase>()));
        }

        /// <summary>
        /// The item of the tool _key among _items, else in the menus they open (opened as the user opens them, and
        /// added to _opened).
        /// </summary>
        private static ToolStripItem Find(IEnumerable<ToolStripItem> _items, string _key, List<ToolStripDropDownItem> _opened)
        {
            var items = _items.ToList();
            var item = items.FirstOrDefault(i => (i.Tag as ToolBase)?.Key == _key && !(i.Tag is PopupMenuTool));
            if (item != null)
                return item;
            foreach (var menu in items.OfType<ToolStripDropDownItem>().Where(i => i.Tag is PopupMenuTool && i.Enabled))
            {
                menu.ShowDropDown();
                _opened.Add(menu);
                item = Find(menu.DropDownItems.Cast<ToolStripItem>(), _key, _opened);
                if (item != null)
                    return item;
                menu.HideDropDown();
                _opened.Remove(menu);
            }
            return null;
        }
    }
}
