// Stand-in for Unity's Social API and its sign-in service: the local user always signs in; reported scores are
// kept for this run and printed by the leaderboard UI.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in always succeeds at once here; with Unity's Social API the result depends
                // on the platform and can be false.
                authenticated = true;
                Console.WriteLine("[social] local user signed in");
                callback(true);
            }
        }

        static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.ContainsKey(board)) scores[board] = new List<long>();
            scores[board].Add(score);
            Console.WriteLine("[social] score " + score + " reported to " + board);
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[social] leaderboards:");
            foreach (var board in scores) Console.WriteLine("  " + board.Key + ": " + string.Join(", ", board.Value));
        }
    }
}
