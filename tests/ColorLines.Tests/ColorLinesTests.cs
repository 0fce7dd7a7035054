/*
 * Drives the lines game through its hosting control and through its bare GameField model. The UI
 * tests find the GameFieldControl inside UCGameField and reach its private GameField by
 * reflection. They rewrite the cells directly, then send synthetic left clicks, so the first click
 * selects a ball and the second moves it. The model tests call Select, Move and NexTurn on a new
 * GameField. Cells are indexed Field[row, column], that is [y, x], while Click, Select and Move
 * take (x, y).
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ColorLines;
using Xunit;

namespace ColorLines.Tests
{
    public class ColorLinesTests
    {
        // Tile size of the control: the 32 px ball of the strip plus 5.
        private const int Tile = 37;

        private static GameFieldControl ControlOf(UCGameField _game)
        {
            // Single throws unless exactly one GameFieldControl is a direct child of UCGameField,
            // so a change to its layout shows up here first.
            return _game.Controls.OfType<GameFieldControl>().Single();
        }

        private static GameField FieldOf(GameFieldControl _control)
        {
            // Reads the private m_GameField by its name; if that field is renamed, GetField
            // returns null and every UI test fails with a null reference.
            return (GameField)typeof(GameFieldControl).GetField("m_GameField", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_control);
        }

        private static void Clear(GameField _field)
        {
            // A ColorIndex of zero marks an empty cell, which the IsEmpty checks below rely on.
            foreach (FieldCell cell in _field.Field) cell.ColorIndex = 0;
        }

        private static void Click(GameFieldControl _control, int _x, int _y)
        {
            // The protected OnMouseClick is invoked through reflection, so no real mouse input is
            // needed. The 10 px offset lands inside the tile: Click(control, 4, 6) sends (158,
            // 232), which is within pixels 148–184 across and 222–258 down.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, _x * Tile + 10, _y * Tile + 10, 0) });
        }

        /// <summary>
        /// A pattern without two equal neighbours on any line, so it never scores.
        /// </summary>
        private static int PatternColor(int _x, int _y)
        {
            // Neighbouring colors differ by 1 across, 2 down, 3 on the diagonal and 1 on the
            // anti-diagonal, and none of these is a multiple of 7; for example, (7, 8) gives 23 %
            // 7 + 1 = 3.
            return (_x + 2 * _y) % 7 + 1;
        }

        // Job: play the lines game as FormLines hosts it: select a ball, move it along a free path
        // to finish a row of five, the row goes and the score shows.
        [Fact]
        public void Game_MovingBallCompletesRow_RemovesItAndScores()
        {
            using (var game = new UCGameField())
            {
                var control = ControlOf(game);
                var field = FieldOf(control);
                Clear(field);
                // Four balls of color 2 fill columns 0–3 of row 0, and the fifth waits at row 6,
                // column 4; the path is open because every other cell was cleared.
                for (int x = 0; x < 4; x++) field.Field[0, x].ColorIndex = 2;
                field.Field[6, 4].ColorIndex = 2;

                // The first click selects the ball at x 4, y 6; the second moves it to x 4, y 0,
                // which completes columns 0–4 of row 0.
                Click(control, 4, 6);
                Click(control, 4, 0);

                // Exactly five balls score five, with no bonus, and the label shows the same score
                // as text.
                Assert.Equal(5, game.Score);
                Assert.True(Enumerable.Range(0, 5).All(x => field.Field[0, x].IsEmpty));
                Assert.True(field.Field[6, 4].IsEmpty);
                Assert.Equal("5", game.Controls.OfType<Label>().Single().Text);
            }
        }

        [Fact]
        public void Game_FieldFull_RaisesGameCompleted()
        {
            using (var game = new UCGameField())
            {
                var control = ControlOf(game);
                var field = FieldOf(control);
                for (int y = 0; y < field.Height; y++)
                    for (int x = 0; x < field.Width; x++)
                        field.Field[y, x].ColorIndex = PatternColor(x, y);
                // Two empty cells: after the move two remain, too few for the next three balls.
                field.Field[8, 8].ColorIndex = 0;
                field.Field[0, 0].ColorIndex = 0;
                bool completed = false;
                game.OnGameCompleted += (s, e) => completed = true;

                // The move goes from (7, 8) to the adjacent (8, 8), which leaves (7, 8) and (0, 0)
                // as the only empty cells.
                Click(control, 7, 8);
                Click(control, 8, 8);

                Assert.True(completed);
                // The moved ball keeps its pattern color, 3; the last assert shows that the two
                // emptied cells were filled afterwards.
                Assert.Equal(PatternColor(7, 8), field.Field[8, 8].ColorIndex);
                Assert.True(field.Field.Cast<FieldCell>().All(c => !c.IsEmpty));
            }
        }

        [Theory]
        [InlineData(1, 0)]   // horizontal
        [InlineData(0, 1)]   // vertical
        [InlineData(1, 1)]   // diagonal
        [InlineData(-1, 1)]  // anti-diagonal
        public void NextTurn_RowOfFiveInAnyDirection_IsRemoved(int _dx, int _dy)
        {
            var field = new GameField(9, 9, 7);
            // The start column keeps all five steps inside the 9-wide field: going left from
            // column 6 ends at column 2, and the others start at column 1 and end at column 5.
            // Rows run from 1 to 5.
            int x0 = _dx < 0 ? 6 : 1;
            for (int i = 0; i < 5; i++) field.Field[1 + i * _dy, x0 + i * _dx].ColorIndex = 3;

            // NexTurn reports true because a row went; the all-empty check shows that this turn
            // added no new balls.
            Assert.True(field.NexTurn());

            Assert.Equal(5, field.GameScore);
            Assert.True(field.Field.Cast<FieldCell>().All(c => c.IsEmpty));
        }

        [Fact]
        public void NextTurn_LongerRowScoresBonus_FourIsKept()
        {
            var field = new GameField(9, 9, 7);
            for (int x = 0; x < 6; x++) field.Field[2, x].ColorIndex = 4;
            for (int x = 0; x < 4; x++) field.Field[5, x].ColorIndex = 5;

            // A single turn scores the six and leaves the four, since four is below the five
            // needed.
            field.NexTurn();

            // Six balls score 6 + 2; the row of four stays.
            Assert.Equal(8, field.GameScore);
            Assert.True(Enumerable.Range(0, 6).All(x => field.Field[2, x].IsEmpty));
            Assert.True(Enumerable.Range(0, 4).All(x => field.Field[5, x].ColorIndex == 5));
        }

        [Fact]
        public void Move_ToEnclosedCellOrWithoutSelection_IsRefused()
        {
            var field = new GameField(9, 9, 7);
            // With no ball selected, Move refuses at once.
            Assert.False(field.Move(5, 5));

            field.Field[0, 0].ColorIndex = 1;
            // (4,4) walled in by its four neighbours.
            field.Field[3, 4].ColorIndex = 2;
            field.Field[5, 4].ColorIndex = 3;
            field.Field[4, 3].ColorIndex = 4;
            field.Field[4, 5].ColorIndex = 5;
            // Select succeeds only on a ball: (0, 0) holds one and (8, 8) is empty.
            Assert.True(field.Select(0, 0));
            Assert.False(field.Select(8, 8));

            // (4, 4) is free but cannot be reached, and (4, 3) holds a ball, so both moves are
            // refused and the ball stays at the origin.
            Assert.False(field.Move(4, 4));
            Assert.False(field.Move(4, 3));
            Assert.Equal(1, field.Field[0, 0].ColorIndex);
        }
    }
}
