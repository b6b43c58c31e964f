using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void NumberOrder()
    {
        GameUi.Create("NumberOrder", "");
    }
}
