/*
 * Builds build 15: Upper and Bottom nodes 900 apart, ten marks with colliders between them, the
 * ball on the controller's own object, and the plus, attempts and result texts.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 15: BallSpeedContraller, the ball (the controller's object) and the marks "1".."10"
    /// from the upper end, where the ball starts, down to the bottom end.</summary>
    static void BallSpeed()
    {
        GameUi ui = GameUi.Create("BallSpeed", "Stop the ball: it scores the number it last passed. Five attempts.");
        BallSpeedContraller game = ui.Controller<BallSpeedContraller>();

        game.upper = (RectTransform)Build.Node("Upper", ui.game, 0, 450).transform;
        game.bottom = (RectTransform)Build.Node("Bottom", ui.game, 0, -450).transform;
        for (int i = 1; i <= 10; i++)
        {
            // Mark i sits at y = 550 - 100 i, so "1" is at 450, level with Upper, and "10" is at
            // -450, level with Bottom.
            GameObject mark = Build.Node(i + "", ui.game, 0, 550 - 100 * i, 100, 20);
            mark.AddComponent<Collider2D>();
            Build.Text("Label", mark, i + "").color = Color.black;
        }
        Build.Image("Ball", ui.controller, Build.Sprite("ball"));
        ((RectTransform)ui.controller.transform).sizeDelta = new Vector2(40, 40);
        ui.controller.AddComponent<Collider2D>();
        game.plustext = Build.Text("Plus", ui.game, "");
        game.attemptText = Build.Text("Attempts", ui.game, "");
        // This text goes under the game-over dialog rather than the game panel, so it shows only
        // while that dialog is open.
        game.yourscore = Build.Text("Result", ui.gameOver, "");
    }
}
