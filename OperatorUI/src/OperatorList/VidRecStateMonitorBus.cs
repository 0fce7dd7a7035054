using System;
using System.Collections.Generic;
using Dalc;
using RALMEFEN.Utils;
using VidRecStateInterface;
using Aga.Controls.Tree;
using VIPCommon;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace OperatorUI.OperatorList
{
    /// <summary>
    /// Polls every station with a video recorder module and raises OnVidRecStatesChanged with the
    /// states the stations return.
    /// </summary>
    internal class VidRecStateMonitorBus : IDisposable
    {
        public delegate void VidRecStatesChangedDelegate(List<VidRecState> states);
        public event VidRecStatesChangedDelegate OnVidRecStatesChanged;

        private class ClientVidRecStateBus
        {
            public VidRecState State;
            public VidRecStateBusClient Client;

            public ClientVidRecStateBus(VidRecState state, VidRecStateBusClient client)
            {
                State = state;
                Client = client;
            }
        }
        
        private List<VidRecStateBusClient> m_Clients = new List<VidRecStateBusClient>();
        private ThreadClass m_Thread;

        private Dictionary<string, ClientVidRecStateBus> m_States = new Dictionary<string, ClientVidRecStateBus>();

        /// <summary>
        /// Sets ReturnAll on every client; what the clients then return on their next poll is up to
        /// the client.
        /// </summary>
        public void NeedAll()
        {
            lock(m_Clients)
            {
                foreach(VidRecStateBusClient client in m_Clients)
                    client.ReturnAll = true;
            }
        }

        public void Start()
        {
            lock(m_Clients)
            {
                foreach(Station station in BasicDalc<StationDALC>.Instance.GetAllStations())
                {
                    if(station.VideoRecorderModule)
                    {
                        Log.Instance.Debug("VidRecStateMonitorBus.Start: Creating bus client for '{0}'.", station.StationName);
                        VidRecStateBusClient client = new VidRecStateBusClient(station.StationName);
                        m_Clients.Add(client);
                    }
                }

                // No polling thread is created when no station has a recorder, so Stop then has
                // nothing to stop.
                if(m_Clients.Count > 0)
                {
                    m_Thread = new ThreadClass(new ThreadClass.TreadFuncDelegate(ThreadFunc));
                    m_Thread.Start();
                }
            }
        }

        /// <summary>
        /// Called with m_Clients already locked by the polling loop; the lock is re-entrant on the
        /// same thread.
        /// </summary>
        private void OnClientConnectionIssue(object sender)
        {
            lock(m_Clients)
            {
                if(OnVidRecStatesChanged != null)
                {
                    VidRecStateBusClient client = sender as VidRecStateBusClient;
                    List<VidRecState> states = new List<VidRecState>();

                    // Only logins whose last reported state came from this client are marked not
                    // recording and not ready.
                    foreach(ClientVidRecStateBus s in m_States.Values)
                    {
                        if(s.Client == client)
                        {
                            s.State.IsRecording = false;
                            s.State.IsReady = false;
                            states.Add(s.State);
                        }
                    }
                    // Fires even when the list is empty, unlike the polling loop.
                    OnVidRecStatesChanged(states);
                }
            }
        }

        private void ThreadFunc()
        {
            while(m_Thread.NeedWork)
            {
                List<VidRecState> fireEventList = null;

                lock(m_Clients)
                {
                    foreach(VidRecStateBusClient client in m_Clients)
                    {
                        List<VidRecState> states = null;
                        try
                        {
                            // A throwing client is logged and its operators reset, and polling
                            // goes on with the next client.
                            states = client.GetStates();
                        }
                        catch(Exception exc)
                        {
                            Log.Instance.Error(string.Format("VidRecStateMonitorBus.GetStates: Exception: '{0}'.", exc));
                            OnClientConnectionIssue(client);
                        }
                        if(null != states && 0 < states.Count)
                        {
                            if(null == fireEventList)
                            {
                                // The first client's list is reused as the event list, so later
                                // clients' states are appended to that same list object.
                                fireEventList = states;
                            }
                            else
                            {
                                fireEventList.AddRange(states);
                            }

                            foreach( VidRecState state in states)
                            {
                                // Keyed by login, so an operator seen on a later client is moved
                                // to that client, and the last one wins.
                                m_States[state.WindowsLogin] = new ClientVidRecStateBus(state, client);
                            }
                        }
                    }
                }

                // The event is raised outside the lock, so handlers do not hold up the clients.
                if(null != fireEventList && null != OnVidRecStatesChanged)
                {
                    OnVidRecStatesChanged(fireEventList);
                }
                // The poll repeats roughly every 500 ms plus the time the clients take to answer.
                m_Thread.Sleep(500);
            }
        }

        public void Stop()
        {
            if(null != m_Thread)
            {
                m_Thread.Stop();
            }
        }

        public void Dispose()
        {
            lock(m_Clients)
            {
                foreach(VidRecStateBusClient client in m_Clients)
                    client.Dispose();
            }
        }
    }
}
