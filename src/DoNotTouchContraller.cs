/*
 * Runs a reflex game in which digits from 0 to 9 appear one at a time and the player taps each one
 * except a forbidden digit chosen for the round. Makelevel starts a round and chooseRandom shows
 * each next digit. A tap goes through onClickBtn, while a forbidden digit that is left alone
 * scores on its own after a second in the wait coroutine. Chances, score and the 30-second timer
 * are shared fields that Update, CheckGameOver, Retry and getReward all read and reset. Pausing
 * sets Time.timeScale to 0, which freezes both the timer and the one-second coroutine delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DoNotTouchContraller : MonoBehaviour
{
    public Text HighscoreText;
    public Animator firstAnimator;
    public Image bar;
    public Text donottouchText;
    public GameObject number;
    public Text Score;
    public GameObject[] live;
    public GameObject GameOver_Dilogbox;

    /// <summary>
    /// True while the round timer runs; Update only counts down when it is set.
    /// </summary>
    bool TimeStart;
    int ScoreCount;
    float Maxtime;
    float targetTime;
    int TotalChance;
    int NotTouchNumber;
    int RandomNumber;
    /// <summary>
    /// Digit shown just before, so chooseRandom never shows the same digit twice in a row. It is
    /// set to 10, outside the 0 to 9 range, before a new round so the first draw is never rejected.
    /// </summary>
    int lastRandomnumber;
    int highscore;
    /// <summary>
    /// Blocks taps for the second after a forbidden tap, until waitfor shows the next digit and
    /// clears it.
    /// </summary>
    bool Stop_Click;

    public AudioClip Level_Comleted;
    public AudioClip Level_Uncompleted;
    public AudioClip Right_Selection;
    public AudioClip Wrong_Selection;

    public GameObject pause_DilogBox;

    /// <summary>
    /// Life-icon controller saved in Start from live[0] before any icon is stripped, so
    /// CheckGameOver can put it back on icons that should animate.
    /// </summary>
    private RuntimeAnimatorController animatorctrl;
    public GameObject HowToPlay;

    public Text GO_HS;
    public Text GO_S;
    public static DoNotTouchContraller instance;

    bool h2pOn = false;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        bar.fillAmount = 0;
        animatorctrl = live[0].GetComponent<Animator>().runtimeAnimatorController;
        // The best score is stored under "do_hs" and raised the moment the current score passes
        // it, both in wait and in onClickBtn.
        highscore = PlayerPrefs.GetInt("do_hs", 0);
        HighscoreText.text = "Score : " + highscore;
    }

    public void howToPlayBtn()
    {
        HomePage.hp.PlaySound();
        // Marks that the help panel was opened from here, so PlayBtn later only hides it and
        // resumes the timer instead of starting a new round.
        h2pOn = true;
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
        // That first press shows the help panel once per install, keyed by the "do_h2p"
        // preference; later presses start a round or resume after help.
        if (firstAnimator.enabled)
        {
            if (h2pOn)
            {
                HowToPlay.SetActive(false);
                TimeStart = true;
            }

            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();

                lastRandomnumber = 10;
                TimeStart = false;
                Makelevel();
            }

        }
        else
        {
            firstAnimator.enabled = true;
            if (PlayerPrefs.GetInt("do_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("do_h2p", 1);
            }
            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();

                lastRandomnumber = 10;
                TimeStart = false;
                Makelevel();
            }

        }

        
    }

    // Update is called once per frame
    void Update()
    {
        if (TimeStart == true)
        {
            targetTime -= Time.deltaTime;
            // The fill rises from 0 to 1 as targetTime runs down; for example, Maxtime 30 with 15
            // seconds left gives 0.5. Image.fillAmount is clamped to 1, so the check below is met
            // once targetTime drops below 0.
            bar.fillAmount = 1 - (targetTime / Maxtime);
            if (bar.fillAmount == 1)
            {
                // Running out of time ends the game outright by zeroing the chances rather than
                // taking one away.
                TotalChance = 0;
                CheckGameOver();
                TimeStart = false;
                bar.fillAmount = 0;
            }

        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            pause();
        }
    }

    void Makelevel()
    {
        ScoreCount = 0;
        TotalChance = 3;
        // Random.Range with int bounds excludes the upper bound, so the forbidden digit is 0 to 9.
        NotTouchNumber = Random.Range(0, 10);
        donottouchText.text = "Do not touch on '" + NotTouchNumber + "'";
        Maxtime = 30;
        targetTime = Maxtime;
        TimeStart = true;
        chooseRandom();
    }

    void chooseRandom()
    {
        // Redraws until the digit differs from the last one; each draw has a one-in-ten chance of
        // matching and being redrawn.
        do
        {
            RandomNumber = Random.Range(0, 10);
        } while (lastRandomnumber == RandomNumber);
        lastRandomnumber = RandomNumber;
        number.GetComponent<Text>().text = RandomNumber.ToString();

        // When the forbidden digit comes up, not tapping is the right move: wait adds a point
        // after one second and moves on, unless a tap cancels it first.
        if (RandomNumber == NotTouchNumber)
        {
            StartCoroutine(wait());
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        ScoreCount++;
        if (ScoreCount > highscore)
        {
            highscore = ScoreCount;
            PlayerPrefs.SetInt("do_hs", ScoreCount);
        }
        // Restarts the score animation from its beginning even if it is still playing.
        Score.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0f);
        Score.text = ScoreCount.ToString();
        chooseRandom();
    }
    public void onClickBtn()
    {
        if(Stop_Click==false)
        {
            if (RandomNumber == NotTouchNumber)
            {
                Stop_Click = true;
                // Cancels the pending wait so the forbidden digit no longer earns its delayed
                // point.
                this.StopAllCoroutines();
                TotalChance--;
                gameObject.GetComponent<AudioSource>().clip = Wrong_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                number.GetComponent<Animator>().Play("answer text", -1, 0f);

                Handheld.Vibrate();
                CheckGameOver();
                // After one second waitfor shows the next digit and lifts the tap lock.
                StartCoroutine(waitfor());
            }
            else
            {
                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();


                ScoreCount++;
                if (ScoreCount > highscore)
                {

                    highscore = ScoreCount;
                    PlayerPrefs.SetInt("do_hs", ScoreCount);
                }
                Score.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0f);
                Score.text = ScoreCount.ToString();
                chooseRandom();

            }
        }
       
    }


    IEnumerator waitfor()
    {
        yield return new WaitForSeconds(1f);
        chooseRandom();
        Stop_Click = false;
    }




    void CheckGameOver()
    {

        // Icons below TotalChance are left still, with no controller; the rest get the saved
        // controller and play it. Example: three icons and TotalChance 1 leave live[0] still and
        // animate live[1] and live[2].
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
            GameOver_Dilogbox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Score : " + highscore;
            GO_S.text = "Score : " + ScoreCount;
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();


        }
    }


    public void Retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        pause_DilogBox.SetActive(false);
        HomePage.hp.PlaySound();
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        // Unfreezes time in case Retry is pressed from the pause dialog, where timeScale is 0.
        Time.timeScale = 1;
        ScoreCount = 0;
        Score.text = ScoreCount.ToString();
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        GameOver_Dilogbox.SetActive(false);
        // A point or a digit still pending from the last game would run on into the new one.
        StopAllCoroutines();
        Stop_Click = false;
        // Makelevel sets the score to 0 and the chances to 3 and picks a new forbidden digit;
        // CheckGameOver then redraws the life icons for those 3 chances.
        Makelevel();
        CheckGameOver();
    }
    public void pause()
    {
        // Opens the pause dialog only during a running game: time not already frozen, no pause,
        // game-over or help panel showing, and Play pressed at least once.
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


    public void backBtn()
    {
        // Time must be unfrozen before leaving, because HomePage.LoadScene waits through a
        // WaitForSeconds that would never finish at timeScale 0.
        Time.timeScale = 1;
        HomePage.hp.LoadScene(1);
        HomePage.hp.PlaySound();
    }
    public void getReward()
    {
      
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        GameOver_Dilogbox.SetActive(false);
        // Gives back one chance only when none are left, then restarts a fresh 30-second timer
        // without drawing a new digit.
        if (TotalChance == 0)
        {
            TotalChance = 1;
        }
        CheckGameOver();
        Maxtime = 30;
        targetTime = Maxtime;
        TimeStart = true;

    }


}
