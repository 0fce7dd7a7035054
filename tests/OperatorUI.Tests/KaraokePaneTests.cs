using System;
using System.Collections.Generic;
using System.Linq;
using CommonControls.wpf_TranscrResults.Model;
using Dalc;
using OperatorUI.Controls.wpf_TranscrResults;
using OperatorUI.Controls.wpf_TranscrResults.ViewModel;
using OperatorUI.Controls.wpf_TranscrResults.Wrapper;
using PlayerGUI;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The karaoke pane as the main window's designer creates it (KaraokeControl, its WPF view on the stand-in of
    /// stubs/Wpf), driven through KaraokeController as NetUIForm drives it.
    /// </summary>
    public class KaraokePaneTests
    {
        private static Word Said(Sentence.ChannelEnum _channel, string _text, double _begin, double _end)
        {
            return new Word { Channel = _channel, Text = _text, BeginTime = _begin, EndTime = _end, AbonentNameLeft = "Operator", AbonentNameRight = "Client" };
        }

        [Fact]
        public void TranscriptFollowsThePlayerAndMovesItWhileLinked()
        {
            using (var pane = new KaraokeControl())
            {
                KaraokeController controller = pane.Controller;
                var call = new Call { StartTime = new DateTime(2026, 2, 10, 9, 0, 0) };
                var seeks = new List<int>();
                var plays = new List<Tuple<CallBase, int>>();
                controller.PlayerPositionAction = seeks.Add;
                controller.PlayerPlayAction += (c, ms) => plays.Add(Tuple.Create(c, ms));
                controller.Push(call, new CallBase[] { call }, false);
                pane.ShowResult(new TranscrResultWrapper(new[]
                    {
                        Said(Sentence.ChannelEnum.Right, "yes", 3.0, 3.5),
                        Said(Sentence.ChannelEnum.Left, "hello", 0.0, 0.8),
                        Said(Sentence.ChannelEnum.Left, "there", 1.0, 1.6),
                        Said(Sentence.ChannelEnum.Left, "bye", 6.0, 6.4)
                    }), DateTime.MinValue);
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
    }
}
