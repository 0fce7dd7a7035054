// Stand-in for OscillogramBuilder.OscilloBox.OscillogramBox, the waveform control: draws the PCM
// of the phonograms it is given (min/max of each pixel column, a band per channel, a row per
// agent), their labels, the time line and the cursor; moving the cursor with the mouse raises the
// position events, the context menu adds, edits and deletes labels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OscillogramBuilder.OscilloBox
{
    public class OscillogramBox : UserControl, System.ComponentModel.ISupportInitialize
    {
        private const int HEADER_WIDTH = 16;
        private static readonly Dictionary<string, bool> m_SavedToolTip = new Dictionary<string, bool>();

        private PhonogramDescriptorCollection[] m_Rows = new PhonogramDescriptorCollection[0];
        private double m_Cursor;
        private double m_DragStart;
        private bool m_Dragging;
        private DateTime m_StartTimeOffset = DateTime.MinValue;
        private readonly ToolTip m_ToolTip = new ToolTip();
        private TextLabel m_MenuLabel;

        public OscillogramBox()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            TimeLineHeight = 20;
            ShowTextLabelToolTip = true;
            UserLabelsMaxCount = ushort.MaxValue;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += OnMenuOpening;
        }

        #region properties
        public int TimeLineHeight { get; set; }
        public VerticalPositionEnum TimeLinePosition { get; set; }
        public int LevelHeightInPx { get; set; }
        public int HeightSqueezeCoef { get; set; }
        public int TextLabelTopMargin { get; set; }
        public Color ScrollButtonColor { get; set; }
        public bool ShowTextLabelToolTip { get; set; }
        public bool EnableMenuForLabel { get; set; }
        public bool EnableContextLabelOperations { get; set; }
        public ushort UserLabelsMaxCount { get; set; }
        public ITextLabelEditor TextLabelEditor { get; set; }

        public PhonogramDescriptorCollection[] LoadedPhonograms
        {
            get { return m_Rows; }
        }

        /// <summary>Seconds: the end of the last phonogram.</summary>
        public double FullDuration
        {
            get { return m_Rows.SelectMany(r => r.Phonograms).Select(p => p.EndOffset).DefaultIfEmpty(0).Max(); }
        }

        public double CursorPosInSeconds
        {
            get { return m_Cursor; }
            set { m_Cursor = Math.Max(0, value); Invalidate(); }
        }
        #endregion

        #region events
        public event PositionChangeDlg OnPositionChange;
        public event PositionChangeDlg OnPositionChangeBegin;
        public event PositionChangeDlg OnPositionChangeEnd;
        public event AgentSelectionChangeDlg OnAgentSelectionChange;
        public event TextLabelOperationEventHandler TextLabelOperation;
        #endregion

        public void LoadSignals(PhonogramDescriptorCollection[] _rows)
        {
            m_Rows = _rows ?? new PhonogramDescriptorCollection[0];
            m_Cursor = 0;
            Invalidate();
        }

        public void UnloadSignals()
        {
            m_Rows = new PhonogramDescriptorCollection[0];
            m_Cursor = 0;
            Invalidate();
        }

        public void SetStartTimeOffset(DateTime _offset)
        {
            m_StartTimeOffset = _offset;
            Invalidate();
        }

        public void AddLabelsToPhonogramm(List<TextLabel> _labels)
        {
            PhonogramDescriptor first = m_Rows.SelectMany(r => r.Phonograms).FirstOrDefault();
            if (first == null)
                return;
            first.Labels.AddRange(_labels);
            Invalidate();
        }

        public void DeleteLabel(Guid _id)
        {
            foreach (PhonogramDescriptor p in m_Rows.SelectMany(r => r.Phonograms))
                p.Labels.RemoveAll(l => l.Id == _id);
            Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SaveState()
        {
            m_SavedToolTip[Name ?? ""] = ShowTextLabelToolTip;
        }

        public void LoadState()
        {
            bool value;
            if (m_SavedToolTip.TryGetValue(Name ?? "", out value))
                ShowTextLabelToolTip = value;
        }

        #region geometry
        private Rectangle WaveArea
        {
            get
            {
                int top = TimeLinePosition == VerticalPositionEnum.Top ? TimeLineHeight : 0;
                return new Rectangle(HEADER_WIDTH, top, Math.Max(1, Width - HEADER_WIDTH), Math.Max(1, Height - TimeLineHeight));
            }
        }

        private double Scale
        {
            get { return Math.Max(FullDuration, 1e-3) / WaveArea.Width; }   // seconds a pixel
        }

        private int ToX(double _seconds)
        {
            return WaveArea.Left + (int)(_seconds / Scale);
        }

        private double ToSeconds(int _x)
        {
            return Math.Max(0, Math.Min(FullDuration, (_x - WaveArea.Left) * Scale));
        }

        private Rectangle RowRect(int _row)
        {
            Rectangle area = WaveArea;
            int units = Math.Max(1, m_Rows.Sum(r => r.HeightFactor));
            int top = area.Top + area.Height * m_Rows.Take(_row).Sum(r => r.HeightFactor) / units;
            return new Rectangle(0, top, Width, area.Height * m_Rows[_row].HeightFactor / units);
        }
        #endregion

        #region paint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            for (int r = 0; r < m_Rows.Length; r++)
            {
                Rectangle row = RowRect(r);
                using (var back = new SolidBrush(m_Rows[r].BackgroundColor))
                    g.FillRectangle(back, row);
                if (m_Rows[r].Checkable)
                    ControlPaint.DrawCheckBox(g, 2, row.Top + 2, 12, 12, m_Rows[r].Checked ? ButtonState.Checked : ButtonState.Normal);
                foreach (PhonogramDescriptor p in m_Rows[r].Phonograms)
                    DrawPhonogram(g, p, row, m_Rows[r].Checked);
            }
            DrawTimeLine(g);
            int x = ToX(m_Cursor);
            g.DrawLine(Pens.Red, x, WaveArea.Top, x, WaveArea.Bottom);
        }

        private void DrawPhonogram(Graphics _g, PhonogramDescriptor _p, Rectangle _row, bool _checked)
        {
            IPcmDataProvider pcm = _p.PcmData;
            int channels = pcm.Channels;
            if (channels > 0 && pcm.SamplesPerChannel > 0)
            {
                int x0 = ToX(_p.StartOffset), x1 = ToX(_p.EndOffset);
                int perColumn = Math.Max(1, pcm.SamplesPerChannel / Math.Max(1, x1 - x0));
                var buffer = new short[perColumn * channels];
                int bandHeight = _row.Height / channels;
                pcm.SetPosition(0);
                for (int x = x0; x < x1; x++)
                {
                    int read = pcm.GetData(buffer, 0, perColumn);
                    if (read <= 0)
                        break;
                    for (int c = 0; c < channels; c++)
                    {
                        short min = 0, max = 0;
                        for (int i = 0; i < read; i++)
                        {
                            short s = buffer[i * channels + c];
                            if (s < min) min = s;
                            if (s > max) max = s;
                        }
                        int mid = _row.Top + bandHeight * c + bandHeight / 2;
                        Color color = _checked ? _p.Colors[c % _p.Colors.Length] : Color.Gray;
                        using (var pen = new Pen(color))
                            _g.DrawLine(pen, x, mid - max * bandHeight / 65536, x, mid - min * bandHeight / 65536);
                    }
                }
            }
            foreach (TextLabel label in _p.Labels)
            {
                int lx = ToX(_p.StartOffset + label.StartOffest);
                int lw = Math.Max(2, (int)(label.Duration / Scale));
                using (var brush = new SolidBrush(Color.FromArgb(label.Display == TextLabelDisplayEnum.Background ? 60 : 140, label.Color)))
                    _g.FillRectangle(brush, lx, _row.Top + TextLabelTopMargin, lw, _row.Height - TextLabelTopMargin);
            }
        }

        private void DrawTimeLine(Graphics _g)
        {
            int top = TimeLinePosition == VerticalPositionEnum.Top ? 0 : Height - TimeLineHeight;
            double duration = FullDuration;
            double step = Math.Max(1, Math.Ceiling(duration / 10));
            for (double t = 0; t <= duration; t += step)
            {
                int x = ToX(t);
                _g.DrawLine(Pens.Black, x, top, x, top + 4);
                string text = m_StartTimeOffset != DateTime.MinValue && m_StartTimeOffset != DateTime.MaxValue
                    ? m_StartTimeOffset.AddSeconds(t).ToString("HH:mm:ss")
                    : TimeSpan.FromSeconds(t).ToString(@"mm\:ss");
                _g.DrawString(text, Font, Brushes.Black, x, top + 4);
            }
        }
        #endregion

        #region mouse
        private TextLabel LabelAt(Point _pt, out PhonogramDescriptor _owner)
        {
            _owner = null;
            double t = ToSeconds(_pt.X);
            for (int r = 0; r < m_Rows.Length; r++)
            {
                if (!RowRect(r).Contains(_pt))
                    continue;
                foreach (PhonogramDescriptor p in m_Rows[r].Phonograms)
                    foreach (TextLabel l in p.Labels)
                        if (t >= p.StartOffset + l.StartOffest && t <= p.StartOffset + l.StartOffest + Math.Max(l.Duration, 2 * Scale))
                        {
                            _owner = p;
                            return l;
                        }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            for (int r = 0; r < m_Rows.Length; r++)
            {
                if (e.X < HEADER_WIDTH && RowRect(r).Contains(e.Location) && m_Rows[r].Checkable)
                {
                    m_Rows[r].Checked = !m_Rows[r].Checked;
                    if (OnAgentSelectionChange != null)
                        OnAgentSelectionChange(m_Rows[r]);
                    Invalidate();
                    return;
                }
            }
            m_Dragging = true;
            m_DragStart = m_Cursor;
            CursorPosInSeconds = ToSeconds(e.X);
            if (OnPositionChangeBegin != null)
                OnPositionChangeBegin(m_DragStart, m_Cursor);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_Dragging)
            {
                CursorPosInSeconds = ToSeconds(e.X);
                if (OnPositionChange != null)
                    OnPositionChange(m_DragStart, m_Cursor);
            }
            else if (ShowTextLabelToolTip)
            {
                PhonogramDescriptor owner;
                TextLabel label = LabelAt(e.Location, out owner);
                string text = label != null ? label.PopupText : null;
                if (m_ToolTip.GetToolTip(this) != (text ?? ""))
                    m_ToolTip.SetToolTip(this, text);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!m_Dragging)
                return;
            m_Dragging = false;
            CursorPosInSeconds = ToSeconds(e.X);
            if (OnPositionChangeEnd != null)
                OnPositionChangeEnd(m_DragStart, m_Cursor);
        }
        #endregion

        #region label menu
        private void OnMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip.Items.Clear();
            PhonogramDescriptor owner;
            m_MenuLabel = LabelAt(PointToClient(MousePosition), out owner);
            PhonogramDescriptor first = m_Rows.SelectMany(r => r.Phonograms).FirstOrDefault();
            if (EnableContextLabelOperations && first != null
                && first.Labels.Count(l => l.Tags != null && l.Tags.Group == TextLabel.ManualGroup) < UserLabelsMaxCount)
                ContextMenuStrip.Items.Add("+", null, (s, a) => AddLabel(first));
            if (EnableMenuForLabel && m_MenuLabel != null && !m_MenuLabel.ReadOnly)
            {
                ContextMenuStrip.Items.Add("...", null, (s, a) => EditLabel(owner, m_MenuLabel));
                ContextMenuStrip.Items.Add("x", null, (s, a) => RaiseLabelOperation(owner, m_MenuLabel, TextLabel.Operation.Del));
            }
            e.Cancel = ContextMenuStrip.Items.Count == 0;
        }

        private void AddLabel(PhonogramDescriptor _p)
        {
            var label = new TextLabel(Guid.NewGuid(), string.Empty, m_Cursor - _p.StartOffset, TextLabel.ManualLength,
                                      TextLabel.LabelChannel.Both, TextLabel.ManualClor, new TextTags(TextLabel.ManualGroup), false);
            if (TextLabelEditor != null && !TextLabelEditor.EditLabel(label))
                return;
            _p.Labels.Add(label);
            RaiseLabelOperation(_p, label, TextLabel.Operation.Add);
        }

        private void EditLabel(PhonogramDescriptor _p, TextLabel _label)
        {
            if (TextLabelEditor != null && !TextLabelEditor.EditLabel(_label))
                return;
            RaiseLabelOperation(_p, _label, TextLabel.Operation.Edit);
        }

        private void RaiseLabelOperation(PhonogramDescriptor _p, TextLabel _label, TextLabel.Operation _operation)
        {
            if (_operation == TextLabel.Operation.Del)
                _p.Labels.Remove(_label);
            Invalidate();
            if (TextLabelOperation != null)
                TextLabelOperation(this, new TextLabelOperationEventArgs(_p.PcmData.SourceName, _label, _operation));
        }
        #endregion
    }
}
