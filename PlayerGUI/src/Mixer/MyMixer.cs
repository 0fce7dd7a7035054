using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mixer
{
    /// <summary>
    /// State of a mixer channel: muted, solo, levels of the left and right output (0..100),
    /// the current signal level. ChannelID = -1 until the channel is received from the player.
    /// </summary>
    public class ChannelState
    {
        public int ChannelID = -1;
        public bool IsMute;
        public bool IsSolo;
        public int Left = 100;
        public int Right = 100;
        public int Level;

        public void RestoreDefaults()
        {
            IsMute = false;
            IsSolo = false;
            Left = 100;
            Right = 100;
        }

        public override string ToString()
        {
            return string.Format("id={0} mute={1} solo={2} left={3} right={4}", ChannelID, IsMute, IsSolo, Left, Right);
        }
    }

    /// <summary>
    /// The player's mixer: the state of each channel. OnApply - the user applied the changes,
    /// OnValuesChanged - the values (levels, state) changed, so that the view is updated.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MyMixer
    {
        public delegate void ApplyHandler();

        private readonly List<ChannelState> m_Channels = new List<ChannelState>();

        public event ApplyHandler OnApply;
        public event EventHandler OnValuesChanged;

        public int Count
        {
            get { return m_Channels.Count; }
            set
            {
                while (m_Channels.Count < value)
                    m_Channels.Add(new ChannelState());
                if (m_Channels.Count > value)
                    m_Channels.RemoveRange(value, m_Channels.Count - value);
                ValuesChanged();
            }
        }

        public ChannelState this[int _index]
        {
            get { return m_Channels[_index]; }
        }

        public void ValuesChanged()
        {
            if (OnValuesChanged != null)
                OnValuesChanged(this, EventArgs.Empty);
        }

        public void Apply()
        {
            if (OnApply != null)
                OnApply();
        }

        public override string ToString()
        {
            return Count.ToString();
        }
    }
}
