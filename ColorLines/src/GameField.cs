using System;
using System.Collections.Generic;
using System.Text;
using RALMEFEN.Utils;

namespace ColorLines
{
	/// <summary>
	/// GameField logic
	/// </summary>
	public class GameField
	{
		/// <summary>
		/// Callback when field cells visible state changed 
		/// </summary>
		/// <param name="show"></param>
		/// <param name="cells"></param>
		public delegate void DelegateBallsVisibleChanged(bool show, List<FieldCell> cells);

		public delegate void DelegateBallMove(int colorIndex, List<BallMoveInfo> ballMoveInfos);

		public  event DelegateBallMove          OnBallMove;
		public  event DelegateBallsVisibleChanged OnBallsVisibleChanged;

		/// <summary>
		/// Caps breadth-first rings, so a target more than 100 steps away is reported unreachable.
		/// </summary>
		private static readonly int MAX_TRACE_STEPS = 100;

		/// <summary>
		/// Game Field 2D array info
		/// </summary>
		private FieldCell[,] m_Field;

		public FieldCell[,] Field
		{
			get { return m_Field; }
		}

		/// <summary>
		/// Colors total
		/// </summary>
		private int m_Colors;


		/// <summary>
		/// Size
		/// </summary>
		private int m_Width;

		public int Width
		{
			get { return m_Width; }
		}

		private int m_Height;

		public int Height
		{
			get { return m_Height; }
		}

		private int m_GameScore;

		public int GameScore
		{
			get { return m_GameScore; }
		}

		/// <summary>
		/// next generated color indexes
		/// </summary>
		private int[] m_NextColor = new int[3];

		public int[] NextColor
		{
			get { return m_NextColor; }
		}

		/// <summary>
		/// select index
		/// </summary>
		private int m_SelectedX = -1;

		public int SelectedX
		{
			get { return m_SelectedX; }

		}

		private int m_SelectedY = -1;

		public int SelectedY
		{
			get { return m_SelectedY; }
		}

		/// <summary>
		/// Cell move offset index
		/// </summary>
		private int[,] m_MoveCellOffset = new int[,]
			{
				{  1,  0 },
				{  0,  1 },
				{  0, -1 },
				{ -1, +0 },
			};

		/// <summary>
		/// Rows are {dy, dx}, four-neighbour moves only, no diagonals.
		/// </summary>
		private int[,] m_CellOffset = new int[,]
			{
				{ -1,  0 },     // Top
				{  0, -1 },     // Left
				{  0,  1 },     // Right
				{  1, +0 },     // Bottom
			};

		/// <summary>
		/// Cell remove check vectors
		/// </summary>
		private int[,] m_CellVector = new int[,]
			{
				{  0,  1 },     // Horizontal
				{  1,  1 },     // Diagonal
				{  1,  0 },     // Vertical
				{  1, -1 },     // AntiDiagonal
			};

		/// <summary>
		/// Random generator
		/// </summary>
		private Random m_Random = new Random(Environment.TickCount);

		/// <summary>
		/// The array is indexed [y, x], so the height comes first.
		/// </summary>
		public GameField(int width, int heigth, int colors)
		{
			m_Width = width;
			m_Height = heigth;
			m_Colors = colors;

			m_Field = new FieldCell[heigth, width];
			for (int y = 0; y < m_Height; y++)
			{
				for (int x = 0; x < m_Width; x++)
				{
					m_Field[y, x] = new FieldCell();
				}
			}

			for (int i = 0; i < m_NextColor.Length; i++)
			{
				// Colours are drawn from 1..colors because 0 is reserved for an empty cell.
				m_NextColor[i] = m_Random.Next(m_Colors) + 1;
			}
		}

		#region Check
		private bool CellTrace(int baseX, int baseY)
		{
			FieldCell cell = m_Field[baseY, baseX];
			if (cell.IsEmpty)
				return false;

			bool needRemove = false;
			int cellColor = cell.ColorIndex;

			for (int vectorIndex = 0; vectorIndex < m_CellVector.GetLength(0); vectorIndex++)
			{
				int cellY = baseY;
				int cellX = baseX;
				int i;
				// Looks for four more same-coloured balls forward from the base, so only runs of
				// five or more count.
				for (i = 0; i < 4; i++)
				{
					cellY += m_CellVector[vectorIndex, 0];
					cellX += m_CellVector[vectorIndex, 1];
					//check range
					if (cellX < 0 || cellX >= m_Width || cellY < 0 || cellY >= m_Height)
						break;

					cell = m_Field[cellY, cellX];
					if (cell.IsEmpty || cell.ColorIndex != cellColor)
						break;
				}

				// A run starting here is long enough; mark it to its real end, since it may exceed
				// five.
				if (i >= 4)
				{
					cellY = baseY;
					cellX = baseX;
					while(true)
					{
						cellY += m_CellVector[vectorIndex, 0];
						cellX += m_CellVector[vectorIndex, 1];
						//check range
						if (cellX < 0 || cellX >= m_Width || cellY < 0 || cellY >= m_Height)
							break;

						cell = m_Field[cellY, cellX];
						if (cell.IsEmpty || cell.ColorIndex != cellColor)
							break;

						cell.NeedRemove = true;

						needRemove = true;
					}

					// The base cell is marked too; a run found from its first ball covers the
					// whole line, and overlapping runs just re-mark cells.
					cell = m_Field[baseY, baseX];
					cell.NeedRemove = true;
				}
			}

			return needRemove;
		}

		/// <summary>
		/// Test condition and remove balls
		/// </summary>
		/// <returns></returns>
		private bool CheckField()
		{
			bool match = false;
			for (int y = 0; y < m_Height; y++)
				for (int x = 0; x < m_Width; x++)
				{
					// Every cell is scanned before anything is cleared, so crossing lines are all
					// counted in one pass.
					if (CellTrace(x, y))
					{
						match = true;
					}
				}

			if (match)
			{
				List<FieldCell> cells = new List<FieldCell>(10);
				int removeCount = 0;

				for (int y = 0; y < m_Height; y++)
				for (int x = 0; x < m_Width; x++)
				{
					FieldCell cell = m_Field[y, x];
					if (cell.NeedRemove)
						cells.Add(cell);
				}

				//remove wiht show
				if (OnBallsVisibleChanged != null)
					OnBallsVisibleChanged(false, cells);
				foreach (FieldCell cell in cells)
				{
					cell.ColorIndex = 0;
					cell.NeedRemove = false;
					removeCount++;
				}

				//Score rule
				int compensation = removeCount - 5;
				// Five balls score 5, six score 6+2=8, seven score 7+4=11.
				m_GameScore += removeCount + compensation*2;

				Log.Instance.Debug("GameField.CheckField: GameScore: {0}.", m_GameScore);
			}
			return match;
		}
		#endregion

		#region Move
        /// <summary>
		/// Call by StepTrace to trace cells
		/// </summary>
		/// <param name="baseX"></param>
		/// <param name="baseY"></param>
		/// <param name="toX"></param>
		/// <param name="toY"></param>
		/// <param name="step"></param>
		/// <returns></returns>
		private bool CellTrace(int baseX, int baseY, int toX, int toY, int step)
        {
			for (int i = 0; i < m_CellOffset.GetLength(0); i++)
			{
				int y = baseY + m_CellOffset[i, 0];
				int x = baseX + m_CellOffset[i, 1];
				if (x < 0 || x >= m_Width || y < 0 || y >= m_Height)
					continue;

				FieldCell cell = m_Field[y, x];
				// A cell is claimed only by the first ring that reaches it, which keeps the step
				// values minimal.
				if(cell.IsEmpty && cell.TraceStep == 0)
				{
					cell.TraceStep = step + 1;
					if (x == toX && y == toY)
						return true;
				}
        	}
			return false;
        }

		/// <summary>
		/// Back trace the selected to destination
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		private void SaveMovePath(int x, int y)
		{
			m_BallMoveCells.Clear();

			FieldCell cell = m_Field[y, x];
			// Walks back from the target's step downward; each step picks a neighbour one step
			// lower.
			int traceStep = cell.TraceStep - 1;

			int ballColor = cell.ColorIndex;
			while(traceStep >= 1)
			{
				for (int i = 0; i < m_CellOffset.GetLength(0); i++)
				{
					int cellY = y + m_CellOffset[i, 0];
					int cellX = x + m_CellOffset[i, 1];
					if (cellX < 0 || cellX >= m_Width || cellY < 0 || cellY >= m_Height)
						continue;

					cell = m_Field[cellY, cellX];
					if(cell.TraceStep == traceStep)
					{
						// Colours each cell on the way back with the target's colour, leaving the
						// ball's colour along the path.
						cell.ColorIndex = ballColor;
						m_BallMoveCells.Add(new BallMoveInfo(i, new System.Drawing.Point(x, y), new System.Drawing.Point(cellX, cellY)));

						x = cellX;
						y = cellY;

						// The start cell (step 1) ends the walk and gets no animation offset.
						if (traceStep-- == 1)
							break;

						cell.OffsetY = m_CellOffset[i, 0]*16;
						cell.OffsetX = m_CellOffset[i, 1]*16;
					}
				}
			}

			// Steps were gathered target-first; reversing gives the order from the selected ball
			// to the destination.
			m_BallMoveCells.Reverse();
		}

		/// <summary>
		/// Write field trace step to Log.debug
		/// </summary>
		private void LogField()
		{
			StringBuilder builder = new StringBuilder();
			for (int y = 0; y < m_Height; y++)
			{
				builder.Append('\n');
				for (int x = 0; x < m_Width; x++)
				{
					FieldCell cell = m_Field[y, x];
					// Readable only while step values stay below 10.
					char cellChar = (char)('0' + cell.TraceStep);
					builder.AppendFormat("{0}, ", cellChar);
				}
			}

			Log.Instance.Debug(builder.ToString());
		}

		/// <summary>
		/// Try to trace 1 step
		/// </summary>
		/// <param name="toX"></param>
		/// <param name="toY"></param>
		/// <param name="step"></param>
		/// <returns></returns>
		private bool StepTrace(int toX, int toY, int step)
        {
			for (int y = 0; y < m_Height; y++)
				for (int x = 0; x < m_Width; x++)
                {
					// Expands only cells on the current frontier ring, so each pass grows the
					// search by one step.
					if (m_Field[y, x].TraceStep != step)
						continue;

					if (CellTrace(x, y, toX, toY, step))
						return true;
                }
			return false;
        }

		/// <summary>
		/// Clear trace step and prepare to trace
		/// </summary>
		private void ClearTrace()
        {
			for (int y = 0; y < m_Height; y++)
				for (int x = 0; x < m_Width; x++)
                    m_Field[y, x].TraceStep = 0;
        }  

		/// <summary>
		/// ball move list
		/// </summary>
		List<BallMoveInfo> m_BallMoveCells = new List<BallMoveInfo>();

		/// <summary>
		/// Trace from (fromX, fromY) and find path to (toX, toY)
		/// </summary>
        private bool Trace(int fromX, int fromY, int toX, int toY)
        {
			// Stale step values from an earlier search would block cells or fake a path.
			ClearTrace();

            FieldCell cell = m_Field[fromY, fromX];
            // The start ball is not empty, so marking it 1 keeps it from being claimed as a free
            // cell.
            cell.TraceStep = 1;

			// The colour is read here, before the path walk changes any cells.
			int traceBallIndex = cell.ColorIndex;

            for (int i = 0; i < MAX_TRACE_STEPS; i++)
            {
				if (StepTrace(toX, toY, i + 1))
                {
					SaveMovePath(toX, toY);
					if (OnBallMove != null)
						OnBallMove(traceBallIndex, m_BallMoveCells);
					return true;
                }
            }
			return false;
        }
		#endregion

		/// <summary>
		/// Put ball to a random empty position, return false if not enouth space
		/// </summary>
		/// <param name="color"></param>
		/// <param name="placedCells"></param>
		/// <returns></returns>
		private bool PlaceBall(int color, List<FieldCell> placedCells)
		{
            int emptyCount = 0;
			int x, y;
            for (y = 0; y < m_Height; y++)
			{
				for (x = 0; x < m_Width; x++)
				{
					if (m_Field[y, x].IsEmpty)
						emptyCount++;
				}
			}

            if (emptyCount == 0)
                return false;

            int randIndex = 0;

            // Random.Next(1) would always return 0, so the single-cell case just uses 0.
            if (emptyCount > 1)
                randIndex = m_Random.Next(emptyCount);

            if (emptyCount == 0)
                return false;

            FieldCell cell = null;
            for (y = 0; y < m_Height; y++)
            {
                for (x = 0; x < m_Width; x++)
                {
                    if (m_Field[y, x].IsEmpty)
                    {
                        // Counts down through empty cells in row order to the randomly chosen one.
                        if (randIndex-- == 0)
                        {
                            cell = m_Field[y, x];
							placedCells.Add(cell);
                            break;
                        }
                    }
                }
                if (cell != null)
                    break;
            }

            // Cannot happen while randIndex stays below the empty count found above.
            if (cell == null)
                throw new System.ApplicationException("Logic error!");

            cell.ColorIndex = color;

            return true;
		}
		
		/// <summary>
		/// Test if have space left
		/// </summary>
		/// <returns></returns>
		private bool HaveAnyEmpty()
		{
			for (int y = 0; y < m_Height; y++)
				for (int x = 0; x < m_Width; x++)
				{
					if (m_Field[y, x].IsEmpty)
						return true;
				}

			return false;
		}

		/// <summary>
		/// Select (x, y) as selected position
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public bool Select(int x, int y)
		{
			//Range fix
			if (x < 0 || x >= m_Width || y < 0 || y >= m_Height)
				return false;

			FieldCell cell = m_Field[y, x];
			if(cell.IsEmpty)
				return false;

			//select
			m_SelectedX = x;
			m_SelectedY = y;
			return true;
		}

		/// <summary>
		/// Move selected to (x,y)
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public bool Move(int x, int y)
		{
			//Range fix
			if (x < 0 || x >= m_Width || y < 0 || y >= m_Height)
				return false;

			if (m_SelectedX < 0 || m_SelectedY < 0)
				return false;

			// The destination has to be empty; the search also only enters empty cells.
			if (!m_Field[y, x].IsEmpty)
				return false;

			return Trace(m_SelectedX, m_SelectedY, x, y);
		}

		/// <summary>
		/// Pass to next turn
		/// </summary>
		/// <returns></returns>
		public bool NexTurn()
		{
			//Check
			if (CheckField())
			{
				m_SelectedX = -1;
				m_SelectedY = -1;
				return true;
			}

			//Place
			List<FieldCell> placedCells = new List<FieldCell>(10);
			for (int i = 0; i < 3; i++)
			{
				// Running out of room part-way leaves the balls already placed on the field.
				if (!PlaceBall(m_NextColor[i], placedCells))
					return false;
			}

			//Game Over fix
			if (!HaveAnyEmpty())
				return false;


			//Show place anim
			if (this.OnBallsVisibleChanged != null)
				OnBallsVisibleChanged(true, placedCells);
			//Show Check result
			CheckField();

			//Generate next
			for (int i = 0; i < m_NextColor.Length; i++)
			{
				m_NextColor[i] = m_Random.Next(m_Colors) + 1;
			}

			//Clear Select
			m_SelectedX = -1;
			m_SelectedY = -1;
			return true;
		}
	}
}
