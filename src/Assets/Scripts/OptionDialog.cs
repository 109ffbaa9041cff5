/*
 * Settings dialog whose toggles mirror the saved GameData flags. Start copies the stored values
 * into the toggles, and each toggle handler writes its flag and saves at once. Sound and music
 * changes also go to AudioManager so they take effect right away, while vibrate, orbit and the
 * hand choice are only stored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptionDialog : BaseDialog
{
    public Toggle sound;
    public Toggle music;
    public Toggle vibrate;
    public Toggle leftHand;
    public Toggle rightHand;
    public Toggle orbit;

    private void Start()
    {
        sound.isOn = GameData.GetData().sound;
        music.isOn = GameData.GetData().music;
        vibrate.isOn = GameData.GetData().vibrate;
        orbit.isOn = GameData.GetData().orbit;
        // Only the hand toggle that matches the stored choice is switched on here; the other keeps
        // its scene state.
        if(GameData.GetData().leftHand == true)
            leftHand.isOn = true;
        else
            rightHand.isOn = true;
    }

    public void OnSoundChange(bool value)
    {
        AudioManager.instance.OnTurnAudio(value);
        GameData.GetData().sound = value;
        GameData.GetData().Save();
    }

    public void OnMusicChange(bool value)
    {
        AudioManager.instance.OnTurnMusic(value);
        GameData.GetData().music = value;
        GameData.GetData().Save();
    }

    public void OnVibrateChange(bool value)
    {
        GameData.GetData().vibrate = value;
        GameData.GetData().Save();
    }

    public void OnOrbitChange(bool value)
    {
        GameData.GetData().orbit = value;
        GameData.GetData().Save();
    }

    public void OnLeftHandControl(bool value)
    {
        // Only a true value writes, so a hand toggle turning off leaves leftHand as the other
        // handler set it.
        if (value == true)
        {
            GameData.GetData().leftHand = true;
            GameData.GetData().Save();
        }
    }

    public void OnRightHandControl(bool value)
    {
        if (value == true)
        {
            GameData.GetData().leftHand = false;
            GameData.GetData().Save();
        }
    }

    public void OnOK()
    {
        Hide();
    }
}
