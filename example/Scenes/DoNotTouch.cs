/*
 * Builds build 7: a rule text and, below it at y = -150, an animated number text, both empty when
 * built.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 7: DoNotTouchContraller, the forbidden digit and the digit to tap.</summary>
    static void DoNotTouch()
    {
        GameUi ui = GameUi.Create("DoNotTouch", "Tap every digit but the one you must not touch; leave that one alone.");
        DoNotTouchContraller game = ui.Controller<DoNotTouchContraller>();

        game.donottouchText = Build.Text("Rule", ui.game, "");
        game.number = Build.Text("Number", ui.game, "", 0, -150).gameObject;
        Build.Animator(game.number);
    }
}
