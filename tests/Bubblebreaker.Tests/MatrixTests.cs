/*
 * Checks the bubble game's board rules. A helper builds a board from rows of colour numbers, where
 * 0 means an empty cell, and another helper reads it back for comparison. The tests cover scoring
 * a turn, bubbles falling, columns shifting, turns that do nothing, detecting game over and
 * filling a new board.
 */
using System.Linq;
using Bubblebreaker;
using Xunit;

namespace Bubblebreaker.Tests
{
    /// <summary>
    /// The game rules: a turn pops a group of two or more, scores n*(n-1), bubbles fall, empty
    /// columns gather on the left.
    /// </summary>
    public class MatrixTests
    {
        private static Matrix Grid(params int[][] _rows)
        {
            // The constructor takes the width first, then the height, while the indexer takes a
            // row, then a column. All rows are assumed to be as long as the first.
            var matrix = new Matrix(_rows[0].Length, _rows.Length);
            for (int i = 0; i < _rows.Length; i++)
                for (int j = 0; j < _rows[i].Length; j++)
                    matrix[i, j] = _rows[i][j];
            return matrix;
        }

        private static int[][] Cells(Matrix _matrix)
        {
            return Enumerable.Range(0, _matrix.rows)
                .Select(i => Enumerable.Range(0, _matrix.columns).Select(j => _matrix[i, j]).ToArray()).ToArray();
        }

        [Fact]
        public void Turn_PopsTheGroup_ScoresIt_AndTheBubblesAboveFall()
        {
            var matrix = Grid(new[] { 2, 3 },
                              new[] { 1, 1 },
                              new[] { 1, 4 });
            int updates = 0;
            matrix.OnUpdated += (s, e) => updates++;

            // The cell at row 1, column 0 is part of three connected 1s, so n = 3 and the score is
            // 3 * 2 = 6. In column 0, the 2 falls to the bottom; in column 1, the 3 falls onto the
            // 4.
            Assert.Equal(6, matrix.MakeTurn(1, 0));

            Assert.Equal(new[] { new[] { 0, 0 }, new[] { 0, 3 }, new[] { 2, 4 } }, Cells(matrix));
            // The single turn raises OnUpdated three times.
            Assert.Equal(3, updates);
        }

        [Fact]
        public void Turn_ThatEmptiesAColumn_ShiftsTheColumnsLeftOfItToTheRight()
        {
            var matrix = Grid(new[] { 1, 2, 3 },
                              new[] { 1, 2, 3 },
                              new[] { 3, 2, 1 });

            // Column 1 is all 2s, so n = 3 and the score is 6. The column empties, column 0 moves
            // right into its place, and column 0 is left empty.
            Assert.Equal(6, matrix.MakeTurn(0, 1));

            Assert.Equal(new[] { new[] { 0, 1, 3 }, new[] { 0, 1, 3 }, new[] { 0, 3, 1 } }, Cells(matrix));
        }

        [Fact]
        public void Turn_OnASingleBubbleOrAnEmptyCell_ScoresNothingAndChangesNothing()
        {
            var matrix = Grid(new[] { 0, 2 },
                              new[] { 1, 3 });

            // Row 1, column 0 holds a 1 with no same-coloured neighbour, and row 0, column 0 is
            // empty, so both turns score 0.
            Assert.Equal(0, matrix.MakeTurn(1, 0));
            Assert.Equal(0, matrix.MakeTurn(0, 0));
            // A lone bubble's group holds just that one cell.
            Assert.Single(matrix.GetCellsForTurn(1, 1));

            Assert.Equal(new[] { new[] { 0, 2 }, new[] { 1, 3 } }, Cells(matrix));
        }

        [Fact]
        public void GameIsOver_OnlyWhenNoTwoNeighboursShareAColour()
        {
            var open = Grid(new[] { 1, 2 },
                            new[] { 3, 2 });
            var over = Grid(new[] { 1, 2 },
                            new[] { 2, 0 });

            Assert.False(open.IsGameOver);
            Assert.True(over.IsGameOver);
        }

        [Fact]
        public void NewGame_FillsEveryCellWithOneOfTheColours()
        {
            // The board is 6 columns by 5 rows. Filling it with 4 colours must put a value from 1
            // to 4 in every cell, leaving none empty.
            var matrix = new Matrix(6, 5);
            matrix.InitMatrixWithNumber(4);

            Assert.All(Cells(matrix).SelectMany(x => x), c => Assert.InRange(c, 1, 4));
        }
    }
}
