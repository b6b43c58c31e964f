using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void FindChar()
    {
        GameUi.Create("FindChar", "");
    }
}
