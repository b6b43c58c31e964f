using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The play-through of the games with three lives (Colour, Operator, Answer, Statement), as a player plays it.
/// </summary>
public static class ThreeLives
{
    /// <summary>
    /// The first Play shows how-to-play and the next starts; a right answer scores and saves the best, a wrong
    /// one costs a life; Escape pauses the bar and play resumes it; the game ends on the timeout that takes the
    /// last life (problemSeconds, the time per problem) or on the minute's end (problemSeconds 0), with the final
    /// scores; retry starts afresh, the last life lost ends it again, and backBtn loads Home.
    /// </summary>
    /// <param name="answer">The line that answers what the screen shows, right (true) or wrong (false).</param>
    public static void Play(int build, string bestKey, float problemSeconds, Func<bool, string> answer, string retry = "Retry")
    {
        Player.Open(build);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        Assert.DoesNotContain("HowToPlay", Player.Do("PlayBtn"));

        string screen = Player.Do(answer(true));
        Assert.Contains("Score: \"1\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt(bestKey));
        screen = Player.Do(answer(false));
        Assert.Contains("Score: \"1\"", screen);
        Assert.Contains("Life3: <heart> (life lost)", screen);
        Assert.Contains("Life2: <heart>\n", screen);

        screen = Player.Do("escape");
        Assert.Contains("Pause: [open]", screen);
        Assert.Contains(Regex.Match(screen, "Bar: .*").Value, Player.Do("wait 2"));
        Assert.DoesNotContain("Pause", Player.Do("play"));

        if (problemSeconds > 0)
        {
            Assert.Contains("Life2: <heart>\n", Player.Do(FormattableString.Invariant($"wait {problemSeconds - 0.1f}")));
            Assert.Contains("Life2: <heart> (life lost)", Player.Do("wait 0.2"));
            screen = Player.Do(answer(false));
            Assert.Contains("Life1: <heart> (life lost)", screen);
        }
        else
        {
            Assert.DoesNotContain("GameOverDialog", Player.Do("wait 58"));
            screen = Player.Do("wait 2");
        }
        Assert.Contains("GameOverDialog: [open]", screen);
        Assert.Contains("Best: \"Score : 1\"\n      Yours: \"Score : 1\"", Player.Do("Skip"));

        screen = Player.Do(retry);
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Contains("Score: \"0\"", screen);
        for (int life = 3; life > 0; life--)
        {
            Assert.DoesNotContain("GameOverDialog", screen);
            screen = Player.Do(answer(false), "wait 1");
        }
        Assert.Contains("GameOverDialog: [open]", screen);

        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
