/*
 * Checks start-up: a run with no save data loads ads, starts analytics, opens the tutorial and
 * stores a first session time, while a save with the tutorial finished opens home.
 */
using Xunit;

public class LoaderTests
{
    [Fact]
    public void FirstStartOpensTheTutorialAndLaterStartsOpenHome()
    {
        var player = new Player();
        string first = player.Run("screen");
        Assert.Contains("[ads] BannerView loaded", first);
        Assert.Contains("[ads] InterstitialAd loaded", first);
        Assert.Contains("[analytics] session started", first);
        Assert.Contains("[scene] tutorial", first);
        Assert.Contains("FirstSessionTime", player.Saved());
        Assert.EndsWith("[analytics] session stopped\n", first);

        string later = Player.AtHome().Run("tap AudioManager Play Nope", "tap AdManager ShowRewaredAd x", "screen");
        // A tap naming a method its object lacks echoes the command and prints the command list,
        // and the run goes on to reach home.
        Assert.Contains("> tap AdManager ShowRewaredAd x\ncommands:", later);
        Assert.Contains("[scene] home", later);
        Assert.Contains("[ads] BannerView shown", later);
    }
}
