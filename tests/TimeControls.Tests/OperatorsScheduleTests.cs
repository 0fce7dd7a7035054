using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalc;
using DataClient;
using DataService;
using Xunit;

namespace TimeControls.Tests
{
    /// <summary>
    /// The operators' video timeline over a day of db/'s screen recordings (OperatorsVideoDalc), worked with
    /// the mouse as the user does: a drag on an operator's line selects a span of it.
    /// </summary>
    public class OperatorsScheduleTests : IDisposable
    {
        private readonly DateTime m_date = new DateTime(2031, 3, 1).AddDays(new Random().Next(3000));
        private readonly Guid m_first = Guid.NewGuid();
        private readonly Guid m_second = Guid.NewGuid();
        private readonly Form m_form;
        private readonly OperatorsSchedule m_schedule;

        public OperatorsScheduleTests()
        {
            DeleteDay();
            AddRecording(m_first, "Anna " + m_first.ToString("N"), 3, 4, Guid.NewGuid());
            AddRecording(m_second, "Boris " + m_second.ToString("N"), 5, 6, Guid.NewGuid());

            m_form = new Form { Width = 1000, Height = 500 };
            m_schedule = new OperatorsSchedule { Dock = DockStyle.Fill };
            m_form.Controls.Add(m_schedule);
            m_form.Show();
            m_schedule.Model = OperatorsVideoDalc.Instance.GetOperatorsModel(m_date);
            m_schedule.DrawDate = m_date;
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_form.Dispose();
            DeleteDay();
            Execute("DELETE FROM [dbo].[Operator] WHERE [Id] IN (@p0, @p1)", m_first.ToString(), m_second.ToString());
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

        private void DeleteDay()
        {
            Execute("DELETE C FROM [dbo].[OperatorVideoCall] C INNER JOIN [dbo].[OperatorVideo] V ON V.[VideoID] = C.[VideoID] WHERE V.[StartTime] >= @p0 AND V.[StartTime] < @p1", m_date, m_date.AddDays(1));
            Execute("DELETE FROM [dbo].[OperatorVideo] WHERE [StartTime] >= @p0 AND [StartTime] < @p1", m_date, m_date.AddDays(1));
        }

        /// <summary>A recording of the operator's screen from _from to _to o'clock with one call in its middle.</summary>
        private void AddRecording(Guid _operator, string _name, int _from, int _to, Guid _call)
        {
            var video = Guid.NewGuid().ToString();
            Execute("INSERT INTO [dbo].[Operator] ([Id], [Name]) VALUES (@p0, @p1)", _operator.ToString(), _name);
            Execute("INSERT INTO [dbo].[OperatorVideo] ([VideoID], [OperatorID], [StartTime], [EndTime]) VALUES (@p0, @p1, @p2, @p3)",
                video, _operator.ToString(), m_date.AddHours(_from), m_date.AddHours(_to));
            Execute("INSERT INTO [dbo].[OperatorVideoCall] ([VideoID], [CallID], [StartTime], [EndTime], [AudioFile]) VALUES (@p0, @p1, @p2, @p3, NULL)",
                video, _call.ToString(), m_date.AddHours(_from).AddMinutes(20), m_date.AddHours(_from).AddMinutes(30));
        }

        private static void Mouse(Control _control, string _event, MouseButtons _button, int _x, int _y)
        {
            typeof(Control).GetMethod("On" + _event, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_control, new object[] { new MouseEventArgs(_button, 1, _x, _y, 0) });
        }

        /// <summary>The point of the schedule at _time of the day on the _row-th operator's line.</summary>
        private System.Drawing.Point At(int _row, TimeSpan _time)
        {
            var timeLine = (TimeLine)typeof(OperatorsSchedule).GetField("m_timeLine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_schedule);
            int x = timeLine.Left + (int)Math.Round(timeLine.GetTimeOffset(_time + TimeSpan.FromHours(TimeLine.DefaultBorderHours)));
            // Lines start below the ruler (45 px), each 20 px high and 12 px apart
            return new System.Drawing.Point(x, 45 + 1 + _row * 32 + 10);
        }

        private OperatorsSchedule.Selection Drag(int _row, TimeSpan _from, TimeSpan _to)
        {
            OperatorsSchedule.Selection selected = null;
            m_schedule.SelectionChanged += (sender, e) => selected = e.Selection;
            var from = At(_row, _from);
            var to = At(_row, _to);
            Mouse(m_schedule, "MouseMove", MouseButtons.None, from.X, from.Y);
            Mouse(m_schedule, "MouseDown", MouseButtons.Left, from.X, from.Y);
            Mouse(m_schedule, "MouseMove", MouseButtons.Left, (from.X + to.X) / 2, to.Y);
            Mouse(m_schedule, "MouseMove", MouseButtons.Left, to.X, to.Y);
            Mouse(m_schedule, "MouseUp", MouseButtons.Left, to.X, to.Y);
            return selected;
        }

        // Job: a drag along an operator's line selects that span of that operator's day, to the minute.
        [Fact]
        public void Drag_SelectsSpanOfTheOperatorUnderTheMouse()
        {
            var selection = Drag(1, TimeSpan.FromHours(5.25), TimeSpan.FromHours(5.75));

            Assert.Same(selection, m_schedule.OperatorSelection);
            Assert.Equal(m_second, selection.Operator.OperatorId);
            Assert.Equal(m_date, selection.Date);
            var border = TimeSpan.FromHours(TimeLine.DefaultBorderHours);
            Assert.InRange((selection.Start - border - TimeSpan.FromHours(5.25)).TotalMinutes, -1, 1);
            Assert.InRange((selection.Length - TimeSpan.FromMinutes(30)).TotalMinutes, -1, 1);
        }

        // A drag leftwards gives the same span (Start before Stop); the slider stays inside the span.
        [Fact]
        public void DragBackwards_OrdersTheSpanAndClampsTheSlider()
        {
            var selection = Drag(0, TimeSpan.FromHours(3.5), TimeSpan.FromHours(3));

            Assert.Equal(m_first, selection.Operator.OperatorId);
            Assert.True(selection.Start < selection.Stop);
            Assert.InRange((selection.Length - TimeSpan.FromMinutes(30)).TotalMinutes, -1, 1);
            selection.SliderPosition = selection.Stop + TimeSpan.FromHours(1);
            Assert.Equal(selection.Stop, selection.SliderPosition);
        }

        // A selection kept over a reload of the day (the tab's Refresh) still redraws the timeline
        // as its slider moves.
        [Fact]
        public void Reload_KeepsTheSelectionAndItsSliderRedraws()
        {
            Drag(1, TimeSpan.FromHours(5.25), TimeSpan.FromHours(5.75));
            m_schedule.Model = OperatorsVideoDalc.Instance.GetOperatorsModel(m_date);
            m_schedule.ReloadSelection();
            var selection = m_schedule.OperatorSelection;
            Assert.Equal(m_second, selection.Operator.OperatorId);

            bool redrawn = false;
            m_schedule.Invalidated += (sender, e) => redrawn = true;
            selection.SliderPosition = selection.Start + TimeSpan.FromMinutes(10);
            Assert.True(redrawn);
        }

        // With a name filter and the list scrolled, the line pressed is the line highlighted there.
        [Fact]
        public void FilteredScrolledList_HighlightsThePressedLine()
        {
            string token = Guid.NewGuid().ToString("N").Substring(0, 8);
            var vera = Enumerable.Range(0, 8).Select(i => Guid.NewGuid()).ToList();
            try
            {
                for (int i = 0; i < vera.Count; i++)
                    AddRecording(vera[i], "Vera " + token + " " + i, 7, 8, Guid.NewGuid());
                m_form.Height = 250;
                m_schedule.Model = OperatorsVideoDalc.Instance.GetOperatorsModel(m_date);
                var manage = (OperatorSheduleManage)typeof(OperatorsSchedule).GetField("mngSchedule", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_schedule);
                manage.FilterBox.SearchString = token;
                // two wheel notches scroll 60 px: the third filtered line is then the first one seen
                for (int i = 0; i < 2; i++)
                    typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(m_schedule, new object[] { new MouseEventArgs(MouseButtons.None, 0, 20, 100, -120) });
                int y = At(2, TimeSpan.Zero).Y - 60;
                Mouse(m_schedule, "MouseMove", MouseButtons.None, 20, y);
                Mouse(m_schedule, "MouseDown", MouseButtons.Left, 20, y);
                Mouse(m_schedule, "MouseUp", MouseButtons.Left, 20, y);

                using (var bmp = new System.Drawing.Bitmap(m_schedule.Width, m_schedule.Height))
                {
                    using (var g = System.Drawing.Graphics.FromImage(bmp))
                        typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(m_schedule, new object[] { new PaintEventArgs(g, m_schedule.ClientRectangle) });
                    Assert.NotEqual(bmp.GetPixel(2, y + 64), bmp.GetPixel(2, y));
                }
            }
            finally
            {
                DeleteDay();
                foreach (var id in vera)
                    Execute("DELETE FROM [dbo].[Operator] WHERE [Id] = @p0", id.ToString());
            }
        }

        // The name order button turns the list round: the first line is then the last name.
        [Fact]
        public void SortButton_ReversesTheLines()
        {
            var manage = (Control)typeof(OperatorsSchedule).GetField("mngSchedule", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_schedule);
            manage.Controls.OfType<Button>().Single().PerformClick();

            Assert.Equal(m_second, m_schedule.Model[0].OperatorId);
            Assert.Equal(m_second, Drag(0, TimeSpan.FromHours(5.25), TimeSpan.FromHours(5.5)).Operator.OperatorId);
        }

        // A drag shorter than a few pixels is no selection; a short press on a line leaves none.
        [Fact]
        public void Click_WithoutDrag_SelectsNothing()
        {
            var at = At(0, TimeSpan.FromHours(3.5));
            Mouse(m_schedule, "MouseMove", MouseButtons.None, at.X, at.Y);
            Mouse(m_schedule, "MouseDown", MouseButtons.Left, at.X, at.Y);
            Mouse(m_schedule, "MouseMove", MouseButtons.Left, at.X + 2, at.Y);
            Mouse(m_schedule, "MouseUp", MouseButtons.Left, at.X + 2, at.Y);

            Assert.Null(m_schedule.OperatorSelection);
        }
    }
}
