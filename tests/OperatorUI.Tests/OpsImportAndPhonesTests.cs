using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The operators window's CSV import (FormOperatorsImport) and the phone list (the main window's
    /// "ManagePhoneList" tool, FormSourcesEditor), kept in [dbo].
    /// </summary>
    public class OpsImportAndPhonesTests
    {
        /// <summary>
        /// Runs _action while a timer hands every modal window it opens to _answer (the open file dialog and the
        /// message boxes included); returns the windows answered.
        /// </summary>
        internal static int Answer(Action _action, Func<Form, bool> _answer)
        {
            int answered = 0;
            // a window is answered once each time it is shown (a dialog shown again keeps its last DialogResult under Mono)
            var shown = new System.Collections.Generic.HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !shown.Contains(f)).ToList())
                    {
                        shown.Add(form);
                        EventHandler hidden = null;
                        hidden = (o, a) => { if (!form.Visible) { shown.Remove(form); form.VisibleChanged -= hidden; } };
                        form.VisibleChanged += hidden;
                        if (_answer(form))
                            answered++;
                    }
                };
                timer.Start();
                _action();
            }
            return answered;
        }

        static bool Press(Control _form, string _button)
        {
            Button button = _form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == _button);
            if (button == null)
                return false;
            button.PerformClick();
            return true;
        }

        [Fact]
        public void OperatorsAreImportedFromCsv()
        {
            LoginAdmin();
            string name = "Ops csv " + Guid.NewGuid().ToString("N").Substring(0, 6);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "OperatorUI.Tests import")).FullName;
            string file = Path.Combine(folder, name + ".csv");
            File.WriteAllText(file, "Name;Hire date;Group;E-mail\r\n" + name + ";02.03.2020;Ops import group;" + "ann@example.org\r\n" +
                                    name + " bad date;32.13.2020;Ops import group;\r\n");
            using (var form = new FormOperatorsImport())
            {
                form.Show();
                var import = Field<UCOperatorsImport>(form, "ucOperatorsImport1");
                bool completed = false;
                form.ImportComplete += (s, e) => completed = true;
                Field<ComboBox>(import, "cmbSeparator").SelectedItem = ";";
                var dialog = Field<OpenFileDialog>(import, "openFileDialog");
                // Mono's dialog opens in the folder it showed last (~/.mono/mwf_config) and reads the files it lists: a
                // pipe left by an ended process (the runtimes' debug pipes in /tmp) stops it for good, so it opens in a
                // folder of the test's own, which is kept: a dialog that opens in a folder that is gone hangs too
                dialog.InitialDirectory = folder;
                // the file is typed into the open file dialog's name box and opened
                Answer(() => Click(Field<Button>(import, "btnOpenFile")), f =>
                {
                    foreach (ComboBox box in f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList))
                        box.Text = file;
                    return Press(f, "Open");
                });
                Assert.True(Field<Button>(import, "btnImport").Enabled);

                // the bad line is reported, the good one imported, and the completion told
                Assert.Equal(2, Answer(() => Click(Field<Button>(import, "btnImport")), f => Press(f, "OK")));
                Assert.True(completed);
                CTIOperator op = CTIDALC.Instance.GetOperators(true).Single(x => x.OperatorName == name);
                Assert.Equal(new DateTime(2020, 3, 2), op.DateHire);
                Assert.Equal("ann@example.org", op.MailAddress);
                Assert.Equal("Ops import group", op.Group.Name);
                Assert.DoesNotContain(CTIDALC.Instance.GetOperators(true), x => x.OperatorName == name + " bad date");
                CTIDALC.Instance.DeleteOperator(op.ID);
                CTIDALC.Instance.DeleteGroup(op.Group.ID);
            }
            File.Delete(file);
        }

        [Fact]
        public void PhoneIsAddedAndRemoved()
        {
            LoginAdmin();
            string number = "7" + new Random().Next(100000, 999999);
            using (var form = new FormSourcesEditor())
            {
                form.Show();
                var grid = Field<UltraGrid>(form, "PhonesGrid");
                Assert.Equal(1, CloseDialogs<FormEditPhone>(() => Call(form, "btn_add_Click", null, EventArgs.Empty), DialogResult.OK, f =>
                {
                    f.PhoneNumber = number;
                    f.PhoneAddress = "ops-" + number;
                    f.OperatorAddress = "ws-" + number;
                }));
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            CTIPhone phone = CTIDALC.Instance.GetPhones().Single(x => x.PhoneNumber == number);
            Assert.Equal("ws-" + number, phone.OperatorAddress);
            Assert.True(phone.bCanDelete);

            using (var form = new FormSourcesEditor())
            {
                form.Show();
                var grid = Field<UltraGrid>(form, "PhonesGrid");
                grid.Selected.Rows.Add(grid.Rows.Cast<UltraGridRow>().Single(r => ((CTIPhone)r.ListObject).ID == phone.ID));
                Call(form, "btn_remove_Click", null, EventArgs.Empty);
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            Assert.DoesNotContain(CTIDALC.Instance.GetPhones(), x => x.ID == phone.ID);
        }
    }
}
