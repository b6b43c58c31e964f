/*
 * Builds the scene for build 4 on top of the shared parts from GameUi. It adds a row of problem
 * texts under one animated node, four keys that each hold an empty label, and a tick image and a
 * cross image that start hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 4: AnswerContraller, a problem with its result hidden and four answer buttons.</summary>
    static void Answer()
    {
        GameUi ui = GameUi.Create("Answer", "Pick the result of the problem among the four before the bar fills.");
        AnswerContraller game = ui.Controller<AnswerContraller>();

        GameObject problem = Build.Node("Problem", ui.game, 0, 100);
        game.problem = Build.Animator(problem);
        game.first_text = Build.Text("First", problem, "", -200);
        game.operator_text = Build.Text("Operator", problem, "", -100);
        game.second_text = Build.Text("Second", problem, "");
        Build.Text("Equals", problem, "=", 100);
        // The answer shows "?" from the start. First, Operator and Second start empty, and the
        // screen prints a text only when it is not empty, so only "=" and "?" show at first.
        game.answer_text = Build.Text("Answer", problem, "?", 200);

        game.btns = new Text[4];
        game.keyboards = new RectTransform[4];
        for (int i = 0; i < 4; i++)
        {
            // Keys sit 100 apart along y = -200: i = 0 gives x = -150 and i = 3 gives x = 150.
            GameObject key = Build.Image("Key" + i, ui.game, Build.Sprite("key"), -150 + 100 * i, -200, 80, 80).gameObject;
            game.btns[i] = Build.Text("Label", key, "");
            game.keyboards[i] = (RectTransform)key.transform;
        }
        game.trueValiImage = Build.Image("Right", ui.game, Build.Sprite("tick")).gameObject;
        // These are hidden as soon as they are made, so the screen leaves them out until they are
        // shown.
        game.trueValiImage.SetActive(false);
        game.falseValiImage = Build.Image("Wrong", ui.game, Build.Sprite("cross")).gameObject;
        game.falseValiImage.SetActive(false);
    }
}
