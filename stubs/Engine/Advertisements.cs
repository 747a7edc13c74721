// Stand-in for the Unity Ads SDK 3 (UnityEngine.Advertisements): every placement is ready once
// initialised, and each ad shown is printed and reported as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                return;
            }
            isInitialized = true;
            Console.WriteLine($"[ads] initialized {gameId} test mode {testMode}");
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine($"[ads] {placementId}");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
