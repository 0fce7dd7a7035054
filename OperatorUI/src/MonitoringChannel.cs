/*
 * Plays the live sound of a group of recording channels on this computer. OpenChannel first closes
 * whatever is open, then turns monitoring on in the first channel's station configurator and in
 * the player, and flags every channel in the list. CloseChannel undoes the same steps.
 * OnNewSoundData receives incoming sound blocks and passes to the player only those whose channel
 * ID matches the first channel of the open list. The Player property has to be set before
 * OpenChannel, since opening and closing call it directly.
 */
using System;
using System.Collections.Generic;
using PlayerGUI;
using SoundBlock;

namespace OperatorUI
{
    /// <summary>
    /// Класс открывает один канал вещания с сервера записи и воспроизводит звук на локальный компьютер
    /// </summary>
    public class MonitoringChannel
    {
        bool _Opened = false;

        List<SbChannel> _Channels = null;

        PlayerWrapper _Player = null;                

        public MonitoringChannel()
        { 
        }        

        /// <summary>
        /// Only the dictionary keys are used and the int values are dropped. The enumeration order
        /// of the keys decides which channel comes first and is the one actually monitored.
        /// </summary>
        public void OpenChannel(System.Collections.Generic.Dictionary<SbChannel, int> channels)
        {
            List<SbChannel> channelList = new List<SbChannel>();
            foreach (KeyValuePair<SbChannel, int> p in channels)
                channelList.Add(p.Key);

            OpenChannel(channelList);
        }
        public void OpenChannel(List<SbChannel> channels)
        {
            try
            {
                // Opening goes ahead only when closing the previous channels reported success. An
                // empty list makes index 0 throw, which lands in the catch with _Opened still
                // false.
                if (this.CloseChannel())
                {
                    _Channels = channels;                                                                        

                    _Channels[0].Station().SbConfigurator().State.set_MonitoringEnabled(_Channels[0].ChannelID, 1);

                    _Player.OpenMonitoring(channels[0].ChannelID);

                    _Opened = true;

                    foreach (var channel in _Channels)
                        channel.SetMonitoringEnabled(true);
                }
            }
            catch (Exception exc)
            {
                ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.OperatorUI, exc);
            }
        }

        public bool CloseChannel()
        {
            if (this.Opened)
            {
                try
                {
                    foreach (var channel in _Channels)
                        channel.SetMonitoringEnabled(false);

                    _Opened = false;

                    _Player.CloseMonitoring();

                    _Channels[0].Station().SbConfigurator().State.set_MonitoringEnabled(_Channels[0].ChannelID, 0);

                    _Channels = null;
                }
                catch (System.Exception e)
                {
                    ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.OperatorUI, e);

                    return false;
                }
            }

            return true;
        }        

        public bool Opened
        {
            get
            {
                return _Opened;
            }
        }

        public SbChannel Channel
        {
            get
            {
                return _Channels[0];
            }
        }

        public List<SbChannel> Channels
        {
            get
            {
                return _Channels;
            }
        }

        public PlayerWrapper Player
        {
            get
            {
                return _Player;
            }
            set
            {
                _Player = value;
            }
        }

        public void OnNewSoundData(int size, int channelID, Guid stationID, int sampleRate, int channelsCount, SbStation station)
        {
            // Sound for any other channel ID is ignored, as is sound that arrives while closed or
            // with no player set.
            if (this.Opened && _Channels[0].ChannelID == channelID && _Player != null)
            {
                System.Array soundData = station.SbConfigurator().State.GetSoundData(size, channelID);

                // GetSoundData returns an untyped Array, so each element is unboxed to byte one at
                // a time. The cast throws unless the elements are boxed bytes.
                byte[] data = new byte[soundData.Length];
                for (int i = 0; i < soundData.Length; ++i)
                    data[i] = (byte)soundData.GetValue(i);

                _Player.PutMonitoringData(data, channelsCount, sampleRate);
            }
        }
    }
}
