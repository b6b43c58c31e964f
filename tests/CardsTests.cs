/*
 * Plays scene 12, matching cards by the face sprite each one shows during the preview. It checks
 * that finding every pair raises the level and keeps the best, that going back a level deals anew,
 * and that the timer ends the game. It also checks that retry starts again at level 1 and the back
 * button returns to Home.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CardsTests
{
    /// <summary>The faces shown during the preview, as pairs of card indices.</summary>
    static int[][] Pairs(int count)
    {
        // Cards are the GameObjects named 0 to count - 1, and grouping them by sprite name turns
        // each pair of equal faces into one group.
        return Enumerable.Range(0, count).GroupBy(i => GameObject.Find(i + "").GetComponent<Image>().sprite.name)
            .Select(g => g.ToArray()).ToArray();
    }

    [Fact]
    public void FindingEveryPairAdvancesTimeoutEndsAndRetryRestarts()
    {
        Player.Open(12);
        Assert.Contains("HowToPlay: [open]", Player.Do("PlayBtn"));
        // The "Score" label holds the level here, which is why it reads 1 at the start and 2 after
        // both pairs.
        Assert.Contains("Score: \"1\"", Player.Do("PlayBtn"));
        Player.Do("wait 1.6");
        int[][] pairs = Pairs(4);
        Assert.Equal(2, pairs.Length);
        Assert.All(pairs, p => Assert.Equal(2, p.Length));
        Player.Do("Click_on_card 0");
        // By three seconds later, card 0 shows its back again.
        Assert.Contains("0: <card back>", Player.Do("wait 3"));

        // A found card tapped again before it vanishes is no second pair.
        Player.Do("Click_on_card " + pairs[0][0], "Click_on_card " + pairs[0][1], "Click_on_card " + pairs[0][0]);
        string screen = Player.Do("wait 1.2");
        // A found card is removed from the scene, so the lookup by its name returns null.
        Assert.Null(GameObject.Find(pairs[0][0] + ""));
        Assert.Contains(pairs[1][0] + ": <card back>", screen);
        Assert.Contains("Score: \"1\"", screen);

        Player.Do("Click_on_card " + pairs[1][0], "Click_on_card " + pairs[1][1], "wait 1.2");
        Assert.Contains("Score: \"2\"", Player.Do("wait 0.2"));
        Assert.Equal(1, PlayerPrefs.GetInt("ch_hs"));

        // Level 2: six cards, three seconds to watch and twelve to play.
        Player.Do("wait 1.3");
        int[][] six = Pairs(6);
        Assert.Equal(3, six.Length);
        // A pair found, a level back and on again: the six cards are all dealt anew.
        Player.Do("wait 3", "Click_on_card " + six[0][0], "Click_on_card " + six[0][1], "wait 0.2");
        // Going back from level 2 puts the label at 1 again and deals four cards.
        Assert.Contains("Score: \"1\"", Player.Do("Play_Priveous_Level", "wait 1.5"));
        pairs = Pairs(4);
        Player.Do("wait 3", "Click_on_card " + pairs[0][0], "Click_on_card " + pairs[0][1]);
        Player.Do("Click_on_card " + pairs[1][0], "Click_on_card " + pairs[1][1], "wait 2.6");
        Assert.Equal(3, Pairs(6).Length);
        // The level's play time runs out between 14.8 and 15 seconds after this point, and that
        // brings up the final panel.
        Assert.DoesNotContain("GameOverDialog", Player.Do("wait 14.8"));
        Assert.Contains("GameOverDialog: [open]", Player.Do("wait 0.2"));
        screen = Player.Do("Skip");
        Assert.Contains("Yours: \"Level : 1\"", screen);
        Assert.Contains("Best: \"Level : 1\"", screen);

        // Retry starts over at level 1 with four cards and no game-over panel.
        Assert.Contains("Score: \"1\"", Player.Do("Retry"));
        Assert.DoesNotContain("GameOverDialog", Player.Do("wait 1.6"));
        Assert.Equal(2, Pairs(4).Length);

        Player.Do("backBtn", "wait 0.6");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
