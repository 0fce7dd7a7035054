/*
 * Checks the rules underneath the operators window, the phone list and PhonesSync, and the
 * channels a restricted user sees in the calls filter. Phones and operators are written directly
 * through CTIDALC. ReloadAfter sets PhonesSync's private static m_LastUpdate back in time, so its
 * reload timing can be tested without waiting. Every test removes what it created in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using Dalc.AR;
using EnumDescriptors;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The rules the operators window, the phone list and PhonesSync rest on; the channels a user sees.
    /// </summary>
    public class OpsRulesTests
    {
        static string Unique(string _prefix)
        {
            // Appends the first six hex digits of a new Guid to the prefix.
            return _prefix + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        static CTIPhone AddPhone(string _number, string _workstation)
        {
            var phone = new CTIPhone(_number, "addr-" + _number, _workstation);
            CTIDALC.Instance.UpdatePhone(phone);
            return phone;
        }

        static Guid AddOperator(string _name, string _ctiId, Guid _phoneId)
        {
            Guid id = Guid.NewGuid();
            // The new operator gets its own id, the given phone and CTI id, and null, false or
            // DateTime.MinValue for the other fields.
            CTIDALC.Instance.UpdateOperator(id, _phoneId, _ctiId, _name, null, null, false, null, null, DateTime.MinValue);
            return id;
        }

        static void ReloadAfter(int _seconds)
        {
            // Moves the last reload _seconds into the past. The test below expects a reload at 31
            // seconds but none at 29, so the reload threshold lies between the two.
            typeof(PhonesSync).GetField("m_LastUpdate", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.Now.AddSeconds(-_seconds));
        }

        [Fact]
        public void PhonesSync_FindsTheOperatorsWorkstationByPhone_AndReloadsOnlyAfterThirtySeconds()
        {
            string number = Unique("8");
            CTIPhone phone = AddPhone(number, "ws-1");
            Guid op = AddOperator(Unique("Ops sync "), Guid.NewGuid().ToString(), phone.ID);
            try
            {
                // A reload is forced first so the phone just inserted is visible to PhonesSync.
                ReloadAfter(31);
                Assert.Equal("ws-1", PhonesSync.GetOperatorAddr(number).OperatorAddress);

                // a channel that carries the phone under its own address finds the same operator
                PhonesSync.SetChannelRelation(number, "channel-" + number);
                Assert.Equal("ws-1", PhonesSync.GetOperatorAddr("channel-" + number).OperatorAddress);

                phone.OperatorAddress = "ws-2";
                CTIDALC.Instance.UpdatePhone(phone);
                // At 29 seconds the cached workstation ws-1 is still returned; only after moving
                // to 31 does ws-2 appear.
                ReloadAfter(29);
                Assert.Equal("ws-1", PhonesSync.GetOperatorAddr(number).OperatorAddress);
                ReloadAfter(31);
                Assert.Equal("ws-2", PhonesSync.GetOperatorAddr(number).OperatorAddress);

                // an operator without a phone or workstation is not found
                CTIDALC.Instance.DeleteOperator(op);
                ReloadAfter(31);
                // With the operator deleted but the phone kept, the lookup returns an empty
                // result.
                Assert.True(PhonesSync.GetOperatorAddr(number).IsEmpty);
            }
            finally
            {
                CTIDALC.Instance.DeleteOperator(op);
                CTIDALC.Instance.DeletePhone(phone.ID);
            }
        }

        [Fact]
        public void OperatorFromCti_IsEditedInTheMailDialog_AndKeepsItsName()
        {
            LoginAdmin();
            string name = Unique("Ops cti ");
            // The operator has CTI id "cti-7" and Guid.Empty as its phone.
            Guid id = AddOperator(name, "cti-7", Guid.Empty);
            try
            {
                var form = new FormOperatorGroup();
                using (form)
                {
                    form.Show();
                    var operators = Field<UCOperators>(Field<UCOperatorGroup>(form, "ucOperatorGroup1"), "ucOperators1");
                    operators.GroupID = Guid.Empty;
                    // The operators list is reloaded with GroupID set to Guid.Empty before the
                    // operator's row is looked for.
                    operators.UpdateList();
                    var grid = Field<UltraGrid>(operators, "OperatorsGrid");
                    grid.ActiveRow = grid.Rows.Cast<UltraGridRow>().Single(r => (Guid)r.ListObject.GetType().GetProperty("Id").GetValue(r.ListObject) == id);
                    // Editing this operator must open the mail dialog exactly once and the
                    // operator dialog not at all.
                    Assert.Equal(0, CloseDialogs<FormEditOperator>(() =>
                        Assert.Equal(1, CloseDialogs<FormEditMailAddress>(() => Call(operators, "EditOperator"), DialogResult.OK, f =>
                        {
                            f.MailAddress = "cti@example.org";
                            f.DateHire = new DateTime(2021, 5, 6);
                        }))));
                }
                CTIOperator op = CTIDALC.Instance.GetOperators(true).Single(x => x.ID == id);
                // Only the mail address and hire date change; the name and CTI id stay as they
                // were.
                Assert.Equal(name, op.OperatorName);
                Assert.Equal("cti-7", op.CTI_ID);
                Assert.Equal("cti@example.org", op.MailAddress);
                Assert.Equal(new DateTime(2021, 5, 6), op.DateHire);
            }
            finally
            {
                CTIDALC.Instance.DeleteOperator(id);
            }
        }

        [Fact]
        public void PhoneList_KeepsAPhoneAnOperatorUses_AndRefusesADuplicateNumber()
        {
            LoginAdmin();
            string number = Unique("9");
            CTIPhone phone = AddPhone(number, "");
            Guid op = AddOperator(Unique("Ops phone "), Guid.NewGuid().ToString(), phone.ID);
            try
            {
                using (var form = new FormSourcesEditor())
                {
                    form.Show();
                    var grid = Field<UltraGrid>(form, "PhonesGrid");
                    grid.Selected.Rows.Add(grid.Rows.Cast<UltraGridRow>().Single(r => ((CTIPhone)r.ListObject).ID == phone.ID));
                    // Removing a phone that an operator uses raises one box, which is answered OK.
                    // The phone's row must stay in the grid afterwards.
                    Assert.Equal(1, OpsImportAndPhonesTests.Answer(() => Call(form, "btn_remove_Click", null, EventArgs.Empty),
                        f => { f.DialogResult = DialogResult.OK; return true; }));
                    Assert.Contains(grid.Rows.Cast<UltraGridRow>(), r => ((CTIPhone)r.ListObject).ID == phone.ID);
                    grid.Selected.Rows.Clear();

                    // the same number again: refused with a message, the dialog opens again, then cancelled
                    int dialogs = 0;
                    OpsImportAndPhonesTests.Answer(() => Call(form, "btn_add_Click", null, EventArgs.Empty), f =>
                    {
                        var edit = f as FormEditPhone;
                        if (edit != null)
                        {
                            edit.PhoneNumber = number;
                            edit.DialogResult = ++dialogs == 1 ? DialogResult.OK : DialogResult.Cancel;
                        }
                        else
                            f.DialogResult = DialogResult.OK;
                        return true;
                    });
                    Assert.Equal(2, dialogs);
                    // The refused duplicate must not be added, so the number appears in the grid
                    // once.
                    Assert.Single(grid.Rows.Cast<UltraGridRow>(), r => ((CTIPhone)r.ListObject).PhoneNumber == number);
                    Call(form, "btn_ok_Click", null, EventArgs.Empty);
                }
                // After OK the phone the operator uses is still stored.
                Assert.Contains(CTIDALC.Instance.GetPhones(), x => x.ID == phone.ID);
            }
            finally
            {
                CTIDALC.Instance.DeleteOperator(op);
                CTIDALC.Instance.DeletePhone(phone.ID);
            }
        }

        // Rule: the calls filter's channel list shows a user with rights on one channel that channel alone.
        [Fact]
        public void CallsFilterChannels_ListOnlyTheChannelsOfTheUsersRights()
        {
            var user = new User { UserName = Unique("ops"), Password = "pw" };
            ArDalc.Instance.SetUser(user);
            // The new user is given the state-monitoring right on the source named "Phone 100"
            // only.
            ArDalc.Instance.SetAssignment(new Assignment { UserID = user.ID, Type = Assignment.ResourceType.Source, Privileges = ResourcePrivileges.RP_StateMonitoring,
                                                           Sources = SourceDALC.Instance.GetSources().Where(x => x.Name == "Phone 100").ToList() });
            try
            {
                Assert.True(ArGui.ArManager.Instance.Login(user.UserName, "pw"));
                using (var form = new FormCallsFilterTabbed { FilterPresetManager = new FilterPresetManager(), WindowState = FormWindowState.Minimized, ShowInTaskbar = false })
                {
                    form.Show();
                    var grid = Field<UltraGrid>(Field<UCChannelsTable>(form, "ucChannelsTable1"), "ultraGridChannels");
                    // The channel list must hold that single channel.
                    Assert.Equal(new object[] { "Phone 100" }, grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells["Name"].Value).ToArray());
                }
            }
            finally
            {
                // The admin account is logged in again before the user is deleted, so later tests
                // keep their usual session.
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
                ArDalc.Instance.DeleteUser(user.ID);
            }
        }
    }
}
