/*
 * Keeps the single-player HUD in step with the run. Start hides the HUD in any other mode,
 * registers it with AdManager for banner notices and fills the skill buttons from the saved
 * selections. After that, changes from PlayingData, skill use, pause and the player's death come
 * in through its public methods.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The single-player HUD: coins, kills, the equipped skills, pause, and the dialogs at the player's death.
/// </summary>
public class HUDCombat : MonoSingleton<HUDCombat>, IBannerShow
{
    public Text CoinText;
    public Text KillText;
    public RectTransform TopBar;
    public float BannerHeight = 150;

    public SkillButton[] SkillButtons;
    public SkillButtonCooldown[] SkillCooldownButtons;

    public PauseDialog PauseDialog;
    public MoreChanceDialog MoreChanceDialog;
    public GameOverDialog GameOverDialog;

    private bool _hadMoreChance;

    private void Start()
    {
        if (GameController.gameMode != GameMode.SinglePlayer)
        {
            gameObject.SetActive(false);
            return;
        }

        AdManager.instance.admobAffectedObjected.Add(this);
        CoinText.text = "0";
        KillText.text = "0";

        // The index advances only on filled ids, so selections pack into the first buttons: a
        // selection of empty, A, empty puts A on SkillButtons[0], and the buttons left over are
        // not touched.
        int index = 0;
        foreach (string id in GameData.GetData().SkillSelected)
        {
            if (string.IsNullOrEmpty(id))
                continue;
            SkillButtons[index].SkillId = id;
            SkillButtons[index].Show();
            index++;
        }

        index = 0;
        foreach (string id in GameData.GetData().SkillCooldownSelected)
        {
            if (string.IsNullOrEmpty(id))
                continue;
            SkillCooldownButtons[index].SkillId = id;
            SkillCooldownButtons[index].Show();
            index++;
        }
    }

    private void OnDestroy()
    {
        AdManager.instance.admobAffectedObjected.Remove(this);
    }

    public void OnBannerShow()
    {
        // The bar is lowered by BannerHeight from its anchor, keeping its x, to clear the banner.
        TopBar.anchoredPosition = new Vector2(TopBar.anchoredPosition.x, -BannerHeight);
    }

    public void OnCoinPlus()
    {
        CoinText.text = PlayingData.instance.Coin.ToString();
    }

    public void OnKill()
    {
        KillText.text = PlayingData.instance.Kill.ToString();
    }

    public void OnConsume(string skillId, bool stillHave)
    {
        foreach (SkillButton button in SkillButtons)
        {
            if (button.SkillId == skillId)
                button.OnConsume(stillHave);
        }
    }

    public void UnSelectedAllSkill()
    {
        foreach (SkillButton button in SkillButtons)
            button.SelectedMask.gameObject.SetActive(false);
    }

    public void OnPauseButton()
    {
        GameController.instance.IsPause = true;
        PauseDialog.Show();
    }

    public void OnPlayerDied()
    {
        // The offer is marked used only when it is shown, so it comes at most once, and a death
        // with no ad ready leaves it for a later death.
        if (!_hadMoreChance && AdManager.instance.IsUnityAdReady())
        {
            _hadMoreChance = true;
            MoreChanceDialog.Show();
        }
        else
        {
            OnGameOver();
        }
    }

    public void OnGameOver()
    {
        GameOverDialog.Show();
    }
}
