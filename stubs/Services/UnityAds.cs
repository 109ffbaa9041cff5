// Stand-in for Unity Ads (UnityEngine.Advertisements): no video is played; a shown video is reported finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string _gameId;

        public static void Initialize(string gameId)
        {
            _gameId = gameId;
            Console.WriteLine("[ads] unity ads initialized: " + gameId);
        }

        /// <summary>
        /// The placement id is ignored here; readiness only needs an initialized game id, unlike
        /// Unity Ads, which reports per placement.
        /// </summary>
        public static bool IsReady(string placementId) { return !string.IsNullOrEmpty(_gameId); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Console.WriteLine("[ads] video " + placementId + ": " + result);
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
        }
    }
}
