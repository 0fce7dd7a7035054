/*
 * Runs a single lazily created object that publishes the remoting service, receives Rdata messages
 * and keeps the state that remote callers read. The Rdata callback only queues each message and
 * wakes the "Sb" worker thread. MainThread takes the whole queue under its lock, then hands each
 * message to ProcessRdataMessage outside the lock. That step sets the connection flag, rebuilds
 * the cached channel list on ready, and stores the latest overload or low-voltage event per
 * channel and group. The ISbConfigurator members, AllChannelsState, GetChannelsInfo and
 * SbState.EventsInfo read those results from other threads, and Stop ends the worker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.Remoting;
using System.Text;
using ManagedRdata;
using RemoteSbInterface;
using SettingsManager;
using SbRemoteControl;
using RALMEFEN.Utils;

namespace SbCPWrapperCore
{
  public class Sb : ISbConfigurator
  {
    private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
    /// <summary>
    /// Builds the object on first read and assigns the same object to RemoteSbConnection.sb, so the
    /// connection side gets it only after its constructor has finished.
    /// </summary>
    public static Sb Instance
    {
      get
      {
        if (instance_ == null)
        {
          instance_ = new Sb();
          RemoteSbConnection.sb = instance_;
        }
        return instance_;
      }
    }
    private Sb()
    {
      try
      {
        Log.Debug("Sb.Sb()");
        // Setup custom settings if any
        ConnectionSettings cs = ConnectionSettings.Create("ConnectionSettings.xml", ConnectionSettings.ServerDefaultChannelPort, ConnectionSettings.ClientDefaultChannelPort);
        // Setup a communication channel.
        Log.Information("Sb.Sb() - registering channel");
        // Any protocol other than HTTP, including values this switch does not name, registers a
        // TCP channel.
        switch (cs._Protocol)
        {
          case Protocol.HTTP:
            ChannelsUtils.RegisterHttpChannel(cs._RemotingServerChannelSettings);
            break;
          case Protocol.TCP:
          default:
            ChannelsUtils.RegisterTcpChannel(cs._RemotingServerChannelSettings);
            break;
        }
        Log.Information("Sb.Sb() - channel registered");
        // Publish the remote server class to clients.

        RemotingConfiguration.RegisterWellKnownServiceType(
            typeof(SbRemoteControl.SbRemoteControl),
            "RemoteSb.rem",
            WellKnownObjectMode.Singleton);
        Log.Debug("Sb.Sb() - well-known service registered");

        // The message handler is attached before the worker starts, so messages that arrive in the
        // meantime stay queued until the worker is next woken.
        m_Rdata = new Rdata();
        m_Rdata.OnMessage += m_Rdata_OnMessage;
        Log.Information("Sb.Sb() - Rdata created");

        m_Thread = new ThreadClass(MainThread) {Name = "Sb"};
        m_Thread.Start();

        Log.Debug("Sb.Sb() - done");
      }
      catch(Exception ex)
      {
        Log.Error("Sb.Sb() throw exception: {0}", ex);
        // The exception is rethrown, so instance_ stays null and the next read of Instance tries
        // the whole construction again.
        throw;
      }
    }
    private readonly Rdata m_Rdata;
    private readonly ThreadClass m_Thread;
    /// <summary>
    /// Written by the Rdata callback and drained by MainThread, and both lock on the queue itself.
    /// </summary>
    private readonly Queue<RdataMessageEventArgs> m_MessageQueue = new Queue<RdataMessageEventArgs>();
    /// <summary>
    /// Holds one EventInfo per channel-and-group key, written by the worker and copied out by
    /// GetEvents, with the map itself as the lock.
    /// </summary>
    private readonly Dictionary<string, EventInfo> m_EventMap = new Dictionary<string, EventInfo>();
    volatile bool m_Connected;
    private static Sb instance_;
    private volatile int dbgCounter;

    /// <summary>
    /// Only ever replaced by a new list and never changed in place, so a reader that has taken the
    /// reference iterates a complete list.
    /// </summary>
    private volatile List<CommonChannel> m_AllChannels = new List<CommonChannel>();

    /// <summary>
    /// Does no processing on the Rdata thread, and the lock is released before Awake.
    /// </summary>
    private void m_Rdata_OnMessage(object sender, RdataMessageEventArgs e)
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_MessageQueue, ref lockTaken);
        m_MessageQueue.Enqueue(e);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(m_MessageQueue);
      }
      m_Thread.Awake();
    }
    public void Stop()
    {
      // MainThread treats a ThreadInterruptedException as the signal to leave its loop, which is
      // why the interrupt comes before Stop.
      m_Thread.Interrupt();
      m_Thread.Stop();
    }

    private void MainThread()
    {
      try
      {
        Log.Information("Sb.MainThread started");
        while (m_Thread.NeedWork)
        {
          // Waits until Awake, and because one wake can follow several enqueues, the whole queue
          // is drained on each pass.
          m_Thread.Sleep(-1);
          List<RdataMessageEventArgs> lst = new List<RdataMessageEventArgs>();
          bool lockTaken = false;
          try
          {
            Monitor.Enter(m_MessageQueue, ref lockTaken);
            while (m_MessageQueue.Count > 0)
            {
              lst.Add(m_MessageQueue.Dequeue());
            }
            m_MessageQueue.Clear();
          }
          finally
          {
            if (lockTaken) Monitor.Exit(m_MessageQueue);
          }

          // Messages are processed after the lock is released, so the callback can keep enqueuing
          // while a batch runs.
          foreach (var eventArgse in lst)
          {
            try
            {
              ProcessRdataMessage(eventArgse);
            }
            catch (ThreadInterruptedException)
            {
              throw;
            }
            catch (Exception ex)
            {
              Log.Error("Sb.MainThread: {0}", ex);
            }
          }
        }
      }
      catch (ThreadInterruptedException)
      {
        Log.Debug("PipeCore.MainThread: exit from waiting state");
      }
      catch (Exception ex)
      {
        Log.Error("Sb.MainThread: {0}", ex);
      }
      Log.Information("PipeCore.MainThread stopped");
    }

    /// <summary>
    /// Fills a new list from the current channel ids and then swaps the reference in, so readers
    /// see either the old list or the full new one.
    /// </summary>
    private void GetNewAllChannels()
    {
      var newList = new List<CommonChannel>();
      var ids = m_Rdata.GetChannelIds();
      foreach (int id in ids)
      {
        newList.Add((CommonChannel)GetChannel(id));
      }
      m_AllChannels = newList;
    }
    private void ProcessRdataMessage(RdataMessageEventArgs msg)
    {
      switch (msg.m_MessageType)
      {
        case RdataMessageEventArgs.MessageType.ERaIsReady:
          // The list is rebuilt before m_Connected is set, so SbStarted returns 1 only after the
          // channels for this connection are cached.
          GetNewAllChannels();
          m_Connected = true;
          Log.Debug("Sb.ProcessRdataMessage READY");
          break;
        case RdataMessageEventArgs.MessageType.EConnectionStateChanged:
          // Every connection-state change counts as a disconnect, and the cached channel list is
          // left as it was.
          m_Connected = false;
          Log.Debug("Sb.ProcessRdataMessage DISCONNECTED");
          break;
        case RdataMessageEventArgs.MessageType.EError:
          Log.Error("Sb.ProcessRdataMessage error");
          break;
        case RdataMessageEventArgs.MessageType.EGroupMessage:
          ProcessGroupMessage(msg.m_Group, msg.m_ChanId, msg.m_Voltage);
          break;
        default:
          break;
      }
    }

    internal Rdata Rdata
    {
      get { return m_Rdata; }
    }

    /// <summary>
    /// Only the three groups below produce an event, and any other group returns without touching
    /// the map.
    /// </summary>
    private void ProcessGroupMessage(FuncGroups group, uint chanId, int volatage)
    {
      EventInfo.EventType eventType;
      switch (group)
      {
        case FuncGroups.EOverloadChannel:
          eventType = EventInfo.EventType.EOVERLOAD;
          break;
        case FuncGroups.EOverloadCancel:
          eventType = EventInfo.EventType.EMETER_CANCEL;
          break;
        case FuncGroups.ELowVoltage:
          eventType = EventInfo.EventType.ELOW_VOLTAGE;
          break;
        default:
          return;
      }
      var eventInfo = new EventInfo((int) chanId, m_Rdata.StationId, eventType) {voltage_ = volatage};

      // Channel 5 with EOverloadChannel gives the key "5EOverloadChannel". A newer overload on
      // channel 5 replaces the earlier one, while an EOverloadCancel for channel 5 is kept under
      // its own key.
      var key = chanId.ToString() + @group;
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_EventMap, ref lockTaken);
        m_EventMap[key] = eventInfo;
      }
      finally
      {
        if (lockTaken) Monitor.Exit(m_EventMap);
      }
    }
    /// <summary>
    /// Copies are built while the lock is held, so callers never hold the stored objects, and an
    /// empty map gives an empty array.
    /// </summary>
    internal EventInfo[] GetEvents()
    {
      bool lockTaken = false;
      try
      {
        Monitor.Enter(m_EventMap, ref lockTaken);
        var res = new EventInfo[m_EventMap.Count];
        int i = 0;
        foreach (var eventInfo in m_EventMap.Values)
        {
          res[i++] = new EventInfo(eventInfo.channelId_, eventInfo.stationId_, eventInfo.eventType_) {dateTime_ = eventInfo.dateTime_, voltage_ = eventInfo.voltage_};
        }
        return res;
      }
      finally
      {
        if (lockTaken) Monitor.Exit(m_EventMap);
      }
    }

    public ICommonChannel GetChannel(int channelId)
    {
      return GetChannelById(channelId);
    }

    /// <summary>
    /// eMeasCard, eMctmCard and eDSiCard become AnalogChannel. eGdkMctmCard becomes DigitalChannel2
    /// and eGdkMctmCardRaw becomes DigitalChannel2Raw. eDSoCard and every other type become
    /// DigitalChannel, and each call creates a new object.
    /// </summary>
    private CommonChannel GetChannelById(int channelId)
    {
      Rdata.CardType type = m_Rdata.GetCardType((uint) channelId);
      Log.Information(String.Format("Sb.GetChannel ID = {0} type = {1}", channelId, type));
      if (type == Rdata.CardType.eMeasCard || type == Rdata.CardType.eMctmCard)
        {
          return new AnalogChannel(this, (uint)channelId);
        }
      if (type == Rdata.CardType.eGdkMctmCard)
      {
        return new DigitalChannel2(this, (uint)channelId);
      }
      if (type == Rdata.CardType.eGdkMctmCardRaw)
      {
        return new DigitalChannel2Raw(this, (uint)channelId);
      }
      if (type == Rdata.CardType.eDSiCard)
      {
        return new AnalogChannel(this, (uint)channelId);
      }
      if (type == Rdata.CardType.eDSoCard)
      {
        return new DigitalChannel(this, (uint)channelId);
      }
      return new DigitalChannel(this, (uint)channelId);
    }

    #region ISbConfigurator Members

    /// <summary>
    /// Reports 1 when the last connection message processed was ready, and 0 before that or after a
    /// state change, while the setter does nothing.
    /// </summary>
    public int SbStarted
    {
      get { return m_Connected ? 1 : 0; }
      set { }
    }

    public string StationName
    {
      get { return "Dummy"; }
    }

    /// <summary>
    /// Reads the ids from Rdata at call time rather than from m_AllChannels, so the result can
    /// differ from the cached channel list.
    /// </summary>
    public void GetChannelIDList(out object lst)
    {
      lst = null;
      var ids = m_Rdata.GetChannelIds();
      lst = ids.ToArray();
    }

    public Guid StationID
    {
      get
      {
        return m_Rdata.StationId;
      }
    }

    public string BasePath
    {
      get { return "Dummy"; }
      set { }
    }

    public void GetStorageInfo(out int _total, out int _free)
    {
      _total = 0;
      _free = 0;
    }

    /// <summary>
    /// Each call creates a new SbState, and dbgCounter gives it an id that is used only in log
    /// lines.
    /// </summary>
    public ISbState GetChannelStateInterface()
    {
      var res = new SbState(this, dbgCounter);
      Log.Information(String.Format("Sb.GetChannelStateInterface ID = {0} done", dbgCounter));
      dbgCounter++;
      return res;
    }

    #endregion
    #region Channels state

    public string AllChannelsState
    {
      get
      {
        StringBuilder res = new StringBuilder();
        foreach (var channel in m_AllChannels)
        {
          if (res.Length > 0)
            res.Append((char) 1);
          res.Append(channel.GetChannelState());
        }
        return res.ToString();
      }
    }

    #endregion

    /// <summary>
    /// Uses the cached m_AllChannels list and turns each integer flag into true when it is
    /// non-zero.
    /// </summary>
    public SimpleChannel[] GetChannelsInfo()
    {
      var ids = m_Rdata.GetChannelIds();
      var res = new List<SimpleChannel>();
      foreach (var channel in m_AllChannels)
      {
        res.Add(new SimpleChannel
                              {
                                BrokenLine = channel.BrokenLine!=0,
                                ChannelId = (int)channel.Id,
                                ChannelMode = channel.Mode,
                                DateFormat = channel.DataFormat,
                                IsRecordingNow = channel.IsRecordingNow!=0,
                                LineName = channel.LineName,
                                RecordingEnabled = channel.RecordingEnabled!=0,
                                RecordPause = channel.RecordPause!=0,
                                SampleRate = channel.SampleRate,
                              });
      }
      return res.ToArray();
    }
  }
}
