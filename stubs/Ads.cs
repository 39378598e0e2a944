/*
 * Stand-ins for the two ad plug-ins: the Unity Ads service (UnityEngine.Advertisements) and the
 * AdMob interstitial (AdmobVNTIS_Interstitial). No real ads: they count the ads shown for the host.
 */
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool allowPrecache;
        // What the last Initialize was given, and how many ads were shown.
        public static string gameId;
        public static bool testMode;
        public static int shown;

        public static bool isSupported { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }
        public static void Initialize(string appId) { Initialize(appId, false); }
        public static void Initialize(string appId, bool testMode) { gameId = appId; Advertisement.testMode = testMode; }

        // Ready once initialized.
        public static bool isReady() { return gameId != null; }
        public static void Show() { shown++; }

        internal static void Reset()
        {
            allowPrecache = testMode = false;
            gameId = null;
            shown = 0;
        }
    }
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
    public static int shown;

    // A full-screen ad takes the app to the background and back.
    public void showInterstitial()
    {
        shown++;
        Engine.Pause(true);
        Engine.Pause(false);
    }
}
