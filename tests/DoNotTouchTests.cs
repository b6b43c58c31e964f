/*
 * Plays scene 7, reading the rule, the digit and the score off the screen. It checks that taps on
 * allowed digits score, that a forbidden digit left alone scores after a second, and that touching
 * it costs a life. It also checks that the last life or the clock ends the game, that pausing
 * stops the bar, and that the back button loads Home.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DoNotTouchTests
{
    static string Shown(string screen, string name)
    {
        // Returns the quoted text after the label, or an empty string when no such label is on
        // screen.
        return Regex.Match(screen, name + ": \"([^\"]*)\"").Groups[1].Value;
    }

    static int Score(string screen)
    {
        return int.Parse(Shown(screen, "Score"));
    }

    /// <summary>Whether the digit shown is the one the rule forbids.</summary>
    static bool Forbidden(string screen)
    {
        // For example, a rule holding '7' with Number "7" counts as forbidden, and the quotes stop
        // a digit from matching anything else in the rule.
        return Shown(screen, "Rule").Contains("'" + Shown(screen, "Number") + "'");
    }

    /// <summary>Taps every digit shown until the forbidden one comes.</summary>
    static string TapUntilForbidden(string screen)
    {
        while (!Forbidden(screen))
            screen = Player.Do("onClickBtn");
        return screen;
    }

    [Fact]
    public void TapsAndTheForbiddenDigitLeftAloneScoreTouchingItCostsALifeTheLastOrTheClockEnds()
    {
        Player.Open(7);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        string screen = TapUntilForbidden(Player.Do("PlayBtn"));
        Assert.DoesNotContain("HowToPlay", screen);
        int score = Score(screen);
        // The saved best already follows the score reached by tapping.
        Assert.Equal(score, PlayerPrefs.GetInt("do_hs"));
        // Left alone for a second, the forbidden digit scores, and the saved best follows.
        Assert.Equal(score, Score(Player.Do("wait 0.9")));
        screen = Player.Do("wait 0.2");
        Assert.False(Forbidden(screen));
        Assert.Equal(score + 1, Score(screen));
        Assert.Equal(score + 1, PlayerPrefs.GetInt("do_hs"));
        screen = Player.Do("onClickBtn");
        Assert.Equal(score + 2, Score(screen));
        Assert.Equal(score + 2, PlayerPrefs.GetInt("do_hs"));

        // Each touch of the forbidden digit takes one heart, from Life3 down to Life1, and leaves
        // the score as it was.
        for (int life = 3; life > 0; life--)
        {
            screen = TapUntilForbidden(screen);
            score = Score(screen);
            screen = Player.Do("onClickBtn");
            Assert.Contains("Life" + life + ": <heart> (life lost)", screen);
            Assert.Equal(score, Score(screen));
            if (life > 1)
                screen = Player.Do("wait 1.1");
        }
        Assert.Contains("GameOverDialog: [open]", screen);
        screen = Player.Do("Skip");
        Assert.Contains("Best: \"Score : " + score + "\"", screen);
        Assert.Contains("Yours: \"Score : " + score + "\"", screen);

        screen = Player.Do("Retry");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Equal(0, Score(screen));
        // The bar is read just as the pause opens, and it must look the same five seconds later,
        // so the clock stops while paused.
        string bar = Regex.Match(Player.Do("wait 3", "escape"), "Bar: .*").Value;
        screen = Player.Do("wait 5");
        Assert.Contains("Pause: [open]", screen);
        Assert.Contains(bar, screen);
        Assert.DoesNotContain("Pause", Player.Do("play"));
        Assert.Contains("GameOverDialog: [open]", Player.Do("wait 28"));
        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
