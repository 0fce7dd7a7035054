/*
 * Acts as a remotable facade whose members hold no state and, apart from the empty constructor,
 * the empty SbEvent handler and the lifetime override, forward each call or property access to the
 * shared RemoteSbConnection.sb object.
 */
using System;
using RemoteSbInterface;

namespace SbRemoteControl
{
    public class SbRemoteControl :MarshalByRefObject, ISbConfigurator
    {
        public SbRemoteControl()
        {

        }
        /// <summary>
        /// RemoteSbConnection.sb is read at call time, so it must be assigned before any client
        /// calls in, or access fails with a null reference.
        /// </summary>
        public ISbState GetChannelStateInterface()
        {
            return RemoteSbConnection.sb.GetChannelStateInterface();
        }
        public void SbEvent(object sender, SbMessageEventArgs e)
        {
           
        }

        /// <summary>
        /// Returning null gives this object an infinite remoting lease, so it stays reachable for
        /// clients however long they are idle.
        /// </summary>
        public override object  InitializeLifetimeService()
        {
 	         return null;
        }

        public ICommonChannel GetChannel(int channelID)
        {
            return RemoteSbConnection.sb.GetChannel(channelID);
        }

        public int SbStarted
        {
            get
            {
                return RemoteSbConnection.sb.SbStarted;
            }
            set
            {
                RemoteSbConnection.sb.SbStarted = value;
            }
        }

        public string StationName
        { 
            get
            {
                return RemoteSbConnection.sb.StationName;
            }
        }

        public string AllChannelsState
        {
            get
            {
                return RemoteSbConnection.sb.AllChannelsState;
            }
        }

        /// <summary>
        /// The list arrives as a plain object, so callers must cast it to the type sb produces.
        /// </summary>
        public void GetChannelIDList(out Object lst)
        {
            RemoteSbConnection.sb.GetChannelIDList(out lst);
            
        }

        public Guid StationID
        {
            get
            {
                return RemoteSbConnection.sb.StationID;
            }
        }
        public string BasePath
        {
            get
            {
                return RemoteSbConnection.sb.BasePath;
            }
            set
            {
                RemoteSbConnection.sb.BasePath = value;
            }
        }

        public void GetStorageInfo(out int _total, out int _free)
        {
            RemoteSbConnection.sb.GetStorageInfo(out _total, out _free);
        }

        public SimpleChannel[] GetChannelsInfo()
        {
            return RemoteSbConnection.sb.GetChannelsInfo();
        }
    }
}
