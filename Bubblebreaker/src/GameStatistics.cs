/*
 * Keeps each user's score history in an array of name and result pairs, matching names regardless
 * of case. Add either passes the score to that user's existing UserGameResults, which keeps the
 * newest five scores and the best one, or builds a new entry. In both cases it then calls
 * SaveToFile with the path the constructor stored and first passed to LoadFromFile. GameResult
 * pairs a score with the time it was recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bubblebreaker
{
    class GameStatistics
    {
        /// <summary>
        /// Starts as an empty array rather than null, so Add's loop and List copy work before any
        /// user exists; adding a user replaces the whole array.
        /// </summary>
        KeyValuePair<string, UserGameResults>[] Statistics = new KeyValuePair<string, UserGameResults>[0];
        string fileStatisticsPath;

        public GameStatistics(string fileStatisticsPath)
        {
            this.fileStatisticsPath = fileStatisticsPath;
            this.LoadFromFile(fileStatisticsPath);
        }

        public void Add(string user, int score)
        {
            bool added = false;
            // The loop does not stop at the first match, so every entry whose name matches
            // ignoring case gets the score, and added then stops a new entry being created.
            for (int i = 0; i < Statistics.Length; i++)
            {
                if (Statistics[i].Key.Equals(user, StringComparison.InvariantCultureIgnoreCase))
                {
                    Statistics[i].Value.AddResult(score);
                    added = true;
                }
            }
            if (!added)
            {
                List<KeyValuePair<string, UserGameResults>> list = new List<KeyValuePair<string, UserGameResults>>(Statistics);
                // A new player starts with a single result; MaxResult is set from this first
                // score.
                UserGameResults newResults = new UserGameResults(user, new GameResult(DateTime.Now, score));
                // MaxResult starts at 0 on a new entry, so a first score of 0 or less leaves it at
                // 0.
                if (score > newResults.MaxResult) newResults.MaxResult = score;
                list.Add(new KeyValuePair<string, UserGameResults>(user, newResults));
                Statistics = list.ToArray();
            }
            this.SaveToFile(fileStatisticsPath);
        }

        public void SaveToFile(string filePath)
        {
        }

        public void LoadFromFile(string filePath)
        {
        }
    }

    struct GameResult
    {
        DateTime Date;
        int Score;

        public GameResult(DateTime date, int score)
        {
            this.Score = score;
            this.Date = date;
        }

    }

    class UserGameResults
    {
        public string UserName;
        public int MaxResult;

        public GameResult[] Results;

        /// <summary>
        /// Caps Results; when AddResult pushes past it, the oldest scores at the end of the array
        /// are dropped.
        /// </summary>
        static readonly int HISTORY_LENGTH = 5;

        /// <summary>
        /// Stores the array as given: it is not trimmed to HISTORY_LENGTH, and MaxResult stays 0
        /// until AddResult raises it.
        /// </summary>
        public UserGameResults(string UserName, GameResult[] Results)
        {
            this.UserName = UserName;
            this.Results = Results;
        }

        public UserGameResults(string UserName, GameResult firstResult)
        {
            this.UserName = UserName;
            this.Results = new GameResult[] {firstResult};
        }

        public void AddResult(int score)
        {
            // The newest score goes to index 0; e.g. [50,40,30,20,10] plus 60 gives six items,
            // which Resize cuts to [60,50,40,30,20], while shorter histories just grow by one.
            List<GameResult> list = new List<GameResult>(this.Results);
            list.Insert(0, new GameResult(DateTime.Now, score));
            this.Results = list.ToArray();
            if (this.Results.Length >= HISTORY_LENGTH)
                Array.Resize(ref this.Results, HISTORY_LENGTH);
            if (score > this.MaxResult) this.MaxResult = score;
        }
    }
}
