using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalc.VIP;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace VIPCommon.Tests
{
    /// <summary>
    /// The VIP editor as the console's VIP tab shows it: the list loaded from db/, a VIP made new or picked
    /// and edited (name, phones) and saved, a VIP deleted (softly) from the list's menu, and a CSV file
    /// imported from the New menu. The user's dialogs are answered as a user would.
    /// </summary>
    [Collection("VIP")]
    public class VIPEditorTests : IDisposable
    {
        private readonly Form m_form;
        private readonly UCVIPEditor m_editor;

        public VIPEditorTests()
        {
            m_form = new Form { Width = 1000, Height = 700 };
            m_editor = new UCVIPEditor { Dock = DockStyle.Fill };
            m_form.Controls.Add(m_editor);
            m_form.Show();
            m_editor.Reinitialize();
            WaitIdle();
        }

        public void Dispose()
        {
            m_form.Close(); m_form.Dispose();
        }

        private T Field<T>(object _owner, string _name)
        {
            return (T)_owner.GetType().GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_owner);
        }

        private UCVIPInfoEditor InfoEditor { get { return Field<UCVIPInfoEditor>(m_editor, "ucvipInfoEditor1"); } }
        private UCVIPList List { get { return Field<UCVIPList>(m_editor, "ucvipList1"); } }
        private Button SaveButton { get { return Field<Button>(m_editor, "btnSave"); } }

        /// <summary>Pumps the UI until the editor's workers are done (a running one covers it with its LockerPanel).</summary>
        private void WaitIdle()
        {
            for (int i = 0; i < 300; i++)
            {
                Application.DoEvents();
                if (m_editor.Tag == null && !m_editor.Controls.OfType<MMiscLib.LockerPanel>().Any()) { Application.DoEvents(); return; }
                System.Threading.Thread.Sleep(50);
            }
            throw new TimeoutException("the editor's worker did not finish");
        }

        /// <summary>Answers the next dialog the editor opens: a message box by its button, a file dialog with a file.</summary>
        private static void AnswerDialog(Form _host, DialogResult _button, string _file = null)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != _host && x.Visible && x.Modal);
                if (dialog == null)
                    return;
                var all = AllControls(dialog).ToList();
                if (_file != null)
                {
                    var name = all.OfType<ComboBox>().FirstOrDefault(x => x.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name == null)
                        return;
                    timer.Stop();
                    name.Text = _file;
                    all.OfType<Button>().First(x => x.DialogResult == DialogResult.OK || x.Text.Replace("&", "") == "Open").PerformClick();
                    return;
                }
                // Mono's message box leaves DialogResult unset on its Yes button: the caption tells it
                var button = all.OfType<Button>().FirstOrDefault(x => x.DialogResult == _button || x.Text.Replace("&", "") == _button.ToString());
                if (button != null)
                {
                    timer.Stop();
                    button.PerformClick();
                }
            };
            timer.Start();
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control _parent)
        {
            foreach (Control child in _parent.Controls)
            {
                yield return child;
                foreach (var inner in AllControls(child))
                    yield return inner;
            }
        }

        private static string NewNumber()
        {
            return "7" + Guid.NewGuid().ToString("N").Where(char.IsDigit).Take(9).Aggregate("", (s, c) => s + c).PadRight(9, '1');
        }

        private void TypeName(string _name)
        {
            Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(InfoEditor, "uteName").Text = _name;
        }

        private UCPhone[] PhoneRows()
        {
            return Field<UCPhonesBox>(InfoEditor, "ucPhonesBox1").Controls.OfType<UCPhone>().ToArray();
        }

        private static void TypePhone(UCPhone _row, string _number)
        {
            _row.Controls.OfType<Infragistics.Win.UltraWinEditors.UltraTextEditor>().Single().Text = _number;
        }

        private static VIPInfo Stored(Guid _id)
        {
            VIPList.Instance.UpdateVIPs();
            return VIPList.Instance[_id];
        }

        // Job: New makes an empty VIP; a name and two phones (the second row added by "+") enable Save; the
        // saved VIP is in the list and is found by either phone.
        [Fact]
        public void CreateNew_WithTwoPhones_SavesAndListsIt()
        {
            var first = NewNumber();
            var second = NewNumber();
            Field<Control>(m_editor, "btnCreateNew").GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<Control>(m_editor, "btnCreateNew"), new object[] { EventArgs.Empty });
            Assert.NotNull(m_editor.LoadedVip);
            Assert.False(SaveButton.Enabled);
            // the card says what each field is and what each button does
            Assert.Equal(new[] { "Name", "Company", "Position", "Comment" }, new[] { "lName", "label1", "label2", "label3" }.Select(x => Field<Control>(InfoEditor, x).Text));
            Assert.Equal(new[] { "Save", "Cancel", "New" }, new[] { "btnSave", "btnCancel", "btnCreateNew" }.Select(x => Field<Control>(m_editor, x).Text));

            TypeName("Created " + first);
            TypePhone(PhoneRows().Single(), first);
            PhoneRows().Single().Controls.OfType<Infragistics.Win.Misc.UltraButton>().Single(x => x.Text == "+").PerformClick();
            TypePhone(PhoneRows().Last(), second);
            Assert.True(SaveButton.Enabled);

            SaveButton.PerformClick();
            WaitIdle();

            // The saved VIP got its id and is picked again in the reloaded list
            var id = List.VipInfos.Single(x => x.Name == "Created " + first).Id;
            Assert.NotEqual(Guid.Empty, id);
            Assert.Equal(id, m_editor.LoadedVip.Id);
            Assert.False(SaveButton.Enabled);
            VIPList.Instance.UpdateVIPs();
            Assert.Equal(id, VIPList.Instance[first].Id);
            Assert.Equal(id, VIPList.Instance[second].Id);
        }

        // Job: a VIP picked in the list is edited (name, one phone removed by "-") and saved; Cancel before
        // saving puts back the list's copy.
        [Fact]
        public void EditPicked_RenameAndRemovePhone_Saves()
        {
            var first = NewNumber();
            var second = NewNumber();
            var vip = new VIPInfo { Name = "Picked", Phones = new[] { first, second }.Select(x => new VIPPhone(x, "")).ToList() };
            VIPDALC.Instance.UpdateVip(vip);
            m_editor.Reinitialize();
            WaitIdle();

            List.SetActiveVIP(List.VipInfos.Single(x => x.Id == vip.Id));
            Application.DoEvents();
            Assert.Equal(vip.Id, m_editor.LoadedVip.Id);

            TypeName("Changed");
            Field<Button>(m_editor, "btnCancel").PerformClick();
            Assert.Equal("Picked", m_editor.LoadedVip.Name);

            TypeName("Renamed");
            PhoneRows().First().Controls.OfType<Infragistics.Win.Misc.UltraButton>().Single(x => x.Text == "-").PerformClick();
            Assert.True(SaveButton.Enabled);
            SaveButton.PerformClick();
            WaitIdle();

            var stored = Stored(vip.Id);
            Assert.Equal("Renamed", stored.Name);
            Assert.Equal(new[] { second }, stored.Phones.Select(x => x.Number));
            Assert.Null(VIPList.Instance[first]);
        }

        // Job: Delete from the list's menu, confirmed, marks the VIP not actual and frees its phones; it leaves the list.
        [Fact]
        public void Delete_Confirmed_SoftDeletesAndLeavesList()
        {
            var number = NewNumber();
            var vip = new VIPInfo { Name = "ToDelete", Phones = { new VIPPhone(number, "") } };
            VIPDALC.Instance.UpdateVip(vip);
            m_editor.Reinitialize();
            WaitIdle();
            List.SetActiveVIP(List.VipInfos.Single(x => x.Id == vip.Id));
            Application.DoEvents();

            // A right click on the VIP's row opens the list's menu on it; Delete is picked and confirmed
            var grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(List, "gVIP");
            var view = grid.Controls.OfType<DataGridView>().Single();
            int index = grid.Rows.ToList().FindIndex(x => ((VIPInfo)x.ListObject).Id == vip.Id);
            var cell = view.GetCellDisplayRectangle(view.Columns.Cast<DataGridViewColumn>().First(x => x.Visible).Index, index, false);
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 3, cell.Y + 3, 0) });
            var menu = Field<ContextMenuStrip>(List, "cmVipList");
            Assert.True(menu.Visible);
            AnswerDialog(m_form, DialogResult.Yes);
            Field<ToolStripMenuItem>(List, "cmItemRemoveSelected").PerformClick();
            WaitIdle();

            Assert.DoesNotContain(List.VipInfos, x => x.Id == vip.Id);
            var stored = Stored(vip.Id);
            Assert.False(stored.IsActual);
            Assert.Empty(stored.Phones);
            Assert.Null(VIPList.Instance[number]);
        }

        // Job: Import from the New menu: the chosen CSV (header, a good line, a line without a name) is read,
        // the counts are shown, and the imported VIP appears in the reloaded list.
        [Fact]
        public void Import_FromMenu_ImportsFileAndReloadsList()
        {
            var number = NewNumber();
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, new[] { "Name;Company;Position;Comments;Phones", "Imported " + number + ";Firm;Boss;;" + number, ";Firm;Boss;;" + NewNumber() });
            try
            {
                var manager = Field<UltraToolbarsManager>(m_editor, "ultraToolBarNew");
                AnswerDialog(m_form, DialogResult.OK, file);
                manager.Tools["Import"].GetType().GetMethod("OnItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager.Tools["Import"], null);
                AnswerDialog(m_form, DialogResult.OK);
                WaitIdle();

                Assert.Contains(List.VipInfos, x => x.Name == "Imported " + number);
                VIPList.Instance.UpdateVIPs();
                Assert.Equal("Imported " + number, VIPList.Instance[number].Name);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
