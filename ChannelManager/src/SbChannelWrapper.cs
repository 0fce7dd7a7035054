/*
 * Adapts one hardware ICommonChannel and its SourceSB to IChannelWrapper and keeps a local copy of
 * the channel's status. The card type read in the constructor fixes capability flags such as
 * CanBeGrouped and IsDigitalChannel. Each refresh copies a SimpleChannel snapshot into properties
 * and into two flag sets, m_channelState and m_groupedState. Their setters report whether a bit
 * actually changed, so writes back to the channel happen only on a change. Grouping is stored on
 * analog channels as a MultiChannelRule list of channel ids whose first entry is the main channel,
 * and assigning State turns call-event transitions into LineState values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Data;
using DomainModel;
using RemoteSbInterface;

namespace ChannelManager
{
    public class SbChannelWrapper : IChannelWrapper
    {
        private bool m_IsJoinable;
        private ICommonChannel m_channel;
        private ChannelState m_channelState;
        private GroupedChannelState m_groupedState;
        private bool m_isAnalogPhoneInterfacePresented;
        private bool m_isAonRecognizerPresent;
        private bool m_isDedicatedChannel;
        private bool m_isDigitalChannel;
        private SourceSB m_source;
        private SbChannelState m_state;
        /// <summary>
        /// Starts as CARDSID_UNKNOWN so SetCardType's change check passes for any real card type;
        /// if the channel reports UNKNOWN or an unlisted type, all capability flags stay false.
        /// </summary>
        private CARDSID m_cardType = CARDSID.CARDSID_UNKNOWN;
        private int m_CardId = -1;

        internal SbChannelWrapper(ICommonChannel _channel, SourceSB _source)
        {
            if ((m_channel = _channel) == null)
            {
                throw new ArgumentNullException("_channel");
            }

            if ((m_source = _source) == null)
            {
                throw new ArgumentNullException("_source");
            }

            // The card type must be set before RefreshState, because m_IsJoinable decides whether
            // the refresh reads the grouping rule at all.
            m_CardId = _channel.SerialNumberOfCard;
            SetCardType((CARDSID)m_channel.ChannelType);
            RefreshState();
        }

        public int CardID
        {
            get
            {
                return m_CardId;
            }
        }

        public bool CanBeGrouped
        {
            get
            {
                return m_IsJoinable;
            }
        }

        public CARDSID CardType
        {
            get
            {
                return m_cardType;
            }

            private set
            {
                SetCardType(value);
            }
        }

        public string DateFormat { get; private set; }

        public GroupedChannelState GroupedState
        {
            get
            {
                return m_groupedState;
            }

            set
            {
                m_groupedState = value;
            }
        }

        public Guid Id
        {
            get
            {
                return m_source.Id;
            }
        }

        public bool IsAnalogPhoneInterfacePresented
        {
            get
            {
                return m_isAnalogPhoneInterfacePresented;
            }
        }

        public bool IsAonRecognizerPresent
        {
            get
            {
                return m_isAonRecognizerPresent;
            }
        }

        public bool IsDedicatedChannel
        {
            get
            {
                return m_isDedicatedChannel;
            }
        }

        public bool IsDigitalChannel
        {
            get
            {
                return m_isDigitalChannel;
            }
        }

        public bool IsLineBroken
        {
            get
            {
                // Read from the cached flags, so this reflects the last refresh, not the live
                // channel.
                return m_groupedState.HasFlag(GroupedChannelState.BrokenLine);
            }
        }

        public bool IsMonitoring
        {
            get
            {
                return m_channelState.HasFlag(ChannelState.IsMonitoring);
            }
        }

        public bool IsPaused
        {
            get
            {
                return m_channelState.HasFlag(ChannelState.IsPaused);
            }
        }

        /// <summary>
        /// Cached copy from the last refresh or set, unlike RecordingEnabled, which asks the
        /// channel directly each time.
        /// </summary>
        public bool IsRecordEnabled
        {
            get
            {
                return m_groupedState.HasFlag(GroupedChannelState.IsRecordEnabled);
            }
        }

        public bool IsRecording
        {
            get
            {
                return m_groupedState.HasFlag(GroupedChannelState.IsRecording);
            }
        }

        public IEnumerable<SourceSB> JointChannels
        {
            get
            {
                return GetJointChannels();
            }

            set
            {
                SetJointChannels(value);
            }
        }

        public string LineName { get; private set; }

        public SoundEvents LineState { get; private set; }

        public ChannelMode Mode { get; private set; }

        /// <summary>
        /// The getter reads the live channel value, where 1 means enabled; the setter writes to the
        /// channel only if the cached IsRecordEnabled flag actually changes.
        /// </summary>
        public bool RecordingEnabled
        {
            get
            {
                return m_channel.RecordingEnabled == 1;
            }

            set
            {
                SetRecordEnabled(value, true);
            }
        }

        public int SampleRate { get; private set; }

        public SbChannelState State
        {
            get
            {
                return m_state;
            }

            set
            {
                SetState(value);
            }
        }

        /// <summary>
        /// Fetches a fresh snapshot with GetInfo; the overload below takes a snapshot the caller
        /// already has.
        /// </summary>
        public void RefreshState()
        {
            RefreshChannelState(m_channel.GetInfo());
        }

        public void RefreshState(SimpleChannel _info)
        {
            RefreshChannelState(_info);
        }

        /// <summary>
        /// Writes the pause straight to the channel and then re-reads it, so IsPaused follows what
        /// the channel reports rather than what was asked.
        /// </summary>
        public void StopRecord()
        {
            m_channel.RecordPause = 1;
            RefreshState();
        }

        public void ResumeRecord()
        {
            m_channel.RecordPause = 0;
            RefreshState();
        }

        private IEnumerable<SourceSB> GetJointChannels()
        {
            var result = new List<SourceSB>();
            // Non-joinable card types and non-analog channels always give an empty list, which
            // makes the grouped state NotGrouped.
            if (m_IsJoinable)
            {
                IAnalogChannel analogChannel = m_channel as IAnalogChannel;
                SourceSB channel = null;
                string channelsIDs = "";
                int[] ids = null;

                if (analogChannel != null)
                {
                    channelsIDs = analogChannel.MultiChannelRule;
                    if (!string.IsNullOrEmpty(channelsIDs))
                    {
                        var idItems = channelsIDs.Split(',');
                        // The rule is a comma-separated list of integers, and int.Parse throws on
                        // an entry that is not a number; that exception propagates out of the
                        // refresh, including the one run by the constructor. Example: the rule
                        // "5,7" yields channels 5 and 7 in that order if the gateway has both.
                        ids = idItems.Select(x => int.Parse(x)).ToArray();

                        foreach (int id in ids)
                        {
                            channel = SbTools.FindChannelByID(m_source.GWSource, id);
                            if (channel != null)
                            {
                                result.Add(channel);
                            }
                            else
                            {
                                // An ID missing from the gateway's source list is skipped; the
                                // constructor and every refresh reach here through RefreshGroupedChanelState.
                                continue;
                            }
                        }
                    }
                }
            }

            return result;
        }

        private void RefreshChannelState(SimpleChannel _info)
        {
            // These plain properties are overwritten from the snapshot on every refresh.
            Mode = (ChannelMode)_info.ChannelMode;
            DateFormat = _info.DateFormat;
            SampleRate = _info.SampleRate;
            LineName = _info.LineName;

            // _affectChannel is false because these values come from the channel itself, so only
            // the cached flags are updated.
            SetPause(_info.RecordPause, false);
            SetBrokenLine(_info.BrokenLine);
            SetRecording(_info.IsRecordingNow);
            SetRecordEnabled(_info.RecordingEnabled, false);

            RefreshGroupedChanelState();
        }

        private void RefreshGroupedChanelState()
        {
            GroupedChannelState currentGroupedSate = GroupedChannelState.NotGrouped;

            // The first source in the rule is the group's main channel. Example: with the rule
            // "5,7", channel 5's wrapper becomes Main and channel 7's becomes Joint, while an
            // empty rule gives NotGrouped.
            SourceSB mainChannel = JointChannels.FirstOrDefault();

            if (mainChannel is SourceSB)
            {
                if (mainChannel.Id == m_source.Id)
                {
                    currentGroupedSate = GroupedChannelState.Main;
                }
                else
                {
                    currentGroupedSate = GroupedChannelState.Joint;
                }
            }

            // The three grouping bits are cleared together before the new one is set, so a
            // previous grouping value does not linger; BrokenLine, IsRecording and the other bits
            // are kept.
            m_groupedState &= ~(GroupedChannelState.NotGrouped | GroupedChannelState.Main | GroupedChannelState.Joint);
            m_groupedState |= currentGroupedSate;
        }

        private void SetBrokenLine(bool _enable)
        {
            SetGroupedState(GroupedChannelState.BrokenLine, _enable);
        }

        private void SetCardType(CARDSID _cardType)
        {
            // Runs only when the type differs; the assignment inside the switch expression records
            // the new type before the case is chosen.
            if (m_cardType != _cardType)
            {
                switch (m_cardType = _cardType)
                {
                    case CARDSID.CARDSID_4026:
                        m_IsJoinable = true;
                        m_isDigitalChannel = false;
                        m_isDedicatedChannel = true;
                        m_isAonRecognizerPresent = true;
                        m_isAnalogPhoneInterfacePresented = false;
                        break;

                    case CARDSID.CARDSID_4027:
                        m_IsJoinable = true;
                        m_isDigitalChannel = false;
                        m_isDedicatedChannel = true;
                        m_isAonRecognizerPresent = true;
                        m_isAnalogPhoneInterfacePresented = true;
                        break;

                    case CARDSID.CARDSID_4004:
                    case CARDSID.CARDSID_4006:
                    case CARDSID.CARDSID_20001:
                    case CARDSID.CARDSID_2056:
                        m_IsJoinable = true;
                        m_isDigitalChannel = false;
                        m_isDedicatedChannel = false;
                        m_isAonRecognizerPresent = true;
                        m_isAnalogPhoneInterfacePresented = true;
                        break;

                    case CARDSID.CARDSID_4030:
                        m_IsJoinable = false;
                        m_isDigitalChannel = false;
                        m_isDedicatedChannel = false;
                        m_isAonRecognizerPresent = true;
                        m_isAnalogPhoneInterfacePresented = true;
                        break;

                    case CARDSID.CARDSID_2055:
                        m_IsJoinable = true;
                        m_isDigitalChannel = false;
                        m_isDedicatedChannel = false;
                        m_isAonRecognizerPresent = true;
                        m_isAnalogPhoneInterfacePresented = true;
                        break;

                    // All E1 variants are digital and cannot be grouped.
                    case CARDSID.CARDSID_E1:
                    case CARDSID.CARDSID_E1_DirectMemory:
                    case CARDSID.CARDSID_E1_Ext:
                    case CARDSID.CARDSID_E1_R2:
                    case CARDSID.CARDSID_E1_R2_Ext:
                    case CARDSID.CARDSID_E1_R2_Optimized_0032:
                    case CARDSID.CARDSID_E1_MFC_C4:
                    case CARDSID.CARDSID_E1_MFC_C5:
                    case CARDSID.CARDSID_E1_KZ:
                    case CARDSID.CARDSID_E1_ISDN:
                    case CARDSID.CARDSID_E1_ISDN_Ext:
                    case CARDSID.CARDSID_E1_D_KANAL_Optimized:
                        m_IsJoinable = false;
                        m_isDigitalChannel = true;
                        m_isDedicatedChannel = false;
                        m_isAonRecognizerPresent = true;
                        m_isAnalogPhoneInterfacePresented = false;
                        break;

                    // VoIP differs from the E1 cards only in having no AON recognizer.
                    case CARDSID.CARDSID_VOIP:
                        m_IsJoinable = false;
                        m_isDigitalChannel = true;
                        m_isDedicatedChannel = false;
                        m_isAonRecognizerPresent = false;
                        m_isAnalogPhoneInterfacePresented = false;
                        break;

                    // An unlisted type keeps whatever flags were set before.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true only when the bit actually changes, and callers use that to decide whether
        /// to write to the channel. Example: enabling IsPaused when it is already set returns false
        /// and does nothing.
        /// </summary>
        private bool SetChanelState(ChannelState _state, bool _enable)
        {
            bool res = false;
            if (m_channelState.HasFlag(_state) != _enable)
            {
                if (_enable)
                {
                    m_channelState |= _state;
                }
                else
                {
                    m_channelState &= (~_state);
                }
                res = true;
            }

            return res;
        }

        private bool SetGroupedState(GroupedChannelState _state, bool _enable)
        {
            bool res = false;
            if (m_groupedState.HasFlag(_state) != _enable)
            {
                if (_enable)
                {
                    m_groupedState |= _state;
                }
                else
                {
                    m_groupedState &= (~_state);
                }
                res = true;
            }

            return res;
        }

        private void SetJointChannels(IEnumerable<SourceSB> _sources)
        {
            // The is test also rejects null, so assigning null does nothing; non-joinable cards
            // and non-analog channels also ignore the assignment.
            if (m_IsJoinable && _sources is IEnumerable<SourceSB>)
            {
                IAnalogChannel analogChannel = m_channel as IAnalogChannel;
                if (analogChannel is IAnalogChannel)
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (SourceSB source in _sources)
                    {
                        // Channel ids are written in the order given, so the first source becomes
                        // the main channel on the next refresh.
                        StringTools.AppendDelimited(sb, source.ChannelId);
                    }

                    string rule = sb.ToString();

                    // An empty or whitespace-only result is written as an empty rule, which clears
                    // the grouping.
                    if (string.IsNullOrWhiteSpace(rule))
                    {
                        rule = "";
                    }
                    // Only the channel's rule is written here; the cached grouped state follows on
                    // the next refresh.
                    analogChannel.MultiChannelRule = rule;
                }
            }
        }

        /// <summary>
        /// Only updates the cached bit; nothing is written to the channel.
        /// </summary>
        private void SetMonitoring(bool _enable)
        {
            SetChanelState(ChannelState.IsMonitoring, _enable);
        }

        private void SetPause(bool _enable, bool _affectChannel)
        {
            if (SetChanelState(ChannelState.IsPaused, _enable))
            {
                if (_affectChannel)
                {
                    m_channel.RecordPause = _enable ? 1 : 0;
                }
            }

            // The grouped IsPaused bit is updated even when the channel bit did not change, which
            // keeps the two flag sets in step.
            SetGroupedState(GroupedChannelState.IsPaused, _enable);
        }

        /// <summary>
        /// Example: setting RecordingEnabled to true while the cached flag is already on writes
        /// nothing, while a change from false to true writes 1 to the channel.
        /// </summary>
        private void SetRecordEnabled(bool _enable, bool _affectChannel)
        {
            if (SetGroupedState(GroupedChannelState.IsRecordEnabled, _enable))
            {
                if (_affectChannel)
                {
                    m_channel.RecordingEnabled = _enable ? 1 : 0;
                }
            }
        }

        private void SetRecording(bool _enable)
        {
            SetGroupedState(GroupedChannelState.IsRecording, _enable);
        }

        private void SetState(SbChannelState _state)
        {
            // Object.Equals handles null on either side and otherwise uses SbChannelState.Equals,
            // so assigning an equal state leaves LineState as it is.
            if (!Equals(m_state, _state))
            {
                // A null state counts as CallEvent.NoInfo on either side.
                CallEvent prevCallEvent = CallEvent.NoInfo, curCallEvent = CallEvent.NoInfo;
                if (m_state is SbChannelState)
                {
                    prevCallEvent = m_state.CallEvent;
                }

                if (_state is SbChannelState)
                {
                    curCallEvent = _state.CallEvent;
                }

                m_state = _state;
                // Only the transitions below are matched; any other pair stores the new state but
                // keeps the previous LineState.
                if (prevCallEvent == CallEvent.NoInfo && curCallEvent == CallEvent.IncomingCall)
                {
                    LineState = SoundEvents.IncomingCallStarted;
                    return;
                }

                // An accepted incoming call keeps IncomingCallStarted; the end of such a call is
                // caught below through CallAccepted.
                if (prevCallEvent == CallEvent.IncomingCall && curCallEvent == CallEvent.CallAccepted)
                {
                    return;
                }

                if (prevCallEvent == CallEvent.NoInfo && curCallEvent == CallEvent.OutgoingCall)
                {
                    LineState = SoundEvents.OutgoingCallStarted;
                    return;
                }

                // Example: OutgoingCall followed by NoInfo gives CallEnded, but IncomingCall going
                // straight to NoInfo is not matched and leaves LineState unchanged.
                if ((prevCallEvent == CallEvent.OutgoingCall || prevCallEvent == CallEvent.CallAccepted) && curCallEvent == CallEvent.NoInfo)
                {
                    LineState = SoundEvents.CallEnded;
                    return;
                }
            }
        }
    }
}
