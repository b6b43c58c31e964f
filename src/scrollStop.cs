/*
 * Keeps a RectTransform's anchored y between startXpos and an upper limit that Start lowers.
 */
using UnityEngine;

public class scrollStop : MonoBehaviour
{

    public float startXpos, endXPos;
    public RectTransform rectTrans, up, middle;

    void Start()
    {
        // With up and middle 500 apart, endXPos drops by 360.
        endXPos -= (Mathf.Abs(up.localPosition.y - middle.localPosition.y) - 140);
    }

    public void scrollStopKaro()
    {
        if (rectTrans.anchoredPosition.y > endXPos)
        {
            rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, endXPos);
        }
        if (rectTrans.anchoredPosition.y < startXpos)
        {
            rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, startXpos);
        }
    }
}
