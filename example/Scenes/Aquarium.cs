/*
 * Builds build 8: a tank image that holds the water fill, nodes at its top and bottom edges, six
 * hidden fish and a hidden percent label, plus an answer text and a keypad of labels.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 8: aqveriumContraller, the tank with its water, fish and answer label, and a keypad.</summary>
    static void Aquarium()
    {
        GameUi ui = GameUi.Create("Aquarium", "Guess how full the tank is, in percent, within 3.");
        aqveriumContraller game = ui.Controller<aqveriumContraller>();

        GameObject tank = Build.Image("Tank", ui.game, Build.Sprite("tank"), 0, 100, 300, 400).gameObject;
        game.waterLevel = Build.Image("Water", tank, Build.Sprite("water"));
        // The fill starts at zero, so the screen lists the water with "fill 0.00" until the fill
        // changes.
        game.waterLevel.fillAmount = 0;
        // Upper and Bottom sit at y = 200 and y = -200, half of the tank's height of 400, so they
        // mark its top and bottom edges.
        game.upper = (RectTransform)Build.Node("Upper", tank, 0, 200).transform;
        game.bottom = (RectTransform)Build.Node("Bottom", tank, 0, -200).transform;
        // One fish is made for each entry, so the array's length sets how many there are. Each
        // fish sits 40 right of and 60 above the one before, starting from (-100, -180).
        game.FishPersentages = new[] { 10, 25, 40, 55, 70, 85 };
        game.fishs = new GameObject[game.FishPersentages.Length];
        for (int i = 0; i < game.fishs.Length; i++)
        {
            game.fishs[i] = Build.Image("Fish" + i, tank, Build.Sprite("fish"), -100 + 40 * i, -180 + 60 * i).gameObject;
            game.fishs[i].SetActive(false);
        }
        game.taka = Build.Text("Percent", tank, "", 160).gameObject;
        game.taka.SetActive(false);

        game.answerText = Build.Text("Answer", ui.game, "How Much ? %", 0, -150);
        GameObject keypad = Build.Node("Keypad", ui.game, 0, -300);
        // Keys 0 to 9, Del and OK are built as text labels only, all at the keypad's origin.
        for (int i = 0; i < 10; i++)
            Build.Text("Key" + i, keypad, i.ToString());
        Build.Text("Delete", keypad, "Del");
        Build.Text("Ok", keypad, "OK");
    }
}
