/*
 * Builds build 10 with the score hidden. It adds a statement, a hidden level circle, and an
 * animated matrix of nine tiles, each a button that calls onClickBtn with its own index and that
 * carries a frame image.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 10: incrementcolor, a 3x3 matrix of tiles and nine shades from light to dark.</summary>
    static void ColourOrder()
    {
        GameUi ui = GameUi.Create("ColourOrder", "Tap the colours from light to dark, or from dark to light, as the words ask, before the time runs out.");
        incrementcolor game = ui.Controller<incrementcolor>();
        // The score's object is made inactive, so the screen skips it and anything beneath it.
        ui.score.gameObject.SetActive(false);

        game.statementText = Build.Text("Statement", ui.game, "");
        game.LevelNoCircle = Build.Node("LevelCircle", ui.game, active: false);
        Build.Animator(game.LevelNoCircle, "level circle");
        Build.Text("Number", game.LevelNoCircle, "");
        game.matrix = Build.Node("Matrix", ui.game);
        Build.Animator(game.matrix, "matrixanim");
        GameObject tiles = Build.Node("Tiles", game.matrix);
        game.btnsImage = new Image[9];
        game.colours = new Color[9];
        for (int i = 0; i < 9; i++)
        {
            // Each step darkens the red, green and blue channels by 0.1, 0.09 and 0.06: i = 0
            // gives (0.95, 0.85, 0.6), and i = 8 gives (0.15, 0.13, 0.12).
            game.colours[i] = new Color(0.95f - 0.1f * i, 0.85f - 0.09f * i, 0.6f - 0.06f * i);
            game.btnsImage[i] = Build.Image(i + "", tiles, Build.Sprite("tile"), -150 + 150 * (i % 3), 150 - 150 * (i / 3), 140, 140);
            // A fresh copy is made on each pass, because a for-loop variable is shared across
            // passes and every lambda would otherwise see its final value, 9.
            int tile = i;
            game.btnsImage[i].gameObject.AddComponent<Button>().onClick.AddListener(() => game.onClickBtn(tile));
            Build.Image("Frame", game.btnsImage[i].gameObject, Build.Sprite("tile frame"));
        }
    }
}
