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
            // an empty ranking: a score of 5 is kept only where fewer than ten players scored more
            Dalc.ConstantsDalc.SetConstant("GLines", Serializer<List<LinesUser>>.Serialize(new List<LinesUser>()));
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
    

        private static List<LinesUser> Ranking()
        {
            string data = Dalc.ConstantsDalc.GetConstant("GLines");
            return data == null ? new List<LinesUser>() : Serializer<List<LinesUser>>.Deserialize(data);
        }

        /// <summary>
        /// Ends a Lines game of the signed-in user with _score and returns the ranking the dialog showed
        /// (null when none was shown).
        /// </summary>
        private static List<LinesUser> FinishLines(int _score)
        {
            var form = new FormLines();
            form.Show();
            Field<UCGameField>(form, "ucGame").GetType().GetField("m_Score", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(Field<UCGameField>(form, "ucGame"), _score);
            List<LinesUser> shown = null;
            CloseDialogs<FormLinesStats>(() => form.Close(), DialogResult.OK, f => shown = f.Users);
            return shown;
        }

        // Rule: the ranking keeps one entry per player, replaced only by a better score, ten entries at most
        // with the best first; a game scoring nothing is neither kept nor followed by the ranking.
        [Fact]
        public void Lines_RankingKeepsBestScorePerPlayer_TopTenBestFirst()
        {
            LoginAdmin();
            var others = Enumerable.Range(0, 12).Select(i => new LinesUser { Name = "player" + i, Score = 1000 + i }).ToList();
            Dalc.ConstantsDalc.SetConstant("GLines", Serializer<List<LinesUser>>.Serialize(others));

            Assert.Null(FinishLines(0));
            Assert.Equal(12, Ranking().Count);

            var shown = FinishLines(5000);
            var ranking = Ranking();
            Assert.Equal(10, ranking.Count);
            Assert.Equal(5000, ranking[0].Score);
            Assert.Equal(ranking.Select(u => u.Score).OrderByDescending(x => x), ranking.Select(u => u.Score));
            Assert.Equal(ranking.Select(u => u.Name), shown.Select(u => u.Name));

            FinishLines(4000);
            Assert.Equal(5000, Ranking().Single(u => u.Name == ranking[0].Name).Score);
        }
    }
}
