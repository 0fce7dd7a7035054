// Stand-in for the label types of OscillogramBuilder.OscilloBox: text labels over a phonogram
// (start and length in seconds, channel, colour, group), desktop-event labels, the label editor
// contract, and FileWork, which reads a labels file (one "start;length;text" line a label).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace OscillogramBuilder.OscilloBox
{
    public enum VerticalPositionEnum { Top, Bottom }

    public enum ChannelsEnum { LeftChannel, RightChannel, BothChannels, Left = LeftChannel, Right = RightChannel, Both = BothChannels }

    public enum TextLabelDisplayEnum { Foreground, Background }

    public enum LabelTypeEnum { text }

    public class TextTags
    {
        public TextTags(string _group)
        {
            Group = _group;
        }

        public string Group { get; private set; }
    }

    public class TextLabel
    {
        public enum LabelChannel { Both, Left, Right }

        public enum Operation { Add, Edit, Del }

        // a label set by hand: a point in time, no length
        public const double ManualLength = 0;
        public static readonly Color ManualClor = Color.Orange;
        public const string ManualGroup = "Manual";
        public const int ManualPosition = 0;

        public TextLabel(Guid _id, string _popupText, double _startOffest, double _duration, LabelChannel _channel, Color _color, TextTags _tags, bool _readOnly)
            : this(_id, _popupText, _startOffest, _duration, _channel == LabelChannel.Left ? ChannelsEnum.Left : _channel == LabelChannel.Right ? ChannelsEnum.Right : ChannelsEnum.Both, _color, _tags, 0)
        {
            ReadOnly = _readOnly;
        }

        public TextLabel(Guid _id, string _popupText, double _startOffest, double _duration, ChannelsEnum _channel, Color _color, TextTags _tags, int _showOrder)
        {
            Id = _id;
            PopupText = _popupText;
            StartOffest = _startOffest;
            Duration = _duration;
            Channel = _channel;
            Color = _color;
            Tags = _tags;
            ShowOrder = _showOrder;
            ReadOnly = true;
        }

        public Guid Id { get; private set; }
        public string PopupText { get; set; }
        /// <summary>Seconds from the phonogram's start.</summary>
        public double StartOffest { get; set; }
        public double Duration { get; set; }
        public ChannelsEnum Channel { get; private set; }
        public Color Color { get; private set; }
        public TextTags Tags { get; private set; }
        public int ShowOrder { get; private set; }
        public bool ReadOnly { get; protected set; }
        public TextLabelDisplayEnum Display { get; protected set; }
    }

    public class TextLabelDesktopEvent : TextLabel
    {
        public TextLabelDesktopEvent(Guid _id, string _popupText, double _startOffest, double _duration, ChannelsEnum _channel, Color _color, TextTags _tags, TextLabelDisplayEnum _display, bool _readOnly)
            : base(_id, _popupText, _startOffest, _duration, _channel, _color, _tags, 0)
        {
            Display = _display;
            ReadOnly = _readOnly;
        }

        public string ApplicationName { get; set; }
        public bool DrawTextRectangle { get; set; }
        public bool DrawApplicationStartedMark { get; set; }
        public bool DrawApplicationTerminatedMark { get; set; }
    }

    public interface ITextLabelEditor
    {
        bool EditLabel(TextLabel _label);
    }

    public class TextLabelOperationEventArgs : EventArgs
    {
        public TextLabelOperationEventArgs(string _source, TextLabel _label, TextLabel.Operation _operation)
        {
            Source = _source;
            Label = _label;
            Operation = _operation;
        }

        /// <summary>SourceName of the phonogram the label belongs to.</summary>
        public string Source { get; private set; }
        public TextLabel Label { get; private set; }
        public TextLabel.Operation Operation { get; private set; }
    }

    public delegate void TextLabelOperationEventHandler(object sender, TextLabelOperationEventArgs e);

    public static class FileWork
    {
        /// <summary>Labels of a file with one "start;length;text" line (seconds, invariant culture) a label; no file, no labels.</summary>
        public static List<TextLabel> GetLabelsFromFile<T>(string _fileName, LabelTypeEnum _type, TextLabelDisplayEnum _display, bool _editable, bool _showText)
        {
            var labels = new List<TextLabel>();
            if (!File.Exists(_fileName))
                return labels;
            foreach (string line in File.ReadAllLines(_fileName))
            {
                string[] parts = line.Split(new[] { ';' }, 3);
                if (parts.Length < 3)
                    continue;
                labels.Add(new TextLabelDesktopEvent(Guid.NewGuid(), _showText ? parts[2] : string.Empty,
                    double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture),
                    ChannelsEnum.Both, Color.LightSkyBlue, new TextTags(_type.ToString()), _display, !_editable));
            }
            return labels;
        }
    }
}
