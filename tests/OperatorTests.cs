using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OperatorTests
{
    /// <summary>The key of the operator (+, -, x, /) that makes the problem on screen true; 4 ? 2 = 2 is a division.</summary>
    static int RightKey(OperatorContraller game)
    {
        int a = int.Parse(game.first_text.text), b = int.Parse(game.second_text.text), c = int.Parse(game.answer_text.text);
        return a == b * c ? 3 : Array.IndexOf(new[] { a + b, a - b, a * b }, c);
    }

    [Fact]
    public void OperatorScoresTheRightOperatorAndLosesALifeToAWrongOneOrATimeout()
    {
        Player.Open(3);
        OperatorContraller game = Host.Find<OperatorContraller>();
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        string screen = Player.Do("PlayBtn");
        Assert.DoesNotContain("HowToPlay", screen);
        Assert.Contains("Operator: \"?\"", screen);

        screen = Player.Do("OnClickOperator " + RightKey(game));
        Assert.Contains("Score: \"1\"", screen);
        Assert.Contains("Right: <tick>", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("op_hs"));
        screen = Player.Do("OnClickOperator " + (RightKey(game) + 1) % 4);
        Assert.Contains("Wrong: <cross>", screen);
        Assert.Contains("Life3: <heart> (life lost)", screen);
        Assert.Contains("Life2: <heart>\n", screen);

        Assert.Contains("Pause: [open]", Player.Do("escape"));
        Assert.Contains("Life2: <heart>\n", Player.Do("wait 6"));
        Assert.DoesNotContain("Pause", Player.Do("play"));

        Assert.Contains("Life2: <heart>\n", Player.Do("wait 4.9"));
        Assert.Contains("Life2: <heart> (life lost)", Player.Do("wait 0.2"));
        screen = Player.Do("OnClickOperator " + (RightKey(game) + 1) % 4, "Skip");
        Assert.Contains("Life1: <heart> (life lost)", screen);
        Assert.Contains("Best: \"Score : 1\"\n      Yours: \"Score : 1\"", screen);
        float fill = game.bar.fillAmount;
        Player.Do("wait 6");
        Assert.Equal(fill, game.bar.fillAmount);

        screen = Player.Do("Retry");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Contains("Score: \"0\"", screen);
        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
