using System;
using System.Threading;

namespace OperatorUI.Controls.wpf_TranscrResults
{
	/// <summary>
	/// Runs an action once things have been quiet for a while: Idle(ms) (re)starts the wait and the action runs
	/// when it elapses with no further Idle call. Execute runs it at once or arms the wait.
	/// </summary>
	public class IdleAction : IDisposable
	{
		private readonly Action m_action;
		private readonly object m_lock = new object();
		private Timer m_timer;
		private int m_idleMs;
		private bool m_pending;

		public IdleAction(Action _action)
		{
			m_action = _action;
			m_timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
		}

		/// <summary>
		/// Sets the quiet period and starts it again from now
		/// </summary>
		public void Idle(int _ms)
		{
			lock (m_lock)
			{
				m_idleMs = _ms;
				Arm();
			}
		}

		/// <summary>
		/// _force: run even when nothing is pending; _waitIdle: run when the quiet period elapses, else now on
		/// the calling thread (the pending run is dropped)
		/// </summary>
		public void Execute(bool _force, bool _waitIdle)
		{
			lock (m_lock)
			{
				if (!_force && !m_pending)
					return;
				if (_waitIdle)
				{
					Arm();
					return;
				}
				m_pending = false;
				if (m_timer != null)
					m_timer.Change(Timeout.Infinite, Timeout.Infinite);
			}
			m_action();
		}

		/// <summary>
		/// Drops the pending run
		/// </summary>
		public void Stop()
		{
			lock (m_lock)
			{
				m_pending = false;
				if (m_timer != null)
					m_timer.Change(Timeout.Infinite, Timeout.Infinite);
			}
		}

		private void Arm()
		{
			if (m_timer == null)
				return;
			m_pending = true;
			m_timer.Change(m_idleMs, Timeout.Infinite);
		}

		private void OnTimer(object _state)
		{
			lock (m_lock)
			{
				if (!m_pending)
					return;
				m_pending = false;
			}
			m_action();
		}

		public void Dispose()
		{
			lock (m_lock)
			{
				m_pending = false;
				if (m_timer != null)
				{
					m_timer.Dispose();
					m_timer = null;
				}
			}
		}
	}
}
