/*
 * Turns a ScrollRect into a paged horizontal carousel with indicator dots. Start lays the panels
 * out left to right, records the content x that brings each one into place, and creates one dot
 * per panel. FixedUpdate picks the nearest panel, lights its dot and eases the content toward it
 * while no drag or fast fling is under way. GotoPanal overrides the nearest-panel choice until the
 * next drag or fling.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScrollViewScript : MonoBehaviour
{
    public static ScrollViewScript scrollViewScript;

    [Header("Controller")]
    [Range(0, 500)]
    public int panOffset;
    [Range(0, 20)]
    public float snapSpeed;
    [Range(1, 20)]
    public float scalOffset;
    [Range(1, 20)]
    public float scalSpeed;

    [Header("Other Game Object")]
    public ScrollRect scrollRect;
    public GameObject[] instancePanPrefab;
    public Vector2[] panPosition;
    private Vector2[] panScale;
    private RectTransform contentRect;
    public int selectedPanID;
    private bool isScrolling;
    private Vector2 contentVector;
    List<GameObject> dots = new List<GameObject>();
    public GameObject dotprefab;
    public int yPosiOfDots, gapeBWdots;
    public float endXpos;

    bool manage_scroll;

    void Start()
    {
        scrollViewScript = this;


        for (int j = 0; j < instancePanPrefab.Length; j++)
        {
            GameObject dotIt = Instantiate(dotprefab, transform.position, transform.rotation);
            dotIt.transform.SetParent(scrollRect.gameObject.transform);
            dotIt.transform.localScale = new Vector3(1, 1, 1);

            // Dots are centred on x 0: three dots with gap 30 sit at -30, 0 and 30, and four sit
            // at -45, -15, 15 and 45.
            if (instancePanPrefab.Length % 2 != 0)
            {
                dotIt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-gapeBWdots * (((instancePanPrefab.Length - 1) / 2) - j), yPosiOfDots);

            }
            else
            {
                dotIt.GetComponent<RectTransform>().anchoredPosition = new Vector3(-gapeBWdots * ((instancePanPrefab.Length + 1f) / 2 - j - 1),  yPosiOfDots);
            }

            dots.Add(dotIt);
        }

        panPosition = new Vector2[instancePanPrefab.Length];
        contentRect = GetComponent<RectTransform>();
        for (int a = 0; a < instancePanPrefab.Length; a++)
        {
            // Panel 0 keeps its place and its snap position stays zero. Each later panel sits its
            // own width plus 100 to the right of the previous one; a 600-wide panel after one at 0
            // lands at 700, with snap x -700.
            if (a == 0) continue;
            instancePanPrefab[a].transform.localPosition = new Vector2(instancePanPrefab[a - 1].transform.localPosition.x + instancePanPrefab[a].GetComponent<RectTransform>().sizeDelta.x + 100, instancePanPrefab[a].transform.localPosition.y);
            panPosition[a] = -instancePanPrefab[a].transform.localPosition;

            if (a == instancePanPrefab.Length - 1)
            {
                endXpos = panPosition[instancePanPrefab.Length - 1].x;
            }
        }
    }
    public void GotoPanal(int Panalno)
    {
        manage_scroll = true;
        selectedPanID = Panalno;
    }
    void FixedUpdate()
    {
        if (contentRect.anchoredPosition.x <= panPosition[0].x && !isScrolling || contentRect.anchoredPosition.x >= panPosition[panPosition.Length - 1].x && !isScrolling)
        {
           scrollRect.inertia = false;
        }
        float nearestPos = float.MaxValue;
        for (int i = 0; i < instancePanPrefab.Length; i++)
        {
            float distance = Mathf.Abs(contentRect.anchoredPosition.x - panPosition[i].x);

            // While a GotoPanal request is pending, the nearest-panel search changes neither
            // selectedPanID nor the dots.
            if (distance < nearestPos && !manage_scroll)
            {
                nearestPos = distance;
                selectedPanID = i;
                setDots(i);
            }

            float scale = Mathf.Clamp(1 / (distance / panOffset) * scalOffset, 0.5f, 1f);
        }
        float scrollVelocity = Mathf.Abs(scrollRect.velocity.x);
        if (scrollVelocity < 400 && !isScrolling) scrollRect.inertia = false;
        // A drag, or a speed above 400, skips snapping and drops any pending GotoPanal request.
        if (isScrolling || scrollVelocity > 400){
         manage_scroll= false;
         return;
        } 

        // SmoothStep eases t: snapSpeed 10 at a 0.02 s step gives t 0.2, so each step covers about
        // 10.4% of the remaining gap. contentVector.y is never set, so y is held at 0.
        contentVector.x = Mathf.SmoothStep(contentRect.anchoredPosition.x, panPosition[selectedPanID].x, snapSpeed * Time.fixedDeltaTime);
        contentRect.anchoredPosition = contentVector;
    }

    void setDots(int index)
    {
        Color dotColor;
        // Dot 0's colour is the base; the dot at index gets full alpha and every other dot gets
        // half.
        dotColor = dots[0].GetComponent<Image>().color;
        dotColor.a = .5f;
        for (int j = 0; j < instancePanPrefab.Length; j++)
        {
            if (j == index)
            {
                dotColor.a = 1f;
                dots[j].GetComponent<Image>().color = dotColor;
                dotColor.a = .5f;
            }
            else
            {
                dots[j].GetComponent<Image>().color = dotColor;
            }
        }
    }

    /// <summary>
    /// Inertia is turned on while scrolling so a fling can carry, and FixedUpdate turns it off once
    /// the content slows.
    /// </summary>
    public void Scrolling(bool scroll)
    {
        isScrolling = scroll;
        if (scroll) scrollRect.inertia = true;
    }
}
