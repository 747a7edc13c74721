// Stand-in for the Google Play Games plug-in (GooglePlayGames): the local player signs in at once;
// the best score per leaderboard and the progress per achievement are kept and printed on request.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        /// <summary>
        /// authenticated starts false and turns true on the first Authenticate, which always
        /// succeeds here, while a real Google Play Games sign-in can fail.
        /// </summary>
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback?.Invoke(true);
            }
        }

        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        private readonly LocalUser user = new LocalUser();

        public ILocalUser localUser => user;
        private readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        private readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

        // Each start of the game activates a fresh platform, whose player signs in anew.
        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// Success is reported at once without any service, while the plug-in passes back the
        /// outcome once Google Play Games answers.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores[board] = Scores.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
            callback?.Invoke(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Achievements[achievementID] = Achievements.TryGetValue(achievementID, out double done) ? Math.Max(done, progress) : progress;
            callback?.Invoke(true);
        }

        public void ShowLeaderboardUI()
        {
            if (Scores.Count == 0)
            {
                Console.WriteLine("[playgames] no leaderboard scores");
            }
            foreach (var board in Scores)
            {
                Console.WriteLine($"[playgames] leaderboard {board.Key}: {board.Value}");
            }
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine($"[playgames] leaderboard {board}: " + (Scores.TryGetValue(board, out long best) ? best.ToString() : "no score"));
        }

        public void ShowAchievementsUI()
        {
            if (Achievements.Count == 0)
            {
                Console.WriteLine("[playgames] no achievements");
            }
            foreach (var achievement in Achievements)
            {
                Console.WriteLine($"[playgames] achievement {achievement.Key}: {achievement.Value}%");
            }
        }
    }
}
