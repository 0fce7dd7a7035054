using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataClient;
using DataService;
using Infragistics.Win.UltraWinGrid;
using TimeControls;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The operators' video tab: the picked day's screen recordings from db/, a span selected on an operator's
    /// line, Play, which plays the span's recording from the recording file server (db/'s RecordingAccess) in the
    /// video player, and Go to recordings, which hands the form the operator, the span and the call in it (the form
    /// then opens a calls tab filtered by them, CreateFilteredCallsTable).
    /// </summary>
    public class OperatorsVideoTabTests : IDisposable
    {
        private readonly DateTime m_date = new DateTime(2041, 3, 1).AddDays(new Random().Next(3000));
        private readonly Guid m_operator = Guid.NewGuid();
        private readonly Guid m_call = Guid.NewGuid();
        private readonly Guid m_video = Guid.NewGuid();
        private readonly string m_file;

        public OperatorsVideoTabTests()
        {
            // the span's recording as the server keeps it (its bytes: the video's id), asked for by the signed-in user
            AdminTestTools.LoginAdmin();
            FloorStationFixture.StartFileServer();
            RecordingAccess.Instance.Update();
            m_file = System.IO.Path.Combine(Dalc.ConstantsDalc.GetConstant("RecordingFolder"), "video", m_video.ToString(), "video.avi");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(m_file));
            System.IO.File.WriteAllBytes(m_file, m_video.ToByteArray());
            Execute("INSERT INTO [dbo].[Operator] ([Id], [Name]) VALUES (@p0, @p1)", m_operator.ToString(), "Video " + m_operator.ToString("N"));
            Execute("INSERT INTO [dbo].[OperatorVideo] ([VideoID], [OperatorID], [StartTime], [EndTime], [VideoFile], [VideoType]) VALUES (@p0, @p1, @p2, @p3, @p4, 1)",
                m_video.ToString(), m_operator.ToString(), m_date.AddHours(3), m_date.AddHours(4), m_file);
            Execute("INSERT INTO [dbo].[OperatorVideoCall] ([VideoID], [CallID], [StartTime], [EndTime], [AudioFile]) VALUES (@p0, @p1, @p2, @p3, NULL)",
                m_video.ToString(), m_call.ToString(), m_date.AddHours(3).AddMinutes(20), m_date.AddHours(3).AddMinutes(30));
        }

        public void Dispose()
        {
            Execute("DELETE FROM [dbo].[Calls] WHERE [CallID] = @p0", m_call.ToString());
            Execute("DELETE FROM [dbo].[OperatorVideoCall] WHERE [VideoID] = @p0", m_video.ToString());
            Execute("DELETE FROM [dbo].[OperatorVideo] WHERE [VideoID] = @p0", m_video.ToString());
            Execute("DELETE FROM [dbo].[Operator] WHERE [Id] = @p0", m_operator.ToString());
            System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(m_file), true);
        }

        private static void Execute(string _sql, params object[] _values)
        {
            using (var client = DataServiceClient.Create())
            {
                var command = new DataCommand { CommandText = _sql, CommandType = CommandType.Text };
                for (int i = 0; i < _values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, _values[i]);
                client.ExecuteNonQuery(command);
            }
        }

        private static void Mouse(Control _control, string _event, MouseButtons _button, int _x, int _y)
        {
            typeof(Control).GetMethod("On" + _event, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_control, new object[] { new MouseEventArgs(_button, 1, _x, _y, 0) });
        }

        // Job: the picked day loads; a span dragged over the call on the operator's line, then Play, plays the
        // span's recording from the file server in the video player, the slider following it; Go to recordings hands
        // over the operator, the span's times and the call.
        [Fact]
        public void PlayAndGoToRecordings_OfTheSelectedSpan()
        {
            using (var form = new Form { Width = 1000, Height = 500 })
            {
                var tab = new UltraTabOperatorsVideo();
                tab.TabPage.Dock = DockStyle.Fill;
                form.Controls.Add(tab.TabPage);
                form.Show();
                GoToRecordingsEventArgs handed = null;
                tab.GoToRecordings += (sender, e) => handed = e;
                var buttons = tab.TabPage.Controls.OfType<Panel>().SelectMany(x => x.Controls.OfType<Button>()).ToList();
                var goTo = buttons.Single(x => x.Text == Localization.txt_goToRecordings);
                Assert.False(goTo.Enabled);

                tab.Date = m_date;
                Application.DoEvents();
                Assert.Equal(m_operator, tab.Schedule.Model.Single().OperatorId);

                // 03:10 to 03:40 on the first line (below the 45 px ruler)
                var timeLine = (TimeLine)typeof(OperatorsSchedule).GetField("m_timeLine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab.Schedule);
                Func<double, int> x = hours => timeLine.Left + (int)Math.Round(timeLine.GetTimeOffset(TimeSpan.FromHours(hours + TimeLine.DefaultBorderHours)));
                Mouse(tab.Schedule, "MouseMove", MouseButtons.None, x(3 + 10 / 60.0), 56);
                Mouse(tab.Schedule, "MouseDown", MouseButtons.Left, x(3 + 10 / 60.0), 56);
                Mouse(tab.Schedule, "MouseMove", MouseButtons.Left, x(3 + 40 / 60.0), 56);
                Mouse(tab.Schedule, "MouseUp", MouseButtons.Left, x(3 + 40 / 60.0), 56);
                Assert.True(goTo.Enabled);

                // the span from its start: the recording playing from 03:10, the slider moving with it
                buttons.Single(x => x != goTo).PerformClick();
                Form video = null;
                Assert.True(MainWindowTools.Pump(() => (video = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "UMediaPlayer" && f.Visible)) != null));
                Assert.Equal(m_video.ToByteArray(), System.IO.File.ReadAllBytes(AdminTestTools.Field<string>(video, "m_ItemFile")));
                var playList = AdminTestTools.Field<UVStream.SL2PlayList>(video, "m_PlayList");
                Assert.InRange((playList.Time - m_date.AddHours(3).AddMinutes(10)).TotalMinutes, -1, 1);
                TimeSpan started = tab.Schedule.OperatorSelection.SliderPosition;
                Assert.True(MainWindowTools.Pump(() => tab.Schedule.OperatorSelection.SliderPosition > started));
                tab.PlayerClose();

                goTo.PerformClick();

                Assert.NotNull(handed);
                Assert.Equal(m_operator, handed.OperatorId);
                Assert.Equal("Video " + m_operator.ToString("N"), handed.OperatorName);
                Assert.InRange((handed.StartDate - m_date.AddHours(3).AddMinutes(10)).TotalMinutes, -1, 1);
                Assert.InRange((handed.FinishDate - m_date.AddHours(3).AddMinutes(40)).TotalMinutes, -1, 1);
                Assert.Equal(m_call, handed.CallId);
            }
        }

        // Job: Go to recordings in the main window (CreateFilteredCallsTable, which the tab's event calls) shows a calls tab
        // of the operator's calls in the span, selected, with the handed call active.
        [Fact]
        public void GoToRecordings_ShowsTheOperatorsCallsOfTheSpan()
        {
            Execute("INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [SourceID], [OperatorID], [GroupID], [FolderID], [StartTime], [Duration], [CallDirection], " +
                    "[ObjectName], [RemotePhoneNumber], [IsImportant], [ChannelID], [RCID]) VALUES (@p0, 4101, '5a1d0a9e-0000-4000-8000-000000000005', @p1, " +
                    "'5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', @p2, 600, 1, '100', '4101', 0, 2, 4101)",
                m_call.ToString(), m_operator.ToString(), m_date.AddHours(3).AddMinutes(20));
            MainWindowTools.Run(form =>
            {
                var tabs = AdminTestTools.Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControlCalls");
                Func<UltraGrid> grid = () => tabs.SelectedTab is UltraTabCalls tab ? AdminTestTools.Field<UltraGrid>(tab.CallsTable, "gCalls") : null;

                AdminTestTools.Call(form, "CreateFilteredCallsTable", m_operator, "Video", m_date.AddHours(3).AddMinutes(10), m_date.AddHours(3).AddMinutes(40), m_call);

                Assert.True(MainWindowTools.Pump(() => (grid()?.ActiveRow?.ListObject as Dalc.CallBase)?.CallID == m_call));
                Assert.Equal(new[] { m_call }, grid().Rows.Select(r => ((Dalc.CallBase)r.ListObject).CallID));
                Assert.True(tabs.SelectedTab.TabPage.Visible);
            });
        }
    }
}
