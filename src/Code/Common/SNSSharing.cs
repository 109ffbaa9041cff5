/*
 * Captures the current screen as a PNG in the app's persistent data folder and, outside the
 * editor, hands it to an Android send intent along with a message and a subject. shareScreenshot
 * starts the captureScreenshot coroutine only when no capture is in progress. The coroutine hides
 * the ad banner first so it is not in the image, and shows it again when it finishes.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class SNSSharing : MonoBehaviour {

    /// <summary>
    /// Set by the coroutine after its half-second wait and cleared at its end; shareScreenshot
    /// checks it so that a second capture is not started.
    /// </summary>
    bool isProcessing;
    
    public float startX, startY;
    public int valueX , valueY;
    
    public void shareScreenshot()
    {
        if (!isProcessing)
        {
            StartCoroutine(captureScreenshot());
        }
    }
    
    public IEnumerator captureScreenshot()
    {
        AdManager.instance.HideBanner();
        // The banner is hidden before this wait, which gives the screen time to redraw without it
        // before the capture.
        yield return new WaitForSeconds(0.5f);
        isProcessing = true;

        // ReadPixels needs the frame to be fully rendered, so the capture waits for the end of the
        // frame.
        yield return new WaitForEndOfFrame();

        // The timestamp is precise to the second, so two captures within one second share a name
        // and the second overwrites the first.
        string fileName = System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+ ".png";

        // create the texture
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height);
        // Reads the whole screen from the bottom-left corner into the texture at 0,0.
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        string destination = Path.Combine(Application.persistentDataPath, fileName);
        File.WriteAllBytes(destination, dataToSave);
        if (!File.Exists(destination))
        {
            Debug.Log(fileName + " not exist!");
        }

        // The Android Java calls run only off the editor; in the editor the PNG is just saved.
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction",
                                                 intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

            intentObject.Call<AndroidJavaObject>("putExtra",
                                                 intentClass.GetStatic<string>("EXTRA_STREAM"),
                                                uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra",
                                                 intentClass.GetStatic<string>("EXTRA_TEXT"),
                                                 "Anyone can beat me?\n" +
                                                 "Download the game on play store at \n" +
                                                 "https://play.google.com/store/apps/details?id=com.dorrinex.archer");

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Well");

            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            // Launches the intent from Unity's current Android activity.
            currentActivity.Call("startActivity", intentObject);
        }
        isProcessing = false;
        AdManager.instance.ShowBanner();
    }
}
