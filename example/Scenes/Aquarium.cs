using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Aquarium()
    {
        GameUi.Create("Aquarium", "");
    }
}
