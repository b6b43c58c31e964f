/*
 * Builds build 13: an Images parent, a hidden 200 by 200 shape prefab, four shape sprites, four
 * colours, a door animator, three answer labels and the 3-2-1 timer text.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Build 13: memoryMatch with its 3-2-1 Timer, the shape prefab, four shapes and four colours.</summary>
    static void MemoryMatch()
    {
        GameUi ui = GameUi.Create("MemoryMatch", "Say whether the shape, the colour, both or neither changed from the image before.");
        memoryMatch game = ui.Controller<memoryMatch>();

        game.parantobject = Build.Node("Images", ui.game);
        game.positions = new float[] { 0 };
        // The Prefabs parent is inactive, so the prefab shape itself never appears on screen.
        GameObject prefabs = Build.Node("Prefabs", ui.canvas, active: false);
        game.imagePrefab = Build.Image("Shape", prefabs, null, 0, 0, 200, 200).gameObject;
        Build.Animator(game.imagePrefab);
        game.Shapes = new[] { Build.Sprite("circle"), Build.Sprite("square"), Build.Sprite("triangle"), Build.Sprite("star") };
        game.colours = new[] { new Color(1, 0, 0), new Color(0, 0.6f, 0), new Color(0, 0, 1), new Color(1, 0.85f, 0) };
        game.door = Build.Animator(Build.Node("Door", ui.game));
        Build.Text("Both", ui.game, "Both changed", -200, -300);
        Build.Text("One", ui.game, "One changed", 0, -300);
        Build.Text("Same", ui.game, "Nothing changed", 200, -300);

        Text time = Build.Text("Timer321", ui.game, "");
        // The Timer's text and animator both sit on the Timer321 object itself, which is also the
        // object the controller gets.
        Timer timer = time.gameObject.AddComponent<Timer>();
        timer.time = time;
        timer.anima = Build.Animator(time.gameObject);
        game.Timer321 = time.gameObject;
        // This is hidden after it is wired, so the timer's object starts off screen.
        game.Timer321.SetActive(false);
    }
}
