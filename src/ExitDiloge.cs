/*
 * Drives an exit dialog with a row of rating faces and quit or leave buttons. OnClickReview marks
 * the chosen face, and ChangePosiOfImage moves a highlight image over it. It then shows a thanks
 * image or, for the later faces, opens the app's store listing. A black label marks the selected
 * face: selecting lowers a label by 10 units and clearing raises it by 10, so the two steps must
 * stay paired. OnDisable undoes all of this so the dialog opens fresh next time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ExitDiloge : MonoBehaviour
{
    public GameObject[] Buttons;
    public Sprite[] Emogi;
    public Text[] EmogiName;
    public GameObject ThanksImage;
    /// <summary>
    /// Set while a selection is being animated, so further taps are ignored until ChangePosiOfImage
    /// finishes.
    /// </summary>
    bool manageEmogiClick=false;
    public GameObject ReviwImage;
    /// <summary>
    /// Largest distance, in local units, that the highlight moves in one frame.
    /// </summary>
    public float speed = 5f;

    public void OnClickReview(int buNo)
    {
        if(manageEmogiClick==false)
        {
            manageEmogiClick = true;
            ThanksImage.SetActive(false);

            // Clears any earlier selection, found by its black label, back to grey and back to its
            // raised position.
            for (int i = 0; i < EmogiName.Length; i++)
            {
                if (EmogiName[i].color == new Color(0, 0, 0))
                {

                    EmogiName[i].transform.localPosition = new Vector3(EmogiName[i].transform.localPosition.x, EmogiName[i].transform.localPosition.y + 10);
                    EmogiName[i].color = new Color(0.26f, 0.26f, 0.26f);

                }
            }
            StartCoroutine(ChangePosiOfImage(buNo));
        }
        

    }
    public void OnDisable()
    {
        ReviwImage.SetActive(false);
        ThanksImage.SetActive(false);
        manageEmogiClick = false;

        for (int i = 0; i < EmogiName.Length; i++)
        {
            if (EmogiName[i].color == new Color(0, 0, 0))
            {

                EmogiName[i].transform.localPosition = new Vector3(EmogiName[i].transform.localPosition.x, EmogiName[i].transform.localPosition.y + 10);
                EmogiName[i].color = new Color(0.26f, 0.26f, 0.26f);

            }
        }
    }
    IEnumerator ChangePosiOfImage(int buNo)
    {
        if (ReviwImage.activeSelf == true)
        {
            // MoveTowards steps at most speed units and lands exactly on the target, so the
            // equality check below is eventually met. Example: 23 units away at speed 5 takes five
            // frames, moving 5, 5, 5, 5 and 3.
            while (true)
            {
             

                yield return new WaitForEndOfFrame();
                ReviwImage.transform.localPosition = Vector3.MoveTowards(ReviwImage.transform.localPosition, new Vector3(Buttons[buNo].transform.localPosition.x, ReviwImage.transform.localPosition.y, 0), speed);

                ReviwImage.GetComponent<Image>().sprite = Emogi[buNo];

                if (ReviwImage.transform.localPosition.x == Buttons[buNo].transform.localPosition.x)
                {
                    EmogiName[buNo].transform.localPosition = new Vector3(EmogiName[buNo].transform.localPosition.x, EmogiName[buNo].transform.localPosition.y - 10, 0);
                    ReviwImage.GetComponent<Image>().sprite = Emogi[buNo];
                    EmogiName[buNo].color = new Color(0, 0, 0);
                    // Faces 0 to 2 get the thanks image; any higher index sends the player to the
                    // store page instead.
                    if(buNo<3)
                    {
                        ThanksImage.SetActive(true);
                    }
                    else
                    {
                        StartCoroutine(OpenUrl());
                    }
                    break;
                }
            }
        }
        else
        {
            // While the highlight is hidden it jumps straight to the face instead of sliding
            // there.
            ReviwImage.transform.localPosition = new Vector3(Buttons[buNo].transform.localPosition.x, ReviwImage.transform.localPosition.y, 0);
            ReviwImage.GetComponent<Image>().sprite = Emogi[buNo];
            EmogiName[buNo].color = new Color(0, 0, 0);
            EmogiName[buNo].transform.localPosition = new Vector3(EmogiName[buNo].transform.localPosition.x, EmogiName[buNo].transform.localPosition.y - 10);
            ReviwImage.SetActive(true);
            if (buNo < 3)
            {
                ThanksImage.SetActive(true);
            }
            else
            {
                StartCoroutine(OpenUrl());
            }
        }
        manageEmogiClick = false;

    }
    IEnumerator OpenUrl()
    {
        yield return new WaitForSeconds(0f);
        // The store listing is built from this app's own identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
       
    }
    public void NoButton()
    {
        HomePage.hp.PlaySound();
        Application.Quit();
    }

    public void YesButton()
    {
        HomePage.hp.PlaySound();
        gameObject.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Publisher&hl=en");
    }

}
