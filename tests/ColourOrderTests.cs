using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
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
        OrderGame.Play(10, "in_hs", new[] { "wait 1.6" }, Order, (level, screen) =>
        {
            Assert.Contains("in the right order", screen);
            Assert.Equal(9, Tile.Matches(screen).Count);
            // 3 s of 60 at level 1, of 30 at level 2.
            Assert.Equal(level == 1 ? "0.05" : "0.10", Fill(Player.Do("wait 3")));
        });
    }
}
