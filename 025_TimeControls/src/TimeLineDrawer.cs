using System;
using System.Drawing;
using Dalc;

namespace TimeControls
{
    /// <summary>
    /// Отрисовка строки оператора: видеозаписи и звонки за их время
    /// </summary>
    public static class TimeLineDrawer
    {
        /// <summary>
        /// Отступ полосы звонка внутри полосы видеозаписи
        /// </summary>
        private const Int32 CallOffset = 4;

        /// <summary>
        /// Рисует видеозаписи _timeLine в строке _top; _calculateRect переводит отрезок шкалы в прямоугольник,
        /// _visible (если задан) узнает о каждой нарисованной видеозаписи.
        /// </summary>
        public static void DrawOperatorLine(Graphics _g, Int32 _top, IOperatorTimeLine _timeLine,
            Func<TimeSpan, TimeSpan, Int32, Int32, RectangleF> _calculateRect, Action<IVideo, RectangleF> _visible)
        {
            if (_timeLine.Video == null) { return; }

            // Время записей отсчитано от начала суток, шкала начинается на DefaultBorderHours раньше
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
