using System.Collections.Generic;
using RALMEFEN.Utils;
using VidRecStateInterface;

namespace OperatorUI.OperatorList
{
	internal class VidRecStateMonitor
	{
		#region Public

		public delegate void VidRecStatesChangedDelegate(List<VidRecState> states);
		public event VidRecStatesChangedDelegate OnVidRecStatesChanged;

		/// <summary>
		/// Each client's next poll returns all its states, not just changes.
		/// </summary>
		public void NeedAll()
		{
			lock (m_Clients)
			{
				foreach (VidRecStateClient client in m_Clients)
				{
					client.ReturnAll = true;
				}
			}
		}

		public void Start()
		{
			lock (m_Clients)
			{
				foreach(Dalc.Station station in Dalc.BasicDalc<Dalc.StationDALC>.Instance.GetAllStations())
				{
					if (station.VideoRecorderModule)
					{
						VidRecStateClient client = new VidRecStateClient(station.StationName, 5124);
						client.OnClientDisconnected += new VidRecStateClient.DisconnectedDelegate(ClientDisconnected);
						client.Start();
						m_Clients.Add(client);
					}
				}

				// No polling thread is created when no station has a video module, and Stop then
				// only stops clients.
				if (m_Clients.Count > 0)
				{
					m_Thread = new ThreadClass(new ThreadClass.TreadFuncDelegate(ThreadFunc));
					m_Thread.Start();
				}
			}
		}

		/// <summary>
		/// Обработчик события - отключился клиент
		/// </summary>
		/// <param name="sender">отключённый клиент</param>
		private void ClientDisconnected(object sender)
		{
			lock (m_Clients)
			{
				// With no subscriber the stored states keep their last flags; they are not reset
				// on disconnect.
				if (OnVidRecStatesChanged != null)
				{
					VidRecStateClient client = sender as VidRecStateClient;
					List<VidRecState> states = new List<VidRecState>();
					foreach (ClientVidRecState clientVidRecState in m_States.Values)
					{
						if (clientVidRecState.Client == client)
						{
							clientVidRecState.State.IsRecording = false;
							clientVidRecState.State.IsReady = false;
							states.Add(clientVidRecState.State);
						}
					}
					// Raised even when the list is empty, inside the lock, so a handler must not
					// call back into this monitor from another thread and wait for it.
					OnVidRecStatesChanged(states);
				}
			}	
		}
				

		private void ThreadFunc()
		{
			while (m_Thread.NeedWork)
			{
				List<VidRecState> states = null;
				// Clients are polled and m_States updated under one lock, so ClientDisconnected
				// never sees a half-updated map; the event itself is raised after the lock is
				// released.
				lock (m_Clients)
				{
					foreach (VidRecStateClient client in m_Clients)
					{
						List<VidRecState> clientStates = client.GetChangedStates();
						if (clientStates != null && clientStates.Count > 0)
						{
							if (states == null)
							{
								// The first non-empty client list is reused as the aggregate, so
								// later clients' changes are appended to the list that client
								// returned.
								states = clientStates;
							}
							else
							{
								states.AddRange(clientStates);
							}
							foreach (VidRecState state in clientStates)
							{
								// Keyed by WindowsLogin, so the last client to report an operator
								// owns that entry, and a later disconnect resets only operators it
								// still owns.
								m_States[state.WindowsLogin] = new ClientVidRecState(state, client);
							}
						}
					}
				}

				if (states != null && OnVidRecStatesChanged != null)
				{
					OnVidRecStatesChanged(states);
				}

				m_Thread.Sleep(500);
			}
		}

		public void Stop()
		{
			if (m_Thread != null)
			{
				m_Thread.Stop();
			}
			lock (m_Clients)
			{
				foreach (VidRecStateClient client in m_Clients)
				{
					client.Stop();
				}
			}
		}

		#endregion

		#region private

		private class ClientVidRecState
		{
			public VidRecState State;			
			public VidRecStateClient Client;

			public ClientVidRecState(VidRecState state, VidRecStateClient client)
			{
				State = state;
				Client = client;
			}
			
		}

		private ThreadClass m_Thread;
		private List<VidRecStateClient> m_Clients = new List<VidRecStateClient>();
		private Dictionary<string, ClientVidRecState> m_States = new Dictionary<string, ClientVidRecState>();

		#endregion
	}
}
