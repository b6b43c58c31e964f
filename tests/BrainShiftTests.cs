/*
 * Plays scene 14, reading the two rule statements and the boxed pair off the screen to choose the
 * yes or no answer. It then checks the score, the sound, the saved best and when the statements
 * are hidden or shown again. The last checks are the timeout and a retry.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BrainShiftTests
{
    /// <summary>Yes (1) when the pair on screen fits the statement over its box, else no (0).</summary>
    static int Answer(string screen, bool even, bool vowel)
    {
        // Only the first box that holds a pair is matched, and its digit tells which statement
        // applies.
        Match box = Regex.Match(screen, "Box(\\d): \"(\\w+)\"");
        Assert.True(box.Success);
        string pair = box.Groups[2].Value;
        // Box 0 checks the pair's digit against the number rule and any other box checks its
        // letter against the letter rule. For example, "4K" in box 0 under "Even" gives 4 % 2 ==
        // 0, which equals even, so the answer is yes (1).
        bool yes = box.Groups[1].Value == "0"
            ? int.Parse(Regex.Match(pair, "\\d").Value) % 2 == 0 == even
            : "AEIOU".Contains(Regex.Match(pair, "[A-Z]").Value) == vowel;
        return yes ? 1 : 0;
    }

    [Fact]
    public void RightAnswersScoreAndSaveTheBestFourInARowHideTheRulesTwoWrongShowThemAndTheBarEndsTheGame()
    {
        string screen = Player.Open(14);
        // Each rule is dealt one of two wordings, and the asserts fail if neither wording is on
        // screen.
        bool even = screen.Contains("Statement0: \"Is The Number Is Even?\"");
        Assert.True(even || screen.Contains("Statement0: \"Is The Number Is Odd?\""));
        bool vowel = screen.Contains("Statement1: \"Is The Character Is a Vowel?\"");
        Assert.True(vowel || screen.Contains("Statement1: \"Is The Character Is a Consonants?\""));
        Player.Do("PlayBtn");
        screen = Player.Do("PlayBtn");
        AudioSource sound = BrainShift.instance.GetComponent<AudioSource>();

        screen = Player.Do("OnClickBtn " + Answer(screen, even, vowel));
        Assert.Contains("Score: \"1\"", screen);
        Assert.DoesNotContain("heart", screen);
        Assert.Equal("right", sound.played.name);
        Assert.Equal(1, PlayerPrefs.GetInt("bs_hs"));
        // A second tap within 0.3 s is ignored.
        screen = Player.Do("OnClickBtn " + Answer(screen, even, vowel));
        Assert.Contains("Score: \"1\"", screen);

        // Before each of these three answers the statements are still shown, so they are hidden
        // only after the fourth right answer in a row.
        for (int i = 0; i < 3; i++)
        {
            Assert.Contains("Statement0", screen);
            screen = Player.Do("wait 0.3", "OnClickBtn " + Answer(screen, even, vowel));
        }
        Assert.Contains("Score: \"4\"", screen);
        Assert.DoesNotContain("Statement", screen);

        // 1 minus the right answer always gives the other button, so both taps here are wrong.
        screen = Player.Do("wait 0.3", "OnClickBtn " + (1 - Answer(screen, even, vowel)));
        Assert.Equal("wrong", sound.played.name);
        // One wrong answer leaves the statements hidden, and the second one brings them back with
        // the score still at 4.
        Assert.DoesNotContain("Statement", screen);
        screen = Player.Do("wait 0.3", "OnClickBtn " + (1 - Answer(screen, even, vowel)));
        Assert.Contains("Score: \"4\"", screen);
        Assert.Contains("Statement0", screen);
        Assert.Contains("Statement1", screen);

        for (int i = 0; i < 4; i++)
            screen = Player.Do("wait 0.3", "OnClickBtn " + Answer(screen, even, vowel));
        Assert.DoesNotContain("Statement", screen);
        // The game ends between 56.5 and 57.5 seconds after the last answer.
        Assert.DoesNotContain("GameOverDialog", Player.Do("wait 56.5"));
        Assert.Contains("GameOverDialog: [open]", Player.Do("wait 1"));
        // Retry deals new rules and shows them, and one right answer does not hide them again.
        screen = Player.Do("retry");
        Assert.Contains("Statement1", screen);
        even = screen.Contains("Statement0: \"Is The Number Is Even?\"");
        vowel = screen.Contains("Statement1: \"Is The Character Is a Vowel?\"");
        Assert.Contains("Statement1", Player.Do("OnClickBtn " + Answer(screen, even, vowel)));
    }
}
