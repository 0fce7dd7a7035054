using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bubblebreaker;
using ColorLines;
using RALMEFEN.Utils;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The two games the main window opens: Bubble Breaker and Lines with its "GLines" high scores.
    /// </summary>
    public class AdminGamesTests
    {
        // Job: Bubble Breaker starts on a full field; a click on a group pops it and scores.
        [Fact]
        public void BubbleBreaker_StartsAndAClickOnAGroupScores()
        {
            using (var form = new FormBubbleBreaker())
            {
                var game = Field<UCBubbleBreaker>(form, "ucBubbleBreaker1");
                game.Size = new System.Drawing.Size(240, 240);
                for (int i = 0; i < 24 * 24 && game.Score == 0; i++)
                    Call(game, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, i % 24 * 10 + 5, i / 24 * 10 + 5, 0));

                Assert.True(game.Score > 0);
                Assert.Equal(0, game.Score % 2);  // n * (n - 1)
            }
        }

        // Job: Lines: a move completes a row of five, the score goes to the "GLines" ranking when the game
        // closes, and the ranking dialog shows it.
        [Fact]
        public void Lines_MoveScores_AndTheScoreIsKeptInTheRanking()
        {
            LoginAdmin();
            var form = new FormLines();
            form.Show();
            var ucGame = Field<UCGameField>(form, "ucGame");
            var control = Field<GameFieldControl>(ucGame, "m_GameFieldControl");
            var field = Field<GameField>(control, "m_GameField");
            foreach (FieldCell cell in field.Field) cell.ColorIndex = 0;
            for (int x = 0; x < 4; x++) field.Field[0, x].ColorIndex = 2;
            field.Field[6, 4].ColorIndex = 2;

            Call(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 4 * 37 + 10, 6 * 37 + 10, 0));
            Call(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 4 * 37 + 10, 0 * 37 + 10, 0));
            Assert.Equal(5, ucGame.Score);

            List<LinesUser> shown = null;
            int dialogs = CloseDialogs<FormLinesStats>(() => form.Close(), DialogResult.OK, f => shown = f.Users);

            Assert.True(dialogs >= 1);
            var userName = Field<string>(form, "m_UserName");
            var kept = Serializer<List<LinesUser>>.Deserialize(Dalc.ConstantsDalc.GetConstant("GLines"));
            Assert.Contains(kept, u => u.Name == userName && u.Score >= 5);
            Assert.Contains(shown, u => u.Name == userName);
        }
    }
}
