using System;
using System.Collections.Generic;
using System.Linq;
using Dalc;
using OperatorUI.Controls.wpf_TranscrResults;
using OperatorUI.Controls.wpf_TranscrResults.ViewModel;
using PlayerGUI;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The karaoke pane as the main window's designer creates it (KaraokeControl, its WPF view on the stand-in of
    /// stubs/Wpf), driven through KaraokeController as NetUIForm drives it, over the words db/ holds for a call.
    /// </summary>
    public class KaraokePaneTests : IDisposable
    {
        private readonly Call m_call = new Call { CallID = Guid.NewGuid(), StartTime = new DateTime(2026, 2, 10, 9, 0, 0), OperatorName = "Operator", m_RemotePhoneNumber = "Client" };

        public KaraokePaneTests()
        {
            // channel 0 the operator's, 1 the client's: start and length in ms
            foreach (var word in new[] { "1 3000 500 yes", "0 0 800 hello", "0 1000 600 there", "0 6000 400 bye" }.Select(x => x.Split(' ')))
                Execute("INSERT INTO [dbo].[FTRWord] ([CallID], [Channel], [StartMs], [DurationMs], [Word]) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    m_call.CallID.ToString(), word[0], word[1], word[2], word[3]);
        }

        public void Dispose()
        {
            Execute("DELETE FROM [dbo].[FTRWord] WHERE [CallID] = @p0", m_call.CallID.ToString());
        }

        private static void Execute(string _sql, params object[] _values)
        {
            using (var client = DataClient.DataServiceClient.Create())
            {
                var command = new DataService.DataCommand { CommandText = _sql, CommandType = System.Data.CommandType.Text };
                for (int i = 0; i < _values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, _values[i]);
                client.ExecuteNonQuery(command);
            }
        }

        [Fact]
        public void TranscriptFollowsThePlayerAndMovesItWhileLinked()
        {
            using (var pane = new KaraokeControl())
            {
                KaraokeController controller = pane.Controller;
                var call = m_call;
                var seeks = new List<int>();
                var plays = new List<Tuple<CallBase, int>>();
                controller.PlayerPositionAction = seeks.Add;
                controller.PlayerPlayAction += (c, ms) => plays.Add(Tuple.Create(c, ms));
                controller.Push(call, new CallBase[] { call }, false);
                var model = AdminTestTools.Field<TranscrViewModel>(pane, "m_viewModel");
                // sentences by channel and pause, headed by the speaker
                Assert.Equal(new[] { "hello there", "yes", "bye" }, model.Sentences.Select(s => s.Text));
                Assert.Equal(new[] { "Operator", "Client", "Operator" }, model.Sentences.Select(s => s.HeaderText));

                // with no file loaded the player's position selects nothing
                controller.SetPosition(3500);
                Assert.Equal(-1, model.SelectedIndex);
                controller.SetPlayerState(PlayerFormState.FileOpenedPlayed);
                Assert.True(pane.Linked);
                controller.SetPosition(3500);
                Assert.Equal(1, model.SelectedIndex);
                Assert.Empty(seeks);

                // a double click on a sentence plays the call from the selected one
                model.Sentences[1].DoubleClickCommand.Execute(null);
                Assert.Same(call, plays.Single().Item1);
                Assert.Equal(3000, plays.Single().Item2);

                // the player's clock time shows the call's start
                controller.AbsoluteTime = true;
                Assert.Equal(call.StartTime, model.Sentences[0].DateTimeOffset);

                // a sentence chosen while linked moves the player there; once stopped, not
                model.SelectedIndex = 2;
                controller.SetPlayerState(PlayerFormState.FileOpenedStopped);
                Assert.False(pane.Linked);
                model.SelectedIndex = 0;
                Assert.Equal(new[] { 6000 }, seeks);
            }
        }

        // Job (rule): a calls tab chosen or refreshed with no call active (the table hands on no call) shows no call's
        // words in the pane, and no error.
        [Fact]
        public void NoCallActive_EmptiesThePane_WithoutError()
        {
            MainWindowTools.Run(form =>
            {
                var tabs = AdminTestTools.Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControlCalls");
                var tab = tabs.Tabs.Cast<Infragistics.Win.UltraWinTabControl.UltraTab>().OfType<UltraTabCalls>().First();
                tabs.SelectedTab = tab;
                var table = tab.CallsTable;
                // the words of the call that was active
                var pane = AdminTestTools.Field<KaraokeControl>(form, "m_karaokeControl");
                pane.Controller.Push(m_call, new CallBase[] { m_call }, false);
                var dialogs = new List<string>();

                AdminTestTools.CloseDialogs<System.Windows.Forms.Form>(() =>
                    {
                        table.OnRefresh();
                        MainWindowTools.Pump(() => AdminTestTools.Field<object>(table, "m_refreshWorker") == null);
                        MainWindowTools.Idle();
                    }, System.Windows.Forms.DialogResult.OK, f => dialogs.Add(MainWindowTools.Text(f)));

                Assert.Empty(dialogs);
                Assert.Empty(AdminTestTools.Field<TranscrViewModel>(pane, "m_viewModel").Sentences);
            });
        }
    }
}
