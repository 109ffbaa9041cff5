/*
 * Main menu controller. Each button handler either sets the game mode and loads the game scene,
 * opens a dialog or panel, or shows the leaderboard or the fan page. Start shows the rating dialog
 * once the session has lasted at least a minute, unless the neverRating preference is nonzero.
 */
using UnityEngine;
using System;

public class MenuSceneManager : MonoBehaviour {

    public OptionDialog optionDialog;

    public CharacterStatDialog characterStatDialog;
    
    public CharacterSelectDialog CharacterSelectDialog;

	public ShopDialog shopDialog;

	public ExitDialog exitDialog;

    public GameObject dorrinexBoxPanel;

    public RateDialog rateDialog;
    
    void Start () {
        //If player never rated the game => Ask for rating
        if (PlayerPrefs.GetInt("neverRating", 0) == 0 && rateDialog != null)
        {
            // Compares the tick counts of now and the recorded session start; a start 90 seconds
            // ago gives 1.5 minutes, so the dialog opens.
            if (System.TimeSpan.FromTicks(System.DateTime.Now.Ticks)
                .Subtract(System.TimeSpan.FromTicks(DorrinexLoader.StartSessonTime)).TotalMinutes >= 1)
            {

                rateDialog.callback = () =>
                {
                };
                
                rateDialog.gameObject.SetActive(true);
            }
        }
    }


    public void OnSinglePlayerButton()
    {
        // gameMode is static, so the value survives the scene load that follows.
        GameController.gameMode = GameMode.SinglePlayer;
        DorrinexLoader.instance.LoadSceneA(Scene.game);
    }

    public void OnTwoPlayerButton()
    {
        GameController.gameMode = GameMode.TwoPlayer;
        DorrinexLoader.instance.LoadSceneA(Scene.game);
    }

    public void OnTrainingButton()
    {
        GameController.gameMode = GameMode.Training;
        DorrinexLoader.instance.LoadSceneA(Scene.game);
    }

    public void OnRankingButton()
    {
        LeaderboardManager.instance.ShowLeaderBoard();
    }

    public void OnOptionButton()
    {
        optionDialog.Show();
    }

    public void OnShopButton()
    {
        shopDialog.Show();
    }

    public void OnCharacterStatButton()
    {
        characterStatDialog.Show();
    }

    public void OnChangeCharacterButton()
    {
        CharacterSelectDialog.Show();
    }

    public void OnDorrinexBoxButton()
    {
        dorrinexBoxPanel.SetActive(true);
    }
    public void OnFBButton()
    {
        Application.OpenURL(AboutUI.fanPage);
    }
    public void OnBackButton()
    {
        exitDialog.Show();
    }
}
