/*
 * Pause overlay. Enabling it shows the banner and the button panel and clears GameController's
 * isMouseDown1 flag. Resume hides the buttons and runs a 3-2-1 countdown of three seconds, then
 * hides the banner, closes the dialog and unpauses the game. Restart and exit load the game or
 * home scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseDialog : BaseDialog
{
    public Text CountdownText;

    private void OnEnable()
    {
        AdManager.instance.ShowBanner();
        CountdownText.gameObject.SetActive(false);
        rect.gameObject.SetActive(true);
        GameController.instance.isMouseDown1 = false;
    }

    public void OnResumeButton()
    {
        rect.gameObject.SetActive(false);
        StartCoroutine(_CountDown());
    }

    public void OnRestartButton()
    {
        DorrinexLoader.instance.LoadSceneA(Scene.game);
    }

    public void OnExitButton()
    {
        DorrinexLoader.instance.LoadSceneA(Scene.home);
    }

    private IEnumerator _CountDown()
    {
        CountdownText.gameObject.SetActive(true);
        CountdownText.text = "3";
        yield return new WaitForSeconds(1);
        CountdownText.text = "2";
        yield return new WaitForSeconds(1);
        CountdownText.text = "1";
        yield return new WaitForSeconds(1);
        AdManager.instance.HideBanner();
        Hide();
        // IsPause is cleared only after the countdown ends, so play resumes once "1" has been
        // shown for a second.
        GameController.instance.IsPause = false;
    }

}
