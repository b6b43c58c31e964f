/*
 * Runs a percentage-guessing game. makelevel picks a value from 0 to 100, animates a water fill
 * image to that level, shows the fish whose thresholds lie below it and places a hidden label at
 * the matching height. The player types digits through OnClick_btn and deleteBtn and submits with
 * OnClickOk, which accepts guesses within 3 points, reveals the label and starts the next level a
 * second later. One 180-second timer covers the whole game, wrong guesses use up three chances,
 * and stop_ok and manage_ok_click block submissions while the water moves or a result is pending.
 * The best score is kept under "aq_hs".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class aqveriumContraller : MonoBehaviour
{
    public Image waterLevel;
    public Text answerText;
    public Animator firstAnimator;
    public Text Score;
    public GameObject[] live;
    public Image bar;
    public GameObject GameOver_Dilogbox;
    public Text HighscoreText;
    /// <summary>
    /// Target percentage of the current level, from 0 to 100 inclusive.
    /// </summary>
    int RightPersontage;
    private int TotalChance;
    private float Maxtime;
    private int ScoreCount = 0;
    private bool TimeStart;
    private float targetTime;
    int highscore;
    public AudioClip Level_Comleted, Level_Uncompleted, Right_Selection, Wrong_Selection;
    /// <summary>
    /// True from a submitted answer until wait has built the next level, so extra OK presses during
    /// that second are ignored.
    /// </summary>
    public bool manage_ok_click;
    /// <summary>
    /// Vertical ends of the scale the percentage label moves along.
    /// </summary>
    public RectTransform upper, bottom;
    /// <summary>
    /// Label showing the true percentage. It stays hidden while the player guesses and is shown
    /// after OK.
    /// </summary>
    public GameObject taka;
    public GameObject pause_DilogBox;
    /// <summary>
    /// stop_ok stays true while fillwater or unfillwater is still moving the water, which blocks
    /// OK. animatorctrl holds the life icon controller.
    /// </summary>
    public bool stop_ok;  RuntimeAnimatorController animatorctrl;
    public GameObject[] fishs;
    /// <summary>
    /// Threshold per fish, matched to fishs by index, so it must be at least as long as fishs.
    /// </summary>
    public int[] FishPersentages;
    public GameObject HowToPlay;
    public Text GO_HS, GO_S;

    public static aqveriumContraller instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        bar.fillAmount = 0;
       // Captured before CheckGameOver can null the icon controllers, which it later restores from
       // this field.
       animatorctrl = live[0].GetComponent<Animator>().runtimeAnimatorController;
        highscore = PlayerPrefs.GetInt("aq_hs", 0);
        HighscoreText.text = "Score : " + highscore.ToString();
    }
    bool h2pOn;
    public void howToPlayBtn()
    {
        HomePage.hp.PlaySound();
        h2pOn = true;
        TimeStart = false;
        HowToPlay.SetActive(true);
        play();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }

    void fishEnables()
    {
        for (int i = 0; i < fishs.Length; i++)
        {
            // Fish whose threshold is below the target show, and the rest hide. Example:
            // thresholds 10, 40 and 70 with a target of 50 show the first two.
            if (FishPersentages[i]<RightPersontage)
            {
                // Only fish that were hidden start from transparent and fade in, so a fish already
                // visible from the last level is not faded again.
                if (!fishs[i].activeSelf)
                {
                    fishs[i].SetActive(true);
                    Color col = Color.white;
                    col.a = 0;
                    fishs[i].GetComponent<Image>().color = col;
                    StartCoroutine(waitforactive(i));
                }
                
            }
            else
            {
                Color col = Color.white;
                col.a = 0;
                // The fade is started and the fish is deactivated in the same step.
                fishs[i].GetComponent<Image>().DOColor(col, 2);
                
                fishs[i].SetActive(false);

            }
        }
    }
    IEnumerator waitforactive(int i)
    {
        // i / 3 is integer division, so the delay rises by whole seconds per group of three fish:
        // fish 0 to 2 wait 0.5 seconds, and fish 3 to 5 wait 1.5.
        yield return new WaitForSeconds(0.5f + (i / 3));
        fishs[i].GetComponent<Image>().DOColor(Color.white, 1);
    }
    // Update is called once per frame
    void Update()
    {
        if (TimeStart)
        {
            targetTime -= Time.deltaTime;
            bar.fillAmount = 1 - (targetTime / Maxtime);
            // fillAmount is clamped to 1, so this holds once targetTime passes zero. Running out
            // of time ends the whole game directly rather than costing a life, and the bar is
            // cleared to 0.
            if (bar.fillAmount == 1)
            {
                 TimeStart = false;
                GameOver_Dilogbox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                GO_HS.text = "Score : " + highscore.ToString();
                GO_S.text = "Score : " + ScoreCount.ToString();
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

    void makelevel()
    {


        // The label is hidden and the prompt restored before the next value is drawn, so the
        // answer is not readable during the guess.
        taka.SetActive(false);
        answerText.text = "How Much ? %";
        RightPersontage = Random.Range(0, 101);
        fishEnables();
        float amout = RightPersontage / 100f;
        taka.GetComponent<Text>().text = RightPersontage.ToString() + "%";
        // The height is bottom plus a share of the span between the two marks, and that span
        // equals upper minus bottom only while upper sits above zero and bottom below it. Example:
        // bottom -200, upper 200 and target 25 give -200 + 25 * 400 / 100 = -100.
        taka.GetComponent<RectTransform>().localPosition = new Vector3(taka.GetComponent<RectTransform>().localPosition.x, bottom.localPosition.y + (RightPersontage * (Mathf.Abs(upper.localPosition.y) + Mathf.Abs(bottom.localPosition.y))) / 100f, 0);
        print((RightPersontage * (upper.localPosition.y - bottom.localPosition.y)) / 100f+"    "+ upper.localPosition.y+"   "+ bottom.localPosition.y);

        // The direction comes from the current fill. Either coroutine steps 0.01 per frame and
        // keeps stop_ok true until it reaches the target.
        if (waterLevel.fillAmount < amout)
        {

            StartCoroutine(fillwater(amout));
        }
        else
        {
            StartCoroutine(unfillwater(amout));
        }

    }
    public void OnClick_btn(int Index)
    {
        int RET;

        // The prompt text, or anything else that does not parse with the digit added, is cleared
        // first, so the digit starts a fresh number.
        if (!int.TryParse(answerText.text + Index.ToString(), out RET))
        {
            answerText.text = null;
        }
        // A digit is appended only while the number stays at most 100, and the Convert round trip
        // drops leading zeros: "0" then 5 gives "5", "10" then 0 gives "100", and "100" then 1 is
        // refused, leaving the text unchanged.
        if (int.TryParse(answerText.text + Index.ToString(), out RET) && (RET <= 100))
        {
            answerText.text = System.Convert.ToInt32(answerText.text + Index.ToString()).ToString();
        }

    }

    public void OnClickOk()
    {

        int ans;
        if (!stop_ok)
        {
            // A guess is taken only when the text parses and no earlier guess is still waiting for
            // its next level.
            if (int.TryParse(answerText.text, out ans) && !manage_ok_click)
            {

                manage_ok_click = true;
                taka.SetActive(true);
                // Guesses within 3 of the target count, so for a target of 40, anything from 37 to
                // 43 scores.
                if (ans >= RightPersontage - 3 && ans <= RightPersontage + 3)
                {
                    ScoreCount++;
                    gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                    gameObject.GetComponent<AudioSource>().Play();
                    
                    if (ScoreCount > highscore)
                    {
                        highscore = ScoreCount;
                        highscore = ScoreCount;
                        PlayerPrefs.SetInt("aq_hs", ScoreCount);
                    }
                    Score.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0);
                    Score.text = ScoreCount.ToString();

                }
                else
                {
                    gameObject.GetComponent<AudioSource>().clip = Wrong_Selection;
                    gameObject.GetComponent<AudioSource>().Play();
                    TotalChance--;
                    Handheld.Vibrate();
                    CheckGameOver();
                }
                // Starts after right and wrong guesses alike, so the revealed label stays up for
                // one second before makelevel replaces it.
                StartCoroutine(wait());
            }

        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        makelevel();
       manage_ok_click= false;
    }

    public void deleteBtn()
    {

        int check;
        if (int.TryParse(answerText.text, out check))
        {
            // Integer division drops the last digit: 57 becomes 5, and 5 becomes 0. The prompt
            // text does not parse, so nothing changes then.
            check = check / 10;
            print(check);
            answerText.text = (check).ToString();
        }
    }
    public void PlayBtn()
    {
        HomePage.hp.PlaySound();
        GoogleMobileAdsDemoScript.instance.show_banner();
        // firstAnimator.enabled marks that Play was pressed before. The first press shows the
        // tutorial once, tracked by "aq_h2p", and the next press starts the game.
        if (!firstAnimator.enabled)
        {
            firstAnimator.enabled = true;
            if (PlayerPrefs.GetInt("aq_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("aq_h2p", 1);
            }
            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();
                // The 180 seconds cover the whole game. makelevel never touches the timer, so the
                // time left carries over between levels.
                Maxtime = 180f;
                targetTime = Maxtime;
                TotalChance = 3;
                CheckGameOver();
                ScoreCount = 0;
                Score.text = ScoreCount.ToString();
                makelevel();
                TimeStart = true;
            }
            

        }
        else
        {
            // When the tutorial was opened from howToPlayBtn, only the panel closes and the timer
            // resumes, keeping score and lives.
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
                Maxtime = 180f;
                targetTime = Maxtime;
                TotalChance = 3;
                CheckGameOver();
                ScoreCount = 0;
                Score.text = ScoreCount.ToString();
                makelevel();
                TimeStart = true;
            }
            
        }
    }
    void CheckGameOver()
    {

        for (int i = 0; i < live.Length; i++)
        {
            if (i < TotalChance)
            {
                live[i].GetComponent<Animator>().runtimeAnimatorController = null;
                live[i].GetComponent<Animator>().enabled = false;
            }
            else
            {
                live[i].GetComponent<Animator>().runtimeAnimatorController = animatorctrl;
                live[i].GetComponent<Animator>().enabled = true;
            }

        }
        if (TotalChance == 0)
        {
            // Stopping all coroutines halts water movement, fish fades and any pending next level
            // when the last life is gone.
            StopAllCoroutines();
            TimeStart = false;
            GameOver_Dilogbox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Score : " + highscore.ToString();
            GO_S.text = "Score : " + ScoreCount.ToString();
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    public void pause()
    {
        // Pausing works only during play: not already paused, no dialog or tutorial showing, and
        // Play pressed once. A timeScale of 0 makes Time.deltaTime 0, which freezes the timer.
        if (Time.timeScale == 1 && !pause_DilogBox.activeSelf && !GameOver_Dilogbox.activeSelf&&firstAnimator.enabled && !HowToPlay.activeSelf)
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
        // timeScale is global, so it is set back to 1 before the scene changes.
        Time.timeScale = 1;
        HomePage.hp.PlaySound();
        HomePage.hp.LoadScene(1);
    }
    public void Retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        HomePage.hp.PlaySound();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        Maxtime = 180f;
        targetTime = Maxtime;
        TimeStart = true;
        TotalChance = 3;
        ScoreCount = 0;
        Score.text = ScoreCount.ToString();
        CheckGameOver();
        GameOver_Dilogbox.SetActive(false);
        // A level still pending from the last answer, or water still moving, would fight the new one.
        StopAllCoroutines();
        manage_ok_click = false;
        makelevel();
    }

    IEnumerator fillwater(float amout)
    {
        // Each call moves the fill one 0.01 step after the frame ends, then starts a fresh copy
        // until the target is reached or passed. Filling from 0.2 to 0.5 takes about 30 frames and
        // may stop up to 0.01 above the target.
        stop_ok = true;
        yield return new WaitForEndOfFrame();
        print(waterLevel.fillAmount+"  fillwater "+amout);
        waterLevel.fillAmount = waterLevel.fillAmount + 0.01f;
        if (waterLevel.fillAmount < amout)
        {

            StartCoroutine(fillwater(amout));
        }
        else
        {
            stop_ok = false;
        }

    }
    IEnumerator unfillwater(float amout)
    {
        // Mirrors fillwater, stepping down until the fill is at or below the target; stop_ok is
        // cleared only when it gets there.
        stop_ok = true;
        yield return new WaitForEndOfFrame();
        print(waterLevel.fillAmount + "   unfillwater " + amout);
        waterLevel.fillAmount = waterLevel.fillAmount - 0.01f;
        if (waterLevel.fillAmount > amout)
        {

            StartCoroutine(unfillwater(amout));
        }
        else
        {
            stop_ok = false;
        }

    }
    /// <summary>
    /// Resumes with the whole timer reset to 60 seconds rather than extended. A player out of lives
    /// gets one back, while a game that ended on time keeps its remaining lives.
    /// </summary>
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;

        Maxtime = 60f;
        targetTime = Maxtime;
        TimeStart = true;

        if (TotalChance == 0)
        {
            TotalChance = 1;
        }
        CheckGameOver();
        GameOver_Dilogbox.SetActive(false);
    }
}
