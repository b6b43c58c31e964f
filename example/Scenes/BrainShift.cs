using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BrainShift()
    {
        GameUi.Create("BrainShift", "");
    }
}
