/*
 * Drives the black/white lists dialog against the database after LoginAdmin, working its private
 * controls by name through Field and Click. Each test adds a fresh mask through a UCBWListEx and
 * saves with OK. The result is read back by opening the dialog again or through
 * BwListExDALC.GetBWList, which returns the four lists and three settings. A dialog holds the
 * lists it read, so the order in which dialogs open and save decides which save wins.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The black/white lists dialog (main window, "BWLists") over [dbo].[BWList].
    /// </summary>
    public class AdminBWListTests
    {
        private static string NewMask()
        {
            // Random.Next excludes its upper bound, so the digits run from 100000 to 999998; every
            // mask is an 8, six digits and two '?', and unlikely to match a row left by an earlier
            // run.
            return "8" + new Random().Next(100000, 999999) + "??";
        }

        private static void AddMask(UCBWListEx _list, string _mask, PhoneNumList _type)
        {
            Field<TextBox>(_list, "m_MaskBox").Text = _mask;
            // The PhoneNumList value itself is selected, so the combo box must hold enum values.
            Field<ComboBox>(_list, "m_TypeBox").SelectedItem = _type;
            Click(Field<Button>(_list, "m_AddButton"));
        }

        // Job: an entry added to a list and saved with OK is there when the dialog opens again; removed, it goes.
        [Fact]
        public void Entry_AddedAndSaved_IsReadBack_AndRemoved()
        {
            LoginAdmin();
            string mask = NewMask();
            using (var form = new BWListEx())
            {
                // Only the inbound far list gets the mask; the inbound near list is checked below
                // to stay without it.
                AddMask(Field<UCBWListEx>(form, "InboundFarBwList"), mask, PhoneNumList.Black);
                Click(Field<Button>(form, "OkBtn"));
            }

            using (var form = new BWListEx())
            {
                var list = Field<UCBWListEx>(form, "InboundFarBwList");
                // Single fails on a duplicate entry as well as on a missing one.
                var item = list.GetList().BWList.Single(x => x.PhoneMask == mask);
                Assert.Equal(PhoneNumList.Black, item.ListType);
                Assert.DoesNotContain(Field<UCBWListEx>(form, "InboundNearBwList").GetList().BWList, x => x.PhoneMask == mask);

                var view = Field<ListView>(list, "m_ListView");
                // Remove acts on the selected list view row, so that row is selected first.
                view.Items.Cast<ListViewItem>().Single(x => x.Text == mask).Selected = true;
                Click(Field<Button>(list, "m_RemoveButton"));
                Click(Field<Button>(form, "OkBtn"));
            }

            BWListPool pool;
            bool priority, wait, enabled;
            // The database is read directly here, not through a dialog.
            BwListExDALC.GetBWList(out pool, out priority, out wait, out enabled);
            Assert.DoesNotContain(pool.InboundFarList.BWList, x => x.PhoneMask == mask);
        }

        // Rule: a save over lists another user saved after they were read is refused, and the dialog reloads
        // the other user's lists.
        [Fact]
        public void Save_AfterAnotherUsersSave_IsRefusedAndReloads()
        {
            LoginAdmin();
            string mine = NewMask(), theirs = NewMask();
            // This dialog reads the lists before the other one exists.
            using (var form = new BWListEx())
            {
                using (var other = new BWListEx())
                {
                    AddMask(Field<UCBWListEx>(other, "OutboundNearBwList"), theirs, PhoneNumList.White);
                    // The other dialog saves first, which moves the stored time stamp past the one
                    // this form read.
                    Click(Field<Button>(other, "OkBtn"));
                }
                AddMask(Field<UCBWListEx>(form, "OutboundNearBwList"), mine, PhoneNumList.White);

                // BwListsDbWrite is called directly to get its result, with the lists in the order
                // inbound near, inbound far, outbound near, outbound far.
                Assert.Equal(BWListEx.BwListUpdateResult.BwListTimeStampWrong,
                    BWListEx.BwListsDbWrite(new BWListPool(Field<UCBWListEx>(form, "InboundNearBwList").GetList(),
                                                           Field<UCBWListEx>(form, "InboundFarBwList").GetList(),
                                                           Field<UCBWListEx>(form, "OutboundNearBwList").GetList(),
                                                           Field<UCBWListEx>(form, "OutboundFarBwList").GetList()), false, false, true));
            }
            BWListPool pool;
            bool priority, wait, enabled;
            BwListExDALC.GetBWList(out pool, out priority, out wait, out enabled);
            // After the refused save, the other user's mask is stored and this one is not.
            Assert.Contains(pool.OutboundNearList.BWList, x => x.PhoneMask == theirs);
            Assert.DoesNotContain(pool.OutboundNearList.BWList, x => x.PhoneMask == mine);
        }
    }
}
