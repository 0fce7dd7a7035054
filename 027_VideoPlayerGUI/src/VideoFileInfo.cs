using System;

namespace VideoPlayerGUI
{
    /// <summary>
    /// Видеофайл звонка: путь или URL, расширение, время начала видео, звонок и канал,
    /// и признак воспроизведения одного видео (без звука).
    /// </summary>
    public class VideoFileInfo
    {
        public string VideoFilePathOrUrl { get; set; }
        public string VideoFileExt { get; set; }
        public DateTime StTime { get; set; }
        public long CallId { get; set; }
        public int ChannelId { get; set; }
        public bool OnlyVideo { get; set; }
    }
}
