/*
 * Returns the store game id for the running platform: PlayStoreId on Android, AppStoreId on iOS,
 * and an empty string anywhere else.
 */
using UnityEngine;

[System.Serializable]
public class UnityAdModel
{
    public string PlayStoreId;
    public string AppStoreId;

    public string GetGameId()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return PlayStoreId;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return AppStoreId;
        }
        return string.Empty;
    }
}
