using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StatementTests
{
    /// <summary>Whether "It's (not) colour shape" holds for the shape drawn.</summary>
    static bool IsTrue(statementContraller game)
    {
        Match words = Regex.Match(game.statement.text, "^It's (not )?(\\w+) (\\w+)$");
        bool drawn = game.image.color == game.colour[Array.IndexOf(game.colourName, words.Groups[2].Value)]
            && game.image.sprite.name == words.Groups[3].Value.ToLower();
        return drawn != words.Groups[1].Success;
    }

    [Fact]
    public void StatementScoresTheRightVerdictCostsLivesForWrongOnesAndEndsOnTheLastLifeOrTheMinute()
    {
        Player.Open(5);
        statementContraller game = Host.Find<statementContraller>();
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        Assert.DoesNotContain("HowToPlay", Player.Do("PlayBtn"));

        string screen = Player.Do("onClickBtn " + IsTrue(game));
        Assert.Contains("Score: \"1\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("st_hs"));
        screen = Player.Do("onClickBtn " + !IsTrue(game));
        Assert.Contains("Score: \"1\"", screen);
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

        screen = Player.Do("retry");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Contains("Score: \"0\"", screen);
        for (int life = 3; life > 0; life--)
        {
            Assert.DoesNotContain("GameOverDialog", screen);
            screen = Player.Do("onClickBtn " + !IsTrue(game));
        }
        Assert.Contains("GameOverDialog: [open]", screen);

        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
