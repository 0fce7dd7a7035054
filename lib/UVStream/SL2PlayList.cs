using System;
using System.Collections.Generic;

namespace UVStream
{
    /// <summary>
    /// Один видеофайл списка воспроизведения: файл (путь или URL), тип записи,
    /// время начала и длительность в секундах.
    /// </summary>
    public class SL2PlayItem
    {
        public string File { get; private set; }
        public uint Type { get; private set; }
        public DateTime Start { get; private set; }
        public double Length { get; private set; }

        public static SL2PlayItem Create(string file, uint type, DateTime start, double length)
        {
            return new SL2PlayItem { File = file, Type = type, Start = start, Length = length };
        }
    }

    /// <summary>
    /// Список видеофайлов на общей шкале времени: начало Time, длительность Duration (секунды),
    /// элементы по времени начала.
    /// </summary>
    public class SL2PlayList
    {
        private readonly List<SL2PlayItem> m_VideoItems = new List<SL2PlayItem>();

        public DateTime Time { get; set; }
        public double Duration { get; set; }
        public string TextDescription { get; set; }

        public int VideoItemsCount
        {
            get { return m_VideoItems.Count; }
        }

        public IList<SL2PlayItem> VideoItems
        {
            get { return m_VideoItems.AsReadOnly(); }
        }

        /// <summary>
        /// Вставляет элемент в порядке времени начала.
        /// </summary>
        public void VideoInsert(SL2PlayItem item)
        {
            int i = m_VideoItems.FindLastIndex(x => x.Start <= item.Start);
            m_VideoItems.Insert(i + 1, item);
        }

        /// <summary>
        /// Элемент, идущий в момент seconds от начала списка, или null в промежутке.
        /// </summary>
        public SL2PlayItem ItemAt(double seconds)
        {
            DateTime time = Time.AddSeconds(seconds);
            return m_VideoItems.FindLast(x => x.Start <= time && time < x.Start.AddSeconds(x.Length));
        }

        public override string ToString()
        {
            return string.Format("{0} {1:s} {2}s, {3} video", TextDescription, Time, Duration, m_VideoItems.Count);
        }
    }
}
