/*
 * Results dialog for training mode that shows the banner when enabled. ShowGameOver writes the
 * three hit counts into the labels, shows the dialog, plays the game-over sound and submits only
 * the excellent count as the training score. Menu and restart load the home or game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrainingGameOverDialog : BaseDialog
{
    public Text excellent;
    public Text great;
    public Text cool;

    private void OnEnable()
    {
        AdManager.instance.ShowBanner();
    }

    public void OnMenuButton()
    {
        DorrinexLoader.instance.LoadSceneA(Scene.home);
    }

    public void OnRestartButton()
    {
        DorrinexLoader.instance.LoadSceneA(Scene.game);
    }

    public void ShowGameOver(int excellent, int great, int cool)
    {
        this.excellent.text = excellent.ToString();
        this.great.text = great.ToString();
        this.cool.text = cool.ToString();
        Show();

        AudioManager.instance.Play(AudioListing.GameOver);

        LeaderboardManager.instance.SubmitScoreTraining(excellent);
    }

}
