/*
 * Builds build 2: a statement text with its own animator, a cross node, six colours paired by
 * index with their names, and four bottle images.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 2: colorContrsller, four bottles and six named colours.</summary>
    static void Colour()
    {
        GameUi ui = GameUi.Create("Colour", "Tap the bottle of the colour the words name, whatever colour the words are.");
        colorContrsller game = ui.Controller<colorContrsller>();

        game.statement = Build.Text("Statement", ui.game, "");
        game.makelevel = Build.Animator(game.statement.gameObject);
        game.cross = Build.Animator(Build.Node("Cross", ui.game));
        game.colours = new[]
        {
            new Color(1, 0, 0), new Color(0, 0.6f, 0), new Color(0, 0, 1),
            new Color(1, 0.85f, 0), new Color(0.5f, 0, 0.5f), new Color(1, 0.5f, 0)
        };
        // Each name sits at the index of its colour above: "Red" at 0 matches (1, 0, 0), and
        // "Orange" at 5 matches (1, 0.5, 0).
        game.colourName = new[] { "Red", "Green", "Blue", "Yellow", "Purple", "Orange" };
        game.btns = new Image[4];
        for (int i = 0; i < game.btns.Length; i++)
            game.btns[i] = Build.Image("Bottle" + i, ui.game, Build.Sprite("bottle"), -150 + 100 * i, -200);
    }
}
