using System;
using System.Drawing;
using Dalc;

namespace TimeControls
{
    /// <summary>
    /// Drawing of an operator's row: video recordings and the calls in their time
    /// </summary>
    public static class TimeLineDrawer
    {
        /// <summary>
        /// Inset of a call's bar inside the video recording's bar
        /// </summary>
        private const Int32 CallOffset = 4;

        /// <summary>
        /// Draws the video recordings of _timeLine in the row _top; _calculateRect turns a span of the scale into a rectangle,
        /// _visible (if given) learns of each video recording drawn.
        /// </summary>
        public static void DrawOperatorLine(Graphics _g, Int32 _top, IOperatorTimeLine _timeLine,
            Func<TimeSpan, TimeSpan, Int32, Int32, RectangleF> _calculateRect, Action<IVideo, RectangleF> _visible)
        {
            if (_timeLine.Video == null) { return; }

            // Recording times count from the start of the day, the scale starts DefaultBorderHours earlier
            TimeSpan border = TimeSpan.FromHours(TimeLine.DefaultBorderHours);
            ColorManager.OperatorTasksDescriptor desc = ColorManager.Instance.OperatorTask;

            foreach (IVideo video in _timeLine.Video)
            {
                RectangleF rect = _calculateRect(video.Start + border, video.Length, _top, 0);
                if (rect.Width <= 0) { continue; }

                _g.FillRectangle(desc.Task.Brush, rect);
                if (_visible != null) { _visible(video, rect); }

                if (video.Calls == null) { continue; }
                foreach (IVideoCall call in video.Calls)
                {
                    RectangleF callRect = _calculateRect(call.Start + border, call.Length, _top, CallOffset);
                    if (callRect.Width > 0)
                    {
                        _g.FillRectangle(desc.Call.Brush, callRect);
                    }
                }
            }
        }
    }
}
