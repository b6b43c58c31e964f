/*
 * Builds build 11 with the score hidden. It adds a statement, a hidden level circle, and a hidden
 * animated matrix of sixteen tiles, each a button that calls onClickBtn with its own index and
 * holds an empty label.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 11: IncrementOrder, a 4x4 matrix of tiles labelled 01 to 16.</summary>
    static void NumberOrder()
    {
        GameUi ui = GameUi.Create("NumberOrder", "Tap the numbers in increasing or decreasing order, as the words ask, before the time runs out.");
        IncrementOrder game = ui.Controller<IncrementOrder>();
        ui.score.gameObject.SetActive(false);

        game.statementText = Build.Text("Statement", ui.game, "");
        game.LevelNoCircle = Build.Node("LevelCircle", ui.game, active: false);
        Build.Animator(game.LevelNoCircle, "level circle");
        Build.Text("Number", game.LevelNoCircle, "");
        // Unlike the matrix in build 10, this one starts inactive, so no tile shows until the
        // matrix is activated.
        game.matrix = Build.Node("Matrix", ui.game, active: false);
        Build.Animator(game.matrix, "matrixanim");
        GameObject tiles = Build.Node("Tiles", game.matrix);
        for (int i = 0; i < 16; i++)
        {
            // Tiles step 150 from (-225, 225): index 5 is column 1, row 1, which puts it at (-75,
            // 75).
            GameObject tile = Build.Image(i + "", tiles, Build.Sprite("tile"), -225 + 150 * (i % 4), 225 - 150 * (i / 4), 140, 140).gameObject;
            // A copy is kept for each pass so that each listener holds its own index rather than
            // the loop variable's final value of 16.
            int index = i;
            tile.AddComponent<Button>().onClick.AddListener(() => game.onClickBtn(index));
            Build.Text("Label", tile, "");
        }
    }
}
