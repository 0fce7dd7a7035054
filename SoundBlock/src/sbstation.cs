/*
 * Wraps one station record and, once a configurator exists, passes the station's channel state and
 * events on to subscribers as .NET events. CreateSbConfigurator builds the configurator from the
 * station name and marks the host available. InitChannelsList stores the channel ids.
 * RaiseUpdateChannelStateEvents then splits the configurator's all-channels state string and
 * raises one channel-state event per channel, and replays the configurator's event records through
 * ProcessEventsInfo. ProcessEventsInfo remembers the newest record per key, so a record is
 * re-raised only when it is new or newer. DisposeConfigurator drops the configurator and the
 * channel list, so no further updates are raised until channels are set again.
 */
using System;
using RALMEFEN.Utils;
using NetUIResources;

namespace SoundBlock
{
    /// <summary>
    /// Summary description for SbStation.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class SbStation
    {
        public enum SbState
        {
            HOST_NOT_AVAILABLE = 0,
            HOST_AVAILABLE = 1,
            HOST_CONNECTED = 2
        }

        /// <summary>
        /// Maps GetKey strings to the latest EventInfo raised for that key. Nothing in this class
        /// clears it, not even DisposeConfigurator, so a record already replayed stays suppressed
        /// until its dateTime_ advances.
        /// </summary>
        private System.Collections.Hashtable eventInfo_ = new System.Collections.Hashtable();

        // events
        public event RemoteSbInterface.UpdateCommonEventHandler OnUpdateDigitalChannel;
        public event RemoteSbInterface.UpdateCommonEventHandler OnUpdateChannelControls;
        public event RemoteSbInterface.UpdateCommonEventHandler OnUpdateGr3;
        public event RemoteSbInterface.UpdateVoltageEventArgsEventHandler OnUpdateVoltage;
        public event RemoteSbInterface.NewSoundDataEventHandler OnNewSoundData;   

        public delegate void UpdateAllChannelsStateEventHandler(object sender, AllChannelsStateEventArgs e);
        public event UpdateAllChannelsStateEventHandler OnUpdateChannelState;                   

        private string _LastError = "";

        private string _Uri;
        private SbState _State;
        private SbConfigurator _SbConfigurator;
        private Dalc.Station station_;
        private System.Array aChannels;

        public void RaiseUpdateChannelStateEvents()
        {
            // Nothing is raised until InitChannelsList has stored channels; DisposeConfigurator
            // sets the list back to null.
            if (aChannels != null)
            {
                string all_ch_state = _SbConfigurator.Configurator.AllChannelsState;
                // Fields are separated by character 0x01 and are matched to channels by position.
                // With channels {3, 7} and the string "a\x01b", channel 3 gets "a" and channel 7
                // gets "b". The string must hold at least as many fields as there are channels;
                // extra fields are ignored.
                string[] states = all_ch_state.Split('\x01');

                for(int i = 0; i < aChannels.Length; i++)
                {
                    int iChannel = (int)aChannels.GetValue(i);
                    // The subscriber check runs on every pass, so with no handlers the loop raises
                    // nothing and only reads the channel ids.
                    if (OnUpdateChannelState != null)
                        OnUpdateChannelState(this, new AllChannelsStateEventArgs(iChannel, station_.StationID, states[i]));
                }

                // After the per-channel states, the stored event records are replayed through the
                // dedup table, so only unseen or newer records reach subscribers.
                RemoteSbInterface.EventInfo[] events = SbConfigurator().State.EventsInfo;
                ProcessEventsInfo(events);
            }
        }

        /// <summary>
        /// The key joins event type, channel id and station id with no separator. A newer record
        /// for the same type, channel and station therefore replaces the older one in eventInfo_.
        /// </summary>
        public static string GetKey(RemoteSbInterface.EventInfo ei)
        {
            return ei.eventType_.ToString() + ei.channelId_.ToString() + ei.stationId_.ToString();
        }

        /// <summary>
        /// Turns a stored record back into the matching public event: DigitalSignal raises
        /// OnUpdateChannelControls, FaxIndication raises OnUpdateDigitalChannel, FaxStatus raises
        /// OnUpdateGr3, and Voltage and SoundData raise their own events. Any other type raises
        /// nothing.
        /// </summary>
        private void EmulateEvent(RemoteSbInterface.EventInfo ei)
        {
            Log.Instance.Debug("SbStation.EmulateEvent " + ei.eventType_.ToString());
            switch(ei.eventType_)
            {
                case RemoteSbInterface.EventInfo.EventType.DigitalSignal:
                    if (OnUpdateChannelControls != null)
                        OnUpdateChannelControls(this, new RemoteSbInterface.CommonEventArgs(ei.channelId_, ei.stationId_));
                    break;    
                case RemoteSbInterface.EventInfo.EventType.FaxIndication:
                    if (OnUpdateDigitalChannel != null)
                        OnUpdateDigitalChannel(this, new RemoteSbInterface.CommonEventArgs(ei.channelId_, ei.stationId_));
                    break;   
                case RemoteSbInterface.EventInfo.EventType.FaxStatus:
                    if (OnUpdateGr3 != null)
                        OnUpdateGr3(this, new RemoteSbInterface.CommonEventArgs(ei.channelId_, ei.stationId_));
                    break;      
                case RemoteSbInterface.EventInfo.EventType.Voltage:
                    if (OnUpdateVoltage != null)
                        OnUpdateVoltage(this, new RemoteSbInterface.VoltageEventArgs(ei.channelId_, ei.stationId_, ei.voltage_));
                    break;
                case RemoteSbInterface.EventInfo.EventType.SoundData:
                    // SoundData records must be SoundEventInfo instances; any other type fails
                    // this cast with InvalidCastException.
                    RemoteSbInterface.SoundEventInfo new_sound_event = (RemoteSbInterface.SoundEventInfo)ei;

                    if (OnNewSoundData != null)
                        OnNewSoundData(this, new RemoteSbInterface.SoundDataEventArgs(new_sound_event.size_, new_sound_event.channelId_, new_sound_event.stationId_, new_sound_event.sampleRate_, new_sound_event.channelsCount_));                        
                    break;                                       
            }    
        }

        /// <summary>
        /// A record with an unseen key is stored and raised. A record with a known key is raised
        /// only if it is strictly newer than the stored one, and it then replaces the stored one.
        /// </summary>
        private void ProcessEventsInfo(RemoteSbInterface.EventInfo[] info)
        {
            foreach(RemoteSbInterface.EventInfo ei in info)
            {
                string key = GetKey(ei);

                if (!eventInfo_.ContainsKey(key))
                {
                    eventInfo_.Add(key, ei);
                    EmulateEvent(ei);
                }
                else
                {
                    RemoteSbInterface.EventInfo stored = (RemoteSbInterface.EventInfo)eventInfo_[key];
                    // Equal timestamps count as already seen, so an identical record delivered
                    // twice is raised once.
                    if (stored.dateTime_ < ei.dateTime_)
                    {
                        eventInfo_[key] = ei;
                        EmulateEvent(ei);
                    }
                }
            }
        }

        //constructors
        public SbStation(Dalc.Station station)
        {
            station_ = station;
        }

        public SbStation()
        {
            // Builds an empty station record; SbStationsTable.CreateDummyStation uses this to add
            // a placeholder entry.
            station_ = new Dalc.Station();
        }

        /// props
        [System.ComponentModel.Browsable(true)]
        public string Name
        {
            get
            {
                return station_.StationName;
            }
        }

        public string Uri
        {
            get
            {
                return _Uri;
            }
        }

        public SbState State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }

        public string LastError
        {
            get
            {
                return _LastError;
            }
            set
            {
                _LastError = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Guid StationID
        {
            get
            {
                return station_.StationID;
            }
        }

        public bool IsSbInstalled
        {
            get
            {
                return station_.SoundblockModule;
            }
        }

        public bool IsArchiverInstalled
        {
            get
            {
                return station_.ArchiverModule;
            }
        }

        public bool IsFaxReaderInstalled
        {
            get
            {
                return station_.FaxModule;
            }
        }

        public bool IsGatewayInstalled
        {
            get
            {
                return station_.GatewayModule;
            }
        }

        public bool IsVideoRecorderInstalled
        {
            get
            {
                return station_.VideoRecorderModule;
            }
        }

        public bool IsRaidInstalled
        {
            get
            {
                return station_.RaidInstalled;
            }
        }

        /// <summary>
        /// Returns null before CreateSbConfigurator runs and after DisposeConfigurator.
        /// </summary>
        public SbConfigurator SbConfigurator()
        {
            return _SbConfigurator;
        }

        public void DisposeConfigurator()
        {
            if(null != _SbConfigurator)
            {
                _SbConfigurator.Dispose();
                // Clearing the channel list along with the configurator stops
                // RaiseUpdateChannelStateEvents from reading a disposed configurator.
                _SbConfigurator = null;
                aChannels = null;
            }
        }

        public void CreateSbConfigurator()
        {
            // The configurator is keyed by station name. State becomes HOST_AVAILABLE, not
            // HOST_CONNECTED, and Uri is copied from the configurator.
            _SbConfigurator = new SbConfigurator(Name);
            Log.Instance.Information(ResStringLoader.LoadString("EvLogSbStationSbConnectionEstablished") + Name);
            _State = SbState.HOST_AVAILABLE;
            _Uri = _SbConfigurator._Uri;
        }

        public void InitChannelsList(System.Array channels)
        {
            aChannels = channels;
        }
    }
}
