/*
 * Draws a schedule with one row per operator, a shared time header across the top, a name column
 * on the left and scroll bars on the right and bottom. Model rows are filtered by name, turned
 * into fixed-height rows and painted under the vertical offset, while the TimeLine child maps
 * times to pixels and owns horizontal scrolling and zoom. Mouse input runs as a small state
 * machine: hovering sets the focused operator, video and call, dragging in a gap scrolls, and
 * dragging inside a row creates or resizes a time selection that is reported through
 * SelectionChanged on release. InitLayout must run first, because painting, hit testing and scroll
 * refresh read the TimeLine and both scroll bars it creates. Selection and handle rectangles are
 * computed while painting and then read by the mouse handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using MMiscLib;
using RALMEFEN.Utils;
using TimeControls.Properties;

using Color = System.Drawing.Color;

namespace TimeControls
{
    /// <summary>
    /// Таймлайн по операторам
    /// </summary>
    /// <seealso cref="System.Windows.Forms.TableLayoutPanel" />
    public class OperatorsSchedule : TableLayoutPanel
    {
        /// <summary>
        /// The thickness of the right scroll column and of the bottom scroll row when collapsed and
        /// when hovered, which FocusScroller switches between. Both are 18, so hovering leaves the
        /// size unchanged. The hover strips built in RefreshBounds use the larger value.
        /// </summary>
        private static readonly Int32 ScrollerMinSize  = 18;
        private static readonly Int32 ScrollerMaxSize  = 18;
        /// <summary>
        /// Starting width of the operator-name column and height of the header row that holds the
        /// TimeLine. The Model setter later replaces the column width with the measured width of
        /// the names.
        /// </summary>
        private static readonly Int32 ListDefaultWidth = 150;
        private static readonly Int32 TimeDefaultHeight = 45;
        /// <summary>
        /// A press in the time area becomes a selection drag only after it moves more than this
        /// many pixels horizontally. Smaller moves stay in Preselecting and produce no selection.
        /// </summary>
        private static readonly Int32 MinSelectionMoveX = 3;
        /// <summary>
        /// On mouse release, shorter selections are discarded and reported as Selection.Empty.
        /// </summary>
        private static readonly TimeSpan MinSelectionLength = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Выбор свойств таймлайна
        /// </summary>
        public class Selection
        {
            /// <summary>
            /// The operator row the selection belongs to. It is null only in the shared Empty
            /// instance.
            /// </summary>
            private Dalc.IOperatorTimeLine m_operator;
            /// <summary>
            /// The two ends of the selection, as offsets from the timeline origin. They are kept
            /// unordered: one is the press point and the other is the dragged point, and Start and
            /// Stop sort them when read, so a drag to the left also works.
            /// </summary>
            private TimeSpan m_point1 = TimeSpan.Zero;
            private TimeSpan m_point2 = TimeSpan.Zero;
            /// <summary>
            /// TimeSpan.MinValue means there is no slider position. DrawSelection draws the slider
            /// line only for larger values, and ResetSlider returns the field to this value.
            /// </summary>
            private TimeSpan m_slider = TimeSpan.MinValue;
            /// <summary>
            /// Day the selection was made on. DrawOperatorLine shows the selection only while this
            /// equals the control's current draw date.
            /// </summary>
            private DateTime m_date   = DateTime.MinValue;

            /// <summary>
            /// Shared instance returned by Empty. It is built by the private constructor, so its
            /// operator is null and both points are zero. OnMouseUp passes it in SelectionChanged
            /// when a drag is too short.
            /// </summary>
            private static Selection m_empty = new Selection();

            /// <summary>
            /// Raised only when the SliderPosition setter really changes the value. MoveStart,
            /// MoveStop and ResetSlider change the slider without raising it.
            /// </summary>
            public event EventHandler SliderPositionChanged;

            
            /// <summary>
            /// Used only to build the Empty instance; the operator stays null.
            /// </summary>
            private Selection() { }

            /// <summary>
            /// Инициализация экземпляра
            /// </summary>
            /// <param name="_operator">Оператор</param>
            /// <param name="_start">Начало</param>
            /// <param name="_date">Дата старта</param>
            /// <exception cref="System.ArgumentNullException">_operator</exception>
            public Selection(Dalc.IOperatorTimeLine _operator, TimeSpan _start, DateTime _date)
            {
                // A null operator is rejected because DrawOperatorLine and ReloadSelection read
                // Operator.OperatorId of any current selection.
                if (_operator == null) { throw new ArgumentNullException("_operator"); }

                // Both points start at the press time, so Length is zero until Stop or one of the
                // Move methods shifts an end.
                m_operator = _operator;
                m_point1 = _start;
                m_point2 = _start;
                m_date   = _date;
            }

            /// <summary>
            /// Выбор
            /// </summary>
            public static Selection Empty
            {
                get { return m_empty; }
            }

            /// <summary>
            /// Оператор
            /// </summary>
            public Dalc.IOperatorTimeLine Operator
            {
                get { return m_operator; }
            }

            /// <summary>
            /// Начало интервала выбора
            /// </summary>
            public TimeSpan Start
            {
                // The earlier of the two points, compared in milliseconds. For example, points at
                // 10:00 and 09:30 give a Start of 09:30.
                get { return TimeSpan.FromMilliseconds(Math.Min(m_point1.TotalMilliseconds, m_point2.TotalMilliseconds)); }
            }

            /// <summary>
            /// Конец интервала выбора
            /// </summary>
            public TimeSpan Stop
            {
                // The later of the two points, computed the same way as Start.
                get { return TimeSpan.FromMilliseconds(Math.Max(m_point1.TotalMilliseconds, m_point2.TotalMilliseconds)); }
                // Writes only m_point2, the dragged end. When m_point2 is the earlier point, this
                // moves Start instead, so the two ends swap roles as a drag crosses the anchor.
                // For example, with the anchor at 10:00, setting Stop to 09:40 gives Start 09:40
                // and Stop 10:00.
                set { m_point2 = value; }
            }

            /// <summary>
            /// Длительность интервала выбора
            /// </summary>
            public TimeSpan Length
            {
                // Absolute difference of the two points; 09:40 and 10:00 give 20 minutes.
                // OnMouseUp compares this value against MinSelectionLength.
                get { return TimeSpan.FromMilliseconds(Math.Abs(m_point1.TotalMilliseconds - m_point2.TotalMilliseconds)); }
            }

            /// <summary>
            /// Положение итератора
            /// </summary>
            public TimeSpan SliderPosition
            {
                get { return m_slider; }
                set
                {
                    // Clamps the value into [Start, Stop]. With a range of 09:00–10:00, a value of
                    // 10:30 becomes 10:00. A value below Start, including TimeSpan.MinValue, snaps
                    // to Start, so this setter can never restore the no-slider state; only
                    // ResetSlider does that.
                    TimeSpan newValue = TimeSpan.FromMilliseconds(Math.Max(Start.TotalMilliseconds, Math.Min(Stop.TotalMilliseconds, value.TotalMilliseconds)));

                    // The comparison is made after clamping, so repeated out-of-range values
                    // pinned to the same end do not raise the event again.
                    if (m_slider != newValue)
                    {
                        m_slider = newValue;
                        OnSliderPositionChanged(EventArgs.Empty);
                    }
                }
            }

            /// <summary>
            /// Дата начала интервала
            /// </summary>
            public DateTime Date
            {
                get { return m_date; }
            }


            #region Drawing related properties

            /// <summary>
            /// Pixel rectangles written by DrawSelection on every paint and read by the mouse
            /// handlers for hit testing and for clamping handle drags. They reflect the last paint
            /// and stay empty until the selection's row has been drawn.
            /// </summary>
            public RectangleF Rectangle { get; set; }
            public RectangleF LeftHandleRectangle { get; set; }
            public RectangleF RightHandleRectangle { get; set; }
            /// <summary>
            /// Distance from the grabbed handle's left edge to the press point, set in OnMouseDown.
            /// The drag methods subtract it so the handle does not jump under the cursor when a
            /// drag begins.
            /// </summary>
            public Int32 CursorOffset { get; set; }

            #endregion


            /// <summary>
            /// Изменение начала
            /// </summary>
            /// <param name="_newStart">Новое начало</param>
            public void MoveStart(TimeSpan _newStart)
            {
                // Moves whichever point is currently the earlier one; when the points are equal,
                // m_point2 moves. For example, with m_point1 at 10:00 and m_point2 at 09:30,
                // m_point2 is replaced.
                if (m_point1 < m_point2)
                {
                    m_point1 = _newStart;
                }
                else
                {
                    m_point2 = _newStart;
                }
                // Any change to the range drops the slider back to the no-slider state without
                // raising SliderPositionChanged.
                ResetSlider();
            }

            /// <summary>
            /// Изменение конца
            /// </summary>
            /// <param name="_newStop">Новый конец</param>
            public void MoveStop(TimeSpan _newStop)
            {
                // Moves whichever point is currently the later one; when the points are equal,
                // m_point2 moves.
                if (m_point1 > m_point2)
                {
                    m_point1 = _newStop;
                }
                else
                {
                    m_point2 = _newStop;
                }
                ResetSlider();
            }

            /// <summary>
            /// Raises the <see cref="E:SliderPositionChanged" /> event.
            /// </summary>
            /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
            protected virtual void OnSliderPositionChanged(EventArgs e)
            {
                // Copying the delegate to a local first means an unsubscribe between the null
                // check and the call cannot leave a null handler to invoke.
                EventHandler handler = SliderPositionChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            }

            /// <summary>
            /// Сброс положения слайдера
            /// </summary>
            private void ResetSlider()
            {
                // A direct field write, so it bypasses the clamping and the event in the
                // SliderPosition setter.
                m_slider = TimeSpan.MinValue;
            }

            /// <summary>
            /// Возвращает строковое представление выбора
            /// </summary>
            public override string ToString()
            {
                return string.Format("(Selection) Start: {0}, Stop: {1}, Length: {2}", Start, Stop, Length);
            }

        }

        /// <summary>
        /// Видимая задача
        /// </summary>
        private class VisibleTask
        {
            /// <summary>
            /// A video paired with its on-screen bounds. GetTaskAtLocation searches these pairs for
            /// the one under a point.
            /// </summary>
            public IVideo Video { get; set; }
            public RectangleF Bounds { get; set; }
        }


        /// <summary>
        /// Hover state, set by RecalculateFocus while idle. m_selectedOperator is set instead by a
        /// press on an operator row.
        /// </summary>
        private IVideo m_focusedVideo;
        private IVideoCall m_focusedCall;
        private IOperatorTimeLine m_focusedOperator;
        private IOperatorTimeLine m_selectedOperator;

        /// <summary>
        /// Operator timelines in display order. Drawing and hit testing index the list only after
        /// applying the name filter.
        /// </summary>
        private IOperatorsModel m_model;
        /// <summary>
        /// Each operator takes 20 px of row plus a 12 px gap, so RowTotal is 32 px.
        /// </summary>
        private Int32 m_rowHeight = 20;
        private Int32 m_rowInterval = 12;

        /// <summary>
        /// m_operatorOffset is the padding on each side of an operator name. m_firstOffset is the
        /// gap above the first row.
        /// </summary>
        private Int32 m_operatorOffset = 9;
        private Int32 m_firstOffset    = 1;

        /// <summary>
        /// Смещение в пикселях вертикальной позиции таймлайна
        /// </summary>
        private Int32 m_scrollOffset;
        /// <summary>
        /// m_maxScrollOffset is the most negative vertical offset allowed, and is 0 when all rows
        /// fit. m_totalHeight is the pixel height of all filtered rows.
        /// </summary>
        private Int32 m_maxScrollOffset;
        private Int32 m_totalHeight;

        /// <summary>
        /// Header child that converts between time and pixels and holds the horizontal offset and
        /// the zoom level.
        /// </summary>
        private TimeLine m_timeLine;
        private ScrollBar m_vScroll;
        private ScrollBar m_hScroll;

        /// <summary>
        /// m_taskRect is the time column between the header and the bottom scroller. m_taskListRect
        /// covers the same band plus the name column. m_splitRect is a 3 px wide, 116 px tall strip
        /// just left of the time area, centred vertically.
        /// </summary>
        private RectangleF m_taskRect;
        private RectangleF m_taskListRect;
        private RectangleF m_splitRect;

        /// <summary>
        /// Strips along the bottom and right edges; while idle, hovering in them calls
        /// FocusScroller.
        /// </summary>
        private RectangleF m_vHoverRect = RectangleF.Empty;
        private RectangleF m_hHoverRect = RectangleF.Empty;

        /// <summary>
        /// Guarded by m_syncRoot. DrawOperators clears the list under the lock and
        /// GetTaskAtLocation reads it under the same lock.
        /// </summary>
        private List<VisibleTask> m_tasks = new List<VisibleTask>();
        private Object m_syncRoot = new Object();

        /// <summary>
        /// Current mouse interaction. OnMouseDown chooses it, OnMouseMove acts on it, and OnMouseUp
        /// resets it to Idle.
        /// </summary>
        private InternalState m_state;

        /// <summary>
        /// m_mouseLocation is the press point used by Preselecting and Scrolling. m_initialScroll
        /// holds the offsets at the press: X is the timeline's horizontal offset and Y is the
        /// vertical offset.
        /// </summary>
        private Point m_mouseLocation = Point.Empty;
        private Point m_initialScroll = Point.Empty;

        /// <summary>
        /// Day being shown. New selections take it as their date, and PixelsToDateTime uses it as
        /// the base.
        /// </summary>
        private DateTime m_drawDate;

        /// <summary>
        /// Current selection, or null. Its rectangles are filled in only by painting.
        /// </summary>
        private Selection m_selection;

        /// <summary>
        /// Событие измения выбора
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Модель данных
        /// </summary>
        public IOperatorsModel Model
        {
            get { return m_model; }
            set
            {
                // Setting the model measures the operator names to size the name column, keeping
                // at least the manage panel's minimum width, then recomputes the scroll range and
                // repaints.
                m_model = value;

                Int32 operatorNameLength = GetMaxOperatorLength();
                Int32 minSearchLength = mngSchedule.MinWidth;

                // The SplitterPosition setter recomputes the layout rectangles only when the width
                // actually changes.
                SplitterPosition = Math.Max(operatorNameLength, minSearchLength);
                // The filter box is resized to the same width as the name column.
                mngSchedule.ResizeFilter(SplitterPosition);

                RefreshScrollParameters();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Выделенный участок времени
        /// </summary>
        public Selection OperatorSelection
        {
            get { return m_selection; }
        }

        /// <summary>
        /// Установка даты
        /// Обязательно дата использования
        /// </summary>
        public DateTime DrawDate
        {
            set
            {
                // Sets the timeline to the new day and scrolls it left by its border hours. For
                // example, at 60 px per hour each border hour shifts the view 60 px, so the day
                // itself starts at the left edge.
                m_drawDate = value;
                // The timeline does not exist before InitLayout; InitializeTimeLine applies
                // m_drawDate when it creates it.
                if (m_timeLine != null)
                {
                    m_timeLine.StartTime = m_drawDate;
                    m_timeLine.ScrollOffset = - m_timeLine.PixelPerHour * TimeLine.DefaultBorderHours;
                }
                
                RefreshScrollParameters();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Сбрасывает выделенный период времени
        /// </summary>
        public void ClearSelection()
        {
            // Clears the selection without raising SelectionChanged.
            m_selection = null;
            this.Invalidate();
        }


        /// <summary>
        /// Does nothing if nothing was saved. The saved selection stays stored, so it can be
        /// restored again later.
        /// </summary>
        public void SelectionRestore()
        {
            if (_SavedSelection != null)
            {
                // The saved selection is made current and then bound again to the current model.
                m_selection = _SavedSelection;
                ReloadSelection();
            }
        }
        Selection _SavedSelection;

        /// <summary>
        /// Stores the reference, not a copy. Handle drags mutate that same instance through
        /// MoveStart and MoveStop, which changes the saved selection too, while a new drag builds a
        /// new Selection and leaves it alone. A null current selection keeps the earlier save.
        /// </summary>
        public void SelectionSave()
        {
            if ( OperatorSelection != null )
            {
                _SavedSelection = OperatorSelection;
            }
        }

        /// <summary>
        /// Rebinds the selection to the model's operator that has the same OperatorId, for example
        /// after the model is rebuilt with new objects. Start, stop and date are kept, the slider
        /// is reset, and the selection is dropped if that operator is gone. Nothing happens when
        /// there is no selection or no model.
        /// </summary>
        public void ReloadSelection()
        {
            if ((m_selection != null) &&
                (m_selection.Operator != null) && (m_model != null))
            {
                Guid _sOperId = m_selection.Operator.OperatorId;
                IOperatorTimeLine found = m_model.FirstOrDefault(e => e.OperatorId == _sOperId);
                if (found != null)
                {
                    TimeSpan savedStart = m_selection.Start;
                    TimeSpan savedStop = m_selection.Stop;
                    DateTime savedDate = m_selection.Date;
                    m_selection = new Selection(found, savedStart, savedDate);
                    // The new instance has no subscribers, so the repaint on slider moves must be
                    // hooked up again.
                    m_selection.SliderPositionChanged += (sender, args) => Invalidate();
                    // The constructor placed both points at savedStart. Setting Stop writes only
                    // m_point2, which restores the range, for example 09:30–10:00.
                    m_selection.Stop = savedStop; // ReLoad
                }
                else
                    m_selection = null;
            }
        }

        /// <summary>
        /// Focused video
        /// </summary>
        private IVideo FocusedVideo
        {
            get { return m_focusedVideo; }
            set
            {
                // Compares by reference and repaints only when a different video becomes focused,
                // so mouse moves within the same video cause no repaint.
                if (!ReferenceEquals(m_focusedVideo, value))
                {
                    m_focusedVideo = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Focused video call
        /// </summary>
        private IVideoCall FocusedCall
        {
            get { return m_focusedCall; }
            set
            {
                // As with FocusedVideo, the call is stored and the control repainted only when a
                // different object is assigned.
                if (!ReferenceEquals(m_focusedCall, value))
                {
                    m_focusedCall = value;
                    if (m_focusedCall != null)
                    {
                        var tooltip = string.Format("{0} {1}\r\n{2} {3}", 
                            m_focusedCall.DateStart.ToShortTimeString(), 
                            m_focusedCall.Length.ToString(@"mm\:ss"),
                            "TODO",
                            "TODO");
                    }

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Focused video operator
        /// </summary>
        private IOperatorTimeLine FocusedOperator
        {
            get { return m_focusedOperator; }
            set
            {
                // Changing the hovered operator repaints so that DrawOperatorLine moves the dotted
                // border.
                if (!ReferenceEquals(m_focusedOperator, value))
                {
                    m_focusedOperator = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Selected video operator
        /// </summary>
        private IOperatorTimeLine SelectedOperator
        {
            get { return m_selectedOperator; }
            set
            {
                // Changing the selected operator repaints so that the highlighted row background
                // follows.
                if (!ReferenceEquals(m_selectedOperator, value))
                {
                    m_selectedOperator = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Смещение таймлайна в пикселях по вертикали
        /// </summary>
        private Int32 ScrollOffset
        {
            get { return m_scrollOffset; }
            set
            {
                // Clamps the value into [m_maxScrollOffset, 0], where 0 puts the first row at the
                // top. With a limit of -289, a value of -300 becomes -289 and +30 becomes 0. The
                // scroll bar shows the positive negation.
                m_scrollOffset = Math.Min(0, Math.Max(m_maxScrollOffset, value));
                // Requires the vertical scroll bar, which InitLayout creates.
                m_vScroll.Value = -m_scrollOffset;
            }
        }
        /// <summary>
        /// Ширина панели с именами операторов (поля поиска)
        /// </summary>
        private Int32 SplitterPosition
        {
            // Width of the name column, read from the first column style. The setter recomputes
            // the rectangles because they are derived from the style widths.
            get { return (Int32)ColumnStyles[0].Width; }
            set
            {
                if (SplitterPosition != value)
                {
                    ColumnStyles[0].Width = value;
                    RefreshBounds();
                }
            }
        }

        /// <summary>
        /// Высота всей строки с оператором (с учетом отступа)
        /// </summary>
        private Int32 RowTotal
        {
            // Vertical pitch between operators: row height plus gap, 32 px with the defaults.
            get { return m_rowHeight + m_rowInterval; }
        }


        /// <summary>
        /// Инициализация экземпляра
        /// </summary>
        public OperatorsSchedule()
        {
            InitializeComponent();

            // Double buffering combined with all painting in WM_PAINT reduces flicker, since
            // OnPaint redraws the whole control each time.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Control overrides

        /// <summary>
        /// The grid styles are set first because the timeline and scroll bars are placed into
        /// cells. Rectangles and scroll range come last because they read the styles and both child
        /// controls.
        /// </summary>
        protected override void InitLayout()
        {
            InitializeLayout();

            InitializeTimeLine();
            InitializeScrollers();
            
            RefreshBounds();
            RefreshScrollParameters();
        }

        /// <summary>
        /// Инициализация layoutа контрола
        /// </summary>
        private void InitializeLayout()
        {
            // A 3×3 grid. Columns are names, time area and vertical scroller. Rows are header,
            // operator rows and horizontal scroller.
            ColumnCount = 3;
            RowCount = 3;

            ColumnStyles.Clear();
            RowStyles.Clear();

            ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, ListDefaultWidth));
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, ScrollerMinSize));

            RowStyles.Add(new RowStyle(SizeType.Absolute, TimeDefaultHeight));
            RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            RowStyles.Add(new RowStyle(SizeType.Absolute, ScrollerMinSize));
        }

        /// <summary>
        /// Обновление размерных характеристик
        /// </summary>
        private void RefreshBounds()
        {
            // The styles are empty until InitializeLayout runs, so nothing is computed before
            // then.
            if (RowStyles.Count > 1 && ColumnStyles.Count > 1)
            {
                // The list band spans the names and time columns. The task band is the time column
                // alone. Both run from the header bottom to the top of the bottom scroller.
                m_taskListRect = new RectangleF(0, RowStyles[0].Height, this.Width - ColumnStyles[2].Width, this.Height - RowStyles[0].Height - RowStyles[2].Height);
                m_taskRect = new RectangleF(ColumnStyles[0].Width, RowStyles[0].Height, this.Width - ColumnStyles[0].Width - ColumnStyles[2].Width, this.Height - RowStyles[0].Height - RowStyles[2].Height);
                m_splitRect = new RectangleF(m_taskRect.Left - 3, (this.Height - 116) / 2, 3, 116);
                m_hHoverRect = new RectangleF(m_taskRect.Left, this.Height - ScrollerMaxSize, m_taskRect.Width, ScrollerMaxSize);
                m_vHoverRect = new RectangleF(this.Width - ScrollerMaxSize, m_taskRect.Top, ScrollerMaxSize, m_taskRect.Bottom);
            }
        }

        /// <summary>
        /// Обновление всех параметров, связанных с видимой областью
        /// </summary>
        private void RefreshScrollParameters()
        {
            Int32 operatorTotal;
            if (m_model != null &&
                m_model.Count > 0)
            {
                // Counts operators whose name contains the filter, ignoring case through ToLower.
                // GetOperatorAtLocation and DrawOperators use the same rule, so the scroll range,
                // hit testing and drawing agree.
                operatorTotal = m_filter == null ? m_model.Count : m_model.Where(o => o.OperatorName.ToLower().Contains(m_filter.ToLower())).Count();
                
                // For example, 20 filtered operators give 1 + 20·32 = 641 px.
                m_totalHeight    = m_firstOffset + operatorTotal * RowTotal;
                // With a height of 415, a 45 px header and an 18 px scroller, 641 px of rows give
                // a limit of 352 − 641 = −289. Ten operators give 321 px, leaving +31, which
                // clamps to 0 and means no scrolling.
                m_maxScrollOffset = Math.Min(0, Height - m_timeLine.Height - m_hScroll.Height - m_totalHeight);
                // Pulls the current offset back into range when the content shrinks, for example
                // after filtering.
                m_scrollOffset   = Math.Max(m_scrollOffset, m_maxScrollOffset);
            }
            else
            {
                // With no model or no operators, everything resets so the view shows the top and
                // nothing scrolls.
                m_totalHeight = 0;
                m_maxScrollOffset = 0;
                m_scrollOffset = 0;
            }

            if (m_vScroll != null)
            {
                m_vScroll.Maximum = m_totalHeight;
                m_vScroll.Value = -m_scrollOffset;
                // The vertical bar is enabled only when the rows are taller than the visible task
                // area. A page step equals that area's height.
                m_vScroll.Enabled = m_totalHeight > m_taskRect.Height;
                m_vScroll.LargeChange = Math.Max(0, (Int32)m_taskRect.Height);
            }

            if (m_hScroll != null)
            {
                // The horizontal bar is enabled only when the timeline is wider than the time
                // column.
                m_hScroll.Enabled = m_timeLine.TotalWidth > m_taskRect.Width;
                m_hScroll.LargeChange = Math.Max(0, (Int32)m_taskRect.Width);
            }
        }

        /// <summary>
        /// Определяет ширину панели с именами операторов
        /// </summary>
        /// <returns>Максимальную ширину имени оператора (плюс отступы)</returns>
        private Int32 GetMaxOperatorLength()
        {
            // Takes the widest non-empty name, truncated plus 1 px, and adds padding on both
            // sides. A 120.4 px name gives 9 + 121 + 9 = 139. With no model the result is 18.
            Int32 length = 0;
            if (m_model != null)
            {
                Graphics measureGraphics = CreateGraphics();
                foreach (IOperatorTimeLine timeLine in m_model.Where(x => !string.IsNullOrEmpty(x.OperatorName)))
                {
                    length = Math.Max(length, (Int32)GraphicsTools.MeasureString(timeLine.OperatorName, measureGraphics, this.Font).Width + 1);
                }
            }
            return m_operatorOffset + length + m_operatorOffset;
        }

        /// <summary>
        /// Выполняет инициализацию шапки таймлайна
        /// </summary>
        private void InitializeTimeLine()
        {
            // The null check means a repeated InitLayout does not add a second header.
            if (m_timeLine == null)
            {
                m_timeLine = new TimeLine();
                m_timeLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                m_timeLine.Margin = new Padding(0);
                m_timeLine.ForeColor = this.ForeColor;
                m_timeLine.BackColor = this.BackColor;
                m_timeLine.StartTime = m_drawDate;
                // Uses the same initial offset as the DrawDate setter, so the border hours start
                // out of view.
                m_timeLine.ScrollOffset = -m_timeLine.PixelPerHour * TimeLine.DefaultBorderHours;
                Controls.Add(m_timeLine, 1, 0);

                // The header's Paint event syncs the horizontal bar and repaints the body; see
                // TimeLine_Paint.
                m_timeLine.Paint += TimeLine_Paint;
            }
        }

        /// <summary>
        /// Подключения скроллов и определение лэйаута для них
        /// </summary>
        private void InitializeScrollers()
        {
            // The vertical bar goes in column 2 and spans rows 0–1. The horizontal bar goes in
            // column 1, row 2, so the bottom-right cell stays empty.
            if (m_vScroll == null)
            {
                m_vScroll = new VScrollBar();
                m_vScroll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                m_vScroll.Margin = new Padding(0);
                m_vScroll.ValueChanged += new EventHandler(VScroll_Scroll);
                m_vScroll.MouseLeave += new EventHandler(VScroll_MouseLeave);
                Controls.Add(m_vScroll, 2, 0);
                SetRowSpan(m_vScroll, 2);
            }

            if (m_hScroll == null)
            {
                m_hScroll = new HScrollBar();
                m_hScroll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                m_hScroll.Margin = new Padding(0);
                m_hScroll.ValueChanged += new EventHandler(HScroll_Scroll);
                m_hScroll.MouseLeave += new EventHandler(HScroll_MouseLeave);
                Controls.Add(m_hScroll, 1, 2);
            }
        }

        /// <summary>
        /// Обработка события скрола таймлайна по вертикали
        /// </summary>
        private void VScroll_Scroll(Object sender, EventArgs e)
        {
            // Bar value and offset have opposite signs. Writing through ScrollOffset also clamps
            // the value and sets the bar back to the result.
            ScrollOffset = -m_vScroll.Value;

            this.Invalidate();
        }

        /// <summary>
        /// Обработчик сахода мыши с полос прокрутки
        /// </summary>
        private void VScroll_MouseLeave(Object sender, EventArgs e)
        {
            // When the mouse leaves a bar, the bar returns to its collapsed size.
            FocusScroller(ScrollerMode.Vertical, false);
        }

        /// <summary>
        /// Обработчик сахода мыши с полос прокрутки
        /// </summary>
        private void HScroll_MouseLeave(Object sender, EventArgs e)
        {
            FocusScroller(ScrollerMode.Horizontal, false);
        }

        /// <summary>
        /// Обработка события скрола времени по горизонтали
        /// </summary>
        private void HScroll_Scroll(Object sender, EventArgs e)
        {
            // The timeline's offset is the negative of the bar value. Repainting the timeline
            // triggers TimeLine_Paint, which repaints the rows so they stay aligned with the
            // header.
            m_timeLine.ScrollOffset = -m_hScroll.Value;
            
            m_timeLine.Invalidate();
        }

        /// <summary>
        /// Обработка события отрисовки таймлайна (обновление межанизма скрола)
        /// </summary>
        private void TimeLine_Paint(Object sender, PaintEventArgs e)
        {
            // After every header paint, whether from a scroll, a drag or a zoom, the bar range and
            // value are matched to the timeline, then the body is repainted.
            m_hScroll.Maximum = m_timeLine.TotalWidth;
            m_hScroll.Value = -m_timeLine.ScrollOffset;

            this.Invalidate();
        }

        bool m_showsToolTip;
        private void mngSchedule_MouseMove(object sender, MouseEventArgs e)
        {
            m_showsToolTip = false;
        }

        private String m_filter;

        private void mngSchedule_FilterChanged(object sender, EventArgs<String> e)
        {
            // Empty text is stored as null, which every filter check treats as no filter.
            m_filter = !string.IsNullOrEmpty(e.Value) ? e.Value : null;
            RefreshScrollParameters();
            // Refresh repaints at once rather than only invalidating.
            this.Refresh();
        }

        private void mngSchedule_SortChanged(object sender, EventArgs e)
        {
            if(m_model == null || m_model.Count == 0) { return; }
            
            if (mngSchedule.Sort)
            {
                // Sorts the model itself, ascending when Sort is set and descending otherwise,
                // using culture-aware comparison. Because drawing and hit testing index the model,
                // rows follow the new order.
                m_model.Sort((a, b) => string.Compare(a.OperatorName, b.OperatorName));
            }
            else
            {
                m_model.Sort((a, b) => string.Compare(b.OperatorName, a.OperatorName));
            }
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Grid lines are drawn before the operator rows so rows paint over them. Both steps
            // are skipped until the timeline exists, since every mapping goes through it.
            e.Graphics.FillRectangle(ColorManager.Instance[BackColor].Brush, ClientRectangle);
            if (m_timeLine != null)
            {
                DrawTimeLines(e.Graphics);
                DrawOperators(e.Graphics);
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            // Rectangles and scroll range depend on the control's size, so both are recomputed
            // before repainting.
            base.OnResize(eventargs);
            
            RefreshBounds();
            RefreshScrollParameters();

            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!mngSchedule.FilterBox.Bounds.Contains(m_mouseLocation))
            {
                this.Focus();
            }
            // A press outside the names-and-time band, such as on the header or a scroller, starts
            // no interaction.
            if (m_taskListRect.Contains(e.Location))
            {
                // FocusedOperator is set by hovering in ProcessIdle. A non-null value means the
                // press is on an operator row rather than in a gap.
                if (FocusedOperator != null)
                {
                    if (!ReferenceEquals(FocusedOperator, SelectedOperator))
                    {
                        SelectedOperator = FocusedOperator;
                    }

                    // The handles are tested before the time area because the left handle sits
                    // just left of the selection; a press there adjusts the range instead of
                    // starting a new one.
                    if (m_selection != null && m_selection.LeftHandleRectangle.Contains(e.Location))
                    {
                        m_state                  = InternalState.SelectionStartMoving;
                        // For example, a handle with its left edge at 292 pressed at x 295 stores
                        // 3, which the drag later subtracts.
                        m_selection.CursorOffset = e.Location.X - (int)m_selection.LeftHandleRectangle.Left;
                    }
                    else if (m_selection != null && m_selection.RightHandleRectangle.Contains(e.Location))
                    {
                        m_state                  = InternalState.SelectionStopMoving;
                        m_selection.CursorOffset = e.Location.X - (int)m_selection.RightHandleRectangle.Left;
                    }
                    else if (m_taskRect.Contains(e.Location))
                    {
                        // Nothing is created yet. A release before moving past MinSelectionMoveX
                        // raises no event.
                        m_mouseLocation = e.Location; // Pre Selecting
                        m_state         = InternalState.Preselecting;
                    }

                    Invalidate();
                }
                else
                {
                    // A press in the gap between rows, or below the last row, drag-scrolls both
                    // axes starting from the current offsets.
                    m_state = InternalState.Scrolling;
                    m_mouseLocation = e.Location;
                    m_initialScroll = new Point(m_timeLine.ScrollOffset, ScrollOffset);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Mouse moves are routed by state. Splitting has no handling.
            switch (m_state)
            {
                case InternalState.Idle:                  ProcessIdle(e.Location); break;
                case InternalState.Scrolling:             ProcesScrolling(e.Location); break;
                case InternalState.Selecting:             ProcesSelectiong(e.Location); break;
                case InternalState.Preselecting:          ProcessPreselecting(e.Location); break;
                case InternalState.SelectionStartMoving:  ProcesSelectionStartMoving(e.Location); break;
                case InternalState.SelectionStopMoving:   ProcesSelectionStopMoving(e.Location);break;
                case InternalState.Splitting: break;
            }
        }

        private void DrawOffset(Point _location)
        {
            // Draws outside the paint cycle, straight onto the control: a 100×20 box just above
            // the point showing the time at that x. The next paint overwrites it.
            Graphics g = CreateGraphics();
            
            TimeSpan ts = PixelsToTimeSpan(_location.X);
            
            Rectangle r = new Rectangle(_location.X, _location.Y - 20, 100, 20);
            
            g.FillRectangle(new SolidBrush(Color.White), r);
            g.DrawRectangle(new Pen(SystemColors.ControlDark), r);
            g.DrawString(ts.ToString(), Font, new SolidBrush(SystemColors.ControlDark), r);
        }

        private void ProcessIdle(Point _location)
        {
            // The scroller strips are tested before the list area, so hovering over a bar does not
            // change row focus.
            if (m_vHoverRect.Contains(_location))
            {
                FocusScroller(ScrollerMode.Vertical, true);
            }
            else if (m_hHoverRect.Contains(_location))
            {
                FocusScroller(ScrollerMode.Horizontal, true);
            }
            else if (m_taskListRect.Contains(_location))
            {
                RecalculateFocus(_location);
            }
            else
            {
                // Outside the list, all hover targets are cleared, which removes the highlights.
                FocusedOperator = null;
                FocusedVideo    = null;
                FocusedCall     = null;
            }
            
            if(m_selection != null)
            {
                RectangleF leftRect = m_selection.LeftHandleRectangle;
                // Shows the hand cursor over either selection handle, even when the row under it
                // is not focused.
                if ((leftRect.Contains(_location) == true) ||
                    (m_selection.RightHandleRectangle.Contains(_location) == true) )
                {
                    Cursor = Cursors.Hand;
                    return;
                }
            }
            
            Cursor = Cursors.Arrow;
        }

        private void ProcesScrolling(Point _location)
        {
            // Offsets follow the mouse delta from the press. A press at y 200 with offset −64,
            // moved to y 230, gives −34, clamped to at most 0; dragging down shows earlier rows.
            ScrollOffset = m_initialScroll.Y + _location.Y - m_mouseLocation.Y;
            m_timeLine.ScrollOffset = m_initialScroll.X + _location.X - m_mouseLocation.X;
        }

        private void ProcesSelectiong(Point _location)
        {
            if (m_selection != null)
            {
                // The x value is clamped into the time column so the dragged end cannot land in
                // the name column or past the scroller.
                Int32 location = Math.Max((Int32)m_taskRect.Left, Math.Min((Int32)m_taskRect.Right, _location.X));
                // Moves the dragged end; the press point stays as the anchor.
                m_selection.Stop = PixelsToTimeSpan(location);

                Invalidate();
            }
        }

        /// <summary>
        /// Pre Selecting
        /// </summary>
        private void ProcessPreselecting(Point _location)
        {
            // Only horizontal movement counts toward the threshold.
            if (Math.Abs(_location.X - m_mouseLocation.X) > MinSelectionMoveX)
            {
                m_state = InternalState.Selecting;
                // SelectedOperator is non-null here because OnMouseDown enters Preselecting only
                // when FocusedOperator is non-null and copies it; otherwise the constructor would
                // throw.
                m_selection = new Selection(SelectedOperator, PixelsToTimeSpan(m_mouseLocation.X), m_drawDate);
                // Applies the current x at once so the first frame already shows the dragged
                // range.
                ProcesSelectiong(_location);
                m_selection.SliderPositionChanged += (sender, args) => Invalidate();
            }
        }


        /// <summary>
        /// Процесс перетаскивания левой линии
        /// </summary>
        private void ProcesSelectionStartMoving(Point _location)
        {
            // Converts the cursor back to the selection's left edge: the handle's left is x minus
            // CursorOffset, and the edge is one handle width further right. A press at 295 with
            // offset 3, moved to 255, gives 255 + 8 − 3 = 260 for an 8 px handle.
            int location = (int)(_location.X + m_selection.LeftHandleRectangle.Width - m_selection.CursorOffset);
            // The edge is kept at least one handle width inside the time area so the handle stays
            // visible, and at most at the current right edge so the start cannot pass the stop.
            int minLeft = (int)(m_taskRect.Left + m_selection.LeftHandleRectangle.Width);
            int maxLeft = (int)m_selection.Rectangle.Right;
            m_selection.MoveStart(PixelsToTimeSpan(Math.Max(minLeft, Math.Min(maxLeft, location))));

            Invalidate();
        }

        /// <summary>
        /// Процесс перетаскивания правой линии
        /// </summary>
        private void ProcesSelectionStopMoving(Point _location)
        {
            // The right handle sits just right of the selection, so x minus CursorOffset is the
            // handle's new left, and that pixel becomes the stop.
            Int32 location = _location.X - m_selection.CursorOffset;
            Int32 minLeft = (Int32)m_selection.Rectangle.Left;
            // The stop is clamped between the selection's left edge and a handle width short of
            // the time area's right edge, keeping the handle on screen.
            Int32 maxLeft = (Int32)(m_taskRect.Right - m_selection.RightHandleRectangle.Width);

            m_selection.MoveStop(PixelsToTimeSpan(Math.Max(minLeft, Math.Min(maxLeft, location))));

            Invalidate();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            if (m_timeLine != null)
            {
                m_timeLine.BackColor = this.BackColor;
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);

            if (m_timeLine != null)
            {
                m_timeLine.ForeColor = this.ForeColor;
            }
        }

        private void FocusScroller(ScrollerMode _mode, bool _focus)
        {
            // The style is written only when its value differs.
            Int32 size = _focus ? ScrollerMaxSize : ScrollerMinSize;
            switch (_mode)
            {
                case ScrollerMode.Vertical: if (ColumnStyles[2].Width != size) { ColumnStyles[2].Width = size; } break;
                case ScrollerMode.Horizontal: if (RowStyles[2].Height != size) { RowStyles[2].Height = size; } break;
            }
        }

        private Single TimeSpanToPixels(TimeSpan _time)
        {
            // The timeline's own pixel position plus its horizontal offset plus its Left gives a
            // control x. DrawSelection uses this for the slider line.
            return m_timeLine.TimeSpanToPixels(_time) + m_timeLine.ScrollOffset + m_timeLine.Left;
        }
        private TimeSpan PixelsToTimeSpan(Int32 _pixels)
        {
            // Subtracts the timeline's Left to get a timeline-relative x, then lets the timeline
            // convert it. No offset is added here.
            return m_timeLine.PixelsToTimeSpan(_pixels - m_timeLine.Left);
        }
        private DateTime PixelsToDateTime(Int32 _pixels)
        {
            TimeSpan ts = PixelsToTimeSpan(_pixels);
            // Timeline time zero lies the border hours before the draw date. With B border hours,
            // a span of 5 h maps to drawDate + 5 h − B h.
            return m_drawDate + ts - TimeSpan.FromHours(TimeLine.DefaultBorderHours);
        }

        private void RecalculateFocus(Point _location)
        {
            // Works from coarse to fine: operator row, then a video covering the pointed moment,
            // then a call inside that video. Each missing level clears the levels below it.
            DateTime pointed = PixelsToDateTime(_location.X);
            FocusedOperator = GetOperatorAtLocation(_location);

            if (FocusedOperator == null)
            {
                FocusedVideo = null;
                FocusedCall = null;
                return;
            }

            // Both ends are inclusive, and the first matching video wins.
            var vs = FocusedOperator.Video.Where(v => v.DateStart <= pointed && v.DateStart + v.Length >= pointed);
            if (vs != null && vs.Count() > 0)
                FocusedVideo = vs.First();
            else
            {
                FocusedVideo = null;
                FocusedCall = null;
                return;
            }

            // Calls are searched only inside the focused video, with the same inclusive test.
            var cs = FocusedVideo.Calls.Where(c => c.DateStart <= pointed && c.DateStart + c.Length >= pointed);
            if (cs != null && cs.Count() > 0)
                FocusedCall = cs.First();
            else
                FocusedCall = null;
        }

        /// <summary>
        ///  оличество пицелей в час будет изменяться на фиксированную величину
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Only Ctrl alone zooms. Any other modifier combination scrolls vertically.
            if (Control.ModifierKeys == Keys.Control)
            {
                PixelsToTimeSpan(e.Location.X);

                if (e.Delta > 0)
                {
                    // Zooms around the pointer, passed in timeline coordinates.
                    m_timeLine.IncreasePixelPerHour(new Point(e.Location.X - m_timeLine.Left, e.Location.Y));
                }
                else
                {
                    m_timeLine.DecreasePixelPerHour(new Point(e.Location.X - m_timeLine.Left, e.Location.Y));
                }

                // Zoom changes the timeline's TotalWidth, so whether the horizontal bar is enabled
                // is recomputed.
                RefreshScrollParameters();
            }
            else
            {
                if (e.Delta > 0)
                {
                    // Wheel up adds 30 px, moving toward 0 and earlier rows. Wheel down subtracts
                    // 30 px. The setter clamps both.
                    ScrollOffset += 30;
                }
                else
                {
                    ScrollOffset -= 30;
                }

                RefreshScrollParameters();
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hovering takes focus so wheel events reach the control, unless the user is typing in
            // the search box.
            if (!mngSchedule.FilterBox.SearchBoxFocused)
            {
                this.Focus();
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a release that ends a selection drag reports anything. A plain click in
            // Preselecting raises no event.
            switch (m_state)
            {
                case InternalState.Selecting:
                case InternalState.SelectionStartMoving:
                case InternalState.SelectionStopMoving:

                    Selection selection = m_selection;

                    // A drag shorter than 5 s, for example 4 s at the current zoom, is discarded:
                    // listeners get Empty and nothing remains drawn.
                    if (selection.Length < MinSelectionLength)
                    {
                        selection = Selection.Empty;
                        m_selection = null;
                    }

                    // Listeners receive Selection.Empty rather than null when the selection was
                    // discarded.
                    EventTools.Raize(SelectionChanged, this, new SelectionChangedEventArgs(selection));

                    Invalidate();
                    break;
            }

            // Every release returns to Idle, which also ends drag-scrolling and preselection.
            m_state = InternalState.Idle;
            m_mouseLocation = Point.Empty;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Clears the hover highlights when the mouse leaves; FocusedCall is left unchanged.
            FocusedVideo = null;
            FocusedOperator = null;
        }

        #endregion


        private void DrawTimeLines(Graphics _g)
        {

            // Draws a divider at the name column edge, shades the border hours, then draws one
            // vertical line per header dash, all clipped to the time area.
            ColorManager.ColorDescriptor desc = ColorManager.Instance.OperatorTask.Line;
            PointF pr1 = new PointF(ColumnStyles[0].Width, 0);
            PointF pr2 = new PointF(ColumnStyles[0].Width, Width);

            using (GraphicsTools.Clip(_g, m_taskRect))
            {
                _g.DrawLine(desc.Pen, pr1, pr2);

                TimeLine.Dash[] dashes = m_timeLine.Dashes.ToArray();
                
                // A trailing border dash has no next dash, so its shading runs to the control's
                // right edge.
                if (dashes.Length > 1 && dashes.Last().IsBorder)
                {
                    _g.FillRectangle(TimeLine.BorderBackground, ColumnStyles[0].Width + dashes.Last().Left, 0, this.Width - ColumnStyles[0].Width - dashes.Last().Left, this.Height);
                }
                for (Int32 i = 0; i < dashes.Length - 1; i++)
                {
                    if (dashes[i].IsBorder)
                    {
                        // Shades each border dash up to the next dash.
                        _g.FillRectangle(TimeLine.BorderBackground, ColumnStyles[0].Width + dashes[i].Left, 0, dashes[i + 1].Left - dashes[i].Left, this.Height);
                    }
                }
                
                foreach (TimeLine.Dash dash in m_timeLine.Dashes)
                {
                    // Dash positions are header-relative, so the name column width is added. Lines
                    // start at the header's bottom.
                    pr1 = new PointF(ColumnStyles[0].Width + dash.Left, RowStyles[0].Height);
                    pr2 = new PointF(ColumnStyles[0].Width + dash.Left, Width);
                    
                    _g.DrawLine(desc.Pen, pr1, pr2);
                }
            }
        }

        private IOperatorTimeLine GetOperatorAtLocation(Point _location)
        {
            IOperatorTimeLine result = null;

            // Content y becomes a row index and a remainder. With offset −64, a header of 45 and y
            // 95: 64 + 95 − 1 − 45 = 113, giving row 3 and remainder 17. At y 100 the remainder is
            // 22, which falls in the 12 px gap.
            Int32 row = (Math.Abs(m_scrollOffset) + _location.Y - m_firstOffset - (Int32)RowStyles[0].Height) / RowTotal;
            Int32 offset = (Math.Abs(m_scrollOffset) + _location.Y - m_firstOffset - (Int32)RowStyles[0].Height) % RowTotal;

            if (m_model != null)
            {
                List<IOperatorTimeLine> model = m_filter == null ? m_model.ToList() : m_model.Where(t => t.OperatorName.ToLower().Contains(m_filter.ToLower())).ToList();

                // A hit needs a row inside the filtered list and a remainder inside the 20 px row
                // rather than the gap.
                if (row < model.Count && offset < m_rowHeight)
                    result = model[row];
            }

            return result;
        }

        private IVideo GetTaskAtLocation(Point _location)
        {
            IVideo task = null;
            // Takes the lock so reading the list cannot interleave with DrawOperators clearing it.
            lock (m_syncRoot)
            {
                foreach (VisibleTask vt in m_tasks)
                {
                    if (vt.Bounds.Contains(_location))
                    {
                        task = vt.Video;
                        break;
                    }
                }
            }
            return task;
        }

        private void DrawOperators(Graphics _g)
        {
            if (m_model != null)
            {
                using (GraphicsTools.Clip(_g, m_taskListRect))
                {
                    #region Operator list

                    // The start row is counted from the scroll offset over filtered indexes,
                    // matching the scroll range and hit testing.
                    Int32 row = Math.Abs(m_scrollOffset) / RowTotal;
                    // The remainder is the part of the first visible row scrolled above the area,
                    // so top is pulled up by that amount.
                    Int32 offset = Math.Abs(m_scrollOffset) % RowTotal;

                    // Operator list
                    Int32 top = (Int32)m_taskRect.Top + m_firstOffset - offset;
                    lock (m_syncRoot)
                    {
                        m_tasks.Clear();
                        List<IOperatorTimeLine> model = m_filter == null ? m_model.ToList() : m_model.Where(t => t.OperatorName.ToLower().Contains(m_filter.ToLower())).ToList();

                        // Rows are drawn until the list ends or the next row would start below the
                        // control.
                        while (row < model.Count && top < Height)
                        {
                            if (m_filter == null || model[row].OperatorName.ToLower().Contains(m_filter.ToLower()))
                            {
                                DrawOperatorLine(_g, top, model[row]);
                                top += RowTotal;
                            }
                            row++;
                        }
                    }

                    #endregion
                }
            }
        }

        private void DrawOperatorLine(Graphics _g, Int32 _top, IOperatorTimeLine _timeLine)
        {
            #region Layout

            // The name rectangle is padded on the left. The line rectangle spans the names and
            // time columns with 1 px above and below the row. The border rectangle is 1 px
            // shorter.
            RectangleF rectOperator = new RectangleF(m_operatorOffset, _top, (Int32)ColumnStyles[0].Width, m_rowHeight);
            RectangleF rectLine = new RectangleF(0, _top - 1, (Int32)(Width - ColumnStyles[2].Width), m_rowHeight + 2);
            RectangleF rectBorder = new RectangleF(0, _top - 1, (Int32)(Width - ColumnStyles[2].Width), m_rowHeight + 1);
            ColorManager.OperatorTasksDescriptor ordesc = ColorManager.Instance.OperatorTask;

            #endregion

            // Draw operator name
            StringFormat nameFormat = new StringFormat(StringFormat.GenericTypographic);
            nameFormat.LineAlignment = StringAlignment.Center;

            // The selected row's background is painted first so the name and intervals draw over
            // it.
            if (_timeLine.Equals(SelectedOperator))
            {
                _g.FillRectangle(ordesc.Selected.Background.Brush, rectLine);
            }

            // The hovered operator gets a dotted outline.
            if (_timeLine.Equals(FocusedOperator))
            {
                GraphicsTools.DrawRectangle(_g, ordesc.Text.DottedPen, rectBorder);
            }

            _g.DrawString(_timeLine.OperatorName, Font, ordesc.Text.Brush, rectOperator, nameFormat);

            // Intervals are painted by the shared drawer, which asks CalculateIntervalRect for
            // each rectangle.
            TimeLineDrawer.DrawOperatorLine(_g, _top, _timeLine, CalculateIntervalRect, null);

            // The selection is drawn only on its own row and day. Matching by OperatorId keeps it
            // visible after the model objects are replaced.
            if (m_selection != null && _timeLine.OperatorId == m_selection.Operator.OperatorId &&
                m_selection.Date == m_drawDate)
            {
                using (GraphicsTools.Clip(_g, m_taskRect))
                {
                    // Clipped so the handles and dimming cannot spill into the name column.
                    DrawSelection(_g, _top);
                }
            }
        }

        /// <summary>
        /// Отрисовка выбора
        /// </summary>
        private void DrawSelection(Graphics _g, Int32 _top)
        {
            // Draw selection
            Single selectionLeft = m_taskRect.Left + m_timeLine.GetTimeOffset(m_selection.Start);
            // Both ends are converted relative to the time area's left. The rectangle is stored
            // back on the selection for the mouse handlers.
            Single selectionRight = m_taskRect.Left + m_timeLine.GetTimeOffset(m_selection.Stop);
            m_selection.Rectangle = new RectangleF(selectionLeft, _top - 1, selectionRight - selectionLeft, m_rowHeight + 1);

            // The left handle sits flush left of the range and the right handle 1 px past it. Both
            // use the left image's width.
            m_selection.LeftHandleRectangle = new RectangleF(m_selection.Rectangle.Left - Resources.Left.Width, m_selection.Rectangle.Top,
                                                             Resources.Left.Width, m_selection.Rectangle.Height);
            m_selection.RightHandleRectangle = new RectangleF(m_selection.Rectangle.Right + 1, m_selection.Rectangle.Top,
                                                              Resources.Left.Width, m_selection.Rectangle.Height);

            // The rest of the row, outside the selected range, is dimmed.
            Region r = new Region(new RectangleF(m_taskRect.Left, _top, m_taskRect.Width, m_rowHeight));
            r.Exclude(m_selection.Rectangle);
            _g.FillRegion(ColorManager.Instance.OperatorTask.Selector.Dimmer.Brush, r);

            GraphicsTools.DrawRectangle(_g, ColorManager.Instance.OperatorTask.Selector.Border.Pen, m_selection.Rectangle);

            _g.DrawImage(Resources.Left, m_selection.LeftHandleRectangle);
            _g.DrawImage(Resources.Right, m_selection.RightHandleRectangle);

            // The slider line is drawn only when a position has been set.
            if (m_selection.SliderPosition > TimeSpan.MinValue)
            {
                Single sliderX = TimeSpanToPixels(m_selection.SliderPosition);
                _g.DrawLine(ColorManager.Instance.OperatorTask.Selector.Slider.Pen, sliderX, m_selection.Rectangle.Top, sliderX, m_selection.Rectangle.Bottom);
            }
        }

        private RectangleF CalculateIntervalRect(TimeSpan _start, TimeSpan _length, Int32 _top, Int32 _offset)
        {
            // Both ends of the interval are converted to time-area x values.
            Single left = m_taskRect.Left + m_timeLine.GetTimeOffset(_start);
            Single right = m_taskRect.Left + m_timeLine.GetTimeOffset(_start + _length);

            // Width is at least 1 px so very short intervals stay visible. The height shrinks by
            // _offset on each side; offset 3 in a 20 px row gives y + 3 and height 14.
            RectangleF rect = new RectangleF(left, _top + _offset, Math.Max(1, right - left), m_rowHeight - _offset * 2);


            // Horizontal
            rect.Intersect(m_taskRect);
            return rect;
        }

        private IOperatorTimeLine GetOperator(Int32 _yLocation)
        {
            return null;
        }


        # region IDisposable

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Mouse interaction states. Idle handles hover; a press moves to Scrolling, Preselecting
        /// or one of the handle-moving states; Preselecting becomes Selecting once the drag
        /// threshold is passed; OnMouseUp returns every state to Idle.
        /// </summary>
        private enum InternalState
        {
            Idle,
            Scrolling,
            Splitting,
            Selecting,
            Preselecting,
            SelectionStartMoving,
            SelectionStopMoving
        }

        /// <summary>
        /// Panel with the filter box and the sort toggle, placed over the top-left corner. Its
        /// events drive filtering and sorting.
        /// </summary>
        private OperatorSheduleManage mngSchedule;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.mngSchedule = new OperatorSheduleManage();
            this.mngToolTip = new ToolTip(components);

            this.SuspendLayout();
            // 
            // OperatorsSchedule
            // 
            this.Controls.Add(mngSchedule);
            mngSchedule.Location = new Point(5, 5);
            mngSchedule.Name = "mngSchedule";
            mngSchedule.Size = new Size(265, 44);
            mngSchedule.TabIndex = 0;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Size = new System.Drawing.Size(668, 415);
            this.CausesValidation = false;
            mngSchedule.FilterBox.SearchOverride += mngSchedule_FilterChanged;
            mngSchedule.MouseMove += mngSchedule_MouseMove;
            mngSchedule.SortChanged += mngSchedule_SortChanged;

            this.ResumeLayout(false);

        }

        /// <summary>
        /// Tooltip created inside the components container, so it is disposed along with it.
        /// </summary>
        private ToolTip mngToolTip;

        #endregion
    }
}
