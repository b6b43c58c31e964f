using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AquariumTests
{
    /// <summary>The tank's fill in percent as the water shows it (a full tank shows no fill).</summary>
    static int Fill(string screen)
    {
        Match fill = Regex.Match(screen, "Water: <water> fill ([0-9.]+)");
        return fill.Success ? (int)System.Math.Round(float.Parse(fill.Groups[1].Value, CultureInfo.InvariantCulture) * 100) : 100;
    }

    /// <summary>Types the percent on the keypad and presses OK.</summary>
    static string Answer(int percent)
    {
        foreach (char digit in percent.ToString())
            Player.Do("OnClick_btn " + digit);
        return Player.Do("OnClickOk");
    }

    [Fact]
    public void TypedFillScoresWrongCostsALifeTheLastOrTheClockEndsAndRetryStartsAfresh()
    {
        Player.Open(8);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        aqveriumContraller game = aqveriumContraller.instance;
        Assert.DoesNotContain("HowToPlay", Player.Do("PlayBtn", "OnClick_btn 1"));
        // A level whose water still moves (one drawn at the water's own level stops at once).
        while (!game.stop_ok)
            Player.Do("Retry", "OnClick_btn 1");
        string screen = Player.Do("OnClickOk");
        Assert.DoesNotContain("Percent", screen);
        Assert.DoesNotContain("life lost", screen);

        screen = Player.Do("wait 2", "deleteBtn");
        Assert.Contains("Answer: \"0\"", screen);
        screen = Answer(Fill(screen));
        Assert.Contains("Percent: ", screen);
        Assert.Contains("Score: \"1\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("aq_hs"));
        for (int life = 3; life > 0; life--)
        {
            screen = Answer(Fill(Player.Do("wait 3")) < 50 ? 99 : 0);
            Assert.Contains("Life" + life + ": <heart> (life lost)", screen);
        }
        Assert.Contains("GameOverDialog: [open]", screen);
        screen = Player.Do("Skip");
        Assert.Contains("Best: \"Score : 1\"", screen);
        Assert.Contains("Yours: \"Score : 1\"", screen);

        // Retry at once: the level after the last answer, still pending, must not replace the new one.
        screen = Player.Do("Retry", "OnClick_btn 1", "OnClick_btn 2", "wait 2");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Contains("Score: \"0\"", screen);
        Assert.Contains("Answer: \"12\"", screen);
        Assert.Contains("Answer: \"1\"", Player.Do("deleteBtn"));
        Assert.Contains("Score: \"1\"", Answer(Fill(Player.Do("deleteBtn"))));

        string bar = Regex.Match(Player.Do("wait 3", "escape"), "Bar: .*").Value;
        screen = Player.Do("wait 5");
        Assert.Contains("Pause: [open]", screen);
        Assert.Contains(bar, screen);
        Assert.DoesNotContain("Pause", Player.Do("play"));
        Assert.Contains("GameOverDialog: [open]", Player.Do("wait 180"));
        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
