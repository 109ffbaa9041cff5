/*
 * Plays single-player runs from the home scene by feeding the player program command lines, then
 * checks what it prints and saves. The string passed to Player.AtHome holds saved-game fields in
 * JSON, and Saved() returns the stored data. Each command's echo, "> " plus the command, is what
 * After and the Split calls use to cut the output into the part each command caused.
 */
using System.IO;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Both drags press at the same point and differ only in release height: the tests count on 460
    /// to hit the body and 455, five units higher, to hit the head.
    /// </summary>
    public const string Body = "drag 900 500 740 460";
    public const string Head = "drag 900 500 740 455";
    const string Single = "tap MenuSceneManager OnSinglePlayerButton";

    /// <summary>
    /// Cuts the output from the first echo of the command onward, so for a command given more than
    /// once, such as Head, that is its first use. A command never echoed makes Substring throw,
    /// which fails the test.
    /// </summary>
    static string After(string output, string command) { return output.Substring(output.IndexOf("> " + command)); }

    [Fact]
    public void ShotsHitTheEnemyAHeadshotKillsAndTheNextEnemyShootsBack()
    {
        // A wait n runs round(n × 60) frames, so wait 1.5 gives 90 frames for the arrow to fly and
        // land before the next command.
        string output = Player.AtHome().Run(Single, "wait 2", Body, "wait 1.5", Head, "wait 1.5", "screen", "wait 4", "screen", "wait 30");
        Assert.Contains("[ads] InterstitialAd shown", output);
        Assert.Contains("[scene] game\n[ads] BannerView hidden", output);
        Assert.Contains("[particles] Bleeding", After(output, Body));
        Assert.Contains("[audio] Excellent", After(output, Head));
        Assert.Contains("  GloryText(Clone): Headshot\n  Coins: 0\n  Kills: 1", output);
        Assert.Contains("  Coins: 2\n  Kills: 1", After(output, "wait 4"));
        Assert.Contains("[vibrate]", After(output, "wait 30"));
    }

    [Fact]
    public void TheWormSpitsPoisonAndTheShopsBowIsThePlayersBow()
    {
        // With the saved character set to Worm, its shots are expected to sound ShootFireBall, and
        // two shots at this lower aim are expected to kill the male enemy.
        string worm = Player.AtHome("\"CharacterSelecteted\":\"Worm\"").Run(Single, "wait 2", "drag 900 500 740 480", "wait 1", "drag 900 500 740 480", "wait 1.5", "screen");
        Assert.Contains("[audio] ShootFireBall", worm);
        Assert.Contains("[audio] MaleDie", worm);

        string bow = Player.AtHome("\"BowSelected\":\"HunterBow\",\"Inventory\":{\"Items\":[{\"ItemId\":\"HunterBow\",\"Amount\":-1}]}")
            .Run(Single, "wait 2", Body, "wait 1.5", "screen");
        Assert.DoesNotContain("Headshot", bow);
        Assert.Contains("  Kills: 1", bow);
    }

    [Fact]
    public void ArrowSkillsAreUsedUpShotByShot()
    {
        Player player = Player.AtHome("\"SkillSelected\":[\"MultiArrow\",\"LightArrow\",\"\"],\"Inventory\":{\"Items\":"
            + "[{\"ItemId\":\"MultiArrow\",\"Amount\":1},{\"ItemId\":\"LightArrow\",\"Amount\":2}]}");
        string output = player.Run(Single, "wait 2", "screen", "tap SkillButton#1 OnButton", Body, "wait 1.5", "screen",
            "tap SkillButton#2 OnButton", Body, "wait 1", Body, "wait 1", "screen");
        // Amount texts appear in skill-button order, and a button that can no longer be pressed
        // shows (off). The three checks trace MultiArrow spent on one shot and LightArrow on the
        // next two.
        Assert.Contains("  Amount: 1\n  Amount: 2", output);
        Assert.Contains("  Amount: 0 (off)\n  Amount: 2", output);
        Assert.Contains("  Amount: 0 (off)\n  Amount: 0 (off)", output);
        // Spent items stay in the save with Amount 0, because ConsumeItem decrements the amount
        // without removing the entry.
        Assert.Contains("{\"ItemId\":\"MultiArrow\",\"Amount\":0},{\"ItemId\":\"LightArrow\",\"Amount\":0}", player.Saved());
    }

    [Fact]
    public void CooldownSkillsWorkOnceEachAndAreCountedAtGameOver()
    {
        Player player = Player.AtHome("\"SkillCooldownSelected\":[\"Health\",\"EnergyShield\",\"Meteor\"],\"Inventory\":{\"Items\":"
            + "[{\"ItemId\":\"Health\",\"Amount\":2},{\"ItemId\":\"EnergyShield\",\"Amount\":1},{\"ItemId\":\"Meteor\",\"Amount\":1}]}");
        string output = player.Run(Single, "wait 2", "tap SkillButtonCooldown#1 OnButton", "tap SkillButtonCooldown#1 OnButton",
            "tap SkillButtonCooldown#2 OnButton", "tap SkillButtonCooldown#3 OnButton", "wait 2", "screen", "tap SkillButtonCooldown#3 OnButton", "wait 8",
            "tap SkillButtonCooldown#1 OnButton", "wait 60");
        // Splitting on a marker yields one more piece than the number of times it occurs, so 2
        // means exactly one Healing between the first and second cooldown buttons, even though #1
        // was tapped twice.
        Assert.Equal(2, After(output, "tap SkillButtonCooldown#1").Split("> tap SkillButtonCooldown#2")[0].Split("[audio] Healing").Length);
        Assert.Contains("[audio] Miss", After(output, "tap SkillButtonCooldown#2"));
        Assert.Contains("[audio] MaleDie", After(output, "tap SkillButtonCooldown#3").Split("> screen")[0]);
        Assert.Contains("  Amount: 1\n  Amount: 0 (off)\n  Amount: 0 (off)", output);
        Assert.Contains("[audio] Healing", After(output, "wait 8"));
        Assert.Contains("\"hearts\":2", player.Saved());

        Player other = Player.AtHome("\"SkillCooldownSelected\":[\"HeadGuard\",\"Alcohol\",\"ChangePosition\"],\"Inventory\":{\"Items\":"
            + "[{\"ItemId\":\"HeadGuard\",\"Amount\":1},{\"ItemId\":\"Alcohol\",\"Amount\":1},{\"ItemId\":\"ChangePosition\",\"Amount\":1}]}");
        string more = other.Run(Single, "wait 2", "tap SkillButtonCooldown#1 OnButton", "tap SkillButtonCooldown#2 OnButton",
            "tap SkillButtonCooldown#3 OnButton", "screen", "wait 200");
        Assert.Contains("  Amount: 0 (off)\n  Amount: 0 (off)\n  Amount: 0 (off)", more);
        Assert.Contains("[audio] MetalCrash", more);
        Assert.Contains("\"alcohols\":1", other.Saved());
    }

    [Fact]
    public void PauseResumesAfterACountdownAndCanRestartOrExit()
    {
        string output = Player.AtHome().Run(Single, "wait 2", "tap HUDCombat OnPauseButton", "wait 5", "screen", "tap PauseDialog OnResumeButton", "screen",
            "wait 1", "screen", "wait 1", "screen", "wait 1.1", "screen", "tap HUDCombat OnPauseButton", "tap PauseDialog OnRestartButton", "wait 3",
            "tap HUDCombat OnPauseButton", "tap PauseDialog OnExitButton", "wait 3");
        Assert.DoesNotContain("[audio] Bow", After(output, "tap HUDCombat OnPauseButton").Split("OnResumeButton")[0]);
        Assert.Contains("[PauseDialog]\n  Countdown: 3", output);
        Assert.Contains("[PauseDialog]\n  Countdown: 2", output);
        Assert.Contains("[PauseDialog]\n  Countdown: 1", output);
        // The three waits after resuming come to 60 + 60 + 66 = 186 frames, a little over three
        // seconds, by which time the countdown dialog must be gone.
        Assert.DoesNotContain("[PauseDialog]", After(output, "wait 1.1").Split("OnPauseButton")[0]);
        Assert.Contains("[scene] game", After(output, "tap PauseDialog OnRestartButton"));
        Assert.Contains("[scene] home", After(output, "tap PauseDialog OnExitButton"));
    }

    [Fact]
    public void AVideoGivesOneMoreChance()
    {
        // After one headshot the player is left to die during wait 10; the rewarded video then
        // carries the same run on to a second kill.
        string output = Player.AtHome().Run(Single, "wait 2", Head, "wait 10", "screen", "tap MoreChanceDialog OnVideoButton", "wait 2", Head, "wait 2", "screen");
        Assert.Contains("[MoreChanceDialog]\n  Countdown: 3", output);
        Assert.Contains("[ads] video rewardedVideo: Finished", output);
        Assert.Contains("  Kills: 2", After(output, "tap MoreChanceDialog"));
    }

    [Fact]
    public void GameOverCountsUpAddsTheBonusSavesTheStatsAndShares()
    {
        Player player = Player.AtHome();
        string output = player.Run(Single, "wait 2", Head, "wait 10", "screen", "wait 8", "screen", "wait 3", "screen",
            "tap GameOverDialog OnWatchVideo", "tap SNSSharing shareScreenshot", "wait 1", "screen", "tap GameOverDialog OnMenu", "wait 3");
        Assert.Contains("[MoreChanceDialog]\n  Countdown: 3", output);
        Assert.Contains("[social] score 1 reported to archer_combat_kills", output);
        Assert.Contains("[GameOverDialog]\n  Kills: 1\n  Headshots: 1\n  Accuracy: 100%\n  Coins: 3\n  WatchVideoLabel: More coins\n", output);
        Assert.Contains("  Coins: +4\n  WatchVideoLabel: More coins (off)", output);
        Assert.Contains("\"coins\":3,\"kills\":1,\"headshots\":1,\"shots\":1,\"hit\":1", player.Saved());
        // Sharing writes the screenshot into the save folder. Its first four bytes are compared
        // with fixed values, and its path is what the share intent carries.
        string png = Directory.GetFiles(player.SaveFolder, "*.png")[0];
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(png)[..4]);
        Assert.Contains("startActivity android.content.Intent: setAction(android.content.Intent.ACTION_SEND); putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + png + "))", output);
        Assert.Contains("[scene] home", After(output, "tap GameOverDialog OnMenu"));
    }

    [Fact]
    public void AHeadGuardStopsOneHeadshotAndAShieldStopsArrows()
    {
        // ArcherCharacter#2 is the second active ArcherCharacter that Tap finds, the one these
        // shots strike. Tap converts ShowEnergyShield's argument 1.4 using the invariant culture.
        string output = Player.AtHome().Run(Single, "wait 2", "tap ArcherCharacter#2 StartProtectHead", Head, "wait 1.5",
            "tap ArcherCharacter#2 ShowEnergyShield 1.4", Head, "wait 1.5", Head, "wait 1.5");
        Assert.Contains("[audio] MetalCrash", After(output, "tap ArcherCharacter#2 StartProtectHead").Split("ShowEnergyShield")[0]);
        Assert.DoesNotContain("[audio] MaleDie", After(output, "tap ArcherCharacter#2 StartProtectHead").Split("ShowEnergyShield")[0]);
        // Splitting on the echoed Head gives piece 1 as the shot while the shield is up and piece
        // 2 as the shot after it, which must bleed and kill.
        Assert.DoesNotContain("[particles]", After(output, "tap ArcherCharacter#2 ShowEnergyShield").Split("> " + Head)[1]);
        Assert.Contains("[audio] Excellent\n[particles] Bleeding(Clone)\n[audio] MaleDie", After(output, "tap ArcherCharacter#2 ShowEnergyShield").Split("> " + Head)[2]);
    }
}
