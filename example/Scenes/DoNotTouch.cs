using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 7: DoNotTouchContraller, the forbidden digit and the digit to tap.</summary>
    static void DoNotTouch()
    {
        GameUi ui = GameUi.Create("DoNotTouch", "Tap every digit but the one you must not touch; leave that one alone.");
        DoNotTouchContraller game = ui.controller.AddComponent<DoNotTouchContraller>();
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

        game.donottouchText = Build.Text("Rule", ui.game, "");
        game.number = Build.Text("Number", ui.game, "", 0, -150).gameObject;
        Build.Animator(game.number);
    }
}
