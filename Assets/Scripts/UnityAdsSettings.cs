/*
 * ScriptableObject holding Unity Ads settings: per-platform game IDs, test mode and log-level
 * switches. The constructor starts both IDs at their default constants, and test mode, warning
 * logs and error logs start enabled.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsSettings : ScriptableObject
{
    public const string defaultIosGameId = "YOUR_IOS_GAME_ID";
    public const string defaultAndroidGameId = "YOUR_ANDROID_GAME_ID";

    public string iosGameId;
    public string androidGameId;
    public bool enableTestMode = true;
    public bool showInfoLogs;
    public bool showDebugLogs;
    public bool showWarningLogs = true;
    public bool showErrorLogs = true;

    public UnityAdsSettings()
    {
        iosGameId = defaultIosGameId;
        androidGameId = defaultAndroidGameId;
    }
}
