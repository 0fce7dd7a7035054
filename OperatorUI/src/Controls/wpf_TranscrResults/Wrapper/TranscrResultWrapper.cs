using System.Collections.Generic;
using CommonControls.wpf_TranscrResults.Model;

namespace OperatorUI.Controls.wpf_TranscrResults.Wrapper
{
	/// <summary>
	/// The recognised words of a call (both channels), as the karaoke view shows them
	/// </summary>
	public class TranscrResultWrapper
	{
		public TranscrResultWrapper(IEnumerable<Word> words)
		{
			Words = new List<Word>(words);
		}

		public List<Word> Words { get; private set; }
	}
}
