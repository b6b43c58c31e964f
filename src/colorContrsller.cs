/*
 * Runs a colour-matching game in which the buttons get distinct colours and the player taps the
 * one whose colour name is written. The name itself is tinted with a colour from the same set,
 * which may differ from the one named. make_keyboard picks the answer and the button colours,
 * Make_MakeStatement writes the prompt from them, and onClickBtn scores a hit or takes a chance. A
 * 60-second timer runs in Update and CheckGameOver shows the remaining chances on the life icons;
 * running out of either ends the game. Retry starts over, and getReward continues with one chance
 * and 30 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class colorContrsller : MonoBehaviour
{ 
    public Text HighscoreText;
    public Animator firstAnimator;
    public Text statement;
    public Color[] colours;
    public string[] colourName;
    public Image[] btns;
    public Text Score;
    public GameObject[] live;
    public Image bar;
    public GameObject GameOver_Dilogbox;

    /// <summary>
    /// Index into colours and colourName of the colour to find.
    /// </summary>
    private int answerIndex;
    private int ScoreCount;
    /// <summary>
    /// Button that carries the answer colour; onClickBtn compares each tap against it.
    /// </summary>
    private int answerBtnNo;
    private int TotalChance;
    private float Maxtime;
    private bool TimeStart;
    private float targetTime;
    private int highscore;

    public AudioClip Level_Comleted;
    public AudioClip Level_Uncompleted;
    public AudioClip Right_Selection;
    public AudioClip Wrong_Selection;

    /// <summary>
    /// Colours used this level, answer first and then the others in button order;
    /// Make_MakeStatement picks the prompt tint from this list.
    /// </summary>
    private List<Color> btncolrs = new List<Color>();
    /// <summary>
    /// Colour indexes already used this level, which keeps every button's colour distinct.
    /// </summary>
    private List<int> colorcodes = new List<int>();

    public GameObject pause_DilogBox;

    public Animator cross;
    public Animator makelevel;
    /// <summary>
    /// Blocks taps for the second after a wrong answer, until waitfor builds the next level.
    /// </summary>
    bool Stop_click;

    private RuntimeAnimatorController animatorctrl;
    public GameObject HowToPlay;

    public Text GO_HS;
    public Text GO_S;
    public static colorContrsller instance;

    /// <summary>
    /// Marks that the help panel was opened from here, so PlayBtn later only hides it and resumes
    /// the timer.
    /// </summary>
    bool h2pOn = false;

    // Start is called before the first frame update
    void Start()
    {
      
        instance = this;
        bar.fillAmount = 0;
        animatorctrl = live[0].GetComponent<Animator>().runtimeAnimatorController;
        highscore = PlayerPrefs.GetInt("co_hs", 0);
        HighscoreText.text = "Score : " + highscore;
    }

    public void howToPlayBtn()
    {
        h2pOn = true;
        HomePage.hp.PlaySound();
        TimeStart = false;
       
        HowToPlay.SetActive(true);
        play();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }
    public void PlayBtn() 
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.PlaySound();
        // firstAnimator doubles as a started flag because it stays off until the first Play press.
        // That first press shows the help panel once per install, keyed by "co_h2p"; later presses
        // start a game or resume after help.
        if (firstAnimator.enabled)
        {
            if(h2pOn)
            {
                HowToPlay.SetActive(false);
                TimeStart = true;
                
            }
            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();

                // Starts a new game: 60 seconds, 3 chances drawn on the icons by CheckGameOver,
                // the score back to 0, then the first level.
                Maxtime = 60;
                targetTime = Maxtime;
                TotalChance = 3;
                CheckGameOver();
                ScoreCount = 0;
                Score.text = ScoreCount.ToString();
                MakeLevel();
                TimeStart = true;
            }
            
        }
        else
        {
            firstAnimator.enabled = true;
            if(PlayerPrefs.GetInt("co_h2p",0)==0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("co_h2p", 1);
            }
            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();

                Maxtime = 60;
                targetTime = Maxtime;
                TotalChance = 3;
                CheckGameOver();
                ScoreCount = 0;
                Score.text = ScoreCount.ToString();
                MakeLevel();
                TimeStart = true;
            }
           
        }
       
       

        

    }

    // Update is called once per frame
    void Update()
    {
        if (TimeStart == true)
        {
            targetTime -= Time.deltaTime;
            // The fill rises from 0 to 1 as time runs out; for example, Maxtime 60 with 15 seconds
            // left gives 0.75. fillAmount is clamped to 1, so the check below is met once
            // targetTime passes 0.
            bar.fillAmount = 1-(targetTime / Maxtime);
            if (bar.fillAmount == 1)
            {
                TimeStart = false;
                // Stops a pending waitfor so it cannot build a new level or lift the tap lock
                // after the game has ended.
                StopAllCoroutines();
                GameOver_Dilogbox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                GO_HS.text = "Score : " + highscore;
                GO_S.text = "Score : " + ScoreCount;
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
                bar.fillAmount = 0;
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
       
        makelevel.Play("makelevel", -1, 0f);
        make_keyboard();
        Make_MakeStatement();

    }

    void make_keyboard()
    {
        btncolrs.Clear();
        colorcodes.Clear();
        // Random.Range with int bounds excludes the upper bound, so every colour and button index
        // it returns is valid.
        answerIndex = UnityEngine.Random.Range(0,colours.Length);
        colorcodes.Add(answerIndex);
        btncolrs.Add(colours[answerIndex]);
         answerBtnNo = UnityEngine.Random.Range(0, btns.Length);
        btns[answerBtnNo].color = colours[answerIndex];   
        for (int i=0; i<btns.Length;i++)
        {
            if(i!=answerBtnNo)
            {
                // Draws until an unused colour turns up, which needs at least as many colours as
                // buttons; otherwise the loop never ends.
                while (true)
                {
                    int ran = UnityEngine.Random.Range(0, colours.Length);
                   
                    if (!colorcodes.Contains(ran))
                    {
                        colorcodes.Add(ran);
                        btns[i].color= colours[ran];
                        btncolrs.Add(colours[ran]);
                        break;
                    }
                }
            }
        }
    }

    public static string colorToHex(Color32 color)
    {
        // The Color argument converts to Color32, giving 0 to 255 per channel, and alpha is
        // dropped. Example: r 255, g 128, b 0 gives FF8000.
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        return hex;
    }

    void Make_MakeStatement()
    {
        // The tint can be any colour on the board, the answer included, so the written name and
        // its tint often disagree.
        int random = UnityEngine.Random.Range(0, btncolrs.Count);
        statement.text = "Tap the <color=#" + colorToHex(btncolrs[random]) + ">" + colourName[answerIndex] + "</color> bottle";

       
    }
   
    void CheckGameOver()
    {
       
        for (int a = 0; a < live.Length; a++)
        {
            if (a < TotalChance)
            {
                live[a].GetComponent<Animator>().runtimeAnimatorController = null;
                live[a].GetComponent<Animator>().enabled = false;
            }
            else
            {
                live[a].GetComponent<Animator>().runtimeAnimatorController = animatorctrl;
                live[a].GetComponent<Animator>().enabled = true;
            }
        }
        if (TotalChance == 0)
        {
            TimeStart = false;
            StopAllCoroutines();
            GameOver_Dilogbox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Score : " + highscore;
            GO_S.text = "Score : " + ScoreCount;
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    public void onClickBtn(int Index)
    {
        if(Stop_click==false)
        {
            // A right tap rebuilds the level at once; a wrong one waits a second through waitfor.
            if (Index == answerBtnNo)
            {

                ScoreCount++;
                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                if (ScoreCount > highscore)
                {

                    highscore = ScoreCount;
                    PlayerPrefs.SetInt("co_hs", ScoreCount);
                }
                Score.gameObject.GetComponent<Animator>().Play("scoreincrese",-1,0f);
                Score.text = ScoreCount.ToString();
                print("OSM");
                MakeLevel();
            }
            else
            {
                Stop_click = true;

                cross.Play("cross", -1, 0f);
                gameObject.GetComponent<AudioSource>().clip = Wrong_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                Handheld.Vibrate();
                TotalChance--;
                print("BC");
                // waitfor starts before CheckGameOver so that, on the last chance, CheckGameOver's
                // StopAllCoroutines cancels it. The board then stays as it is and taps stay locked
                // until Retry or getReward clears Stop_click.
                StartCoroutine(waitfor());
               
                CheckGameOver();
            }
        }
        


    }
IEnumerator waitfor()
    {
        yield return new WaitForSeconds(1f);
        MakeLevel();
        Stop_click = false;
    }
    public void pause()
    {
        // Opens the pause dialog only during a running game: time not frozen, no pause, game-over
        // or help panel showing, and Play pressed once.
        if(Time.timeScale==1f)
        {
            if (pause_DilogBox.activeSelf == false)
            {
                if (GameOver_Dilogbox.activeSelf == false)
                {
                    if (firstAnimator.enabled == true)
                    {
                        if (HowToPlay.activeSelf == false)
                        {
                            HomePage.hp.PlaySound();
                            pause_DilogBox.SetActive(true);
                            Time.timeScale = 0;
                        }
                    }
                }
            }
        }
        
        
    }

    public void play()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.PlaySound();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
       
    }


    public  void backBtn()
    {
        // Unfreezing first lets HomePage's delayed load, which waits through a WaitForSeconds,
        // complete.
        Time.timeScale = 1;
        HomePage.hp.PlaySound(); 
        HomePage.hp.LoadScene(1);
    }
    public void Retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        HomePage.hp.PlaySound(); 
        Stop_click = false;
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        TimeStart = true;
        TotalChance = 3;
        ScoreCount = 0;
        Maxtime = 60;
        targetTime = Maxtime;
        Score.text = ScoreCount.ToString();
        // With TotalChance back at 3, CheckGameOver returns every life icon to its still state.
        CheckGameOver();
        GameOver_Dilogbox.SetActive(false);
        MakeLevel();
    
    }


    public void getReward()
    {
        Stop_click = false;
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        TimeStart = true;
        // Gives back one chance only if none are left; the time allowed drops to 30 seconds and
        // the current board is kept.
        if (TotalChance <= 0)
        {
            TotalChance  = 1;
        }
        Maxtime = 30;
        targetTime = Maxtime;
        CheckGameOver();
        GameOver_Dilogbox.SetActive(false);

    }

}
