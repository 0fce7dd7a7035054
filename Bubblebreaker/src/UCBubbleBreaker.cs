/*
 * Plays a bubble game on a grid of numbered cells held by Matrix. Create builds and fills a new
 * matrix and repaints whenever the matrix reports an update. A left click is mapped to a cell, and
 * MakeTurn returns the points added to the score. When the game ends, the score is recorded if a
 * file is set and then passed to OnGameOver.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bubblebreaker
{
    /// <summary>
    /// The game field: draws the Matrix as coloured bubbles; a click pops the group under the mouse,
    /// adds its score and, when no group is left, ends the game.
    /// </summary>
    public class UCBubbleBreaker : UserControl
    {
        public delegate void GameOverDelegate(int totalScore);

        public event GameOverDelegate OnGameOver;

        /// <summary>
        /// A cell value n is drawn in colour (n - 1) mod 4; zero or less is an empty cell. The
        /// array length is also passed when the matrix is filled.
        /// </summary>
        private static readonly Color[] s_Colors = { Color.Red, Color.Blue, Color.Green, Color.Gold };

        private Matrix m_Matrix;
        private int m_Score;
        private string m_FileToSaveStatistics;
        private GameStatistics m_Statistics;

        public UCBubbleBreaker()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// File of the players' score history; null keeps no history.
        /// </summary>
        public string FileToSaveStatistics
        {
            get { return m_FileToSaveStatistics; }
            set
            {
                m_FileToSaveStatistics = value;
                // Every assignment creates a new GameStatistics on the file; null stops recording.
                m_Statistics = value != null ? new GameStatistics(value) : null;
            }
        }

        public int Score
        {
            get { return m_Score; }
        }

        /// <summary>
        /// Starts a new game on a field of the given size, filled with random bubbles.
        /// </summary>
        public void Create(int columns, int rows)
        {
            m_Matrix = new Matrix(columns, rows);
            m_Matrix.InitMatrixWithNumber(s_Colors.Length);
            m_Matrix.OnUpdated += (s, e) => Invalidate();
            m_Score = 0;
            Invalidate();
        }

        private Size CellSize
        {
            // Integer division can leave an unused strip. For example, 400 by 300 pixels with 10
            // columns and 8 rows gives 40 by 37 pixel cells and a 4 pixel strip at the bottom.
            get { return new Size(ClientSize.Width / m_Matrix.columns, ClientSize.Height / m_Matrix.rows); }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (m_Matrix == null || e.Button != MouseButtons.Left)
                return;
            Size cell = CellSize;
            // Math.Max avoids dividing by zero when the control is smaller than the grid. With the
            // cells above, a click at (399, 299) gives column 9 and row 8; row 8 is outside the 8
            // rows, so the click is ignored.
            int row = e.Y / Math.Max(cell.Height, 1), column = e.X / Math.Max(cell.Width, 1);
            if (row >= m_Matrix.rows || column >= m_Matrix.columns)
                return;

            m_Score += m_Matrix.MakeTurn(row, column);
            if (m_Matrix.IsGameOver)
            {
                if (m_Statistics != null)
                    m_Statistics.Add(Environment.UserName, m_Score);
                if (OnGameOver != null)
                    OnGameOver(m_Score);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Matrix == null)
                return;
            Size cell = CellSize;
            for (int i = 0; i < m_Matrix.rows; i++)
                for (int j = 0; j < m_Matrix.columns; j++)
                {
                    int color = m_Matrix[i, j];
                    if (color <= 0)
                        continue;
                    // For example, value 5 gives (5 - 1) % 4 = 0, which is red. Each ellipse is
                    // one pixel smaller than its cell, which leaves a gap.
                    using (Brush brush = new SolidBrush(s_Colors[(color - 1) % s_Colors.Length]))
                        e.Graphics.FillEllipse(brush, j * cell.Width, i * cell.Height, cell.Width - 1, cell.Height - 1);
                }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Cell size depends on the client size, so the whole field is redrawn on resize.
            Invalidate();
        }
    }
}
