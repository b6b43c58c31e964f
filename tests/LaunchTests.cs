/*
 * Starts from a file that saves y=250 and start=1, and checks that the splash zeroes both at once.
 * Home must load between 3.9 and 4.1 seconds, with its cover hidden and start set back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void SplashResetsTheScrollAndLoadsHomeAfterFourSecondsWithTheCoverHidden()
    {
        string prefs = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(prefs, "y=250\nstart=1\n");
        Player.Start(prefs);
        Assert.Equal(0, PlayerPrefs.GetFloat("y", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("start", -1));

        Player.Do("wait 3.9");
        Assert.Equal("SpleshScreen", SceneManager.GetActiveScene().name);
        string home = Player.Do("wait 0.2");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.False(onClickPanal.panal.cover.activeSelf);
        Assert.DoesNotContain("cover", home);
        Assert.Equal(1, PlayerPrefs.GetInt("start"));
    }
}
