/*
 * Two-player results dialog that shows the banner when enabled and loads the home or game scene
 * from its buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TwoPlayerGameOverDialog : BaseDialog
{
    public GameObject left, right;
    public Text score;

    private void OnEnable()
    {
        AdManager.instance.ShowBanner();
    }

    /// <summary>
    /// Shows exactly one of the left and right winner markers, and the score as "left : right", for
    /// example "3 : 5". The win sound plays before the game-over sound.
    /// </summary>
    public void Show(bool leftWin, int leftScore, int rightScore)
    {
        AudioManager.instance.Play(AudioListing.Win);
        left.SetActive(leftWin);
        right.SetActive(!leftWin);
        score.text = leftScore + " : " + rightScore;
        
        AudioManager.instance.Play(AudioListing.GameOver);
        base.Show();
    }

    public void OnMenuButton()
    {
        DorrinexLoader.instance.LoadSceneA(Scene.home);
    }

    public void OnRestartButton()
    {
        DorrinexLoader.instance.LoadSceneA(Scene.game);
    }

}
