/*
 * Builds build 9: a hidden level circle that holds the score, and a sliding matrix of seven hidden
 * grids whose cells are all labelled "6". It also adds a hidden true/false image and a closed
 * congratulation dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 9: MMContraler, seven grids of 9 to 63 cells showing '6', some of them '9'.</summary>
    static void FindChar()
    {
        GameUi ui = GameUi.Create("FindChar", "Tap every 9 hidden among the 6s before the time runs out.");
        MMContraler game = ui.Controller<MMContraler>();

        // The character '9' is set as the fixed one and '6' as the random one, and '6' matches the
        // label every cell gets below.
        game.fixedchar = '9';
        game.randochar = '6';
        game.LevelNoCircle = Build.Node("LevelNoCircle", ui.game, 0, 400, active: false);
        Build.Animator(game.LevelNoCircle, "level circle");
        ui.score.transform.SetParent(game.LevelNoCircle.transform);
        game.matrix = Build.Node("Matrix", ui.game);
        Build.Animator(game.matrix, "matrix slide");
        int[] sizes = { 9, 16, 25, 36, 49, 56, 63 };
        int[] columns = { 3, 4, 5, 6, 7, 7, 7 };
        game.BtnSqure = new GameObject[sizes.Length];
        for (int g = 0; g < sizes.Length; g++)
        {
            game.BtnSqure[g] = Build.Node("Grid" + sizes[g], game.matrix, active: false);
            for (int i = 0; i < sizes[g]; i++)
            {
                // Cells step 90 from (-270, 300). The grids of 49, 56 and 63 all use seven
                // columns, so they differ only in their rows: 7, 8 and 9.
                Image cell = Build.Image(i + "", game.BtnSqure[g], null, 90 * (i % columns[g]) - 270, -90 * (i / columns[g]) + 300, 80, 80);
                Build.Text("Char", cell.gameObject, "6");
            }
        }
        game.trueSprite = Build.Sprite("true");
        game.FalseSprite = Build.Sprite("false");
        game.TrueFalse = Build.Image("TrueFalse", ui.game, game.trueSprite).gameObject;
        game.TrueFalse.SetActive(false);
        // This dialog hangs from the canvas rather than the game panel, and like every dialog from
        // Build.Dialog it starts closed.
        game.Congratulation_DilogBox = Build.Dialog("Congratulation", ui.canvas, "Congratulations!");
    }
}
