/*
 * Builds build 14: two columns at x = -200 and x = 200, each with a statement text, a box text and
 * an animated bar node, with "No" and "Yes" labels below them.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 14: BrainShift, the number box and the letter box with their statements and bars.</summary>
    static void BrainShift()
    {
        GameUi ui = GameUi.Create("BrainShift", "A pair shows in one box: answer the statement above that box, yes or no.");
        BrainShift game = ui.Controller<BrainShift>();

        game.statement = new Text[2];
        game.texts = new Text[2];
        game.bari = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Index 0 is the left column and index 1 the right one, and this holds across
            // statement, texts and bari alike.
            game.statement[i] = Build.Text("Statement" + i, ui.game, "", -200 + 400 * i, 200);
            game.texts[i] = Build.Text("Box" + i, ui.game, "", -200 + 400 * i, 0);
            game.bari[i] = Build.Node("Bari" + i, ui.game, -200 + 400 * i, 0);
            Build.Animator(game.bari[i]);
        }
        Build.Text("No", ui.game, "No", -200, -300);
        Build.Text("Yes", ui.game, "Yes", 200, -300);
    }
}
