/*
 * Reads the sum on screen, works out its result and plays ThreeLives with the key that shows it
 * or, for a wrong answer, the next key along.
 */
using System;
using Xunit;

public class AnswerTests
{
    /// <summary>The key that shows the result of the problem on screen.</summary>
    static int RightKey(AnswerContraller game)
    {
        int a = int.Parse(game.first_text.text), b = int.Parse(game.second_text.text);
        string sign = game.operator_text.text;
        // Any sign other than +, - or x is taken as integer division, so 7 and 2 give 3.
        int result = sign == "+" ? a + b : sign == "-" ? a - b : sign == "x" ? a * b : a / b;
        return Array.FindIndex(game.btns, key => key.text == result.ToString());
    }

    [Fact]
    public void AnswerScoresTheRightResultAndLosesALifeToAWrongOneOrTenSecondsOut()
    {
        ThreeLives.Play(4, "an_hs", 10, right => "OnClickAnswer " + (RightKey(Host.Find<AnswerContraller>()) + (right ? 0 : 1)) % 4);
    }
}
