/*
 * Wraps one ChannelState with the channel, operator and group names and the group and station ids,
 * to form one display row. Most properties read straight from the held state, so a new state given
 * through State updates the whole row while the names and ids stay. The constructor also writes
 * the formatted duration into the state it receives.
 */
using System;
using System.ComponentModel;
using GatewayDataSource;
using RemoteGatewayInterface;

namespace GatewayGUI
{
    /// <summary>
    /// Data class for client interface
    /// </summary>
    public class Operator
    {
        private ChannelState channel_state;
        private string  group_name;
        private string  operator_name;
        private string  channel_name;
        /// <summary>
        /// Unlike the other fields this one is public; OperatorsTable reads it directly to remove
        /// only the rows of the station it is rebuilding.
        /// </summary>
        public Guid station_id;
        private Guid group_id;

        /// <summary>
        /// Leaves channel_state null, so every property that reads the state throws until State is
        /// assigned.
        /// </summary>
        public Operator()
        {
        }

        public Operator(ChannelState state_, string channel_name_, string operator_name_, string group_name_, Guid group_id_, Guid station_id_)
        {
            // ChannelState is a reference type, so the row keeps the caller's object and the
            // DurationText set below changes that same object.
            channel_state = state_;
            channel_name = channel_name_;
            operator_name = operator_name_;
            group_name = group_name_;
            group_id = group_id_;
            station_id = station_id_;
            // Formats the duration in seconds as hh:mm:ss, for example 3725 gives 01:02:05; Hours
            // wraps at 24, so longer durations lose whole days.
            TimeSpan ts = TimeSpan.FromSeconds(state_.duration_);
            channel_state.DurationText = string.Format("{0:d2}:{1:d2}:{2:d2}", ts.Hours, ts.Minutes, ts.Seconds);
        }

        /// <summary>
        /// True only in NET mode when the channel's group is set and equals this operator's group.
        /// </summary>
        [Browsable(false)]
        public bool IsGroupActive
        {
            get
            {
                return channel_state.ChannelMode == ChannelState.Mode.NET
                    && channel_state.GroupID != Guid.Empty
                    && channel_state.GroupID == group_id;
            }
        }

        public string Name1
        {
            get { return channel_state.Name1; }
        }
        public string Name2
        {
            get { return channel_state.Name2; }
        }
        public string ChannelName
        {
            get { return channel_name; }
            // Writable so UpdateSources can rename existing rows in place after the source names
            // are reloaded.
            set { channel_name = value; }
        }
        public CallState.LineState LineState
        {
            get { return channel_state.LineState; }
        }
        public CallState.Direction Direction
        {
            get { return channel_state.Direction; }
        }
        public bool Monitoring
        {
            get { return channel_state.Monitoring; }
        }
        public string DurationText
        {
            get { return channel_state.DurationText; }
        }
        public ChannelState.Mode ChannelMode
        {
            get { return channel_state.ChannelMode; }
        }
        public ChannelState.Mode ChannelVideoMode
        {
            get { return channel_state.ChannelVideoMode; }
        }
        public string ChannelSourceId
        {
            get { return channel_state.ChannelSourceId; }
        }
        public string OperatorName
        {
            get { return operator_name; }
        }
        public string GroupName
        {
            get { return group_name; }
        }
        public string Unc
        {
            get { return channel_state.Unc; }
        }
        public string LocalAddress
        {
            get { return channel_state.LocalAddress; }
        }
        [Browsable(false)]
        public ChannelState State
        {
            get { return channel_state; }
            // DurationText is not recomputed here, so a state set this way shows whatever duration
            // text it already holds.
            set { channel_state = value; }
        }
        /// <summary>
        /// Identity used to match old and new rows: operator, group, address and source id; the
        /// channel state object itself is ignored, and GetHashCode is not overridden.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Operator)
            {
                Operator op = obj as Operator;

                return operator_name == op.operator_name && 
                group_name == op.group_name && 
                ChannelSourceId == op.ChannelSourceId &&
                channel_state.SourceId == op.channel_state.SourceId;
            }
            return false;
        }
    }
}
