/*
 * Runs a memory game in levels: cards are shown face up for WatchTime seconds, turned over, and
 * the player uncovers two at a time to clear matching pairs before the bar runs out. Cards are
 * children of the active SubMatrix layout, reached with GameObject.Find by their index as name, so
 * only one layout is active at a time. Play_Next_Level and Play_Priveous_Level move LevelNo and,
 * after a 1.5 s animation, call MakeLevel, which sizes the layout, shuffles Random_cards, sets a
 * Maxlimit * 2 second timer and starts the face-up delay. Click_on_card tracks the single
 * uncovered card, and Check_Game_Complete advances once all Maxlimit / 2 pairs are found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ChattaiContaller : MonoBehaviour
{
    public Text HighscoreText;
    public Animator firstAnimator;
    public int LevelNo;
    public GameObject MainMatrix, LevelNoCircle;
    public GameObject[] SubMatrix;
    public Sprite[] cards;
    public Sprite card_backside;
    public Image bar;
    public GameObject Gameover_DilogBox;
    /// <summary>
    /// Maxlimit is the card count of the current level and also sets its time, Maxlimit * 2
    /// seconds; WatchTime is how long the faces stay up before turning.
    /// </summary>
    private int Maxlimit = 0, WatchTime = 0;
    /// <summary>
    /// The uncovered card waiting for a partner; a null name means none is held.
    /// </summary>
    string Last_card_Name = null;
    /// <summary>
    /// Set to 99 by MakeLevel, past every card index (at most 42 cards), so a fresh level matches
    /// no real card.
    /// </summary>
    int Last_card_Index;
    /// <summary>
    /// Shuffled sprites for this level; entry i is the face of the card named i.
    /// </summary>
    List<Sprite> Random_cards = new List<Sprite>();
    /// <summary>
    /// False while faces are on view or a level is changing, so clicks then do nothing.
    /// </summary>
    bool Manage_Button_Click = false;
    bool TimeStart;
    private float targetTime;
    int Right_card_count;
    int highscore;
    public AudioClip Level_Comleted;
    public AudioClip Level_Uncompleted;
    public AudioClip Right_Selection;
    public GameObject pause_DilogBox;
    public float Speedofrotation;
    public GameObject HowToPlay;
    public Text GO_HS, GO_S;
    bool h2pOn = false;

    /// <summary>
    /// Last completed level, shown as the score on game over.
    /// </summary>
    private int MaxPassLevel = 0;

    void Start()
    {
        instance = this;
        bar.fillAmount = 0f;
        highscore = PlayerPrefs.GetInt("ch_hs", 0);
        HighscoreText.text = "Score : " + highscore.ToString();
    }

    /// <summary>
    /// First ever press shows help and stores "ch_h2p"; otherwise LevelNo 0 goes through
    /// Play_Next_Level to level 1. TimeStart stays false until Wait_for_watch_cards turns the
    /// cards.
    /// </summary>
    public void PlayBtn()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.PlaySound();
        if (!firstAnimator.enabled)
        {
            firstAnimator.enabled = true;
            if (PlayerPrefs.GetInt("ch_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("ch_h2p", 1);
            }
            else
            {
                HowToPlay.SetActive(false);//How to Play
                LevelNo = 0;
                TimeStart = false;
                Play_Next_Level();
            }
        }
        else if (h2pOn)
        {
            // After howToPlayBtn set h2pOn, a press only hides help and resumes the timer.
            HowToPlay.SetActive(false);//How to Play
            TimeStart = true;
        }
        else
        {
            HowToPlay.SetActive(false);//How to Play
            LevelNo = 0;
            TimeStart = false;
            Play_Next_Level();
        }
    }
    /// <summary>
    /// Pauses the timer behind the help panel; play() restores timeScale and h2pOn makes the next
    /// PlayBtn resume.
    /// </summary>
    public void howToPlayBtn()
    {
        HomePage.hp.PlaySound();
        h2pOn = true;
        TimeStart = false;
        HowToPlay.SetActive(true);
        play();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }
    void Update()
    {
        if (TimeStart)
        {
            targetTime -= Time.deltaTime;
            // Example: a 12-card level starts at 24 s; after 6 s fillAmount is 1 - 18/24 = 0.25.
            // Image.fillAmount clamps to 1 once targetTime drops to 0, which lets the equality
            // match.
            bar.fillAmount = 1f - (targetTime) / (Maxlimit * 2);
            if (bar.fillAmount == 1f)
            {
                TimeStart = false;
                bar.fillAmount = 0f;
                Gameover_DilogBox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
                // Game over reports levels, not points: the best saved level and the last one
                // completed.
                GO_HS.text = "Level : " + highscore.ToString();
                GO_S.text = "Level : " + MaxPassLevel.ToString();
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            pause();
        }
    }

    /// <summary>
    /// Clicks are turned off and the held card cleared before building; targetTime is set here but
    /// TimeStart only turns on after the cards are turned.
    /// </summary>
    void MakeLevel(int Level_No)
    {
        Manage_Button_Click = false; print("Manage_Button_Click" + Manage_Button_Click);
        Last_card_Name = null;
        Last_card_Index = 99;
        Right_card_count = 0;
        CheckSqureForLevel(Level_No);
        PutAllCardRandomly(Level_No);
        targetTime = Maxlimit * 2;
        StartCoroutine(Wait_for_watch_cards());
        // Each card starts transparent and fades to white over 3 s with DOTween while the faces
        // are on view.
        for (int i = 0; i < Maxlimit; i++)
        {
            print("TOBIAS                       TOBIAS");

            Color c = Color.white;
            c.a = 0f;
            GameObject.Find(i.ToString()).GetComponent<Image>().color = c;
            GameObject.Find(i.ToString()).GetComponent<Image>().DOColor(UnityEngine.Color.white, 3f);
        }


    }
    /// <summary>
    /// Level to layout: 1 gives 4 cards, 3 s; 2 to 3 gives 6, 3 s; 4 to 6 gives 12, 4 s; 7 to 11
    /// gives 16, 5 s; 12 to 19 gives 20, 6 s; 20 to 28 gives 30, 6 s; 29 to 36 gives 36, 7 s; above
    /// 36 gives 42, 8 s. Values below 1 fall into the 6-card branch. Each layout needs children
    /// named 0 to Maxlimit - 1, and cards needs at least Maxlimit sprites.
    /// </summary>
    void CheckSqureForLevel(int Level_No)
    {
        Maxlimit = 0;

        for (int i = 0; i < SubMatrix.Length; i++)
        {
            // Every layout is switched off first so GameObject.Find, which only returns active
            // objects, sees just the layout chosen below.
            SubMatrix[i].SetActive(false);
            // Cards of pairs found on a level left unfinished come back, so MakeLevel finds every one.
            for (int card = 0; card < SubMatrix[i].transform.childCount; card++)
            {
                SubMatrix[i].transform.GetChild(card).gameObject.SetActive(true);
            }
        }
        if (Level_No == 1)
        {
            SubMatrix[0].SetActive(true);
            Maxlimit = 4;
            WatchTime = 3;
        }
        else if (Level_No <= 3)
        {
            SubMatrix[1].SetActive(true);
            Maxlimit = 6;
            WatchTime = 3;
        }
        else if (Level_No <= 6)
        {
            SubMatrix[2].SetActive(true);
            Maxlimit = 12;
            WatchTime = 4;
        }
        else if (Level_No <= 11)
        {
            SubMatrix[3].SetActive(true);
            Maxlimit = 16;
            WatchTime = 5;
        }
        else if (Level_No <= 19)
        {
            SubMatrix[4].SetActive(true);
            Maxlimit = 20;
            WatchTime = 6;

        }
        else if (Level_No <= 28)
        {
            SubMatrix[5].SetActive(true);
            Maxlimit = 30;
            WatchTime = 6;
        }
        else if (Level_No <= 36)
        {
            SubMatrix[6].SetActive(true);
            Maxlimit = 36;
            WatchTime = 7;

        }
        else if (Level_No > 36)
        {
            SubMatrix[7].SetActive(true);
            Maxlimit = 42;
            WatchTime = 8;

        }
    }
    /// <summary>
    /// Takes the first Maxlimit sprites of cards; pairs match by sprite name and a level ends only
    /// after Maxlimit / 2 matches, so those sprites have to come two per name.
    /// </summary>
    void PutAllCardRandomly(int Level_No)
    {

        //////////////////   Making New Set of List  //////////////
        Random_cards.Clear();
        for (int i = 0; i < Maxlimit; i++)
        {
            Random_cards.Add(cards[i]);
        }

        //////////////////   Changing Random Cards   //////////////
        Sprite C;
        int R;
        print("<><><><><><><><><><><><><><><><><><><><><><><>" + Maxlimit);
        // Each position k is swapped with a random position anywhere in the range; afterwards the
        // card named i shows Random_cards[i].
        for (int k = 0; k < Maxlimit; k++)
        {
            R = UnityEngine.Random.Range(0, Maxlimit);
            C = Random_cards[R];
            Random_cards[R] = Random_cards[k];
            Random_cards[k] = C;
        }
        //////////////////  Seting Random Cards on Layout  ///////////
        for (int i = 0; i < Maxlimit; i++)
        {
            if (GameObject.Find(i.ToString()) != null)
            {
                GameObject.Find(i.ToString()).GetComponent<Image>().sprite = Random_cards[i];
            }
        }
        print("PutAllCardRandomly(int Level_No) >>>  END");
    }

    /// <summary>
    /// After WatchTime seconds every card turns to its back, then clicks and the timer start; a
    /// 4-card level gives 3 s to memorise before its 8 s bar runs.
    /// </summary>
    IEnumerator Wait_for_watch_cards()
    {
        print("Wait_for_watch_cards()");
        yield return new WaitForSeconds(WatchTime);
        for (int i = 0; i < Maxlimit; i++)
        {
            if (GameObject.Find(i.ToString()) != null)
            {
                StartCoroutine(flipOpen(GameObject.Find(i.ToString()).GetComponent<RectTransform>()));
                GameObject.Find(i.ToString()).GetComponent<Image>().sprite = card_backside;
            }
        }
        Manage_Button_Click = true;
        print("Manage_Button_Click" + Manage_Button_Click);
        TimeStart = true;
        print("Wait_for_watch_cards()>>End");
    }

    /// <summary>
    /// Shows the clicked face, then compares with the held card. Same sprite name at another index:
    /// a pair, both removed and the held name cleared. A different card that doesn't match: the
    /// held card turns back and the new one is held. No held card, or the held card clicked again:
    /// the clicked card becomes held. Example: click 3 (star), then 7 (moon) turns 3 back; then 5
    /// (moon) clears 7 and 5.
    /// </summary>
    public void Click_on_card(int Index)
    {
        print("Manage_Button_Click" + Manage_Button_Click);
        if (Manage_Button_Click)
        {
            if (GameObject.Find(Index.ToString()) != null)
            {
                StartCoroutine(flipClose(GameObject.Find(Index.ToString()).GetComponent<RectTransform>()));
                GameObject.Find(Index.ToString()).GetComponent<Image>().sprite = Random_cards[Index];
            }
            if ((Last_card_Name == Random_cards[Index].name) && Last_card_Name != null && Index != Last_card_Index)
            {
                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                StartCoroutine(wait_for_card_deactive(Index, Last_card_Index));
                // Only the name is cleared; Last_card_Index keeps the removed card until the next
                // click, which a null name sends to the final branch to overwrite it.
                Last_card_Name = null;
                Right_card_count++;
            }
            else if ((Last_card_Name != null) && Index != Last_card_Index)
            {

                StartCoroutine(Wait_for_card_putback(Last_card_Index));
                Last_card_Index = Index;
                Last_card_Name = Random_cards[Index].name;
            }
            else
            {
                Last_card_Name = Random_cards[Index].name;
                Last_card_Index = Index;
            }
        }
    }
    /// <summary>
    /// Waiting 0.1 s lets the matched face be seen before both cards are deactivated, which also
    /// hides them from later Find calls. Completion is checked here, after Click_on_card raised the
    /// count.
    /// </summary>
    IEnumerator wait_for_card_deactive(int Index, int last)
    {
        gameObject.GetComponent<AudioSource>().clip = Right_Selection;
        gameObject.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.1f);
        if (GameObject.Find(Index.ToString()) != null)
        {
            GameObject.Find(Index.ToString()).SetActive(false);
        }
        if (GameObject.Find(last.ToString()) != null)
        {
            GameObject.Find(last.ToString()).SetActive(false);
        }
        Check_Game_Complete();
    }
    IEnumerator Wait_for_card_putback(int last)
    {
        // WaitForSeconds(0) still resumes on a later frame before the held card is turned back.
        yield return new WaitForSeconds(0f);
        if (GameObject.Find(last.ToString()) != null)
        {
            StartCoroutine(flipOpen(GameObject.Find(last.ToString()).GetComponent<RectTransform>()));
            GameObject.Find(last.ToString()).GetComponent<Image>().sprite = card_backside;
        }
    }

    void Check_Game_Complete()
    {
        // Finished once Right_card_count reaches Maxlimit / 2, e.g. 6 pairs for 12 cards.
        if (Right_card_count == Maxlimit / 2)
        {
            // Cancels pending flips and delays; the active layout's cards are then reactivated,
            // turned flat and shown face up during the 1 s before the next level, which also makes
            // them findable by name again.
            StopAllCoroutines();
            //// time maintane ////////////////
            TimeStart = false;
            bar.fillAmount = 0f;
            Manage_Button_Click = false;
            print("Manage_Button_Click" + Manage_Button_Click);// For Deactivate Card Checking
            for (int matrix_index = 0; matrix_index < SubMatrix.Length; matrix_index++)
            {
                if (SubMatrix[matrix_index].activeSelf)
                {
                    for (int i = 0; i < Maxlimit; i++)
                    {
                        SubMatrix[matrix_index].transform.GetChild(i).gameObject.SetActive(true);
                        SubMatrix[matrix_index].transform.GetChild(i).gameObject.transform.eulerAngles = new Vector2(0f, 0f);
                        SubMatrix[matrix_index].transform.GetChild(i).gameObject.GetComponent<Image>().sprite = Random_cards[i];

                    }
                }
            }
            StartCoroutine(wait_for_complete());
        }
    }

    IEnumerator wait_for_complete()
    {
        yield return new WaitForSeconds(1f);
        Play_Next_Level();
    }
    /// <summary>
    /// MaxPassLevel takes the level just finished before LevelNo advances; LevelNo - 1 is that same
    /// level, saved under "ch_hs" when it beats the best. Example: finishing level 3 sets
    /// MaxPassLevel 3, LevelNo 4 and a best of at least 3. From PlayBtn or Retry, LevelNo 0 becomes
    /// 1 and nothing is recorded.
    /// </summary>
    public void Play_Next_Level()
    {
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        MaxPassLevel = LevelNo;
        LevelNo = (LevelNo + 1);
        if ((LevelNo - 1) > highscore)
        {
            highscore = LevelNo - 1;
            PlayerPrefs.SetInt("ch_hs", LevelNo - 1);
        }
        MainMatrix.GetComponent<Animator>().Play("LeftBack");
        LevelNoCircle.GetComponentInChildren<Text>().text = LevelNo.ToString();
        LevelNoCircle.SetActive(true);
        LevelNoCircle.GetComponent<Animator>().Play("RightToLeft");
        StartCoroutine(wait_4_next_level());

    }
    IEnumerator wait_4_next_level()
    {
        // After the 1.5 s slide MainMatrix is toggled off and on, restarting its animator before
        // the new level is built.
        yield return new WaitForSeconds(1.5f);
        MainMatrix.SetActive(false);
        LevelNoCircle.GetComponent<Animator>().Play("LeftBack");
        MainMatrix.SetActive(true);
        MainMatrix.GetComponent<Animator>().Play("RightToLeft");
        MakeLevel(LevelNo);
    }
    /// <summary>
    /// Steps back one level with mirrored animations; at level 1 there is nowhere to go, so the
    /// game-over dialog opens instead. LevelNo therefore stays at least 1.
    /// </summary>
    public void Play_Priveous_Level()
    {
        gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
        gameObject.GetComponent<AudioSource>().Play(); ;
        if (LevelNo > 1)
        {
            LevelNo = (LevelNo - 1);
            MainMatrix.GetComponent<Animator>().Play("RightBack");
            LevelNoCircle.GetComponentInChildren<Text>().text = LevelNo.ToString();
            LevelNoCircle.SetActive(true);
            LevelNoCircle.GetComponent<Animator>().Play("LeftToRight");
            StartCoroutine(wait_4_Previous_level());
        }
        else
        {
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            Gameover_DilogBox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Level : " + highscore.ToString();
            GO_S.text = "Level : " + MaxPassLevel.ToString();
        }
    }
    IEnumerator wait_4_Previous_level()
    {
        yield return new WaitForSeconds(1.5f);
        MainMatrix.SetActive(false);
        LevelNoCircle.GetComponent<Animator>().Play("RightBack");
        MainMatrix.SetActive(true);
        MainMatrix.GetComponent<Animator>().Play("LeftToRight");
        MakeLevel(LevelNo);
    }
    /// <summary>
    /// Restores the faces of the active layout's cards (nothing to do before any level, when
    /// Maxlimit is 0), clears pause and game over, stops coroutines so no earlier flip or level
    /// change lands on the new run, and restarts at level 1 through Play_Next_Level.
    /// </summary>
    public void Retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        HomePage.hp.PlaySound();
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        for (int matrix_index = 0; matrix_index < SubMatrix.Length; matrix_index++)
        {
            if (SubMatrix[matrix_index].activeSelf)
            {
                for (int i = 0; i < Maxlimit; i++)
                {
                    SubMatrix[matrix_index].transform.GetChild(i).gameObject.SetActive(true);
                    SubMatrix[matrix_index].transform.GetChild(i).gameObject.GetComponent<Image>().sprite = Random_cards[i];
                }
            }
        }
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1.0f;//Every Functions work Normaly
        print(" Retry(");
        Gameover_DilogBox.SetActive(false);
        LevelNo = 0;
        TimeStart = false;
        bar.fillAmount = 0f;
        StopAllCoroutines();
        Play_Next_Level();
    }

    public static ChattaiContaller instance;

    public void pause()
    {
        // Same guards as pausing in the other game; with timeScale 0 the bar and every
        // WaitForSeconds delay halt.
        if ((Time.timeScale == 1.0f) && !pause_DilogBox.activeSelf && !Gameover_DilogBox.activeSelf && firstAnimator.enabled && !HowToPlay.activeSelf)
        {
            HomePage.hp.PlaySound();
            pause_DilogBox.SetActive(true);
            Time.timeScale = 0f; //Pause
        }
    }
    public void play()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.PlaySound();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1.0f;//Every Functions work Normaly
    }
    public void backBtn()
    {
        // timeScale is global and persists into the loaded scene, so it is reset before leaving.
        Time.timeScale = 1.0f;//Every Functions work Normaly
        HomePage.hp.LoadScene(1);
        HomePage.hp.PlaySound();
    }
    /// <summary>
    /// Waits for the end of the frame, then rotates over 0.1 s: flipOpen back to 0 degrees on y,
    /// flipClose to 180.
    /// </summary>
    IEnumerator flipOpen(RectTransform page)
    {
        yield return new WaitForEndOfFrame();
        page.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
    }
    IEnumerator flipClose(RectTransform page)
    {
        yield return new WaitForEndOfFrame();
        page.DORotate(new Vector3(0f, 180f, 0f), 0.1f);
    }

    /// <summary>
    /// Continues the same level after game over: the bar refills to Maxlimit * 2 seconds and the
    /// timer resumes, keeping the layout, the held card and the pairs found.
    /// </summary>
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1.0f;//Every Functions work Normaly
        print(" Retry(");
        Gameover_DilogBox.SetActive(false);
        targetTime = Maxlimit * 2;
        bar.fillAmount = 0f;
        TimeStart = true;
    }
}
