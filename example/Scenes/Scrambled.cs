using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 6: scrambledController, a word and four buttons of anagrams.</summary>
    static void Scrambled()
    {
        GameUi ui = GameUi.Create("Scrambled", "One button holds the word with its letters mixed up; the others hold other letters. Tap the true one.");
        scrambledController game = ui.Controller<scrambledController>();

        game.Questiontext = Build.Text("Word", ui.game, "");
        game.trueValiImage = Build.Text("Verdict", ui.game, "");
        game.statement = Build.Animator(game.trueValiImage.gameObject);
        game.spellings = new[] { "planet", "garden", "winter", "bridge", "silver", "castle", "orange", "pencil" };
        game.buttons = new Button[4];
        for (int i = 0; i < game.buttons.Length; i++)
        {
            game.buttons[i] = Build.Image("Button" + i, ui.game, Build.Sprite("button"), -150 + 100 * i, -200).gameObject.AddComponent<Button>();
            Build.Text("Label", game.buttons[i].gameObject, "");
        }
    }
}
