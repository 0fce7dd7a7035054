using System;
using System.Collections;
using System.Xml.Serialization;
using CallsFilterLib;

namespace UserProfile
{
    public class StartPageOptions
    {
        public bool IsStartPageVisible = true;
        public bool IsDefaultRss = true;
        public string RssUri;
        public int RssMaxCount = 5;
        public int UpdatePeriod = 3;
    }

    /// <summary>
    /// The user's program options.
    /// </summary>
    public class ProfileOptions
    {
        public WavDevsOutput WavDevsOutput = new WavDevsOutput();
        public int MaxRecordingsCountThousands = 10;
        public int MaxJournalRecordsCountThousands = 5;
        public bool DownloadFileBeforePlay;
        public string FaxReaderPath = string.Empty;
        public string FaxReaderMode1Args = string.Empty;
        public string FaxReaderMode2Args = string.Empty;
    }

    /// <summary>
    /// The sound output devices the player plays on.
    /// </summary>
    public class WavDevsOutput
    {
        [XmlArrayItem(typeof(WavDev))]
        public ArrayList SelWavDevs = new ArrayList();
    }

    public class WavDev
    {
        public int Number;
        public string Name;
    }

    /// <summary>
    /// The player's settings as the user left them.
    /// </summary>
    public class PlayerSettingsImage
    {
        /// <summary>
        /// The player's denoiser modes, in the player's own numbers.
        /// </summary>
        public enum DenoiserMode
        {
            No = 0
        }

        public int Balance;
        public int Ring = 3;
        public int Aru = 30;
        public int SpeechSearchThreshold = 800;
        public DenoiserMode Denoiser = DenoiserMode.No;
        public int DenoiserThreshold = 20;
        public int StartTimeShift;
        public bool OscillogramShowAbsoluteTime = true;
        public bool OscillogramShowTextLabels = true;
        public bool VideoEnable = true;
        public bool VideoAutoScaling = true;
        public int VideoSize = 100;
        public bool VideoStreamEnable = true;
        public bool VideoStreamAutoScaling = true;
        public int VideoStreamSize = 100;
    }

    /// <summary>
    /// One calls tab of the main window: its name, period and auto refresh.
    /// </summary>
    public class OperatorTabOptions
    {
        public Guid Id = Guid.NewGuid();
        public string TabName = string.Empty;
        public bool AutoRefreshEnabled;
        public DateTime CustomDateTimeFrom;
        public DateTime CustomDateTimeTo;
        /// <summary>
        /// The tab's calls filter; null when the tab filters nothing.
        /// </summary>
        public CallsFilterState Filter;

        [XmlIgnore]
        public TimeSpan AutoRefreshPeriod = TimeSpan.FromSeconds(30);
        [XmlIgnore]
        public TimeSpan AutoRefreshRequestTimeSpan = TimeSpan.FromMinutes(10);

        [XmlElement("AutoRefreshPeriod")]
        public long AutoRefreshPeriodTicks
        {
            get { return AutoRefreshPeriod.Ticks; }
            set { AutoRefreshPeriod = TimeSpan.FromTicks(value); }
        }

        [XmlElement("AutoRefreshRequestTimeSpan")]
        public long AutoRefreshRequestTimeSpanTicks
        {
            get { return AutoRefreshRequestTimeSpan.Ticks; }
            set { AutoRefreshRequestTimeSpan = TimeSpan.FromTicks(value); }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", TabName, Id);
        }
    }

    /// <summary>
    /// A filter the user applied lately.
    /// </summary>
    public class RecentFilter
    {
        public Guid Id;
        public string Name;

        public RecentFilter()
        {
        }

        public RecentFilter(Guid _id, string _name)
        {
            Id = _id;
            Name = _name;
        }
    }
}
