/*
 * Holds the bubble grid as a DataTable of int cells, indexed row first and column second, where 0
 * means empty and 1 and up are colors. A turn works in stages. A flood fill measures the connected
 * same-color group, the group is cleared and scored, bubbles fall down, and empty columns move
 * right. OnUpdated is raised after each stage. Cells hold no int until InitMatrixWithNumber or
 * Clear fills them, so one of these must run before anything reads the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Data;

namespace Bubblebreaker
{
    class Matrix
    {
        public event EventHandler OnUpdated;

        DataTable table;

        public DataTable Table
        {
            get { return table; }
        }
      
        /// <summary>
        /// TRY_COLOR is a temporary marker for GetCellsForTurn; it works only because real colors
        /// are always 1 or more.
        /// </summary>
        private static readonly int TRY_COLOR = -1, EMPTY_COLOR = 0;

        /// <summary>
        /// Scans every non-empty cell and flood-tests its group; the game ends when no group has at
        /// least two bubbles.
        /// </summary>
        public bool IsGameOver
        {
            get{
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        if (this[i, j] != EMPTY_COLOR && GetCellsForTurn(i, j).Count > 1)
                            return false;
                    }
                }
                return true;
            }
        }

        public int rows
        {
            get { return table.Rows.Count; }
        }

        public int columns
        {
            get { return table.Columns.Count; }
        }

        /// <summary>
        /// x selects the DataRow and y the column; reading a cell that was never assigned fails the
        /// int cast.
        /// </summary>
        public int this[int x, int y]
        {
            get
            {
                return (int) table.Rows[x][y];
            }
            set
            {
                table.Rows[x][y] = value;
            }
        }
        
        /// <summary>
        /// Columns are named "0", "1", … and typed int; each row is added with no values.
        /// </summary>
        public Matrix(int columns, int rows)
        {
            table = new DataTable();
            for (int i = 0; i < columns; i++)
            {
                DataColumn column = new DataColumn(i.ToString(), typeof(int));
                table.Columns.Add(column);
            }
            for (int j = 0; j < rows; j++)
            {
                table.Rows.Add(new object[] { });
            }
        }



        public void InitMatrixWithNumber(int colorNumber)
        {
            Random rand = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++ )
                {
                    // Next(colorNumber) gives 0..colorNumber-1, so cells get colors 1..colorNumber
                    // and never EMPTY_COLOR or TRY_COLOR.
                    this[i,j] = rand.Next(colorNumber) + 1;
                }
            }
        }

        public List<KeyValuePair<int,int>> GetCellsForTurn(int x, int y)
        {
          int value = this[x, y];
          if (value == EMPTY_COLOR)
            return new List<KeyValuePair<int, int>>();

          // Marks the group with TRY_COLOR, collects the marked cells, then fills from the same
          // cell with the original value. This restores the grid because the marked region is
          // connected and now holds only TRY_COLOR; a lone bubble returns a list of one.
          FloodFill(x, y, TRY_COLOR); // try turn as flood-fill
          List<KeyValuePair<int, int>> markedCells = GetCellsByValue(TRY_COLOR); // what to delete in this try
          FloodFill(x, y, value); // restore all bubles back

          return markedCells;
        }

        private List<KeyValuePair<int, int>> GetCellsByValue(int value)
        {
          List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
          for (int i = 0; i < rows; i++)
          {
            for (int j = 0; j < columns; j++)
            {
              if (this[i, j] == value)
                list.Add(new KeyValuePair<int, int>(i, j));
            }
          }
          return list;
        }

        private void FloodFillStep(int x, int y, int targetValue, int replacementValue, ref int count)
        {
          // Stops outside the grid, on a different value, or on a cell that already has the
          // replacement, so filling with the value already there changes nothing. Recursion depth
          // grows with the group's size.
          if ((x < 0) || (x > rows - 1) || (y < 0) || (y > columns - 1) || this[x, y] != targetValue || this[x,y] == replacementValue)
            return;

          this[x, y] = replacementValue;
          count++;
          FloodFillStep(x - 1, y, targetValue, replacementValue, ref count);
          FloodFillStep(x + 1, y, targetValue, replacementValue, ref count);
          FloodFillStep(x, y - 1, targetValue, replacementValue, ref count);
          FloodFillStep(x, y + 1, targetValue, replacementValue, ref count);
        }

        /// <summary>
        /// Returns how many cells were changed, which MakeTurn uses as the group size for scoring.
        /// </summary>
        private int FloodFill(int x, int y, int replacementValue)
        {
            int result = 0;
            FloodFillStep(x, y, this[x, y], replacementValue, ref result);
            return result;
        }

        public int MakeTurn(int x, int y)
        {
          // Groups of one and empty cells score 0 and leave the grid unchanged.
          if (GetCellsForTurn(x, y).Count <= 1)
            return 0;

          // e.g. clearing 4 connected bubbles scores 4 × 3 = 12.
          int res = ScoreByCount(FloodFill(x, y, EMPTY_COLOR));
          UpdateField();
          // Sleep(0) gives up the rest of the time slice between redraw stages.
          Thread.Sleep(0);
          PullDownAllColumns();
          UpdateField();
          Thread.Sleep(0);
          MoveEmptyColumns();
          UpdateField();
          return res;
        }

        private void UpdateField()
        {
            if (OnUpdated != null)
                OnUpdated(this, null);
        }

        public int ScoreByCount(int processedCellcCount)
        {
          return processedCellcCount * (processedCellcCount - 1);
        }

        public override string ToString()
        {
            StringBuilder stb = new StringBuilder((rows + 1) * 2 * columns + 10);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    stb.Append(this[i,j]);
                    stb.Append(' ');
                }
                stb.Append(Environment.NewLine);
            }
            return stb.ToString();
        }

        /// <summary>
        /// Walks each column from the bottom; at each empty cell it swaps in the nearest bubble
        /// above. When none remains above, the rest of the column is empty. E.g. top-to-bottom
        /// [2,0,3,0] becomes [2,0,0,3], then [0,0,2,3].
        /// </summary>
        private void PullDownAllColumns()
        {
            for (int j = 0; j < columns; j++)
            {
                for (int i = rows - 1; i >= 0; i--)
                {
                    if (this[i, j] == EMPTY_COLOR)
                    {
                        int newValueIndex = -1;
                        for (int k = i; k >= 0; k--)
                        {
                            if (this[k, j] != EMPTY_COLOR)
                            {
                                newValueIndex = k;
                                break;
                            }
                        }
                        if (newValueIndex == -1)
                            break;
                        int temp = this[i, j];
                        this[i, j] = this[newValueIndex, j];
                        this[newValueIndex, j] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Scanning left to right, each empty column is overwritten by shifting the columns left of
        /// it one place right. E.g. [A,E,E,B] becomes [E,A,E,B], then [E,E,A,B], packing bubbles to
        /// the right.
        /// </summary>
        private void MoveEmptyColumns()
        {
            for (int j = 0; j < columns; j++)
            {
                if (IsEmptyColumn(j)) 
                    MoveAllColumnsRight(j);
            }
        }

        private bool IsEmptyColumn(int column)
        {
            // After PullDownAllColumns any bubble sits at the bottom, so starting there rejects a
            // non-empty column at its first check.
            for (int i = rows - 1; i >= 0; i--)
            {
                if (this[i, column] != EMPTY_COLOR)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Copies from right to left so each cell is read before it is overwritten; column 0 is
        /// left empty in every row.
        /// </summary>
        private void MoveAllColumnsRight(int column)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = column; j > 0; j--)
                {
                    this[i, j] = this[i, j - 1];
                }
                this[i, 0] = EMPTY_COLOR;
            }
        }

        /// <summary>
        /// Also serves as the first fill after construction, putting EMPTY_COLOR into the
        /// unassigned cells.
        /// </summary>
        internal void Clear()
        {
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < columns; j++)
                    this[i, j] = EMPTY_COLOR;
        }
    }
}
