/*
 * Runs a timed colour-ordering game. Each level deals the colours array onto the btnsImage buttons
 * in shuffled order, and the player must tap them in array order or reverse order, picked at
 * random, before the bar fills. The flow matches the number game: PlayBtn or retry start
 * wait_4_next_level, which waits 1.5 s and calls MakeLevel. onClickBtn compares each tapped
 * button's colour with the colour expected at Counter, and Check_GameOver moves to the next level
 * once every button has been tapped. The best completed level is kept in PlayerPrefs under in_hs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using DG.Tweening;




using UnityEngine;
using UnityEngine.UI;

public class incrementcolor : MonoBehaviour
{
    public Text HighscoreText;
    public Animator firstAnimator;
    public Text statementText;
    bool TimeStart;
    float targetTime;
    public Image bar;
    int level;

    public GameObject Gameover_DilogBox;
    public GameObject matrix;
    public GameObject LevelNoCircle;
    /// <summary>
    /// Button images indexed the same way as the GameObjects named "0", "1" and so on, since
    /// onClickBtn uses one Index for both.
    /// </summary>
    public Image[] btnsImage;
    /// <summary>
    /// Expected tap order. Set_color indexes it with button indices and onClickBtn counts down from
    /// its length, so it should hold exactly one colour per button, all distinct.
    /// </summary>
    public Color[] colours;
    /// <summary>
    /// Position i holds the colours index dealt to button i; here it only shuffles the board, while
    /// the answer comes from colours itself.
    /// </summary>
    List<int> Random_BtnsIndex = new List<int>();
    float Maxtime;
    public AudioClip Level_Comleted;
    public AudioClip Level_Uncompleted;
    public AudioClip Right_Selection;
    int Counter;
    public GameObject pause_DilogBox;

    int highscore;
    bool increment;
    public RuntimeAnimatorController matrixanim;
    public GameObject HowToPlay;
    public Text GO_HS, GO_S;
    /// <summary>
    /// Set only by howToPlayBtn and never cleared here, so later PlayBtn presses just close the
    /// panel and resume the timer.
    /// </summary>
    bool h2pOn=false;
    public static incrementcolor instance;
    void Start()
    {
        instance=this;
        bar.fillAmount = 0;
        matrixanim = matrix.GetComponent<Animator>().runtimeAnimatorController;
        level = 1;
        highscore = PlayerPrefs.GetInt("in_hs", 0);
        HighscoreText.text="Level : "+highscore;
    }
    public void howToPlayBtn()
    {
        h2pOn=true;
        HomePage.hp.PlaySound();
        TimeStart = false;
        this.HowToPlay.SetActive(true);

        play();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }
    public void PlayBtn()
    {
        HomePage.hp.PlaySound();
        GoogleMobileAdsDemoScript.instance.show_banner();
        if (!firstAnimator.enabled )
        {
            firstAnimator.enabled = true;
           
            // The in_h2p flag sends first-time players to the how-to panel instead of starting a
            // level.
            if (PlayerPrefs.GetInt("in_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("in_h2p", 1);
            }
            else
            {
                // wait_4_next_level runs up to its first wait at once and sets Level_Comleted as
                // the clip in the same call, so this clip is replaced right away.
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
                this.HowToPlay.SetActive(false);
                Counter = 0;
                LevelNoCircle.SetActive(true);
                StartCoroutine(wait_4_next_level());
                level = 1;
            }
        }
        else
        {
            if (h2pOn == true)
            {
                HowToPlay.SetActive(false);
                TimeStart =true ;
            }
            else{
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
                this.HowToPlay.SetActive(false);

                Counter = 0;
                LevelNoCircle.SetActive(true);
                StartCoroutine(wait_4_next_level());
                level = 1;
            }
        }
    }
    void Update()
    {
        if (TimeStart)
        {
            targetTime -= Time.deltaTime;
            // With Maxtime 20 and 5 s elapsed, targetTime is 15 and the fill is 0.25. Since
            // fillAmount stays within 0–1, it reaches exactly 1 once targetTime is zero or below.
            bar.fillAmount = 1 - (targetTime / Maxtime);
            if (bar.fillAmount == 1)
            {
                TimeStart = false;

                bar.fillAmount = 0;
                Gameover_DilogBox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                GO_HS.text = "Level : " + highscore;
                GO_S.text = "Level : " + (level - 1);
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            pause();
        }
    }
    void MakeLevel()
    {
        StopAllCoroutines();

        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            statementText.text = "Tap the colours from<color=#904100> light to dark </color>in the right order";
            increment = true;
        }
        else
        {
            statementText.text = "Tap the colorus from <color=#904100>dark to light </color>in the right order";
            increment = false;
        }
        for (int i = 0; i < btnsImage.Length; i++)
        {
            if (GameObject.Find(i + "") != null)
            {
                GameObject.Find(i + "").GetComponent<Button>().interactable = true;
            }

            matrix.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
            matrix.transform.GetChild(0).GetChild(i).GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
            matrix.transform.GetChild(0).GetChild(i).GetComponent<RectTransform>().eulerAngles=new Vector3(0,0,0);
        }
        Random_BtnsIndex.Clear();
        Counter = 0;
        // 60 / level is integer division: level 1 gets 60 s, level 2 gets 30, level 3 gets 20,
        // level 7 gets 8 and level 10 gets 6. Past level 10 the time is a flat 5 s.
        if (level <= 10)
        {
            Maxtime = 60 / level;
        }
        else
        {
            Maxtime = 5;
        }
        targetTime = Maxtime;
        // The list was cleared above, so it holds exactly one entry per button before shuffling.
        input_RandomIndex();
        Set_color();

        TimeStart = true;
    }
    void input_RandomIndex()
    {
        for (int i = 0; i < btnsImage.Length; i++)
        {
            Random_BtnsIndex.Add(i);
        }

        // Swaps each position with a random position in the whole list; only swaps are made, so
        // every button index still appears exactly once.
        for (int i = 0; i < Random_BtnsIndex.Count; i++)
        {
            int temp = Random_BtnsIndex[i];
            int randomIndex = UnityEngine.Random.Range(0, btnsImage.Length);
            temp = Random_BtnsIndex[randomIndex];
            Random_BtnsIndex[randomIndex] = Random_BtnsIndex[i];
            Random_BtnsIndex[i] = temp;
        }
    }
    void Set_color()
    {
        for (int i = 0; i < btnsImage.Length; i++)
        {
            // Colours need at least btnsImage.Length entries, because the shuffled indices run up
            // to btnsImage.Length - 1.
            btnsImage[i].color = colours[Random_BtnsIndex[i]];
        }
    }

    public void onClickBtn(int Index)
    {
        if (increment)
        {
            // The button's colour was copied straight from colours in Set_color, so the tap is
            // correct when it carries colours[Counter]: colours[0] first, then colours[1], and so
            // on.
            if (btnsImage[Index].color == colours[Counter])
            {

                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                Counter++;
                
                if (GameObject.Find(Index + "") != null)
                {
                    print("osm");
                    Color temp = GameObject.Find(Index+ "").transform.GetChild(0).GetComponent<Image>().color;
                    temp.a = 0;
                    GameObject.Find(Index + "").GetComponent<Button>().interactable = false;
                    // Fades the button's first child and disables the button, so a tapped button
                    // cannot match again.
                    GameObject.Find(Index + "").transform.GetChild(0).GetComponent<Image>().DOColor(temp,0.2f);
                }
                Check_GameOver();
            }
            else
            {
                Gameover_DilogBox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                TimeStart = false;
                GO_HS.text = "Level : " + highscore;
                GO_S.text = "Level : " + (level - 1);
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // Reverse order counts from the end of colours: with 6 colours, Counter 0 expects
            // colours[5] and Counter 2 expects colours[3].
            if (btnsImage[Index].color == colours[colours.Length - Counter - 1])
            {
                
                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                Counter++;
                
                if (GameObject.Find(Index + "") != null)
                {
                    print("osm");
                    Color temp = GameObject.Find(Index+ "").transform.GetChild(0).GetComponent<Image>().color;
                    temp.a = 0;
                    GameObject.Find(Index + "").GetComponent<Button>().interactable = false;
                    GameObject.Find(Index + "").transform.GetChild(0).GetComponent<Image>().DOColor(temp,0.2f);
                }
                Check_GameOver();
            }
            else
            {
                Gameover_DilogBox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                TimeStart = false;
                GO_HS.text = "Level : " + highscore;
                GO_S.text = "Level : " + (level - 1);
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }

    void Check_GameOver()
    {
        // All buttons have been matched, one per correct tap, so the level is complete.
        if (Counter == btnsImage.Length)
        {
            matrix.GetComponent<Animator>().Play("LeftBack", -1, 0f);
            LevelNoCircle.GetComponent<Animator>().Play("RightToLeft", -1, 0f);
            level++;
            // Completing level 2 moves level to 3, so 2 is stored as the best if it is at least
            // the old highscore.
            if (level - 1 >= highscore)
            {
                highscore = level - 1;
                PlayerPrefs.SetInt("in_hs", level - 1);
            }
            bar.fillAmount = 0;

            StartCoroutine(wait_4_next_level());
        }
    }
    IEnumerator wait_4_next_level()
    {
        // The level-complete clip plays here, so it also sounds when a run starts from PlayBtn or
        // retry.
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        TimeStart = false;

        LevelNoCircle.GetComponentInChildren<Text>().text = level.ToString();
        LevelNoCircle.SetActive(true);
        matrix.GetComponent<Animator>().Play("LeftBack", -1, 0f);
        LevelNoCircle.GetComponent<Animator>().Play("RightToLeft", -1, 0f);
        yield return new WaitForSeconds(1.5f);

        MakeLevel();
        LevelNoCircle.GetComponent<Animator>().Play("LeftBack", -1, 0f);
        matrix.GetComponent<Animator>().Play("RightToLeft", -1, 0f);
    }
    public void retry()
    {
         GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        pause_DilogBox.SetActive(false);

        HomePage.hp.PlaySound();
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        // Restoring timeScale lets the 1.5 s WaitForSeconds in wait_4_next_level run after a
        // pause.
        Time.timeScale = 1;
        level = 1;
        StartCoroutine(wait_4_next_level());
        Gameover_DilogBox.SetActive(false);
    }
    public void pause()
    {
        // Pauses only while a started level is running, with no pause, game-over or how-to panel
        // open.
        if (Time.timeScale == 1 && !pause_DilogBox.activeSelf && !Gameover_DilogBox.activeSelf && firstAnimator.enabled && !HowToPlay.activeSelf && !HowToPlay.activeSelf)
        {
            HomePage.hp.PlaySound();

            pause_DilogBox.SetActive(true);
            Time.timeScale = 0;
        }
    }
    public void play()
    {
         GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.PlaySound();

        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
    }
    public void backBtn()
    {
        // timeScale persists across scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        HomePage.hp.PlaySound();
        HomePage.hp.LoadScene(1);
    }
    /// <summary>
    /// Raises alpha by 0.01 per frame, each step a new coroutine, so it takes about 100 frames to
    /// go from 0 to 1. At that point alpha drops back to 0 and the button's object is activated.
    /// </summary>
    IEnumerator makeBtnEffact(Image btn)
    {
        yield return new WaitForEndOfFrame();

        Color temp = btn.color;
        temp.a = temp.a + 0.01f;
        btn.color = temp;
        print("btn.color.a" + temp.a);
        if (temp.a < 1)
        {
            print("btn.color.a   " + btn.color.a);
            StartCoroutine(makeBtnEffact(btn));
        }
        else
        {
            temp.a = 0;
            btn.color = temp;
            StopCoroutine(makeBtnEffact(btn));
            btn.gameObject.SetActive(true);
            print("MARKER");
        }
    }

    /// <summary>
    /// Resumes the current level with a new 30 s timer, leaving Counter and the matched buttons as
    /// they were.
    /// </summary>
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        Maxtime = 30;
        targetTime = Maxtime;
        TimeStart = true;
        Gameover_DilogBox.SetActive(false);
    }
}
