/*
 * Acts as the per-client state object that Sb.GetChannelStateInterface hands to remote callers.
 * Most members return fixed values, and EventsInfo returns Sb.GetEvents copies.
 */
using System;
using RemoteSbInterface;
using RALMEFEN.Utils;

namespace SbCPWrapperCore
{
  [Serializable] public class SbState : MarshalByRefObject, ISbState
  {
    private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

    public SbState(Sb sb, int id)
    {
      m_Id = id;
      m_Sb = sb;
      Log.Information(String.Format("SbState ctor done for ID = {0}", m_Id));
    }

    public string StatusText
    {
      get { return "Status"; }
    }
    /// <summary>
    /// Returning null gives this remoting object an unlimited lease, so the server does not drop it
    /// while a client still holds its proxy.
    /// </summary>
    public override object InitializeLifetimeService()
    {
      return null;
    }
    /// <summary>
    /// Always returns an empty array, whatever the size or channel.
    /// </summary>
    public Array GetSoundData(int size, int channelID)
    {
      return new byte[0];
    }

    public void Activate()
    {
      Log.Information(String.Format("SbState.Activate done for ID = {0}", m_Id));
    }

    public void IsStillAlive()
    {
    }

    /// <summary>
    /// Always reports 0, and the matching setter stores nothing.
    /// </summary>
    public int get_MonitoringEnabled(int channelID)
    {
      return 0;
    }

    public void set_MonitoringEnabled(int channelID, int pVal)
    {
    }

    private readonly int m_Id;
    private readonly Sb m_Sb;

    public EventInfo[] EventsInfo
    {
      get
      {
        return m_Sb.GetEvents();
      }
    }
  }
}
