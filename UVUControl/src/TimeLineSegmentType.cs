/*
 * Distinguishes video segments from audio segments on a time line.
 */
using System.Windows.Forms;

namespace UVUControl {
	public enum TimeLineSegmentType {
		Video,
		Audio
	}
}
