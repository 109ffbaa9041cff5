/*
 * Plays whole modes through the player process and checks its text output: two-player matches
 * whose score carries across a restart, training rounds rated per hit and ended after ten arrows,
 * and the tutorial's two steps, all driven by taps, waits, drags and screen dumps.
 */
using System.Linq;
using Xunit;

public class ModesTests
{
    [Fact]
    public void TwoPlayersShootFromTheirHalvesAndTheScoreLastsAcrossRestarts()
    {
        string output = Player.AtHome().Run("tap MenuSceneManager OnTwoPlayerButton", "wait 3", "drag 1400 500 1560 460", "wait 2",
            CombatTests.Body, "wait 2", "drag 1400 500 1560 455", "wait 3", "screen", "tap TwoPlayerGameOverDialog OnRestartButton", "wait 3",
            CombatTests.Head, "wait 3", "screen", "tap TwoPlayerGameOverDialog OnMenuButton", "wait 3");
        // The bow sound comes right after release and the bleeding only after the next wait, so
        // the exact line order is asserted.
        Assert.Contains("> drag 1400 500 1560 460\n[audio] Bow\n> wait 2\n[particles] Bleeding", output);
        Assert.Contains("> " + CombatTests.Body + "\n[audio] Bow\n> wait 2\n[particles] Bleeding", output);
        Assert.Contains("[TwoPlayerGameOverDialog]\n  RightWins: Right player wins!\n  Score: 0 : 1", output);
        Assert.Contains("[TwoPlayerGameOverDialog]\n  LeftWins: Left player wins!\n  Score: 1 : 1", output);
        Assert.EndsWith("[scene] home\n[ads] BannerView shown\n[audio] Music\n[analytics] session stopped\n", output);
        Assert.DoesNotContain("[vibrate]", output);
    }

    [Fact]
    public void TrainingRatesEachHitAndEndsAfterTenArrows()
    {
        // Each of ten end heights, 460 down to 415 in steps of 5, becomes four commands, so 445
        // gives "drag 900 500 740 445", a 0.9 wait, a screen dump to catch the rating, then a 1
        // wait.
        string[] shots = new[] { 460, 455, 450, 445, 440, 435, 430, 425, 420, 415 }.SelectMany(y => new[] { "drag 900 500 740 " + y, "wait 0.9", "screen", "wait 1" }).ToArray();
        Player player = Player.AtHome();
        string simple = player.Run(new[] { "tap MenuSceneManager OnTrainingButton", "wait 3", "screen", "tap TrainingModeDialog OnSimpleMode" }
            .Concat(shots).Concat(new[] { "screen", "tap TrainingGameOverDialog OnRestartButton", "wait 3", "screen", "tap TrainingModeDialog OnChallengeMode" })
            .Concat(shots).Concat(new[] { "screen", "tap TrainingGameOverDialog OnMenuButton", "wait 3", "tap MenuSceneManager OnRankingButton" }).ToArray());
        Assert.Contains("[scene] game\n[ads] BannerView hidden\n[audio] Music\n> screen\n[TrainingModeDialog]\n", simple);
        Assert.Contains("  GloryText(Clone): Excellent", simple);
        Assert.Contains("  GloryText(Clone): Great", simple);
        Assert.Contains("  GloryText(Clone): Cool", simple);
        Assert.Contains("[TrainingGameOverDialog]\n  Excellent: 1\n  Great: 2\n  Cool: 2", simple);
        Assert.Contains("[audio] Music\n> screen\n[TrainingModeDialog]\n> tap TrainingModeDialog OnChallengeMode", simple);
        // Exactly two summaries appear, one for the simple round and one for the challenge round.
        Assert.Equal(2, simple.Split("[TrainingGameOverDialog]\n  Excellent").Length - 1);
        Assert.Contains("[social] leaderboards:\n  archer_training_excellent: 1, ", simple);
    }

    [Fact]
    public void TheTutorialWantsABodyHitThenAHeadshotAndOpensHome()
    {
        var player = new Player();
        // The opening headshot comes out of order, so the next screen still shows step one, and
        // only the body hit moves to step two.
        string output = player.Run(CombatTests.Head, "wait 2", "screen", CombatTests.Body, "wait 2", "screen", CombatTests.Head, "wait 5", "screen");
        Assert.Contains("[scene] tutorial", output);
        Assert.Contains("> screen\n  Step1: Drag back and release: hit the enemy's body\n> " + CombatTests.Body, output);
        Assert.Contains("> screen\n  Step2: Now a headshot!\n> " + CombatTests.Head, output);
        Assert.Contains("[audio] MaleDie\n[scene] home", output);
        Assert.Contains("\"hasTutorial\":true", player.Saved());
        // A second run on the same save folder opens home, as hasTutorial is now stored.
        Assert.Contains("[scene] home", player.Run());
    }
}
