/*
 * Drives the game scenes through Player and reads ad activity off the screen text it returns,
 * where starred lines mark each ad shown or hidden. The first test opens at home and the others
 * open scene 2. The rest check where the banner appears, which retries bring an interstitial, and
 * how the game-over panels lead to a rewarded video, a continue or the no-internet panel.
 */
using GoogleMobileAds.Api;
using Xunit;

public class AdsTests
{
    static bool Interstitial(string screen)
    {
        // Only the starred marker counts, so text elsewhere on the screen that mentions an
        // interstitial does not match.
        return screen.Contains("* interstitial shown");
    }

    [Fact]
    public void BannerHidesOnHomeAndEveryThirdRetryCountShowsAnInterstitial()
    {
        Assert.Contains(", banner ad ===", Player.Start());
        string home = Player.Do("wait 5");
        Assert.Contains("* banner hidden", home);
        Assert.DoesNotContain(", banner ad ===", home);
        // Six calls in a row show an interstitial on the third and sixth only (call % 3 == 0), so
        // the count carries on from one interstitial to the next.
        for (int call = 1; call <= 6; call++)
            Assert.Equal(call % 3 == 0, Interstitial(Player.Do("counterForRety")));
        Assert.Contains("* rewarded video shown", Player.Do("playReward"));
    }

    [Fact]
    public void BannerShowsInPlayOnlyAndEveryThirdRetryShowsAnInterstitial()
    {
        Player.Open(2);
        // The first tap leaves the banner off and the second shows it, so the banner belongs to
        // play itself.
        Assert.DoesNotContain(", banner ad ===", Player.Do("PlayBtn"));
        Assert.Contains(", banner ad ===", Player.Do("PlayBtn"));
        Assert.DoesNotContain(", banner ad ===", Player.Do("wait 61"));
        Assert.False(Interstitial(Player.Do("Retry")));
        // Leaving for the pause menu and coming back between retries does not reset the count, so
        // the third retry still shows the interstitial.
        Assert.Contains(", banner ad ===", Player.Do("escape", "play"));
        Assert.False(Interstitial(Player.Do("Retry")));
        Assert.True(Interstitial(Player.Do("Retry")));
    }

    [Fact]
    public void GameOverCountsTenSecondsOrSkipsToTheFinalPanel()
    {
        Player.Open(2);
        Assert.Contains("WatchVideo: [open]", Player.Do("PlayBtn", "PlayBtn", "wait 60.5"));
        string screen = Player.Do("wait 9");
        Assert.Contains("WatchVideo: [open]", screen);
        // The test expects the countdown to show fill 0.9 after nine more seconds, and the panel
        // to give way to the final panel one second later.
        Assert.Contains("Countdown: fill 0.9", screen);
        screen = Player.Do("wait 1");
        Assert.DoesNotContain("WatchVideo", screen);
        Assert.Contains("GameOver: [open]", screen);
        Assert.Contains("Yours: \"Score : 0\"", screen);

        Assert.Contains("WatchVideo: [open]", Player.Do("Retry", "wait 61"));
        screen = Player.Do("Skip");
        Assert.DoesNotContain("WatchVideo", screen);
        Assert.Contains("GameOver: [open]", screen);
    }

    [Fact]
    public void WatchingTheVideoGivesTheOpenGameItsContinue()
    {
        Player.Open(2);
        Player.Do("PlayBtn", "PlayBtn", "wait 61");
        string screen = Player.Do("watchVideo");
        Assert.Contains("* rewarded video shown", screen);
        Assert.DoesNotContain("GameOverDialog", screen);
        // The continue keeps the game open for at least 29.5 more seconds, and the video panel
        // returns within the next second.
        Assert.DoesNotContain("GameOverDialog", Player.Do("wait 29.5"));
        Assert.Contains("WatchVideo: [open]", Player.Do("wait 1"));
        Assert.Contains("* rewarded video shown", Player.Do("watchVideo"));
    }

    [Fact]
    public void WithNoVideoWatchingChecksTheInternetAndSaysItIsMissing()
    {
        // The setup runs before the scene opens, so every rewarded video request in this test
        // finds no fill.
        Player.Open(2, () => MobileAds.NoFill = true);
        Player.Do("PlayBtn", "PlayBtn", "wait 61");
        string screen = Player.Do("watchVideo");
        Assert.Contains("NoInternet: [open]", screen);
        Assert.DoesNotContain("rewarded video shown", screen);
        screen = Player.Do("Close_NO_INTERNET");
        Assert.DoesNotContain("NoInternet", screen);
        Assert.Contains("WatchVideo: [open]", screen);
    }
}
