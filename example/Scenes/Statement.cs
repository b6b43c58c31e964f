using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 5: statementContraller, a coloured shape under a statement, six colours and five shapes.</summary>
    static void Statement()
    {
        GameUi ui = GameUi.Create("Statement", "Say whether the statement about the shape is true or false.");
        statementContraller game = ui.Controller<statementContraller>();

        GameObject shape = Build.Node("Shape", ui.game, 0, 100, 200, 200);
        game.imageAnimator = Build.Animator(shape);
        game.imageBorder = Build.Image("Border", shape);
        game.image = Build.Image("Fill", shape);
        game.statement = Build.Text("Statement", ui.game, "", 0, -100);
        game.colour = new[]
        {
            new Color(1, 0, 0), new Color(0, 0.6f, 0), new Color(0, 0, 1),
            new Color(1, 0.85f, 0), new Color(0.5f, 0, 0.5f), new Color(1, 0.5f, 0)
        };
        game.colourName = new[] { "Red", "Green", "Blue", "Yellow", "Purple", "Orange" };
        game.ShapeName = new[] { "Circle", "Square", "Triangle", "Star", "Hexagon" };
        game.Shape = new Sprite[game.ShapeName.Length];
        for (int i = 0; i < game.Shape.Length; i++)
            game.Shape[i] = Build.Sprite(game.ShapeName[i].ToLower());
        Build.Text("True", ui.game, "True", -100, -200);
        Build.Text("False", ui.game, "False", 100, -200);
    }
}
