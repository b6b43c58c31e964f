using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ColourTests
{
    /// <summary>The bottle of the colour the words name, whatever colour the words are drawn in.</summary>
    static int RightBottle(colorContrsller game)
    {
        string name = Regex.Match(game.statement.text, ">(\\w+)</color>").Groups[1].Value;
        Color colour = game.colours[Array.IndexOf(game.colourName, name)];
        return Array.FindIndex(game.btns, bottle => bottle.color == colour);
    }

    [Fact]
    public void ColourScoresTheNamedBottleCostsLivesForOthersAndEndsOnTheLastLifeOrTheMinute()
    {
        ThreeLives.Play(2, "co_hs", 0, right => "onClickBtn " + (RightBottle(Host.Find<colorContrsller>()) + (right ? 0 : 1)) % 4);
    }
}
