/*
 * Runs a timed arithmetic quiz. makeLevel picks one of four operations, writes the operands and
 * operator to the UI and stores the result in answer, then make_keyboard fills four buttons with
 * consecutive numbers, one of them correct. Update drains a per-question timer that shrinks as the
 * score rises. A timeout or a wrong pick in OnClickAnswer costs one of three chances, and
 * CheckGameOver redraws the life icons and opens the game-over dialog at zero. PlayBtn and Retry
 * reset score and chances before the first makeLevel, and the high score persists under the
 * "an_hs" PlayerPrefs key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class AnswerContraller : MonoBehaviour
{
    public Text HighscoreText;
    public Animator firstAnimator;
    public Text first_text;
    public Text second_text;
    public Text operator_text;
    public Text answer_text;
    public Animator problem;
    public Text Score;
    public Image bar;
    public GameObject GameOver_Dilogbox;
    /// <summary>
    /// Life icons. The first TotalChance entries are shown idle, and the rest run the animator
    /// controller captured in Start.
    /// </summary>
    public GameObject[] live;

    /// <summary>
    /// Answer button labels, paired by index with keyboards, whose positions place the right and
    /// wrong markers, and with the index passed to OnClickAnswer.
    /// </summary>
    public Text[] btns;
    private int ScoreCount = 0;
    private int operatorNumber;
    /// <summary>
    /// Lives left. It is set to 3 when a game starts, and reaching zero ends the game in
    /// CheckGameOver.
    /// </summary>
    private int TotalChance;
    private bool TimeStart;
    private float targetTime;
    private float Maxtime;
    /// <summary>
    /// Correct result of the current question, written by whichever operation method makeLevel
    /// picked.
    /// </summary>
    private int answer;
    /// <summary>
    /// Index of the button holding the correct answer, from 0 to 3, chosen in make_keyboard.
    /// </summary>
    int answerNumber;
    int highscore;
    public AudioClip Level_Comleted, Level_Uncompleted, Right_Selection, Wrong_Selection;
    public GameObject pause_DilogBox;
    RuntimeAnimatorController animatorctrl;
    public GameObject trueValiImage;
    public GameObject falseValiImage;
    public GameObject HowToPlay;
    public RectTransform[] keyboards;
    public Text GO_HS,GO_S;

    public static AnswerContraller instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        bar.fillAmount = 0;
        // Captured before any CheckGameOver call, because CheckGameOver sets the icon controllers
        // to null and later restores them from this field.
        animatorctrl = live[0].GetComponent<Animator>().runtimeAnimatorController;
        highscore = PlayerPrefs.GetInt("an_hs", 0);
        HighscoreText.text = "Score : " + highscore.ToString();
    }
    /// <summary>
    /// Continues the current question with a fixed 5-second timer instead of drawing a new one; a
    /// player out of lives gets one back, so CheckGameOver shows one idle icon.
    /// </summary>
    public void getReward()
    {

        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;

        Maxtime = 5f;
        targetTime = Maxtime;
        TimeStart = true;

        if (TotalChance == 0)
        {
            TotalChance = 1;
        }
        CheckGameOver();
        GameOver_Dilogbox.SetActive(false);
    }
    bool h2pOn;
    public void howToPlayBtn()
    {
        HomePage.hp.PlaySound();
        h2pOn = true;
        // Stops the question timer and shows the tutorial, calling play to clear any pause;
        // PlayBtn later resumes through its h2pOn branch.
        TimeStart = false;
        HowToPlay.SetActive(true);
        play();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }
    public void PlayBtn()
    {
        print("pressed------one time--->");
        HomePage.hp.PlaySound();
        GoogleMobileAdsDemoScript.instance.show_banner();
        // firstAnimator.enabled marks that Play was pressed before. On the very first press the
        // tutorial is shown once, tracked by "an_h2p", instead of starting, and the next press
        // takes the else branch and starts the game.
        if (!firstAnimator.enabled)
        {
            HomePage.hp.PlaySound();
            firstAnimator.enabled = true;
            if (PlayerPrefs.GetInt("an_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("an_h2p", 1);
            }
            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();
                TimeStart = true;
                TotalChance = 3;
                ScoreCount = 0;
                CheckGameOver();
                Score.text = ScoreCount.ToString();
                makeLevel();
            }
            
        }
        else
        {
            // When the tutorial was opened from howToPlayBtn, only the panel closes and the paused
            // timer resumes, keeping score and lives.
            if (h2pOn)
            {
                print("pressed--------->");
                HowToPlay.SetActive(false);
                TimeStart = true;
            }
            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();
                TimeStart = true;
                TotalChance = 3;
                ScoreCount = 0;
                CheckGameOver();
                Score.text = ScoreCount.ToString();
                makeLevel();
            }
            
        }
    }

    void Update()
    {
        if (TimeStart)
        {
            targetTime -= Time.deltaTime;
            // Fill goes from 0 to 1 as targetTime runs down, and Image.fillAmount is clamped to 1,
            // so the check below holds once targetTime passes zero. Example: Maxtime 10 and
            // targetTime 2.5 give a fill of 0.75.
            bar.fillAmount = 1 -( targetTime / Maxtime);
            if (bar.fillAmount==1)
            {
                // A timeout costs a life. makeLevel then calls MaxTimeSet, which refills
                // targetTime, so the bar drops back to 0 on the next frame.
                TotalChance--;
                CheckGameOver();
                
                Score.text = ScoreCount.ToString();
                // Normalized time 1 jumps the "Problem" state to its end, while the wrong-answer
                // path passes 0 to replay it from the start.
                problem.Play("Problem", -1,1f);
                makeLevel();
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            pause();
        }
    }
    void makeLevel()
    {
        // Random.Range with int bounds excludes the upper value, so this yields 0 to 3, one value
        // per case below.
        operatorNumber = Random.Range(0, 4);
        MaxTimeSet();
        switch (operatorNumber)
        {
            case 0:
                plus();
                break;
            case 1:
                minus();
                break;
            case 2:
                multiplication();
                break;
            case 3:
                dividion();
                break;
        }
        // Must run after the operation method, since the buttons are built around the new answer.
        make_keyboard();
    }
    private void plus()
    {
        // Operands are 0 to 49, so sums range from 0 to 98.
        int num1 = Random.Range(0, 50);
        first_text.text = num1.ToString();
        int num2 = Random.Range(0, 50);
        second_text.text = num2.ToString();
        operator_text.text = "+";
        answer = num1 + num2;
    }
    private void minus()
    {

        // num2 can exceed num1, so the answer may be negative, for example 3 - 40 = -37, and the
        // buttons then show negative numbers too.
        int num1 = Random.Range(0, 50);
        first_text.text = num1.ToString();
        int num2 = Random.Range(0, 50);
        second_text.text = num2.ToString();
        operator_text.text = "-";
        answer = num1 - num2;
    }
    private void multiplication()
    {

        int num1 = Random.Range(0, 50);
        first_text.text = num1.ToString();
        // The second factor is kept to 0 to 10, so products stay at or below 490.
        int num2 = Random.Range(0, 11);
        second_text.text = num2.ToString();
        operator_text.text = "x";
        answer = num1 * num2;
    }


    private void dividion()
    {

        // Divisions are built backwards from the quotient so they always come out exact: quotient
        // 7 and divisor 4 give the question 28 / 4.
        answer = Random.Range(2, 11);
        int num = Random.Range(2, 11);
        second_text.text = num.ToString();
        operator_text.text = "/";
        int opNum1 = answer * num;
        first_text.text = opNum1.ToString();
    }
    private void CheckGameOver()
    {
        // Icons with index below TotalChance lose their controller and stop, and the others get it
        // back and run. With TotalChance 1 and three icons, icon 0 is idle while icons 1 and 2
        // animate.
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
            TimeStart = false;
            GameOver_Dilogbox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Score : " + highscore.ToString();
            GO_S.text = "Score : " + ScoreCount.ToString();
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
 
    /// <summary>
    /// Score bands map to seconds per question: under 10 gives 10, under 20 gives 8, under 30 gives
    /// 5, under 40 gives 4, and 40 or more gives 3, so a score of 25 gets 5 seconds. Resetting
    /// targetTime here is what restarts the bar for each question.
    /// </summary>
    public void MaxTimeSet()
    {
        if (ScoreCount < 10)
        {
            Maxtime = 10f;
            targetTime = Maxtime;
        }
        else if (ScoreCount < 20)
        {
            Maxtime = 8f;
            targetTime = Maxtime;

        }
        else if (ScoreCount < 30)
        {
            Maxtime = 5f;
            targetTime = Maxtime;
        }
        else if (ScoreCount < 40)
        {
            Maxtime = 4f;
            targetTime = Maxtime;
        }
        else if (ScoreCount >= 40)
        {
            Maxtime = 3f;
            targetTime = Maxtime;
        }
    }
    public void make_keyboard()
    {
        // The correct value lands on button answerNumber, and the others are its neighbours: with
        // answer 12 and answerNumber 2, the labels read 10, 11, 12, 13.
        answerNumber = Random.Range(0, 4);
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].text = (answer - answerNumber + i).ToString();
        }
    }
    public void OnClickAnswer(int index)
    {
        // Correct only when the pressed index matches the slot where make_keyboard put the answer.
        if (answerNumber == index)
        {
            // Turning the marker off before moving it and enabling it again makes it show anew at
            // the pressed key, even if it was still active from the last answer.
            trueValiImage.SetActive(false);
            trueValiImage.GetComponent<RectTransform>().position = keyboards[index].position;
            trueValiImage.SetActive(true);
            problem.Play("rightanswer", -1,0f);
            ScoreCount++;
            gameObject.GetComponent<AudioSource>().clip = Right_Selection;
            gameObject.GetComponent<AudioSource>().Play();
            
            // The high score is written to PlayerPrefs as soon as it is beaten, not at game over.
            if (ScoreCount > highscore)
            {
                highscore = ScoreCount;
                PlayerPrefs.SetInt("an_hs", ScoreCount);
            }
            
            Score.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0);
            Score.text = ScoreCount.ToString();
            makeLevel();
        }
        else
        {
            falseValiImage.SetActive(false);
            falseValiImage.GetComponent<RectTransform>().position = keyboards[index].position;
            falseValiImage.SetActive(true);
            gameObject.GetComponent<AudioSource>().clip = Wrong_Selection;
            gameObject.GetComponent<AudioSource>().Play();
            // The life is removed and CheckGameOver runs before the next question is drawn.
            TotalChance--;
            Handheld.Vibrate();
            CheckGameOver();
            problem.Play("Problem", -1, 0f);
            makeLevel();
            print("Oops");
        }
    }
    /// <summary>
    /// Resets score and lives and starts a fresh question; restoring timeScale covers retries made
    /// from the pause dialog.
    /// </summary>
    public void Retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        HomePage.hp.PlaySound();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        TimeStart = true;
        TotalChance = 3;
        ScoreCount = 0;
        Score.text = ScoreCount.ToString();
        CheckGameOver();
        GameOver_Dilogbox.SetActive(false);
        makeLevel();
    }

    public void pause()
    {
        // Pausing is only allowed during play: not already paused, no dialog or tutorial open, and
        // Play pressed at least once. A timeScale of 0 makes Time.deltaTime 0, which freezes the
        // timer in Update.
        if (Time.timeScale == 1 && !pause_DilogBox.activeSelf && !GameOver_Dilogbox.activeSelf && firstAnimator.enabled && !HowToPlay.activeSelf)
        {
            HomePage.hp.PlaySound();
            problem.Play("Problem", -1, 1f);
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
        HomePage.hp.PlaySound();
    }
    public void backBtn()
    {
        HomePage.hp.PlaySound();
        // timeScale is global, so it is set back to 1 before leaving the scene, since a game left
        // from the pause dialog would otherwise stay frozen.
        Time.timeScale = 1;
        GoogleMobileAdsDemoScript.instance.Hide_banner();
        HomePage.hp.LoadScene(1);
    }
    IEnumerator openexit(RectTransform page)
    {
        // Grows the page scale by 0.01 each frame, starting a new copy of itself for each step,
        // and snaps the scale to exactly 1 once it is reached; from scale 0 this takes about 100
        // frames.
        yield return new WaitForEndOfFrame();
        float scal = page.localScale.x + 0.01f;
        page.localScale = new Vector3(scal, scal, scal);
        if (page.localScale.x < 1)
        {
            print(page.localScale.y);
            StartCoroutine(openexit(page));
        }
        else
        {
            StopCoroutine(openexit(page));
            page.localScale = new Vector3(1, 1, 1);
        }
    }
}
