/*
 * Checks the number-ordering game through OrderGame.Play, reading the tiles off the screen dump.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class NumberOrderTests
{
    /// <summary>
    /// Matches a tile's index line followed by its Label line, capturing the index and the
    /// two-digit number.
    /// </summary>
    static readonly Regex Tile = new Regex(@"^\s*(\d+): <tile>.*\n\s*Label: ""(\d+)""", RegexOptions.Multiline);

    /// <summary>The tiles in the order the statement asks, read off their labels on the screen.</summary>
    static string[] Order(string screen)
    {
        // Negating the key turns the ascending sort into a descending one when the statement does
        // not ask to increment.
        int sign = screen.Contains("> increment <") ? 1 : -1;
        return Tile.Matches(screen).Cast<Match>().OrderBy(m => sign * int.Parse(m.Groups[2].Value))
            .Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void NumbersInTheAskedOrderAdvanceTheLevelUntilAWrongTapOrTimeout()
    {
        // Each level must deal 01 to 16 exactly once. The "00" format makes the string sort match
        // the numeric one.
        OrderGame.Play(11, "int_hs", new[] { "wait 1.6", "wait 1" }, Order, (level, screen) =>
            Assert.Equal(Enumerable.Range(1, 16).Select(n => n.ToString("00")),
                Tile.Matches(screen).Cast<Match>().Select(m => m.Groups[2].Value).OrderBy(n => n)));
    }
}
