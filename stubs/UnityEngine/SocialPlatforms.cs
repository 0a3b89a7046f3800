// Stand-in for Unity's local social platform (UnityEngine.SocialPlatforms.Local): keeps the reported
// scores per leaderboard and prints them when the leaderboard UI is shown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SocialPlatforms
{
    public class Local
    {
        readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board)) boards[board] = new List<long>();
            boards[board].Add(score);
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            foreach (var board in boards)
                Console.WriteLine("leaderboard " + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s)));
        }
    }
}
