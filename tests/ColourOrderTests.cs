using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ColourOrderTests
{
    static readonly Regex Tile = new Regex(@"^\s*(\d+): <tile> #(\w{6})$", RegexOptions.Multiline);

    /// <summary>The tiles in the order the statement asks, read off the screen: light to dark or back.</summary>
    static string[] Order(string screen)
    {
        int sign = screen.Contains("light to dark") ? -1 : 1;
        return Tile.Matches(screen).Cast<Match>()
            .OrderBy(m => sign * Enumerable.Range(0, 3).Sum(i => int.Parse(m.Groups[2].Value.Substring(2 * i, 2), NumberStyles.HexNumber)))
            .Select(m => m.Groups[1].Value).ToArray();
    }

    static string Fill(string screen)
    {
        return Regex.Match(screen, @"Bar: fill ([\d.]+)").Groups[1].Value;
    }

    [Fact]
    public void ShadesInTheAskedOrderAdvanceFasterLevelsUntilAWrongTapOrTimeout()
    {
        Player.Open(10);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        string screen = Player.Do("PlayBtn");
        Assert.DoesNotContain("HowToPlay", screen);
        Assert.Contains("Number: \"1\"", screen);

        for (int level = 1; level <= 2; level++)
        {
            screen = Player.Do("wait 1.6");
            Assert.Contains("in the right order", screen);
            Assert.Equal(9, Tile.Matches(screen).Count);
            // 3 s of 60 at level 1, of 30 at level 2.
            Assert.Equal(level == 1 ? "0.05" : "0.10", Fill(Player.Do("wait 3")));
            string[] order = Order(screen);
            Assert.DoesNotContain("heart", screen);
            Assert.DoesNotContain("Score", screen);
            Player.Do("tap " + order[0]);
            Assert.DoesNotContain("GameOverDialog", Player.Do("tap " + order[0]));
            foreach (string tile in order.Skip(1))
                screen = Player.Do("tap " + tile);
            Assert.Contains("Number: \"" + (level + 1) + "\"", screen);
            Assert.DoesNotContain("GameOverDialog", screen);
            Assert.Equal(level, PlayerPrefs.GetInt("in_hs"));
        }

        screen = Player.Do("wait 1.6");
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
