// Stand-in for OscillogramBuilder.OscilloBox's phonogram model: a PCM source placed on the time
// line with its channel colours and labels, and the rows (agents) that group phonograms.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OscillogramBuilder.OscilloBox
{
    public class PhonogramDescriptor
    {
        public PhonogramDescriptor(IPcmDataProvider _pcmData, double _startOffsetInSec, Color[] _colors, IEnumerable<TextLabel> _labels)
        {
            PcmData = _pcmData;
            StartOffset = _startOffsetInSec;
            Colors = _colors;
            Labels = _labels != null ? new List<TextLabel>(_labels) : new List<TextLabel>();
            StartTime = DateTime.MinValue;
        }

        public IPcmDataProvider PcmData { get; private set; }
        /// <summary>Seconds from the time line's start.</summary>
        public double StartOffset { get; private set; }
        public Color[] Colors { get; private set; }
        public List<TextLabel> Labels { get; private set; }
        /// <summary>Absolute start, shown on the time line when an offset is set.</summary>
        public DateTime StartTime { get; set; }

        public double EndOffset
        {
            get { return StartOffset + PcmData.Duration; }
        }
    }

    public delegate void AgentSelectionChangeDlg(PhonogramDescriptorCollection _agent);

    public delegate void PositionChangeDlg(double _startPos, double _currPos);

    /// <summary>One row of the oscillogram: the phonograms of one agent, with a check box when checkable.</summary>
    public class PhonogramDescriptorCollection
    {
        private bool m_Checked = true;

        public PhonogramDescriptorCollection(PhonogramDescriptor[] _phonograms, Color _backgroundColor, string _name, int _heightFactor, bool _checkable)
        {
            Phonograms = _phonograms;
            BackgroundColor = _backgroundColor;
            Name = _name;
            HeightFactor = Math.Max(1, _heightFactor);
            Checkable = _checkable;
        }

        public PhonogramDescriptor[] Phonograms { get; private set; }
        public Color BackgroundColor { get; private set; }
        public string Name { get; private set; }
        public int HeightFactor { get; private set; }
        public bool Checkable { get; private set; }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value)
                    return;
                m_Checked = value;
                if (CheckedChanged != null)
                    CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>(row, index in row) of the phonogram, or (-1, -1).</summary>
        public static Point FindPhonogramIndex(PhonogramDescriptorCollection[] _rows, PhonogramDescriptor _phonogram)
        {
            for (int r = 0; _rows != null && r < _rows.Length; r++)
            {
                int i = Array.IndexOf(_rows[r].Phonograms, _phonogram);
                if (i >= 0)
                    return new Point(r, i);
            }
            return new Point(-1, -1);
        }
    }
}
