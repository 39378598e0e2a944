/*
 * Starts Unity Ads from the UnityAdsSettings asset: picks the game ID for the running platform and
 * initializes Advertisement with the settings' test mode, on platforms that support ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public static class UnityAdsHelper
{
    public static void Initialize()
    {
        UnityAdsSettings settings = Resources.Load<UnityAdsSettings>("UnityAdsSettings");
        string gameId = null;
        if (Application.platform == RuntimePlatform.Android)
        {
            gameId = settings.androidGameId;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gameId = settings.iosGameId;
        }
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, settings.enableTestMode);
        }
    }
}
