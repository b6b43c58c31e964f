/*
 * Runs an operator-guessing game. Each round shows two operands and a result with the operator
 * hidden, and the player taps the operator that makes the sum true. PlayBtn or Retry resets lives
 * and score and calls makeLevel, which sets the round time from the score and builds a problem for
 * a random operator id. Update drains the timer, and OnClickOperator compares the tapped index
 * with that id. A timeout or a wrong tap takes a life through CheckGameOver, which redraws the
 * life icons and opens the game-over dialog at zero. TimeStart gates the timer at every entry
 * point, and the best score is kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperatorContraller : MonoBehaviour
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
    public GameObject[] live;
    int ScoreCount;
    /// <summary>
    /// Operator id of the current problem: 0 plus, 1 minus, 2 multiplication, 3 division. It is
    /// compared with the index passed to OnClickOperator.
    /// </summary>
    int operatorNumber;
    int TotalChance;
    bool TimeStart;
    /// <summary>
    /// Seconds left in the current round, counted down from Maxtime.
    /// </summary>
    float targetTime;
    float Maxtime;
    int highscore;
    public AudioClip Level_Comleted, Level_Uncompleted, Right_Selection, Wrong_Selection;
    public GameObject pause_DilogBox;
    /// <summary>
    /// Life-icon controller read from the first icon in Start, so that icons can later have it
    /// removed and restored.
    /// </summary>
    RuntimeAnimatorController animatorctrl;
    public GameObject trueValiImage, falseValiImage ,HowToPlay;

    /// <summary>
    /// Indexed by operator id; the answer markers are moved onto the entry for the tapped index.
    /// </summary>
    public RectTransform[] keyboards;
    public Text GO_HS, GO_S;
    bool h2pOn;

    public static OperatorContraller instance;
    /// <summary>
    /// Shows the saved best score, or 0 when none is stored. live must hold at least one icon,
    /// because its controller is read here.
    /// </summary>
    void Start()
    {
        instance = this;
        bar.fillAmount = 0;
        animatorctrl = live[0].GetComponent<Animator>().runtimeAnimatorController;
        highscore = PlayerPrefs.GetInt("op_hs", 0);
        HighscoreText.text = "Score : " + highscore;
    }
    /// <summary>
    /// Stops the timer and shows the instructions. play() shows the banner, so Hide_banner runs
    /// after it to keep the banner hidden while the panel is up. h2pOn makes the next PlayBtn only
    /// close the panel and resume.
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
    public void PlayBtn()
    {
        HomePage.hp.PlaySound();
        GoogleMobileAdsDemoScript.instance.show_banner();

        // firstAnimator stays disabled until the first press. On that press, if op_h2p was never
        // set, only the instructions appear and the flag is stored, so the next press starts the
        // run.
        if (!firstAnimator.enabled)
        {
            if (PlayerPrefs.GetInt("op_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("op_h2p", 1);
            }
            else
            {
                HowToPlay.SetActive(false);
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();
                TimeStart = true;
                TotalChance = 3;
                ScoreCount = 0;
                Score.text = ScoreCount.ToString();
                makeLevel();
            }
            firstAnimator.enabled = true;
        }
        else if (h2pOn)
        {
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
            Score.text = ScoreCount.ToString();
            makeLevel();
        }

    }
    void Update()
    {
        if (TimeStart)
        {
            this.targetTime -= Time.deltaTime;
            // Example: with Maxtime 5 and 2 s elapsed, targetTime is 3 and the bar is 1 - 3/5 =
            // 0.4 full. fillAmount is clamped to 0..1, so once targetTime reaches zero or below it
            // equals exactly 1 and the check fires.
            bar.fillAmount = 1 - (targetTime / Maxtime);
            if (bar.fillAmount == 1)
            {
                // A timeout costs a life. makeLevel resets targetTime through MaxTimeSet, so the
                // bar starts empty again; after the last life TimeStart is already false, so the
                // clock stays stopped.
                TotalChance--;
                CheckGameOver();
                Score.text = ScoreCount.ToString();
                problem.Play("Problem", -1, 0f);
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
        // The integer Random.Range excludes its upper bound, so ids 0 to 3 are drawn. The round
        // time is set before the problem is built.
        operatorNumber = UnityEngine.Random.Range(0, 4);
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
    }
    void plus()
    {
        // Operands are 1..49 and 3..49, so sums run from 4 to 98.
        int first = UnityEngine.Random.Range(1, 50);
        first_text.text = first.ToString();
        int second = UnityEngine.Random.Range(3, 50);
        second_text.text = second.ToString();
        operator_text.text = "?";
        int answer = first + second;
        answer_text.text = answer.ToString();

    }
    void minus()
    {
        // Same ranges as plus; the result can be negative, for example 5 and 12 give -7.
        int first = UnityEngine.Random.Range(1, 50);
        first_text.text = first.ToString();
        int second = UnityEngine.Random.Range(3, 50);
        second_text.text = second.ToString();
        operator_text.text = "?";
        int answer = first - second;
        answer_text.text = answer.ToString();
    }
    void multiplication()
    {
        // First operand 3..49 and second 2..10, so products run from 6 to 490.
        int first = UnityEngine.Random.Range(3, 50);
        first_text.text = first.ToString();
        int second = UnityEngine.Random.Range(2, 11);
        second_text.text = second.ToString();
        operator_text.text = "?";
        int answer = first * second;
        answer_text.text = answer.ToString();
    }
    void dividion()
    {
        // Built backwards so the division is exact: quotient and divisor come from 2..10 and the
        // dividend is their product, for example 4 and 7 give 28 ? 7 = 4.
        int answer = UnityEngine.Random.Range(2, 11);
        answer_text.text = answer.ToString();
        int second = UnityEngine.Random.Range(2, 11);
        second_text.text = second.ToString();
        operator_text.text = "?";
        int first = answer * second;
        first_text.text = first.ToString();
    }

    /// <summary>
    /// Icons below index TotalChance lose their controller and stay still, while the rest get the
    /// saved controller back and animate as lost lives. For example, with three icons and
    /// TotalChance 1, icon 0 is still and icons 1 and 2 animate.
    /// </summary>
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
            TimeStart = false;
            GameOver_Dilogbox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Score : " + highscore;
            GO_S.text = "Score : " + ScoreCount;
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Rounds shorten as the score grows: below 10 gives 5 s, 10 to 19 gives 4.5 s, 20 to 29 gives
    /// 3.5 s, 30 to 39 gives 2.5 s, and 40 or more gives 2 s. For example, a score of 25 gives 3.5
    /// s.
    /// </summary>
    public void MaxTimeSet()
    {
        if (ScoreCount < 10)
        {
            Maxtime = 5;
            targetTime = Maxtime;
        }
        else if (ScoreCount < 20)
        {
            Maxtime = 4.5f;
            targetTime = Maxtime;
        }
        else if (ScoreCount < 30)
        {
            Maxtime = 3.5f;
            targetTime = Maxtime;
        }
        else if (ScoreCount < 40)
        {
            Maxtime = 2.5f;
            targetTime = Maxtime;
        }
        else if (ScoreCount >= 40)
        {
            Maxtime = 2f;
            targetTime = Maxtime;
        }

    }
    public void OnClickOperator(int index)
    {
        // The score rises before makeLevel runs, so MaxTimeSet sees the new value; reaching 10
        // makes the next round 4.5 s.
        if (operatorNumber == index)
        {
            print("osm");
            problem.Play("rightanswer", -1, 0f);
            // Switching the marker off and on restarts its animation at the tapped key, even while
            // it is still showing.
            trueValiImage.SetActive(false);
            trueValiImage.GetComponent<RectTransform>().position = keyboards[index].position;
            trueValiImage.SetActive(true);
            ScoreCount++;
            gameObject.GetComponent<AudioSource>().clip = Right_Selection;
            gameObject.GetComponent<AudioSource>().Play();
            if (ScoreCount > highscore)
            {
                highscore = ScoreCount;
                PlayerPrefs.SetInt("op_hs", ScoreCount);
            }
            Score.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0f);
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
            // A wrong tap costs a life and moves on to a new problem with a fresh timer.
            TotalChance--;
            Handheld.Vibrate();
            CheckGameOver();
            problem.Play("Problem", -1, 0f);
            makeLevel();
            print("Oops");
        }
    }

    /// <summary>
    /// Clears any pause and restores timeScale. CheckGameOver with 3 lives makes icons 0 to 2 still
    /// again before a new problem starts.
    /// </summary>
    public void Retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        pause_DilogBox.SetActive(false);
        HomePage.hp.PlaySound();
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
        // Pausing is allowed only at normal speed, with no pause, game-over or instruction panel
        // showing, and after the first PlayBtn has enabled firstAnimator.
        if (Time.timeScale == 1 && pause_DilogBox.activeSelf == false && GameOver_Dilogbox.activeSelf == false && firstAnimator.enabled && HowToPlay.activeSelf == false)
        {
            pause_DilogBox.SetActive(true);
            Time.timeScale = 0;
            HomePage.hp.PlaySound();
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
        // Time.timeScale is global and outlives the scene, so it is reset before leaving.
        Time.timeScale = 1;
        HomePage.hp.PlaySound();
        HomePage.hp.LoadScene(1);
    }
    /// <summary>
    /// Continues the run with one life, the current score and a fresh 5 s timer. The problem on
    /// screen is kept, because makeLevel isn't called.
    /// </summary>
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        Maxtime = 5;
        targetTime = Maxtime;
        TimeStart = true;
        TotalChance = 1;
        CheckGameOver();
        GameOver_Dilogbox.SetActive(false);

    }
}
