// Stand-in for the video recorder state interface (VidRecStateInterface): the recorders of the stations are a
// device; here each station's recorder is a table in the process (VidRecDevices) that the clients read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VidRecStateInterface
{
    /// <summary>Video recording state of an operator's desktop.</summary>
    public class VidRecState
    {
        public string WindowsLogin { get; set; }
        public bool IsRecording { get; set; }
        public bool IsReady { get; set; }

        public VidRecState Clone() { return (VidRecState)MemberwiseClone(); }
    }

    /// <summary>The recorders in this process, by station: a recorder reports the states set on it.</summary>
    public static class VidRecDevices
    {
        static readonly Dictionary<string, Dictionary<string, VidRecState>> s_states = new Dictionary<string, Dictionary<string, VidRecState>>(StringComparer.OrdinalIgnoreCase);
        static long s_version;

        public static void SetState(string station, VidRecState state)
        {
            lock (s_states)
            {
                Dictionary<string, VidRecState> states;
                if (!s_states.TryGetValue(station, out states)) s_states[station] = states = new Dictionary<string, VidRecState>(StringComparer.OrdinalIgnoreCase);
                states[state.WindowsLogin] = state.Clone();
                s_version++;
            }
        }


        internal static List<VidRecState> GetStates(string station, ref long version, bool all)
        {
            lock (s_states)
            {
                Dictionary<string, VidRecState> states;
                bool changed = version != s_version;
                version = s_version;
                if (!s_states.TryGetValue(station, out states) || (!all && !changed)) return new List<VidRecState>();
                return states.Values.Select(x => x.Clone()).ToList();
            }
        }
    }

    /// <summary>Client of a station's recorder (TCP in the product); GetChangedStates returns the states when they changed.</summary>
    public class VidRecStateClient
    {
        public delegate void DisconnectedDelegate(object sender);
        public event DisconnectedDelegate OnClientDisconnected;

        readonly string m_station;
        long m_version = -1;
        bool m_started;

        public VidRecStateClient(string station, int port) { m_station = station; }

        public bool ReturnAll { get; set; }

        public void Start() { m_started = true; }

        public void Stop()
        {
            if (!m_started) return;
            m_started = false;
            if (OnClientDisconnected != null) OnClientDisconnected(this);
        }

        public List<VidRecState> GetChangedStates()
        {
            if (!m_started) return null;
            bool all = ReturnAll;
            ReturnAll = false;
            return VidRecDevices.GetStates(m_station, ref m_version, all);
        }
    }

    /// <summary>Client of a station's recorder over the message bus; GetStates returns the states when they changed.</summary>
    public class VidRecStateBusClient : IDisposable
    {
        readonly string m_station;
        long m_version = -1;

        public VidRecStateBusClient(string station) { m_station = station; }

        public bool ReturnAll { get; set; }

        public List<VidRecState> GetStates()
        {
            bool all = ReturnAll;
            ReturnAll = false;
            return VidRecDevices.GetStates(m_station, ref m_version, all);
        }

        public void Dispose() { }
    }
}
