using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AnswerTests
{
    /// <summary>The key that shows the result of the problem on screen.</summary>
    static int RightKey(AnswerContraller game)
    {
        int a = int.Parse(game.first_text.text), b = int.Parse(game.second_text.text);
        string sign = game.operator_text.text;
        int result = sign == "+" ? a + b : sign == "-" ? a - b : sign == "x" ? a * b : a / b;
        return Array.FindIndex(game.btns, key => key.text == result.ToString());
    }

    [Fact]
    public void AnswerScoresTheRightResultAndLosesALifeToAWrongOneOrATimeout()
    {
        Player.Open(4);
        AnswerContraller game = Host.Find<AnswerContraller>();
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        string screen = Player.Do("PlayBtn");
        Assert.DoesNotContain("HowToPlay", screen);
        Assert.Contains("Answer: \"?\"", screen);

        screen = Player.Do("OnClickAnswer " + RightKey(game));
        Assert.Contains("Score: \"1\"", screen);
        Assert.Contains("Right: <tick>", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("an_hs"));
        screen = Player.Do("OnClickAnswer " + (RightKey(game) + 1) % 4);
        Assert.Contains("Wrong: <cross>", screen);
        Assert.Contains("Life3: <heart> (life lost)", screen);
        Assert.Contains("Life2: <heart>\n", screen);

        Assert.Contains("Pause: [open]", Player.Do("escape"));
        Assert.Contains("Life2: <heart>\n", Player.Do("wait 11"));
        Assert.DoesNotContain("Pause", Player.Do("play"));

        Assert.Contains("Life2: <heart>\n", Player.Do("wait 9.9"));
        Assert.Contains("Life2: <heart> (life lost)", Player.Do("wait 0.2"));
        screen = Player.Do("OnClickAnswer " + (RightKey(game) + 1) % 4, "Skip");
        Assert.Contains("Life1: <heart> (life lost)", screen);
        Assert.Contains("Best: \"Score : 1\"\n      Yours: \"Score : 1\"", screen);
        float fill = game.bar.fillAmount;
        Player.Do("wait 11");
        Assert.Equal(fill, game.bar.fillAmount);

        screen = Player.Do("Retry");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Contains("Score: \"0\"", screen);
        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
