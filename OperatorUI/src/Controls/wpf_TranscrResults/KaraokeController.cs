using System;
using System.Collections.Generic;
using System.ComponentModel;
using CommonControls.wpf_TranscrResults.Model;
using Dalc;
using OperatorUI.Controls.wpf_TranscrResults.Wrapper;
using PlayerGUI;
using SRSvcShared;

namespace OperatorUI.Controls.wpf_TranscrResults
{
	/// <summary>
	/// A position chosen in the transcript, in milliseconds from the record's start
	/// </summary>
	public class SelectedBeginTimeChangedEventArgs : EventArgs
	{
		public SelectedBeginTimeChangedEventArgs(int posMs)
		{
			PosMs = posMs;
		}

		public int PosMs { get; private set; }
	}

	/// <summary>
	/// Ties the karaoke pane to the main window: the calls table pushes its current call (Push), the player's
	/// position moves the selected sentence while the call plays, a sentence chosen in the pane seeks the player
	/// (PlayerPositionAction) or plays the call from it (PlayerPlayAction), and with the player's absolute time
	/// the sentences show the call's clock time.
	/// </summary>
	public class KaraokeController : INotifyPropertyChanged, IDisposable
	{
		private KaraokeControl m_control;
		private CallBase m_currentCall;
		private PlayerFormState m_playerState = PlayerFormState.FileNotLoaded;
		private bool m_absoluteTime;

		public KaraokeController(KaraokeControl control)
		{
			m_control = control;
			m_control.SelectedBeginTimeChanged += ControlOnSelectedBeginTimeChanged;
			m_control.PlayerPlayAction = offset =>
			{
				if (PlayerPlayAction != null && m_currentCall != null)
					PlayerPlayAction(m_currentCall, offset);
			};
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Plays the call from the given offset, ms
		/// </summary>
		public event Action<CallBase, int> PlayerPlayAction;

		/// <summary>
		/// Moves the player to the given position, ms
		/// </summary>
		public Action<int> PlayerPositionAction { get; set; }

		public CallBase CurrentCall
		{
			get { return m_currentCall; }
			private set
			{
				m_currentCall = value;
				OnPropertyChanged("CurrentCall");
			}
		}

		public bool AbsoluteTime
		{
			get { return m_absoluteTime; }
			set
			{
				m_absoluteTime = value;
				UpdateDateTimeOffset();
			}
		}

		/// <summary>
		/// Shows the transcript of call (its parts calls): the recognised words of each part, from the part's
		/// start in the call; the same call again only when force. No call (null) leaves the pane empty
		/// </summary>
		public void Push(CallBase call, IEnumerable<CallBase> calls, bool force)
		{
			if (!force && call == m_currentCall)
				return;
			m_control.Clear();
			CurrentCall = call;
			UpdateDateTimeOffset();
			if (call == null)
				return;
			var words = new List<Word>();
			foreach (CallBase part in calls)
			{
				// channel 0 is the operator's, as the transcript's export names them
				var names = FTRUtilities.RetrieveUserName(part);
				double offset = (part.StartTime - call.StartTime).TotalSeconds;
				foreach (SRWord word in SRDalc.Instance.GetFTRResult(part.CallID, part.StartTime).Words)
					words.Add(new Word
						{
							Text = word.Text,
							Channel = word.Channel == 0 ? Sentence.ChannelEnum.Left : Sentence.ChannelEnum.Right,
							BeginTime = offset + word.Start.TotalSeconds,
							EndTime = offset + (word.Start + word.Duration).TotalSeconds,
							AbonentNameLeft = names.User1,
							AbonentNameRight = names.User2
						});
			}
			m_control.ShowResult(new TranscrResultWrapper(words), m_control.DateTimeOffset);
		}

		public void SetPosition(int position)
		{
			if (m_control != null && m_playerState != PlayerFormState.FileNotLoaded)
				m_control.SetPosition(position);
		}

		public void SetPlayerState(PlayerFormState state)
		{
			m_playerState = state;
			if (m_control != null)
				m_control.Linked = state == PlayerFormState.FileOpenedPlayed || state == PlayerFormState.FileOpenedPaused;
		}

		private void UpdateDateTimeOffset()
		{
			if (m_control != null)
				m_control.DateTimeOffset = m_absoluteTime && m_currentCall != null ? m_currentCall.StartTime : DateTime.MinValue;
		}

		private void ControlOnSelectedBeginTimeChanged(object sender, SelectedBeginTimeChangedEventArgs e)
		{
			if (m_control.Linked && PlayerPositionAction != null)
				PlayerPositionAction(e.PosMs);
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public void Dispose()
		{
			if (m_control != null)
			{
				m_control.SelectedBeginTimeChanged -= ControlOnSelectedBeginTimeChanged;
				m_control = null;
			}
		}
	}
}
