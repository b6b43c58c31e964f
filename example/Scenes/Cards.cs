/*
 * Builds build 12: a hidden level circle that takes the score text, a sliding main matrix, and
 * eight hidden grids of face-down cards. It also builds 21 card faces, each stored twice.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 12: ChattaiContaller, eight grids of 4 to 42 cards and 21 pairs of card faces.</summary>
    static void Cards()
    {
        GameUi ui = GameUi.Create("Cards", "Remember the cards before they turn, then tap the pairs before the time runs out.");
        ChattaiContaller game = ui.Controller<ChattaiContaller>();

        game.Speedofrotation = 0.1f;
        game.LevelNoCircle = Build.Node("LevelNoCircle", ui.game, 0, 400, active: false);
        Build.Animator(game.LevelNoCircle, "level circle");
        // Moving the score under the circle means the score prints only while the circle is
        // active.
        ui.score.transform.SetParent(game.LevelNoCircle.transform);
        game.MainMatrix = Build.Node("MainMatrix", ui.game);
        Build.Animator(game.MainMatrix, "matrix slide");
        game.cards = new Sprite[42];
        for (int i = 0; i < game.cards.Length; i += 2)
            game.cards[i] = game.cards[i + 1] = Build.Sprite("card " + (i / 2 + 1));
        game.card_backside = Build.Sprite("card back");
        int[] sizes = { 4, 6, 12, 16, 20, 30, 36, 42 };
        int[] columns = { 2, 3, 4, 4, 5, 6, 6, 6 };
        game.SubMatrix = new GameObject[sizes.Length];
        for (int g = 0; g < sizes.Length; g++)
        {
            game.SubMatrix[g] = Build.Node("Grid" + sizes[g], game.MainMatrix, active: false);
            for (int i = 0; i < sizes[g]; i++)
                Build.Image(i + "", game.SubMatrix[g], game.card_backside, 110 * (i % columns[g]) - 275, -150 * (i / columns[g]) + 400, 100, 140);
        }
    }
}
