using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NumberOrderTests
{
    static readonly Regex Tile = new Regex(@"^\s*(\d+): <tile>.*\n\s*Label: ""(\d+)""", RegexOptions.Multiline);

    /// <summary>The tiles in the order the statement asks, read off their labels on the screen.</summary>
    static string[] Order(string screen)
    {
        int sign = screen.Contains("> increment <") ? 1 : -1;
        return Tile.Matches(screen).Cast<Match>().OrderBy(m => sign * int.Parse(m.Groups[2].Value))
            .Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void NumbersInTheAskedOrderAdvanceTheLevelUntilAWrongTapOrTimeout()
    {
        Player.Open(11);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        string screen = Player.Do("PlayBtn");
        Assert.DoesNotContain("HowToPlay", screen);
        Assert.Contains("Number: \"1\"", screen);

        for (int level = 1; level <= 2; level++)
        {
            screen = Player.Do("wait 1.6", "wait 1");
            Assert.Equal(Enumerable.Range(1, 16).Select(n => n.ToString("00")),
                Tile.Matches(screen).Cast<Match>().Select(m => m.Groups[2].Value).OrderBy(n => n));
            string[] order = Order(screen);
            Assert.DoesNotContain("heart", screen);
            Assert.DoesNotContain("Score", screen);
            Player.Do("tap " + order[0]);
            Assert.DoesNotContain("GameOverDialog", Player.Do("tap " + order[0]));
            foreach (string tile in order.Skip(1))
                screen = Player.Do("tap " + tile);
            Assert.Contains("Number: \"" + (level + 1) + "\"", screen);
            Assert.DoesNotContain("GameOverDialog", screen);
            Assert.Equal(level, PlayerPrefs.GetInt("int_hs"));
        }

        screen = Player.Do("wait 1.6", "wait 1");
        Player.Do("tap " + Order(screen).Last());
        screen = Player.Do("Skip");
        Assert.Contains("Yours: \"Level : 2\"", screen);
        Assert.Contains("Best: \"Level : 2\"", screen);

        screen = Player.Do("retry");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.Contains("Number: \"1\"", screen);
        Assert.DoesNotContain("GameOverDialog", Player.Do("wait 1.6", "wait 59"));
        Assert.Contains("WatchVideo: [open]", Player.Do("wait 1"));
        Assert.Contains("Yours: \"Level : 0\"", Player.Do("Skip"));

        Player.Do("backBtn", "wait 1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
