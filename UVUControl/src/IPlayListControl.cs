/*
 * Contract for a control that opens an SL2PlayList, reports its time span and position, and steps
 * through or repeats the list.
 */
using System;

namespace UVUControl {
	using UVStream;

	public interface IPlayListControl {
		void Open(SL2PlayList pl);
		DateTime TimeStart { get; }
		DateTime TimeCurrent { get; }
		DateTime TimeEnd { get; }
		double TimePosition { get; set; }
		double TimeDuration { get; }

		void PlayListNext();
		bool CanPlayListNext { get; }
		void PlayListPrev();
		bool CanPlayListPrev { get; }

		bool PlayListRepeat { get; set; }
	}
}
