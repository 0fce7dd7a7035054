/*
 * Tests the operators and groups window. Open logs in, shows FormOperatorGroup and hands back its
 * groups and operators controls. The tests invoke those controls' handlers by name with Call, fill
 * and confirm the edit dialogs through CloseDialogs, and answer confirmation boxes with
 * AnswerMessageBoxes. Every step is checked twice: in the database through CTIDALC, and in the
 * grid's rows. Names carry a random suffix so that runs do not collide.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The operators and groups window (the main window's "Operators" tool, FormOperatorGroup): add, edit and
    /// delete an operator and a group through OperatorUI's dialogs, kept in [dbo].
    /// </summary>
    public class OpsOperatorsTests
    {
        /// <summary>
        /// The caller owns the returned form and disposes it; the tests do so with using.
        /// </summary>
        static FormOperatorGroup Open(out UCGroups _groups, out UCOperators _operators)
        {
            LoginAdmin();
            var form = new FormOperatorGroup();
            form.Show();
            var group = Field<UCOperatorGroup>(form, "ucOperatorGroup1");
            _groups = Field<UCGroups>(group, "ucGroups1");
            _operators = Field<UCOperators>(group, "ucOperators1");
            return form;
        }

        /// <summary>
        /// Returns the first row whose bound object matches, or null when none does.
        /// </summary>
        static UltraGridRow Row(UltraGrid _grid, Func<object, bool> _match)
        {
            return _grid.Rows.Cast<UltraGridRow>().FirstOrDefault(r => _match(r.ListObject));
        }

        /// <summary>
        /// Reads a public property by reflection, because the grid rows are bound to objects the
        /// tests do not cast.
        /// </summary>
        static object Prop(object _owner, string _name)
        {
            return _owner.GetType().GetProperty(_name).GetValue(_owner);
        }

        static string[] Names(UltraGrid _grid)
        {
            // Group rows are read by Name and operator rows by OperatorName.
            return _grid.Rows.Cast<UltraGridRow>().Select(r => (string)Prop(r.ListObject, r.ListObject is CTIGroup ? "Name" : "OperatorName")).ToArray();
        }

        /// <summary>Runs _action while a timer answers each message box it shows with the button named _button.</summary>
        internal static int AnswerMessageBoxes(Action _action, string _button)
        {
            // Every 50 ms the handler scans the visible modal forms for a button whose text, with
            // '&' removed, equals _button; for example "&Yes" matches "Yes". A form whose
            // DialogResult is already set is skipped, so a closing box is neither clicked nor
            // counted twice. The count lets a test require exactly one box.
            int answered = 0;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == _button);
                        if (button != null && form.DialogResult == DialogResult.None)
                        {
                            button.PerformClick();
                            answered++;
                        }
                    }
                };
                timer.Start();
                // The timer only answers while _action runs; it is disposed as soon as _action
                // returns.
                _action();
            }
            return answered;
        }

        [Fact]
        public void OperatorIsAddedEditedAndDeleted()
        {
            string name = "Ops operator " + Guid.NewGuid().ToString("N").Substring(0, 6);
            UCGroups groups;
            UCOperators operators;
            using (Open(out groups, out operators))
            {
                var grid = Field<UltraGrid>(operators, "OperatorsGrid");
                Assert.Equal(1, CloseDialogs<FormEditOperator>(() => Call(operators, "AddOperator"), DialogResult.OK, f =>
                {
                    f.tb_OperatorName.Text = name;
                    Field<Control>(f, "edtFirstName").Text = "Ann";
                    Click(Field<Control>(f, "ultraButtonOK"));
                }));
                // Single fails if no operator, or more than one, has the new name.
                CTIOperator added = CTIDALC.Instance.GetOperators(true).Single(x => x.OperatorName == name);
                Assert.Equal("Ann", added.FirstName);
                Assert.Contains(name, Names(grid));

                grid.ActiveRow = Row(grid, o => (string)Prop(o, "OperatorName") == name);
                Assert.Equal(1, CloseDialogs<FormEditOperator>(() => Call(operators, "EditOperator"), DialogResult.OK, f =>
                {
                    f.tb_OperatorName.Text = name + " 2";
                    Click(Field<Control>(f, "ultraButtonOK"));
                }));
                Assert.Equal(name + " 2", CTIDALC.Instance.GetOperators(true).Single(x => x.ID == added.ID).OperatorName);
                Assert.Contains(name + " 2", Names(grid));

                // For deletion the row is added to the grid's selection, whereas editing set the
                // active row. The confirmation must be answered Yes exactly once.
                grid.Selected.Rows.Add(Row(grid, o => (Guid)Prop(o, "Id") == added.ID));
                Assert.Equal(1, AnswerMessageBoxes(() => Call(operators, "DeleteOperator"), "Yes"));
                Assert.DoesNotContain(CTIDALC.Instance.GetOperators(true), x => x.ID == added.ID);
                Assert.DoesNotContain(name + " 2", Names(grid));
            }
        }

        [Fact]
        public void GroupIsAddedEditedAndDeleted()
        {
            string name = "Ops group " + Guid.NewGuid().ToString("N").Substring(0, 6);
            UCGroups groups;
            UCOperators operators;
            using (Open(out groups, out operators))
            {
                var grid = Field<UltraGrid>(groups, "GroupsGrid");
                Assert.Equal(1, CloseDialogs<FormEditGroup>(() => Call(groups, "AddGroup"), DialogResult.OK, f =>
                {
                    f.tb_GroupName.Text = name;
                    f.tb_GroupDesc.Text = "day shift";
                    Click(Field<Control>(f, "ultraButtonOK"));
                }));
                CTIGroup added = CTIDALC.Instance.GetGroups().Single(x => x.Name == name);
                Assert.Equal("day shift", added.Description);
                Assert.Contains(name, Names(grid));

                grid.ActiveRow = Row(grid, g => ((CTIGroup)g).ID == added.ID);
                Assert.Equal(1, CloseDialogs<FormEditGroup>(() => Call(groups, "EditGroup"), DialogResult.OK, f =>
                {
                    f.tb_GroupName.Text = name + " 2";
                    Click(Field<Control>(f, "ultraButtonOK"));
                }));
                Assert.Equal(name + " 2", CTIDALC.Instance.GetGroups().Single(x => x.ID == added.ID).Name);

                grid.ActiveRow = Row(grid, g => ((CTIGroup)g).ID == added.ID);
                // DeleteGroup is called without answering any box, yet the group must be gone from
                // the database and the grid.
                Call(groups, "DeleteGroup");
                Assert.DoesNotContain(CTIDALC.Instance.GetGroups(), x => x.ID == added.ID);
                Assert.DoesNotContain(name + " 2", Names(grid));
            }
        }

        // Rule: a group from the directory (its CTI id no Guid), which the menu offers no Delete for, stays when the
        // Delete key is pressed on it.
        [Fact]
        public void DirectoryGroup_DeleteKey_KeepsIt()
        {
            string name = "Ops directory group " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The CTI id "CN=" plus the name is not a Guid, which is what makes this group a
            // directory group.
            CTIDALC.Instance.AddGroup("CN=" + name, name, "");
            CTIGroup added = CTIDALC.Instance.GetGroups().Single(x => x.Name == name);
            UCGroups groups;
            UCOperators operators;
            try
            {
                using (Open(out groups, out operators))
                {
                    var grid = Field<UltraGrid>(groups, "GroupsGrid");
                    grid.ActiveRow = Row(grid, g => ((CTIGroup)g).ID == added.ID);
                    // The grid's key handler is invoked directly with the Delete key.
                    Call(groups, "GroupsGrid_KeyDown", grid, new KeyEventArgs(Keys.Delete));

                    Assert.Contains(CTIDALC.Instance.GetGroups(), x => x.ID == added.ID);
                }
            }
            finally
            {
                // The group is removed through CTIDALC whether or not the assert held.
                CTIDALC.Instance.DeleteGroup(added.ID);
            }
        }
    }
}
