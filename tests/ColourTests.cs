using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ColourTests
{
    /// <summary>The bottle of the colour the words name, whatever colour the words are drawn in.</summary>
    static int RightBottle(colorContrsller game)
    {
        string name = Regex.Match(game.statement.text, ">(\\w+)</color>").Groups[1].Value;
        Color colour = game.colours[Array.IndexOf(game.colourName, name)];
        return Array.FindIndex(game.btns, bottle => bottle.color == colour);
    }

    [Fact]
    public void ColourScoresRightBottlesCostsLivesForWrongOnesAndEndsOnTheLastLifeOrTheMinute()
    {
        Player.Open(2);
        colorContrsller game = Host.Find<colorContrsller>();
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        Assert.DoesNotContain("HowToPlay", Player.Do("PlayBtn"));

        string screen = Player.Do("onClickBtn " + RightBottle(game));
        Assert.Contains("Score: \"1\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("co_hs"));
        screen = Player.Do("onClickBtn " + (RightBottle(game) + 1) % 4);
        Assert.Contains("Life3: <heart> (life lost)", screen);
        Assert.Contains("Life2: <heart>\n", screen);

        Assert.Contains("Pause: [open]", Player.Do("escape"));
        float fill = game.bar.fillAmount;
        Player.Do("wait 2");
        Assert.Equal(fill, game.bar.fillAmount);
        Assert.DoesNotContain("Pause", Player.Do("play"));

        Assert.DoesNotContain("GameOverDialog", Player.Do("wait 58"));
        screen = Player.Do("wait 2", "Skip");
        Assert.Contains("Best: \"Score : 1\"\n      Yours: \"Score : 1\"", screen);

        screen = Player.Do("Retry");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Contains("Score: \"0\"", screen);
        for (int life = 3; life > 0; life--)
        {
            Assert.DoesNotContain("GameOverDialog", screen);
            screen = Player.Do("onClickBtn " + (RightBottle(game) + 1) % 4, "wait 1");
        }
        Assert.Contains("GameOverDialog: [open]", screen);

        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
