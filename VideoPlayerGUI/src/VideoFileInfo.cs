using System;

namespace VideoPlayerGUI
{
    /// <summary>
    /// A call's video file: path or URL, extension, video start time, call and channel,
    /// and the flag of playing the video alone (without sound).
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
