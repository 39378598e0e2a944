/*
 * Starts Unity Ads through UnityAdsHelper.Initialize when the object starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The simple example showing how to integrate UnityAds in Unity3d.
/// </summary>
public class UnityAdsExample : MonoBehaviour
{
    void Start()
    {
        UnityAdsHelper.Initialize();
    }
}
