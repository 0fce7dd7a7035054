using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;

using ChannelManager;
using Common.Data;
using DomainModel;
using static OperatorUI.ChanneList.ChannelsTree;
using Dalc.VIP;
using VIPCommon;
using VidRecStateInterface;

using RALMEFEN.Utils;

namespace OperatorUI.OperatorList
{
    /// <summary>
    /// Row model for one operator in the list; it pairs an Operator with an optional ScreenChannel.
    /// Most properties fall back to null, zero, Idle or Undefined while no channel is attached, so
    /// callers can read any column without checking for a channel first.
    /// </summary>
    class OperatorItem
    {
        private ScreenChannel m_Channel;
        private Operator m_Operator;
        private VIPInfo m_VIPInfo;
        private int m_RowIndex;
        /// <summary>
        /// Lowercase text built by Contains and joined with '|'; the Channel setter clears it to
        /// null, which makes the next Contains call rebuild it from the new values.
        /// </summary>
        private string m_SearchCache;
        private VidRecState m_VidRecState;
        private bool m_IsMonitoring;
        private Guid m_MonitoringSourceId;
        private SourceMode m_VideoMode;

        private ColorManager m_ColorManager = ColorManager.Instance;

        /// <summary>
        /// DateTime.MinValue marks that no call start is known; StartTime then returns null.
        /// </summary>
        private DateTime m_LastStartTime = DateTime.MinValue;

        public bool IsMonitoring
        {
            get { return m_IsMonitoring; }
        }

        [Browsable(false)]
        public Guid MonitoringSourceId
        {
            get { return m_MonitoringSourceId; }
        }

        /// <summary>
        /// With a channel this is the channel's own mode; without one it is ConnectionReady if the
        /// operator has a phone and NoTransmission otherwise. The IsRecording, IsReady, IsRecOff
        /// and IsLoggedOff flags and the foreground colour all derive from this value.
        /// </summary>
        public SourceMode AudioMode
        {
            get
            {
                return m_Channel != null
                            ? m_Channel.AudioMode
                            : (m_Operator.Phone != null)
                                ? SourceMode.ConnectionReady
                                : SourceMode.NoTransmission;
            }
        }

        public SourceMode VideoMode
        {
            get { return m_VideoMode; }
        }

        public CallDirection Direction
        {
            get { return m_Channel != null ? m_Channel.Direction : CallDirection.Undefined; }
        }

        public string Extension
        {
            get { return m_Operator.Phone != null ? m_Operator.Phone.Address : null; }
        }

        public string FarName
        {
            get { return m_Channel != null ? m_Channel.FarName : null; }
        }

        /// <summary>
        /// Seconds are formatted as a TimeSpan, so a Duration of 125 becomes "00:02:05".
        /// </summary>
        public string Duration
        {
            get
            {
                return m_Channel != null
                            ? TimeSpan.FromSeconds(m_Channel.Duration).ToString()
                            : null;
            }
        }

        public string SourceIdentifier
        {
            get { return m_Channel != null ? m_Channel.SourceIdentifier : null; }
        }

        public bool IsVIP
        {
            // Both checks are needed because m_VIPInfo comes from a FarName lookup, and FarName is
            // null when there is no channel.
            get { return m_Channel != null && m_VIPInfo != null; }
        }

        public string StartTime
        {
            get
            {
                // The time is shown in the current culture's long time format, and only while a
                // channel is attached.
                if (m_Channel != null && m_LastStartTime != DateTime.MinValue)
                {
                    return m_LastStartTime.ToLongTimeString();
                }

                return null;
            }
        }

        public int Level
        {
            get { return m_Channel != null ? m_Channel.Level : 0; }
        }

        public string OperatorName
        {
            get { return m_Operator.Name; }
        }

        public string Groups
        {
            get { return m_Channel != null ? m_Channel.GroupsList : null; }
        }

        [Browsable(false)]
        public Guid OperatorId
        {
            get { return m_Operator.Id; }
        }

        [Browsable(false)]
        public bool IsRecording
        {
            get { return AudioMode == SourceMode.RecordingConnectionReady; }
        }

        [Browsable(false)]
        public bool IsReady
        {
            get { return AudioMode == SourceMode.ConnectionReady; }
        }

        [Browsable(false)]
        public bool IsRecOff
        {
            get { return AudioMode == SourceMode.ConnectionOnRecordingOff; }
        }

        [Browsable(false)]
        public bool IsLoggedOff
        {
            get { return AudioMode == SourceMode.NoTransmission; }
        }

        [Browsable(false)]
        public LineState LineState
        {
            get { return m_Channel != null ? m_Channel.LineState : LineState.Idle; }
        }

        [Browsable(false)]
        public int DurationInSeconds
        {
            get { return m_Channel != null ? m_Channel.Duration : 0; }
        }

        [Browsable(false)]
        public ScreenChannel Channel
        {
            get { return m_Channel; }
            // m_Channel must be assigned before the VIP lookup, because FarName reads the new
            // channel.
            set
            {
                m_Channel = value;
                m_SearchCache = null;

                // A start time is kept only while the channel's state says a call is in progress;
                // any other state, or a missing state, resets it to the MinValue marker.
                if (m_Channel != null && m_Channel.State != null && m_Channel.State.LineState == GatewayDataSource.CallState.LineState.Call)
                {
                    m_LastStartTime = m_Channel.State.StartTime;
                }
                else
                {
                    m_LastStartTime = DateTime.MinValue;
                }

                // The VIP entry is looked up by the far party's name each time the channel is set,
                // so it follows the current caller.
                m_VIPInfo = VIPList.Instance[FarName];
            }
        }

        [Browsable(false)]
        public OperatorItem(Operator op)
        {
            m_Operator = op;
        }

        [Browsable(false)]
        public Operator Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        [Browsable(false)]
        public int RowIndex
        {
            get { return m_RowIndex; }
            set { m_RowIndex = value; }
        }

        [Browsable(false)]
        public VIPInfo VIPInfo
        {
            get { return m_VIPInfo; }
        }

        [Browsable(false)]
        public VidRecState VidRecState
        {
            get { return m_VidRecState; }
            // Maps the video recorder state onto a SourceMode. Recording wins over ready, so a
            // state that is both gives RecordingConnectionReady, and a null state gives
            // NoTransmission.
            set 
            { 
                m_VidRecState = value;

                if (m_VidRecState == null)
                {
                    m_VideoMode = SourceMode.NoTransmission;
                    return;
                }

                if (m_VidRecState.IsRecording)
                {
                    m_VideoMode = SourceMode.RecordingConnectionReady;
                    return;
                }

                if (m_VidRecState.IsReady)
                {
                    m_VideoMode = SourceMode.ConnectionReady;
                    return;
                }

                m_VideoMode = SourceMode.NoTransmission;
            }
        }

        /// <summary>
        /// An empty or null pattern matches every row. The pattern is not lowercased here, so it
        /// only matches as given against the lowercased text, and it can span the '|' separators
        /// between fields.
        /// </summary>
        public bool Contains(string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return true;
            }

            if (m_SearchCache == null)
            {
                // Without a channel only the operator name is cached, so the extension is not
                // searched even when the operator has a phone. For example, operator "Ann" gives
                // "ann".
                if (m_Channel == null)
                {
                    m_SearchCache = OperatorName.ToLower();
                    return m_SearchCache.Contains(pattern);
                }

                // With a channel, each non-empty field is appended after a '|'. For example,
                // operator "Ann" with extension "101" and far name "Bob" gives "ann|101|bob".
                var sb = new StringBuilder();
                sb.Append(OperatorName.ToLower());

                if (!string.IsNullOrEmpty(Extension))
                {
                    sb.AppendFormat("|{0}", Extension.ToLower());
                }

                if (!string.IsNullOrEmpty(FarName))
                {
                    sb.AppendFormat("|{0}", FarName.ToLower());
                }

                if (!string.IsNullOrEmpty(Groups))
                {
                    sb.AppendFormat("|{0}", Groups.ToLower());
                }

                if (!string.IsNullOrEmpty(SourceIdentifier))
                {
                    sb.AppendFormat("|{0}", SourceIdentifier.ToLower());
                }

                // StartTime and Duration are captured when the text is built, so later searches
                // match the values from that moment until Channel is assigned again.
                if (!string.IsNullOrEmpty(StartTime))
                {
                    sb.AppendFormat("|{0}", StartTime.ToLower());
                }

                if (!string.IsNullOrEmpty(Duration))
                {
                    sb.AppendFormat("|{0}", Duration.ToLower());
                }

                // A VIP name is added only when it has visible characters, so a whitespace-only
                // name adds no stray separator.
                if (m_VIPInfo != null && !string.IsNullOrWhiteSpace(m_VIPInfo.Name))
                {
                    sb.AppendFormat("|{0}", m_VIPInfo.Name.ToLower());
                }

                m_SearchCache = sb.ToString();
            }

            return m_SearchCache.Contains(pattern);
        }

        /// <summary>
        /// Turning monitoring on records the source id of the channel attached at that moment, or
        /// Guid.Empty if there is none; turning it off always clears the id. Each change is written
        /// to the debug log.
        /// </summary>
        public void SetMonitoringState(bool isMonitoring)
        {
            m_IsMonitoring = isMonitoring;

            if (m_IsMonitoring)
            {
                m_MonitoringSourceId = m_Channel == null ? Guid.Empty : m_Channel.SourceId;
            }
            else
            {
                m_MonitoringSourceId = Guid.Empty;
            }

            ((IMessageLogger)Log.Instance).Debug("OperatorItem.SetMonitoringState: # Operator '{0}', channel: '{1}', state: '{2}'",
                               OperatorName, m_MonitoringSourceId, m_IsMonitoring);
        }

        public Color GetForegroundColor()
        {
            // Rows whose AudioMode is NoTransmission, including operators with no channel and no
            // phone, are drawn in grey text.
            return AudioMode == SourceMode.NoTransmission
                           ? SystemColors.GrayText
                           : SystemColors.WindowText;
        }

        /// <summary>
        /// The colour is chosen from the line state. The odd flag only picks between the two idle
        /// shades for alternating rows; call, break, no-connection and undefined rows keep one
        /// colour regardless of position.
        /// </summary>
        public Color GetBackgroundColor(bool odd)
        {
            switch (LineState)
            {
                case LineState.Undefined:
                    return m_ColorManager.ChannelUndefined;

                case LineState.Call:
                    return m_ColorManager.ChannelCall;

                case LineState.NoConnection:
                    return m_ColorManager.ChannelNoConnection;

                case LineState.Break:
                    return m_ColorManager.ChannelLineBreak;

                default:
                    return odd
                                ? m_ColorManager.ChannelIdleAlternate
                                : m_ColorManager.ChannelIdle;
            }
        }
    }
}
