/*
 * Drives the home scene's menus through the player program: options that must survive a new run,
 * buying and equipping in the shop, paging through characters, the stats dialog, the rating prompt
 * and the exit dialog. A Player keeps its saved data across Run calls, so a later Run starts from
 * what earlier ones stored.
 */
using Xunit;

public class HomeTests
{
    [Fact]
    public void OptionsAreSavedAndHoldAfterARestart()
    {
        Player player = Player.AtHome();
        // set_enabled is a property setter, which Tap finds because GetMethods lists property
        // accessors, and the word false becomes a bool through Convert.ChangeType. AudioSource#14
        // is the fourteenth active AudioSource, which the check expects to be the button sound,
        // played silent because sound is off.
        string first = player.Run("tap AudioClient set_enabled false", "tap AudioClient set_enabled true",
            "tap MenuSceneManager OnOptionButton", "tap OptionDialog OnSoundChange false",
            "tap OptionDialog OnMusicChange false", "tap OptionDialog OnVibrateChange false", "tap OptionDialog OnOrbitChange false",
            "tap OptionDialog OnLeftHandControl true", "tap OptionDialog OnOK", "tap AudioSource#14 Play");
        Assert.Contains("[audio] Music", first);
        Assert.Contains("[audio] ButtonSound (silent)", first);
        Assert.Contains("\"sound\":false,\"music\":false,\"vibrate\":false,\"orbit\":false,\"leftHand\":true", player.Saved());

        string again = player.Run("screen", "tap MenuSceneManager OnOptionButton", "tap OptionDialog OnMusicChange true",
            "tap MenuSceneManager OnSinglePlayerButton", "wait 3", "drag 900 500 740 460", "wait 6");
        // Nothing may be heard before music is switched back on, since both sound and music were
        // saved off.
        Assert.DoesNotContain("[audio]", again.Substring(0, again.IndexOf("OnMusicChange")));
        Assert.Contains("[scene] game", again);
        Assert.Contains("[audio] Music", again);
        Assert.DoesNotContain("[audio] Bow", again);
        Assert.DoesNotContain("[vibrate]", again);
    }

    [Fact]
    public void ShopBuysAndEquipsItems()
    {
        Player player = Player.AtHome("\"coins\":40");
        string output = player.Run("tap MenuSceneManager OnShopButton", "tap ShopDialog OnTab2Button",
            "tap ShopItemRow#1 OnBuyButton", "tap ShopItemRow#1 OnEquipButton", "screen",
            "tap ShopDialog OnTab1Button", "tap ShopItemRow#2 OnBuyButton", "tap ShopItemRow#2 OnEquipButton", "screen",
            "tap ShopDialog OnTab0Button", "tap ShopItemRow#1 OnBuyButton", "screen");
        // With 40 coins, buying Health for 5 and Hunter Bow for 30 leaves 40 − 5 − 30 = 5. That is
        // too little for the Multi Arrow row, whose Amount stays 0.
        Assert.Contains("  Caption: Health x3\n  Description: Heals half of your health\n  Amount: 3\n  Price: 5", output);
        Assert.Contains("  Caption: Hunter Bow\n  Description: Damage +1\n  Price: 30\n  EquipLabel: Equip (off)\n  BuyLabel: Buy (off)", output);
        Assert.Contains("  YourCoin: 5\n  Caption: Multi Arrow x5\n  Description: Shoots three arrows at once\n  Amount: 0", output);
        string saved = player.Saved();
        Assert.Contains("\"coins\":5,", saved);
        Assert.Contains("\"BowSelected\":\"HunterBow\",\"SkillSelected\":[\"\",\"\",\"\"],\"SkillCooldownSelected\":[\"Health\",\"\",\"\"]", saved);
        Assert.Contains("{\"ItemId\":\"Health\",\"Amount\":3},{\"ItemId\":\"HunterBow\",\"Amount\":-1}", saved);
    }

    [Fact]
    public void ShopRefusesWhatCannotBeDoneAndASlotCanBeEmptied()
    {
        Player player = Player.AtHome("\"coins\":3,\"SkillCooldownSelected\":[\"Health\",\"Meteor\",\"Alcohol\"],\"Inventory\":{\"Items\":"
            + "[{\"ItemId\":\"Health\",\"Amount\":1},{\"ItemId\":\"Meteor\",\"Amount\":1},{\"ItemId\":\"Alcohol\",\"Amount\":1},{\"ItemId\":\"HeadGuard\",\"Amount\":1}]}");
        // With all three cooldown slots full and only 3 coins, equipping and buying are expected
        // to be refused, leaving the coins and slots as they were.
        player.Run("tap MenuSceneManager OnShopButton", "tap ShopDialog OnTab2Button",
            "tap ShopItemRow#2 OnEquipButton", "tap ShopItemRow#3 OnEquipButton", "tap ShopItemRow#3 OnBuyButton");
        string saved = player.Saved();
        Assert.Contains("\"coins\":3,", saved);
        Assert.Contains("\"SkillCooldownSelected\":[\"Health\",\"Meteor\",\"Alcohol\"]", saved);
        Assert.DoesNotContain("EnergyShield", saved);

        // Tapping the second slot's select button empties that slot, so the next equip fills it
        // and leaves the other two alone.
        player.Run("tap MenuSceneManager OnShopButton", "tap ShopDialog OnTab2Button", "tap SkillSelectButton#2 OnButton", "tap ShopItemRow#2 OnEquipButton");
        Assert.Contains("\"SkillCooldownSelected\":[\"Health\",\"HeadGuard\",\"Alcohol\"]", player.Saved());
    }

    [Fact]
    public void CharactersWrapAroundAndOnlyUnlockedOnesCanBeSelected()
    {
        // 12 saved kills against the 60 that Worm needs leaves 60 − 12 = 48. Going back from the
        // first page wraps around to the coming-soon page, and only the unlocked Marian is saved
        // by select, as Female.
        Player player = Player.AtHome("\"kills\":12");
        string output = player.Run("tap MenuSceneManager OnChangeCharacterButton", "tap CharacterSelectDialog OnPreviousPageButton",
            "tap CharacterSelectDialog OnSelectButton", "screen", "tap CharacterSelectDialog OnPreviousPageButton",
            "tap CharacterSelectDialog OnSelectButton", "screen", "tap CharacterSelectDialog OnNextPageButton",
            "tap CharacterSelectDialog OnNextPageButton", "tap CharacterSelectDialog OnNextPageButton", "tap CharacterSelectDialog OnSelectButton", "screen");
        Assert.Contains("  Condition: New characters will coming soon!\n  CharacterName: ???", output);
        Assert.Contains("  Condition: Kill 60 enemies to unlock (48 left)\n  CharacterName: Worm", output);
        Assert.Contains("  SelectLabel: Selected (off)\n  Condition: \n  CharacterName: Marian", output);
        Assert.Contains("\"CharacterSelecteted\":\"Female\"", player.Saved());
    }

    [Fact]
    public void StatsShowTheSavedCountsAndTheAccuracy()
    {
        string none = Player.AtHome().Run("tap MenuSceneManager OnCharacterStatButton", "screen");
        Assert.Contains("  Accuracy: 0%", none);
        string some = Player.AtHome("\"coins\":7,\"kills\":2,\"headshots\":1,\"shots\":4,\"hit\":3,\"deaths\":5,\"alcohols\":6,\"hearts\":8")
            .Run("tap MenuSceneManager OnCharacterStatButton", "screen");
        // 3 hits out of 4 shots gives 75%; Freeze is not among the saved fields and shows 0.
        Assert.Contains("[CharacterStatDialog]\n  Headshots: 1\n  Coins: 7\n  Accuracy: 75%\n  Shots: 4\n  Kills: 2\n  Deaths: 5\n  Alcohols: 6\n  Freeze: 0\n  Hearts: 8", some);
    }

    [Fact]
    public void RatingIsAskedAfterAMinuteUntilThePlayerRatesOrSaysNever()
    {
        Player player = Player.AtHome();
        Assert.DoesNotContain("[RateDialog]", player.Run("screen"));
        // Before AgeFirstSession no prompt shows; after it, the prompt shows at once.
        player.AgeFirstSession();
        string no = player.Run("screen", "tap RateDialog OnNo", "screen");
        Assert.Contains("[RateDialog]", no);
        // OnNo hides the prompt for now, yet the next Run shows it again, since OnYes can still be
        // tapped there. After OnYes, which opens the first store link, the prompt is gone for
        // good.
        Assert.DoesNotContain("[RateDialog]", no.Substring(no.IndexOf("OnNo")));
        Assert.Contains("[url] " + AboutUI.rateLink[0], player.Run("tap RateDialog OnYes"));
        Assert.Contains("tap: no active RateDialog", player.Run("tap RateDialog OnNever"));

        Player never = Player.AtHome();
        never.Run();
        never.AgeFirstSession();
        never.Run("tap RateDialog OnNever");
        Assert.Contains("tap: no active RateDialog", never.Run("tap RateDialog OnYes"));
    }

    [Fact]
    public void LinksAndTheExitDialog()
    {
        string output = Player.AtHome().Run("tap MenuSceneManager OnFBButton", "tap MenuSceneManager OnDorrinexBoxButton", "screen",
            "tap DorrinexIntro OnClose", "tap MenuSceneManager OnBackButton", "screen", "tap ExitDialog OnNo", "screen",
            "tap MenuSceneManager OnBackButton", "tap ExitDialog OnYes", "screen");
        Assert.Contains("[url] " + AboutUI.fanPage, output);
        Assert.Contains("  About: More games by Dorrinex", output);
        Assert.Contains("[ExitDialog]\n  Question: Do you want to quit?", output);
        // The loop in Program.Main stops once Application.quitting is set, so the trailing screen
        // command is never echoed and the output ends with the quit lines.
        Assert.EndsWith("> tap ExitDialog OnYes\n[quit]\n[analytics] session stopped\n", output);
    }
}
