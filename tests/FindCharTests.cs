/*
 * Plays scene 9, where the player taps every cell showing 9 to clear a level. It checks the grid
 * sizes at levels 1 and 2, the saved best, the step back on a timeout, the game-over panels and
 * the return to Home.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FindCharTests
{
    static int[] Cells(int count, string character)
    {
        // Cells are the GameObjects named 0 to count - 1, and a cell counts when its child Text
        // equals the character.
        return Enumerable.Range(0, count).Where(i => GameObject.Find(i + "").GetComponentInChildren<Text>().text == character).ToArray();
    }

    [Fact]
    public void FindingEveryNineAdvancesTimeoutStepsBackWrongTapEndsAndRetryRestarts()
    {
        Player.Open(9);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        string screen = Player.Do("PlayBtn");
        Assert.Contains("Score: \"1\"", screen);
        // No cells exist yet right after the start, and after 1.6 seconds level 1 has cells 0 to
        // 8.
        Assert.Null(GameObject.Find("0"));

        Player.Do("wait 1.6");
        Assert.Null(GameObject.Find("9"));
        Assert.Single(Cells(9, "9"));
        foreach (int cell in Cells(9, "9"))
            Player.Do("TouchBtn " + cell);
        Assert.Empty(Cells(9, "9"));
        Assert.Contains("Score: \"2\"", Player.Do("wait 0.7"));
        // The best level is saved under a key of its own.
        Assert.Equal(1, PlayerPrefs.GetInt("mm_hs9"));
        Player.Do("wait 1.6");
        Assert.NotNull(GameObject.Find("15"));
        Assert.Equal(2, Cells(16, "9").Length);

        // Level 2 gives 2 + 4 seconds; the timeout steps back to level 1, where the next one ends the game.
        Assert.Contains("Score: \"1\"", Player.Do("wait 6.7"));
        Player.Do("wait 1.6");
        Assert.Null(GameObject.Find("9"));
        Assert.Single(Cells(9, "9"));
        Assert.Contains("GameOverDialog: [open]", Player.Do("wait 5.1"));

        Player.Do("retry", "wait 1.6");
        Assert.False(Host.Find<MMContraler>().Gameover_DilogBox.activeSelf);
        Assert.Equal(1, Host.Find<MMContraler>().level);
        int[] nines = Cells(9, "9");
        Assert.Single(nines);
        // The index one past the only nine, modulo 9, is always another cell, so this tap is wrong
        // and shows the false mark.
        Assert.Contains("TrueFalse: <false>", Player.Do("TouchBtn " + (nines[0] + 1) % 9));
        screen = Player.Do("Skip");
        // The wrong tap leaves level 0 as this game's result, while the best kept from earlier
        // stays at level 1 and score 1.
        Assert.Contains("Yours: \"Level : 0\"", screen);
        Assert.Contains("Best: \"Level : 1\"", screen);
        Assert.Contains("Best: \"Score : 1\"", screen);

        Player.Do("backBtn", "wait 0.6");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
