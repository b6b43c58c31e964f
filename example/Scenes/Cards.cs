using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Cards()
    {
        GameUi.Create("Cards", "");
    }
}
