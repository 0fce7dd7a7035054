using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using OperatorUI.Controls.wpf_TranscrResults.Wrapper;

// The transcript model of the karaoke view. It takes the call's result wrapper of OperatorUI, so it is built with OperatorUI
// (in the namespace the view model names) rather than in lib/.
namespace CommonControls.wpf_TranscrResults.Model
{
	/// <summary>
	/// A position in the record, in milliseconds from its start
	/// </summary>
	public class SelectedTimeArgs : EventArgs
	{
		public SelectedTimeArgs(int posMs)
		{
			PosMs = posMs;
		}

		public int PosMs { get; private set; }
	}

	/// <summary>
	/// A recognised word: its channel, times in seconds from the record's start and the speakers' names
	/// </summary>
	public class Word
	{
		public string Text { get; set; }
		public Sentence.ChannelEnum Channel { get; set; }
		public double BeginTime { get; set; }
		public double EndTime { get; set; }
		public string AbonentNameLeft { get; set; }
		public string AbonentNameRight { get; set; }
	}

	/// <summary>
	/// Words of one channel said without a pause longer than the threshold
	/// </summary>
	public class Sentence : INotifyPropertyChanged
	{
		public enum ChannelEnum
		{
			Left,
			Right
		}

		private string m_searchText;

		public Sentence(ChannelEnum channel, List<Word> words)
		{
			Channel = channel;
			Words = words;
		}

		public ChannelEnum Channel { get; private set; }
		public List<Word> Words { get; private set; }
		public string HeaderText { get; set; }
		public DateTime DateTimeOffset { get; set; }
		public ICommand DoubleClickCommand { get; set; }
		public long SearchPosition { get; set; }

		public double BeginTime
		{
			get { return Words[0].BeginTime; }
		}

		public double EndTime
		{
			get { return Words[Words.Count - 1].EndTime; }
		}

		public string Text
		{
			get { return string.Join(" ", Words.Select(w => w.Text)); }
		}

		public string SearchText
		{
			get { return m_searchText; }
			set
			{
				m_searchText = value;
				OnPropertyChanged("SearchText");
				OnPropertyChanged("IsHaveSearchText");
			}
		}

		public bool IsHaveSearchText
		{
			get { return !string.IsNullOrEmpty(m_searchText) && Text.IndexOf(m_searchText, StringComparison.CurrentCultureIgnoreCase) >= 0; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>
	/// The transcript of a call as sentences: a new sentence starts where the channel changes or the pause
	/// between words exceeds Threashold (seconds). The selected sentence follows the playing position
	/// (SelectItem); a selection made in the view reports its begin time (SelectedBeginTimeChanged).
	/// </summary>
	public class TranscribeModel : INotifyPropertyChanged
	{
		private TranscrResultWrapper m_result;
		private double m_threashold = 1;
		private int m_selectedIndex = -1;

		public TranscribeModel()
		{
			Sentences = new ObservableCollection<Sentence>();
		}

		public event EventHandler<SelectedTimeArgs> SelectedBeginTimeChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		public ObservableCollection<Sentence> Sentences { get; private set; }

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set
			{
				if (m_selectedIndex == value)
					return;
				m_selectedIndex = value;
				OnPropertyChanged("SelectedIndex");
				if (value >= 0 && value < Sentences.Count && SelectedBeginTimeChanged != null)
					SelectedBeginTimeChanged(this, new SelectedTimeArgs((int)(Sentences[value].BeginTime * 1000)));
			}
		}

		public double Threashold
		{
			get { return m_threashold; }
			set
			{
				m_threashold = value;
				Build();
				OnPropertyChanged("Threashold");
			}
		}

		public void ShowResult(TranscrResultWrapper result)
		{
			m_result = result;
			Build();
		}

		/// <summary>
		/// Selects the sentence playing at posMS without reporting it back as a selection
		/// </summary>
		public void SelectItem(int posMS)
		{
			int index = -1;
			for (int i = 0; i < Sentences.Count && Sentences[i].BeginTime * 1000 <= posMS; i++)
				index = i;
			if (index == m_selectedIndex)
				return;
			m_selectedIndex = index;
			OnPropertyChanged("SelectedIndex");
		}

		private void Build()
		{
			Sentences.Clear();
			m_selectedIndex = -1;
			if (m_result == null)
				return;
			List<Word> current = null;
			foreach (var word in m_result.Words.OrderBy(w => w.BeginTime))
			{
				if (current == null || current[0].Channel != word.Channel || word.BeginTime - current[current.Count - 1].EndTime > m_threashold)
				{
					current = new List<Word>();
					Sentences.Add(new Sentence(word.Channel, current));
				}
				current.Add(word);
			}
			OnPropertyChanged("Sentences");
		}

		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
