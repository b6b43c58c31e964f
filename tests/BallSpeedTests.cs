using System;
using UnityEngine;
using Xunit;

public class BallSpeedTests
{
    /// <summary>Watches the ball frame by frame until it is where the player waits for it.</summary>
    static void Until(Func<float, bool> at)
    {
        Transform ball = BallSpeedContraller.instance.transform;
        for (int i = 0; i < 1200 && !at(ball.localPosition.y); i++)
            Player.Do("wait 0.0167");
        Assert.True(at(ball.localPosition.y));
    }

    [Fact]
    public void StoppingTheSwingingBallScoresTheLastMarkPassedForFiveAttemptsAndTheRewardGivesOneMore()
    {
        Player.Open(15);
        Transform ball = BallSpeedContraller.instance.transform;
        Assert.Equal(450, ball.localPosition.y);
        Player.Do("playGame", "playGame");

        // Down to the bottom end, where the ball slows on mark 10.
        Until(y => y < -440);
        string screen = Player.Do("StopBall");
        Assert.Contains("Score: \"10\"", screen);
        Assert.DoesNotContain("heart", screen);
        Assert.Contains("Label: \"10\" #009933", screen);
        Assert.Contains("\"4 attempts left\"", screen);
        float stopped = ball.localPosition.y;
        Assert.Contains("Label: \"10\" #009933", Player.Do("wait 1.9"));
        Assert.Equal(stopped, ball.localPosition.y);
        Assert.DoesNotContain("#009933", Player.Do("wait 0.2"));
        Assert.True(ball.localPosition.y < 450);

        // Down and back up past the marks: the last one passed is 2.
        Until(y => y < -440);
        Until(y => y > 360);
        screen = Player.Do("StopBall");
        Assert.Contains("Score: \"12\"", screen);
        Assert.Contains("Label: \"2\" #009933", screen);
        Assert.Contains("\"3 attempts left\"", screen);

        for (int i = 0; i < 3; i++)
        {
            Player.Do("wait 2.1");
            Until(y => y < -440);
            screen = Player.Do("StopBall");
        }
        Assert.Contains("GameOverDialog: [open]", screen);
        Assert.Contains("Result: \"Score : 42\"", screen);
        stopped = ball.localPosition.y;
        Player.Do("wait 3");
        Assert.Equal(stopped, ball.localPosition.y);

        // The rewarded video gives one more attempt and keeps the score.
        screen = Player.Do("watchVideo");
        Assert.DoesNotContain("GameOverDialog", screen);
        Assert.Contains("\"1 attempts left\"", screen);
        Until(y => y < -440);
        screen = Player.Do("StopBall");
        Assert.Contains("GameOverDialog: [open]", screen);
        Assert.Contains("Result: \"Score : 52\"", screen);
    }
}
