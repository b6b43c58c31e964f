using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BallSpeed()
    {
        GameUi.Create("BallSpeed", "");
    }
}
