using System;
using Xunit;

public class OperatorTests
{
    /// <summary>The key of the operator (+, -, x, /) that makes the problem on screen true; 4 ? 2 = 2 is a division.</summary>
    static int RightKey(OperatorContraller game)
    {
        int a = int.Parse(game.first_text.text), b = int.Parse(game.second_text.text), c = int.Parse(game.answer_text.text);
        return a == b * c ? 3 : Array.IndexOf(new[] { a + b, a - b, a * b }, c);
    }

    [Fact]
    public void OperatorScoresTheHiddenOperatorAndLosesALifeToAWrongOneOrFiveSecondsOut()
    {
        ThreeLives.Play(3, "op_hs", 5, right => "OnClickOperator " + (RightKey(Host.Find<OperatorContraller>()) + (right ? 0 : 1)) % 4);
    }
}
