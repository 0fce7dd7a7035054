/*
 * Holds one step of a moving ball's path: a direction index, plus the cell it leaves and the cell
 * it enters.
 */
using System.Drawing;

namespace ColorLines
{
	/// <summary>
	/// Ball moving info
	/// </summary>
	public class BallMoveInfo
	{
		/// <summary>
		/// Row index into the four-entry neighbour offset table that the path back-trace walks.
		/// </summary>
		public      int     Direction;

		public      Point   From;

		public      Point   To;

		public BallMoveInfo(int direction, Point from, Point to)
		{
			Direction = direction;
			From = from;
			To = to;
		}
	}
}
