/*
 * Plays the build-13 game, where each answer says how much of the image changed. The checks cover
 * the three-second countdown, scoring one right answer but not a wrong one, the game-over dialog
 * when the bar runs out, and a retry that starts the count again.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MemoryMatchTests
{
    /// <summary>The image on screen: its shape and colour.</summary>
    static Match Image(string screen)
    {
        // Captures the shape's name and its colour hex from the dump.
        Match image = Regex.Match(screen, "Shape\\(Clone\\): <(\\w+)> (#\\w+)");
        Assert.True(image.Success);
        return image;
    }

    /// <summary>What changed from one image to the next, as the buttons number it: 0 both, 1 one, 2 nothing.</summary>
    static int Changed(Match before, Match after)
    {
        // For example, a new shape in the same colour gives changed 1 and returns 1; identical
        // images give changed 0 and return 2.
        int changed = (before.Groups[1].Value != after.Groups[1].Value ? 1 : 0) + (before.Groups[2].Value != after.Groups[2].Value ? 1 : 0);
        return 2 - changed;
    }

    [Fact]
    public void CountdownThenJudgingWhatChangedScoresUntilTheBarRunsOutAndRetryCountsDownAgain()
    {
        Player.Open(13);
        Player.Do("PlayBtn");
        string screen = Player.Do("PlayBtn");
        Assert.Contains("Timer321: \"3\"", screen);
        Match before = Image(screen);
        // The digit changes on whole seconds: 3 until 1 s, 2 at 1 s, 1 at 2 s. The timer is gone
        // and TimeStart set at 3 s.
        Assert.Contains("Timer321: \"3\"", Player.Do("wait 0.9"));
        Assert.Contains("Timer321: \"2\"", Player.Do("wait 0.1"));
        Assert.Contains("Timer321: \"1\"", Player.Do("wait 1"));
        Assert.False(memoryMatch.mm.TimeStart);
        screen = Player.Do("wait 1");
        Assert.DoesNotContain("Timer321", screen);
        Assert.True(memoryMatch.mm.TimeStart);

        Match after = Image(screen);
        screen = Player.Do("OnClickBtn " + Changed(before, after));
        Assert.Contains("Score: \"1\"", screen);
        Assert.DoesNotContain("heart", screen);
        before = after;
        after = Image(screen);
        // Adding 1 modulo 3 always picks one of the other two buttons, so this answer is wrong and
        // the score stays 1.
        screen = Player.Do("OnClickBtn " + (Changed(before, after) + 1) % 3);
        Assert.Contains("Score: \"1\"", screen);

        // The bar runs out between 19.8 and 20 seconds after the second answer.
        Assert.DoesNotContain("GameOverDialog", Player.Do("wait 19.8"));
        Assert.Contains("GameOverDialog: [open]", Player.Do("wait 0.2"));
        Assert.Contains("Yours: \"Score : 1\"", Player.Do("Skip"));
        screen = Player.Do("retry");
        Assert.Contains("Timer321: \"3\"", screen);
        Assert.Contains("Score: \"0\"", screen);
        Assert.DoesNotContain("GameOverDialog", screen);
    }
}
