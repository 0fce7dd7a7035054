/*
 * Draws a grid board held in a GameField, turns mouse clicks into select and move calls, and plays
 * animations that block until they finish. A click goes to GameField.Select or Move. After a
 * successful move, NexTurn is called, OnScoreChanged is raised, and OnGameCompleted is raised when
 * NexTurn returns false. GameField calls back through OnBallMove and OnBallsVisibleChanged. Those
 * handlers set m_IsAnimatonMode and pump messages with Application.DoEvents between sleeps, so the
 * mouse and timer handlers return early until the animation ends. A timer repaints on each idle
 * tick, which keeps the selected ball bobbing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ColorLines
{
    public class GameFieldControl : Control
    {
        /// <summary>
        /// Colour index written into the cells of a move path while the trail is shown; OnPaint
        /// draws it from sprite column DotColor - 1, which is 7, the last of the eight.
        /// </summary>
        private static readonly int DotColor = 8;
        private GameField m_GameField = new GameField(9, 9, 7);
        /// <summary>
        /// Side of one grid square in pixels: ball height plus 5. A ball drawn 3 pixels in
        /// therefore leaves 2 pixels of the square below it.
        /// </summary>
        private int m_TileSize;

        private int m_BallHeight;
        private int m_BallWidth;
        private Image m_BallImage;

        /// <summary>
        /// Grid cell under the pointer, -1 until the first mouse move; OnPaint highlights it only
        /// when both values are non-negative.
        /// </summary>
        private int m_MouseX = -1;
        private int m_MouseY = -1;

        /// <summary>
        /// True after a click that Select reported as successful; the next click on an empty cell
        /// then tries a move.
        /// </summary>
        private bool m_IsSelected;

        /// <summary>
        /// Vertical pixel offsets that DrawSelectedBall steps through, one per draw, so the
        /// selected ball moves one pixel up and down.
        /// </summary>
        int[] m_SelOffset = { 0, -1, 0, 1 };


        private Pen m_LinePen = new Pen(SystemColors.ButtonShadow);
        private SolidBrush m_FillBrush = new SolidBrush(SystemColors.Window);
        private SolidBrush m_SelectedBrush = new SolidBrush(SystemColors.ButtonFace);

        /// <summary>
        /// Current side in pixels of the balls in m_ScalingCells, changed by 2 per frame during
        /// show and hide animations.
        /// </summary>
        private int m_ShowScale;

        private List<FieldCell> m_ScalingCells;

        public delegate void GameChangedDelegate();

        public event GameChangedDelegate OnScoreChanged;
        public event GameChangedDelegate OnGameCompleted;

        /// <summary>
        /// Set while an animation loop runs, so messages pumped by DoEvents cannot start a new
        /// select or move partway through it.
        /// </summary>
        bool m_IsAnimatonMode;
        int m_SelPhaseOffset;

        private IContainer components;

        private System.Windows.Forms.Timer m_Timer;

        public GameFieldControl()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            }

            // The image holds eight sprites side by side, so one sprite is an eighth of its width
            // and its full height.
            m_BallImage = LoadImage("balls.png");
            m_BallHeight = m_BallImage.Height;
            m_BallWidth = m_BallImage.Width / 8;

            m_TileSize = m_BallHeight + 5;

            // Handlers are attached before the first NexTurn call, so any event that call raises
            // already reaches this control.
            m_GameField.OnBallMove += new GameField.DelegateBallMove(m_GameField_OnBallMove);
            m_GameField.OnBallsVisibleChanged += new GameField.DelegateBallsVisibleChanged(m_GameField_OnBallsVisibleChanged);

            m_GameField.NexTurn();
        }

        public int GameScore
        {
            get { return m_GameField.GameScore; }
        }

        /// <summary>
        /// Grows the given cells from nothing to full size when show is true, otherwise shrinks
        /// them to nothing. Each frame invalidates, runs DoEvents so the paint happens, sleeps 25
        /// ms and changes the size by 2. With a 40 pixel ball, showing takes 20 frames (0, 2, … 38)
        /// and hiding takes 21 (40 down to 0).
        /// </summary>
        private void m_GameField_OnBallsVisibleChanged(bool show, List<FieldCell> cells)
        {
            m_IsAnimatonMode = true;

            m_ScalingCells = cells;

            if (show)
            {
                m_ShowScale = 0;


                while (m_ShowScale < m_BallHeight)
                {
                    Invalidate();
                    Application.DoEvents();
                    Thread.Sleep(25);

                    m_ShowScale += 2;
                }
            }
            else
            {
                m_ShowScale = m_BallHeight;

                while (m_ShowScale >= 0)
                {
                    Invalidate();
                    Application.DoEvents();
                    Thread.Sleep(25);

                    m_ShowScale -= 2;
                }
            }

            // With the list cleared, OnPaint draws these cells as normal balls again.
            m_ScalingCells = null;

            Invalidate();

            m_IsAnimatonMode = false;
        }

        /// <summary>
        /// Plays the path in two passes. For each step in order, the first pass sets the From cell
        /// to colorIndex and the To cell to the trail colour. The second pass resets each To cell
        /// to 0 in the same order, which erases the trail.
        /// </summary>
        private void m_GameField_OnBallMove(int colorIndex, List<BallMoveInfo> ballMoveInfos)
        {
            m_IsAnimatonMode = true;

            foreach (BallMoveInfo bmi in ballMoveInfos)
            {
                var fc = m_GameField.Field[bmi.From.Y, bmi.From.X];
                fc.ColorIndex = colorIndex;

                fc = m_GameField.Field[bmi.To.Y, bmi.To.X];
                fc.ColorIndex = DotColor;

                Invalidate();
                Application.DoEvents();
                Thread.Sleep(25);
            }

            foreach (BallMoveInfo bmi in ballMoveInfos)
            {
                var fc = m_GameField.Field[bmi.To.Y, bmi.To.X];
                fc.ColorIndex = 0;

                Invalidate();
                Application.DoEvents();
                Thread.Sleep(25);
            }

            m_IsAnimatonMode = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(m_FillBrush, 0, 0, m_GameField.Width * m_TileSize, m_GameField.Height * m_TileSize);

            // Only the background fill is drawn in design mode.
            if (DesignMode) return;

            // selection
            if (m_MouseX >= 0 && m_MouseY >= 0)
            {
                var selectedRect = new Rectangle(m_MouseX * m_TileSize, m_MouseY * m_TileSize, m_TileSize, m_TileSize);
                e.Graphics.FillRectangle(m_SelectedBrush, selectedRect);
            }

            // matrix lines
            for (int i = 0; i < m_GameField.Width + 1; i++)
            {
                e.Graphics.DrawLine(m_LinePen, i * m_TileSize, 0, i * m_TileSize, m_GameField.Height * m_TileSize);
            }

            for (int j = 0; j < m_GameField.Height + 1; j++)
            {
                e.Graphics.DrawLine(m_LinePen, 0, j * m_TileSize, m_GameField.Width * m_TileSize, j * m_TileSize);
            }

            // draw the field balls
            for (int i = 0; i < m_GameField.Height; i++)
            {
                for (int j = 0; j < m_GameField.Width; j++)
                {
                    var fc = m_GameField.Field[i, j];

                    // A ColorIndex of 0 gives -1 here, so the cell is not drawn.
                    int color = fc.ColorIndex - 1;

                    if (color >= 0)
                    {
                        // Drawing precedence: a ball in the scaling list, then the selected ball,
                        // then a plain ball.
                        if (m_ScalingCells != null && m_ScalingCells.Contains(fc))
                        {
                            DrawScalingBall(e.Graphics, color, j, i);
                        }
                        else
                        {
                            if (j == m_GameField.SelectedX && i == m_GameField.SelectedY)
                            {
                                DrawSelectedBall(e.Graphics, color, j, i);
                            }
                            else
                            {
                                DrawBall(e.Graphics, color, j, i);
                            }
                        }
                    }
                }
            }

            // The upcoming colours are drawn in grid row 10 from column 3. With the 9-row board
            // this leaves one empty row below the field.
            int x = 3;
            int y = 10;
            for (int i = 0; i < m_GameField.NextColor.Length; i++)
            {
                int color = (m_GameField.NextColor[i] - 1);
                DrawBall(e.Graphics, color, x + i, y);
            }
        }

        private void DrawBall(Graphics g, int color, int x, int y)
        {
            int sourceX = color * m_BallWidth;
            int sourceY = 0;

            var srcRect = new Rectangle(sourceX, sourceY, m_BallWidth, m_BallHeight);
            g.DrawImage(m_BallImage, x * m_TileSize + 3, y * m_TileSize + 3, srcRect, GraphicsUnit.Pixel);
        }

        private void DrawSelectedBall(Graphics g, int color, int x, int y)
        {
            // The phase advances on every call, so it completes one four-step cycle per four
            // repaints, paced by the timer.
            m_SelPhaseOffset++;
            if (m_SelPhaseOffset >= m_SelOffset.Length) m_SelPhaseOffset = 0;
            int phaseOffset = m_SelOffset[m_SelPhaseOffset];

            int sourceX = color * m_BallWidth;
            int sourceY = 0;

            var srcRect = new Rectangle(sourceX, sourceY, m_BallWidth, m_BallHeight);
            var dstRect = new Rectangle(x * m_TileSize + 3, y * m_TileSize + 3 + phaseOffset, m_BallWidth, m_BallHeight);
            g.DrawImage(m_BallImage, dstRect, srcRect, GraphicsUnit.Pixel);
        }

        private void DrawScalingBall(Graphics g, int color, int x, int y)
        {
            // The last hide frame, size 0, draws nothing.
            if (m_ShowScale <= 0) return;

            // Centres the shrunken ball in the ball's area: with a 40 pixel ball at scale 20, the
            // offset is 10 on both axes.
            int offset = (m_BallHeight - m_ShowScale) / 2;

            int sourceX = color * m_BallWidth;
            int sourceY = 0;

            var srcRect = new Rectangle(sourceX, sourceY, m_BallWidth, m_BallHeight);
            var dstRect = new Rectangle(x * m_TileSize + 3 + offset, y * m_TileSize + 3 + offset, m_ShowScale, m_ShowScale);
            g.DrawImage(m_BallImage, dstRect, srcRect, GraphicsUnit.Pixel);
        }

        private void GameFieldControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_IsAnimatonMode) return;

            // Integer division maps pixels to cells; with a 45 pixel tile, x = 100 falls in column
            // 2.
            int x = e.X / m_TileSize;
            int y = e.Y / m_TileSize;

            // Clicks outside the board are ignored, including clicks on the preview row.
            if (x < 0 || x >= m_GameField.Width || y < 0 || y >= m_GameField.Height) return;

            // A click on an occupied cell, or any click while nothing is selected, goes to Select,
            // whose result decides whether a ball is now selected.
            if (m_IsSelected && m_GameField.Field[y, x].IsEmpty)
            {
                bool isMoved = m_GameField.Move(x, y);
                if (isMoved)
                {
                    m_IsSelected = false;
                    // The score event is raised after every successful move; a false NexTurn
                    // result also raises game completion.
                    bool isNext = m_GameField.NexTurn();
                   
                    if (OnScoreChanged != null) OnScoreChanged();
                    if (!isNext && OnGameCompleted != null) OnGameCompleted();
                }
            }
            else
            {
                m_IsSelected = m_GameField.Select(x, y);
            }

            Invalidate();
        }

        public static Image LoadImage(string filename)
        {
            // The resource name is the file name with the "ColorLines." prefix; the second
            // argument turns on the image's embedded colour management.
            return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("ColorLines." + filename), true);
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Idle repaints keep the selected ball bobbing and the hover highlight up to date;
            // during animations the loops do their own repainting.
            if (m_IsAnimatonMode) return;

            Invalidate();
        }

        private void GameFieldControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_IsAnimatonMode) return;

            // Only stores the cell; the highlight moves on the next timer repaint.
            m_MouseX = e.X / m_TileSize;
            m_MouseY = e.Y / m_TileSize;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_Timer
            // 
            this.m_Timer.Enabled = true;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // GameFieldControl
            // 
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GameFieldControl_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GameFieldControl_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
