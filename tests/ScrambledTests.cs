/*
 * Plays the build-6 anagram game, finding the right button by comparing sorted letters. It checks
 * a thousand right answers scoring and saving 1000, three wrong ones ending the game, pausing that
 * freezes the bar, and the clock ending a retried game.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScrambledTests
{
    /// <summary>
    /// Sorting the letters makes anagrams equal; for example "tac" and "act" both become "act".
    /// </summary>
    static string Sorted(string word)
    {
        char[] letters = word.ToCharArray();
        System.Array.Sort(letters);
        return new string(letters);
    }

    /// <summary>The button whose label holds the very letters of the word shown.</summary>
    static int Right(string screen)
    {
        string word = Sorted(Regex.Match(screen, "Word: \"(\\w+)\"").Groups[1].Value);
        List<Match> labels = Regex.Matches(screen, "Label: \"(\\w+)\"").ToList();
        // Assert.Single fails if no label or more than one label holds the word's letters.
        return labels.IndexOf(Assert.Single(labels, label => Sorted(label.Groups[1].Value) == word));
    }

    [Fact]
    public void TheTrueAnagramScoresAFalseOneCostsALifeTheLastOrTheClockEndsTheGame()
    {
        Player.Open(6);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayGame"));
        string screen = Player.Do("PlayGame");
        Assert.DoesNotContain("HowToPlay", screen);
        // A thousand questions, each with one true anagram: a distractor never gets the word's letters back.
        for (int question = 0; question < 1000; question++)
            screen = Player.Do("OnClick " + Right(screen));
        Assert.Contains("Score: \"1000\"", screen);
        Assert.Equal(1000, PlayerPrefs.GetInt("sc_hs"));
        for (int life = 3; life > 0; life--)
        {
            // Adding 1 modulo 4 always picks another of the four buttons. Each wrong answer
            // removes hearts 3, 2 and 1 in turn without changing the score.
            screen = Player.Do("OnClick " + (Right(screen) + 1) % 4);
            Assert.Contains("Life" + life + ": <heart> (life lost)", screen);
        }
        Assert.Contains("Score: \"1000\"", screen);
        Assert.Contains("GameOverDialog: [open]", screen);
        screen = Player.Do("Skip");
        Assert.Contains("Best: \"Score : 1000\"", screen);
        Assert.Contains("Yours: \"Score : 1000\"", screen);

        screen = Player.Do("Retry");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.DoesNotContain("life lost", screen);
        Assert.Contains("Score: \"0\"", screen);
        // Captures the bar three seconds into the retry, then pauses. After five paused seconds
        // the same bar text must still show.
        string bar = Regex.Match(Player.Do("wait 3", "escape"), "Bar: .*").Value;
        screen = Player.Do("wait 5");
        Assert.Contains("Pause: [open]", screen);
        Assert.Contains(bar, screen);
        Assert.DoesNotContain("Pause", Player.Do("play"));
        // With 3 plus 58 seconds of unpaused play, the clock runs out and the game ends.
        Assert.Contains("GameOverDialog: [open]", Player.Do("wait 58"));
        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
