/*
 * Rating prompt with three answers. Each answer invokes the optional callback, logs the choice to
 * analytics and deactivates the dialog, and opening the prompt logs a view event. Yes and Never
 * set the neverRating preference to 1, while No leaves it unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RateDialog : MonoBehaviour
{

    public System.Action callback;

    private void OnEnable()
    {
        AnalyticsManager.instance.LogEvent("rating", "rating dialog", "rating", 1);
    }

    public void OnYes()
    {   
        if (callback != null)
            callback();

        // Picks a store link from AboutUI.rateLink by platform: index 0 on Android, 1 on iOS and 2
        // on macOS. Any other platform opens nothing but still records neverRating.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(AboutUI.rateLink[0]);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(AboutUI.rateLink[1]);
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            Application.OpenURL(AboutUI.rateLink[2]);
        }

        PlayerPrefs.SetInt("neverRating", 1);
        
        AnalyticsManager.instance.LogEvent("rating", "go to rate", "rating", 1);
        gameObject.SetActive(false);
    }

    public void OnNo()
    {
        if (callback != null)
            callback();
        
        AnalyticsManager.instance.LogEvent("rating", "dont rate", "rating", 1);
        gameObject.SetActive(false);
    }

    public void OnNever()
    {
        if (callback != null)
            callback();
        
        PlayerPrefs.SetInt("neverRating", 1);
        
        AnalyticsManager.instance.LogEvent("rating", "never rate", "rating", 1);
        gameObject.SetActive(false);
    }

}
