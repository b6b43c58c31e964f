using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MemoryMatch()
    {
        GameUi.Create("MemoryMatch", "");
    }
}
