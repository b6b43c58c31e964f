using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 2: colorContrsller, four bottles and six named colours.</summary>
    static void Colour()
    {
        GameUi ui = GameUi.Create("Colour", "Tap the bottle of the colour the words name, whatever colour the words are.");
        colorContrsller game = ui.controller.AddComponent<colorContrsller>();
        game.HighscoreText = ui.highscore;
        game.firstAnimator = ui.firstAnimator;
        game.Score = ui.score;
        game.live = ui.lives;
        game.bar = ui.bar;
        game.GameOver_Dilogbox = ui.gameOver;
        game.pause_DilogBox = ui.pause;
        game.HowToPlay = ui.howToPlay;
        game.GO_HS = ui.goHighscore;
        game.GO_S = ui.goScore;
        game.Level_Comleted = ui.levelCompleted;
        game.Level_Uncompleted = ui.levelUncompleted;
        game.Right_Selection = ui.right;
        game.Wrong_Selection = ui.wrong;

        game.statement = Build.Text("Statement", ui.game, "");
        game.makelevel = Build.Animator(game.statement.gameObject);
        game.cross = Build.Animator(Build.Node("Cross", ui.game));
        game.colours = new[]
        {
            new Color(1, 0, 0), new Color(0, 0.6f, 0), new Color(0, 0, 1),
            new Color(1, 0.85f, 0), new Color(0.5f, 0, 0.5f), new Color(1, 0.5f, 0)
        };
        game.colourName = new[] { "Red", "Green", "Blue", "Yellow", "Purple", "Orange" };
        game.btns = new Image[4];
        for (int i = 0; i < game.btns.Length; i++)
            game.btns[i] = Build.Image("Bottle" + i, ui.game, Build.Sprite("bottle"), -150 + 100 * i, -200);
    }
}
