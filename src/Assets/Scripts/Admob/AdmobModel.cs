/*
 * Holds ad unit ids for each platform, filled in from the Inspector, and returns the set that
 * matches the running platform. Each getter checks Application.platform and returns the Android or
 * iOS entry. Any other platform, including the Editor, gets an empty string. The two loaded flags
 * are hidden from the Inspector and are only stored here.
 */
using UnityEngine;

[System.Serializable]
public class AdmobAdUnit
{
    public string bannerId;
    public string interstitalId;
    public string rewardedId;
}
[System.Serializable]
public class AdmobModel 
{
    public AdmobAdUnit android;
    public AdmobAdUnit iOS;
    [field: HideInInspector]
    public bool isBannerLoaded { get; set; }
    [field: HideInInspector]
    public bool isInterstitalLoaded { get; set; }

    /// <summary>
    /// Only the matching player platform's unit is read, so the other unit's contents never matter
    /// on a given device.
    /// </summary>
    public string GetBannerId()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            return android.bannerId;
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return iOS.bannerId;
        }
        return string.Empty;
    }

    public string GetInterstitialId()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return android.interstitalId;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return iOS.interstitalId;
        }
        return string.Empty;
    }

    public string GetRewardedId()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return android.rewardedId;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return iOS.rewardedId;
        }
        return string.Empty;
    }
}
