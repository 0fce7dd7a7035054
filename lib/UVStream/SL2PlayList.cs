using System;
using System.Collections.Generic;

namespace UVStream
{
    /// <summary>
    /// One video file of a playlist: its file (path or URL), video type, start time and length in seconds.
    /// </summary>
    public class SL2PlayItem
    {
        public string FileName { get; private set; }
        public uint VideoType { get; private set; }
        public DateTime Time { get; private set; }
        public double Duration { get; private set; }

        public static SL2PlayItem Create(string _fileName, uint _videoType, DateTime _time, double _duration)
        {
            return new SL2PlayItem { FileName = _fileName, VideoType = _videoType, Time = _time, Duration = _duration };
        }

        public override string ToString()
        {
            return string.Format("{0} [{1:yyyy-MM-dd HH:mm:ss.fff}, {2}s]", FileName, Time, Duration);
        }
    }

    /// <summary>
    /// The video files played together over one span of time: Time is the start of the span,
    /// Duration its length in seconds; the video items are kept in the order of their start.
    /// </summary>
    public class SL2PlayList
    {
        private readonly List<SL2PlayItem> m_videoItems = new List<SL2PlayItem>();

        public DateTime Time { get; set; }
        public double Duration { get; set; }
        public string TextDescription { get; set; }

        public int VideoItemsCount
        {
            get { return m_videoItems.Count; }
        }

        public IList<SL2PlayItem> VideoItems
        {
            get { return m_videoItems.AsReadOnly(); }
        }

        /// <summary>
        /// Inserts the item at its place by start time.
        /// </summary>
        public void VideoInsert(SL2PlayItem _item)
        {
            int index = m_videoItems.FindIndex(x => x.Time > _item.Time);
            m_videoItems.Insert(index < 0 ? m_videoItems.Count : index, _item);
        }

        public override string ToString()
        {
            return string.Format("{0} {1:yyyy-MM-dd HH:mm:ss} {2}s: {3}", TextDescription, Time, Duration, string.Join("; ", m_videoItems));
        }
    }
}
