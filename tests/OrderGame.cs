using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The play-through of the games that ask for the tiles in order (ColourOrder, NumberOrder), as a player plays it.
/// </summary>
public static class OrderGame
{
    /// <summary>
    /// The first Play shows how-to-play and the next starts level 1; no lives or score show; the tiles tapped in
    /// the asked order advance the level and save it as the best, and a finished tile no longer answers; a wrong
    /// tap ends the game with the final levels; retry starts afresh, the minute's end at level 1 ends it again,
    /// and backBtn loads Home.
    /// </summary>
    /// <param name="deal">The lines from a level's start until its tiles show.</param>
    /// <param name="order">The tiles of a screen in the order its statement asks.</param>
    /// <param name="dealt">The game's own checks of a level's dealt screen; they may let time pass.</param>
    public static void Play(int build, string bestKey, string[] deal, Func<string, string[]> order, Action<int, string> dealt)
    {
        Player.Open(build);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        string screen = Player.Do("PlayBtn");
        Assert.DoesNotContain("HowToPlay", screen);
        Assert.Contains("Number: \"1\"", screen);

        for (int level = 1; level <= 2; level++)
        {
            screen = Player.Do(deal);
            dealt(level, screen);
            string[] tiles = order(screen);
            Assert.DoesNotContain("heart", screen);
            Assert.DoesNotContain("Score", screen);
            Player.Do("tap " + tiles[0]);
            Assert.DoesNotContain("GameOverDialog", Player.Do("tap " + tiles[0]));
            foreach (string tile in tiles.Skip(1))
                screen = Player.Do("tap " + tile);
            Assert.Contains("Number: \"" + (level + 1) + "\"", screen);
            Assert.DoesNotContain("GameOverDialog", screen);
            Assert.Equal(level, PlayerPrefs.GetInt(bestKey));
        }

        screen = Player.Do(deal);
        Player.Do("tap " + order(screen).Last());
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
