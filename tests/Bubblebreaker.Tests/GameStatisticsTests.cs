/*
 * Checks the score history of the bubble game. Adding results must group them by player name
 * regardless of case, keep each history newest first, limit it to five entries and keep the best
 * score. The private Score and Statistics fields are read by reflection, so the tests can check
 * stored values directly instead of what the game displays.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Bubblebreaker;
using Xunit;

namespace Bubblebreaker.Tests
{
    /// <summary>
    /// The score history: per player, newest first, at most five results, the best kept.
    /// </summary>
    public class GameStatisticsTests
    {
        private static int Score(GameResult _result)
        {
            // Reads the private Score field of a result; the field is an instance field that is
            // not public.
            return (int)typeof(GameResult).GetField("Score", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_result);
        }

        private static KeyValuePair<string, UserGameResults>[] Players(GameStatistics _statistics)
        {
            // The private Statistics field holds a player array of name and results pairs, in the
            // order the players were first added.
            return (KeyValuePair<string, UserGameResults>[])typeof(GameStatistics)
                .GetField("Statistics", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_statistics);
        }

        [Fact]
        public void Add_KeepsOneHistoryPerPlayer_WhateverTheCaseOfTheName()
        {
            // The history is backed by a file under the temporary folder.
            var statistics = new GameStatistics(Path.Combine(Path.GetTempPath(), "bubblebreaker-scores.xml"));

            statistics.Add("Anna", 12);
            statistics.Add("ANNA", 30);
            statistics.Add("Boris", 6);

            var players = Players(statistics);
            // The second name differs from the first only in case, so it joins the first player's
            // history and the first spelling is kept.
            Assert.Equal(new[] { "Anna", "Boris" }, players.Select(x => x.Key));
            // Newest first: 30 was added after 12.
            Assert.Equal(new[] { 30, 12 }, players[0].Value.Results.Select(Score));
        }

        [Fact]
        public void History_KeepsTheFiveNewestResults_AndTheBest()
        {
            // The history starts with one result of 2, and six more are then added, which makes
            // seven in total.
            var results = new UserGameResults("Anna", new GameResult(System.DateTime.Now, 2));

            foreach (int score in new[] { 40, 3, 4, 5, 6, 7 })
                results.AddResult(score);

            // Only the five newest remain, 7 down to 3; both 40 and the starting 2 have dropped
            // out of the list.
            Assert.Equal(new[] { 7, 6, 5, 4, 3 }, results.Results.Select(Score));
            // The best score of 40 is kept even though its entry is no longer in the list.
            Assert.Equal(40, results.MaxResult);
        }
    }
}
