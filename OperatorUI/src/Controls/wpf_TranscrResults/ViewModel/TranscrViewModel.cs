/*
 * Wraps a TranscribeModel of transcript sentences for binding: it re-raises the model's property
 * changes and begin-time events, and links a search bar to the sentence list. The Sentences getter
 * stamps each sentence with its header, time offset, play command, search text and a running match
 * number, then updates the searcher's Count and Current. Searcher edits raise "Sentences" through
 * a 300 ms idle action. Next and Back scan from the selected index and wrap around when nothing is
 * found. Threashold edits pass through ThreasholdWithIdle, and PreventSelectItem can block
 * SelectItem.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

using OperatorUI.Controls.wpf_TranscrResults.Wrapper;
using CommonControls.wpf_TranscrResults.Model;

using RALMEFEN.Utils;
using NetUtils.Wpf.Controls.Searcher;



namespace OperatorUI.Controls.wpf_TranscrResults.ViewModel
{
	public class TranscrViewModel : INotifyPropertyChanged, IDisposable
	{
		private TranscribeModel _transcribeModel;
		
		private IdleAction m_setThreasholdIdleAction;
		private IdleAction m_triggerSentencesChangedIdleAction;

		public event EventHandler<SelectedTimeArgs> SelectedBeginTimeChanged;
		void OnSelectedBeginTimeChanged(SelectedTimeArgs args)
		{
			if (SelectedBeginTimeChanged != null)
			{
				this.SelectedBeginTimeChanged(this, args);
			}
		}


		private bool _linked;
		
		private readonly object _lock = new object();
		private double _threasholdWithIdle;

		private DateTime _dateTimeOffset;

		private readonly SearcherViewModel m_searcher = new SearcherViewModel();
		#region SearchNext, SearchBack
		/// <summary>
		/// Selects the first sentence after startIndex that contains the search text. If none is
		/// found, i ends at Count and the selection stays as it is. Example: startIndex 2 with
		/// matches at 1 and 5 selects 5; startIndex -1 tests every sentence.
		/// </summary>
		private bool SearchNext(int startIndex)
		{
			// The Sentences refresh runs first. IsHaveSearchText depends on SearchText, which only
			// the Sentences getter assigns.
			m_triggerSentencesChangedIdleAction.Execute(true, false);

			var sentences = _transcribeModel.Sentences;

			int i = 0;
			bool found = false;
			foreach (var item in sentences)
			{
				if ((i > startIndex) && (item.IsHaveSearchText))
				{
					found = true;
					break;
				}
				i++;
			}
			if (found && (i >= 0) && (i <= sentences.Count - 1))
			{
				SelectedIndex = i;
			}

			return found;
		}
		/// <summary>
		/// Mirror of SearchNext that walks backwards, with i counting down from Count-1. Example:
		/// startIndex 4 with matches at 1 and 5 selects 1; startIndex Count tests every sentence.
		/// </summary>
		private bool SearchBack(int startIndex)
		{
			m_triggerSentencesChangedIdleAction.Execute(true, false);

			var sentences = _transcribeModel.Sentences;

			int i = sentences.Count - 1;
			bool found = false;
			foreach (var item in sentences.Reverse())
			{
				if ((i < startIndex) && (item.IsHaveSearchText))
				{
					found = true;
					break;
				}
				i--;
			}
			if (found && (i >= 0) && (i <= sentences.Count - 1))
			{
				SelectedIndex = i;
			}

			return found;
		}
		#endregion

		private object m_preventSelectItemLock = new object();
		private bool m_preventSelectItem;
		private IdleAction m_setPreventSelectItemAction;

		public TranscrViewModel()
		{
			_transcribeModel = new TranscribeModel();

			_transcribeModel.SelectedBeginTimeChanged += ModelBeginTimeChanged;
			_transcribeModel.PropertyChanged += _transcribeModel_PropertyChanged;

			m_setThreasholdIdleAction = new IdleAction(
				() =>
				{
					Threashold = ThreasholdWithIdle;
				}
			);

			m_triggerSentencesChangedIdleAction = new IdleAction(
				() =>
				{
					OnPropertyChanged("Sentences");
				}
			);

			Searcher.Changed += (object sender, MMiscLib.EventArgs<string> args) =>
			{
				m_triggerSentencesChangedIdleAction.Idle(300);
			};

			// When nothing follows the selection, searching again from -1 wraps to the first
			// match.
			Searcher.Next += (object sender, EventArgs args) =>
			{
				if (!SearchNext(SelectedIndex))
				{
					SearchNext(-1);
				}
			};

			Searcher.Back += (object sender, EventArgs args) =>
			{
				// Passing Count wraps the backward search to the last match.
				if (!SearchBack(SelectedIndex))
				{
					SearchBack(Sentences.Count);
				}
			};
		}

		void _transcribeModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e.PropertyName);

			if ((_transcribeModel.SelectedIndex >= 0) && (_transcribeModel.SelectedIndex <= _transcribeModel.Sentences.Count - 1))
			{
				// Shows the 1-based match number of the selected sentence, or 0 when it has no
				// match or nothing is selected.
				Searcher.Current = _transcribeModel.Sentences[SelectedIndex].SearchPosition;
			}
			else
			{
				Searcher.Current = 0;
			}
		}			

		void ModelBeginTimeChanged(object sender, SelectedTimeArgs args)
		{
			this.OnSelectedBeginTimeChanged(args);
		}


		public ObservableCollection<Sentence> Sentences
		{
			get
			{
				// A null search text counts as empty, and surrounding spaces are ignored.
				string searchText = ((Searcher.Text == null) ? "" : Searcher.Text.Trim());

				var sentences = _transcribeModel.Sentences;

				long searchPosition = 0;
				foreach (var item in sentences)
				{
					// Relies on each Left or Right sentence having at least one word.
					if (item.Channel == Sentence.ChannelEnum.Left)
					{
						item.HeaderText = item.Words[0].AbonentNameLeft;
					}

					if (item.Channel == Sentence.ChannelEnum.Right)
					{
						item.HeaderText = item.Words[0].AbonentNameRight;
					}

					item.DateTimeOffset = _dateTimeOffset;
					item.DoubleClickCommand = RelayCommandPlay;
					item.SearchText = searchText;
					// Matches are numbered 1, 2, 3 in list order; other sentences get 0. Example:
					// matches at indexes 0 and 2 give positions 1, 0, 2 and Count 2.
					if (item.IsHaveSearchText)
					{
						searchPosition++;
						item.SearchPosition = searchPosition;
					}
					else
					{
						item.SearchPosition = 0;
					}
				}

				Searcher.Count = searchPosition;

				if ((SelectedIndex >= 0) && (SelectedIndex <= sentences.Count - 1))
				{
					Searcher.Current = sentences[SelectedIndex].SearchPosition;
				}
				else
				{
					Searcher.Current = 0;
				}

				return sentences;
			}
		}

		public int SelectedIndex
		{
			get { return _transcribeModel.SelectedIndex; }
			set
			{
				_transcribeModel.SelectedIndex = value;
				OnPropertyChanged("SelectedIndex");
			}
		}


		public SearcherViewModel Searcher
		{
			get
			{
				return (m_searcher);
			}
		}



		public bool Linked
		{
			get
			{
				return _linked;
			}
			set
			{
				_linked = value;
				OnPropertyChanged("Linked");
				// ImageSource is raised as well, so bindings that depend on Linked read it again.
				OnPropertyChanged("ImageSource");
			}
		}


		public double Threashold
		{
			get
			{
				lock (_lock)
				{
					return _transcribeModel.Threashold;
				}
			}
			set
			{
				lock (_lock)
				{
					// Values within 0.00001 count as equal. This also ends the round trip: the
					// idle action writes ThreasholdWithIdle back into Threashold, and that write
					// returns here.
					if (Math.Abs(_transcribeModel.Threashold - value) < 0.00001) return;
					_transcribeModel.Threashold = value;
					// The lock is taken again inside ThreasholdWithIdle. Monitor locks are
					// reentrant on the same thread, so this does not deadlock.
					ThreasholdWithIdle = value;
				}
				OnPropertyChanged("Threashold");
			}
		}
		
		/// <summary>
		/// Threshold value that the UI can change often. Each change restarts the 300 ms idle
		/// action, which then copies the value into Threashold.
		/// </summary>
		public double ThreasholdWithIdle
		{
			get
			{
				lock (_lock)
				{
					return _threasholdWithIdle;
				}
			}
			set
			{
				lock (_lock)
				{
					if (Math.Abs(_threasholdWithIdle - value) < 0.00001) return;
					_threasholdWithIdle = value;
					m_setThreasholdIdleAction.Idle(300);
				}
				OnPropertyChanged("ThreasholdWithIdle");
			}
		}

		public DateTime DateTimeOffset
		{
				get
				{
					return _dateTimeOffset;
				}
				set
				{
					_dateTimeOffset = value;
					OnPropertyChanged("DateTimeOffset");
				}
		}

		public bool PreventSelectItem
		{
			get
			{
				lock (m_preventSelectItemLock)
				{
					return(m_preventSelectItem);
				}
			}
			set
			{
				// Setting true stops any pending release and blocks selection at once.
				if (value)
				{
					if (m_setPreventSelectItemAction != null)
					{
						m_setPreventSelectItemAction.Stop();
					}

					lock (m_preventSelectItemLock)
					{
						m_preventSelectItem = true;
					}
				}
				else
				{
					if (m_preventSelectItem)
					{
						// The release action is created on first use and reused afterwards. It
						// only clears the flag under its lock.
						if (m_setPreventSelectItemAction == null)
						{
							m_setPreventSelectItemAction = new IdleAction(
								() =>
								{
									lock (m_preventSelectItemLock)
									{
										m_preventSelectItem = false;
									}
								}
							);
						}
						m_setPreventSelectItemAction.Idle(2000);
						m_setPreventSelectItemAction.Execute(true, true);
					}
				}
			}
		}

		public void ShowResult(TranscrResultWrapper listResults)
		{
			_transcribeModel.ShowResult(listResults);
		}

		public bool SelectItem(int posMS)
		{
			// While selection is blocked, the call does nothing and returns false, so the caller
			// can tell the position was not applied.
			if (PreventSelectItem) return(false);

			_transcribeModel.SelectItem(posMS);

			return(true);
		}


		private RelayCommand<object> m_relayCommandPlay;
		public Action<Int32> PlayerPlayAction { get; set; }
		public RelayCommand<object> RelayCommandPlay
		{
			get
			{
				// Created once and reused, so every sentence shares the same command instance.
				return(m_relayCommandPlay ??
					(
						m_relayCommandPlay = new RelayCommand<Object>(((o) =>
							{
								if (PlayerPlayAction != null)
								{
									Int32 startFromMs = 0;
									// BeginTime is taken as seconds and turned into whole
									// milliseconds, so 12.345 becomes 12345. With nothing
									// selected, playback starts at 0.
									if (this.SelectedIndex >= 0)
									{
										// Reading Sentences here runs its getter, which stamps
										// every sentence again.
										startFromMs = (Int32)(this.Sentences[this.SelectedIndex].BeginTime * 1000);
									}
									PlayerPlayAction.Invoke(startFromMs);
								}
							}
						))
					)
				);
			}
		}

		

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}


		#region IDisposable Members
		public void Dispose()
		{
			// Detaches from the model and disposes each idle action once, nulling the fields so a
			// second Dispose skips them. Any exception is logged, not thrown.
			try
			{
				this._transcribeModel.SelectedBeginTimeChanged -= ModelBeginTimeChanged;
				this._transcribeModel.PropertyChanged -= _transcribeModel_PropertyChanged;
				if (m_setThreasholdIdleAction != null)
				{
					m_setThreasholdIdleAction.Dispose();
					m_setThreasholdIdleAction = null;
				}
				if (m_triggerSentencesChangedIdleAction != null)
				{
					m_triggerSentencesChangedIdleAction.Dispose();
					m_triggerSentencesChangedIdleAction = null;
				}
				if (m_setPreventSelectItemAction != null)
				{
					m_setPreventSelectItemAction.Dispose();
					m_setPreventSelectItemAction = null;
				}
			}
			catch (Exception ex)
			{
				Log.Instance.Exception(ex).Error("TranscrViewModel>Dispose");
			}
		}
		#endregion

	}
}
