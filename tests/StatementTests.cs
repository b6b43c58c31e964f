/*
 * Plays the build-5 statement game through ThreeLives, judging each statement against the drawn
 * shape.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

public class StatementTests
{
    /// <summary>Whether "It's (not) colour shape" holds for the shape drawn.</summary>
    static bool IsTrue(statementContraller game)
    {
        Match words = Regex.Match(game.statement.text, "^It's (not )?(\\w+) (\\w+)$");
        bool drawn = game.image.color == game.colour[Array.IndexOf(game.colourName, words.Groups[2].Value)]
            && game.image.sprite.name == words.Groups[3].Value.ToLower();
        // XOR with "not": for "It's not Red Circle" over a red circle, drawn is true, so the
        // result is false.
        return drawn != words.Groups[1].Success;
    }

    [Fact]
    public void StatementScoresTheRightVerdictCostsLivesForWrongOnesAndEndsOnTheLastLifeOrTheMinute()
    {
        // problemSeconds 0 makes the game end on the minute. The bool concatenates as "True" or
        // "False".
        ThreeLives.Play(5, "st_hs", 0, right => "onClickBtn " + (IsTrue(Host.Find<statementContraller>()) == right), "retry");
    }
}
