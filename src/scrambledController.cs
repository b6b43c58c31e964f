/*
 * Runs a word game. A word is shown, and one button holds its letters in shuffled order while the
 * others hold shuffled copies with positions overwritten by letters absent from the word. PlayGame
 * or Retry sets three lives and a timer that spans the whole run rather than each question, and
 * MakeQuestion picks a word and fills the buttons. OnClick scores a hit on button rndmButtonID or
 * costs a life; CheckGameOver redraws the life icons and ends the run at zero, and Update ends it
 * when time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrambledController : MonoBehaviour
{
   public Text HighscoreText;
    public Animator firstAnimator;
    public Text Questiontext;
    public string[] spellings;

    int spellingID;

    /// <summary>
    /// Index of the button holding the true arrangement; OnClick compares taps against it.
    /// </summary>
    int rndmButtonID;

    public Button[] buttons;
    public Text Score;
    int ScoreCount;
    public GameObject[] live;
    int TotalChance;

    public Image bar;
    public GameObject GameOver_Dilogbox;

    private bool TimeStart;
    private float targetTime;
    float Maxtime;
    int highscore;

    int RndmSpelingID;
    int rndmFromAtoZ;
    /// <summary>
    /// Pool of replacement letters; MakeKeyboard picks only letters the word lacks.
    /// </summary>
    string aToz = "abcdefghijklmnopqrstuvwxyz";
    bool itsTrue;
    public AudioClip Level_Comleted, Level_Uncompleted, Right_Selection, Wrong_Selection;

    public GameObject pause_DilogBox;
    public Animator statement;
    RuntimeAnimatorController animatorctrl;
    public Text trueValiImage;
    public GameObject HowToPlay;
    public Text GO_HS, GO_S;
    bool h2pOn;

    public static scrambledController instance;
    void Start()
    {
        instance = this;
        bar.fillAmount = 0;
        animatorctrl = live[0].GetComponent<Animator>().runtimeAnimatorController;
        highscore = PlayerPrefs.GetInt("sc_hs", 0);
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
    private void Update()
    {
        if (TimeStart)
        {
            this.targetTime -= Time.deltaTime;
            bar.fillAmount = 1 - (targetTime / Maxtime);
            // Unlike a lost life, running out of time ends the run at once and resets the bar to
            // 0.
            if (bar.fillAmount == 1)
            {
                TimeStart = false;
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
    public void PlayGame()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.PlaySound();
        firstAnimator.enabled = true;

        // The very first PlayGame only shows instructions and stores sc_h2p, so the run starts on
        // the next press.
        if (PlayerPrefs.GetInt("sc_h2p", 0) == 0)
        {
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            HowToPlay.SetActive(true);
            PlayerPrefs.SetInt("sc_h2p", 1);
        }
        else
        {
            HowToPlay.SetActive(false);
            gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
            gameObject.GetComponent<AudioSource>().Play();
            Maxtime = 60f;
            TotalChance = 3;
            // With 3 lives, CheckGameOver resets the icons. The clock itself starts when
            // MakeQuestion sets TimeStart.
            CheckGameOver();
            ScoreCount = 0;
            targetTime = Maxtime;
            MakeQuestion();
        }
    }

    void MakeQuestion()
    {
        RndmSpelingID = Random.Range(0, spellings.Length);
        Questiontext.text = spellings[RndmSpelingID];
        // Each new question resumes the clock without resetting targetTime, so the 60 s covers the
        // whole run.
        TimeStart = true;

        MakeScambledSplalling();
    }

    void MakeScambledSplalling()
    {
        char[] arr = spellings[RndmSpelingID].ToCharArray();
        // Swaps each position with a random one. Questiontext.text was just set to the word, so
        // its length matches the array.
        for (int i = 0; i < Questiontext.text.Length; i++)
        {
            char temp;
            int spin = Random.Range(0, Questiontext.text.Length);
            temp = arr[spin];
            arr[spin] = arr[i];
            arr[i] = temp;
        }

        // The true arrangement goes on one random button, and MakeKeyboard fills every other one.
        rndmButtonID = Random.Range(0, buttons.Length);
        Debug.Log("Welsalix button" + rndmButtonID);
        buttons[rndmButtonID].GetComponentInChildren<Text>().text = new string(arr);
        MakeKeyboard();
    }

    void MakeKeyboard()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Each decoy starts from a fresh copy of the word.
            char[] arr = spellings[RndmSpelingID].ToCharArray();
            if (i != rndmButtonID)
            {
                for (int j = 0; j < Questiontext.text.Length; j++)
                {
                    char temp;
                    int spin = Random.Range(0, Questiontext.text.Length);
                    temp = arr[spin];
                    arr[spin] = arr[j];
                    arr[j] = temp;
                }

                // Range(1, 3) yields 1 or 2 replacements.
                int ReplaceNo = Random.Range(1, 3);
                for (int j = 0; j < ReplaceNo; j++)
                {
                    bool letterFound = false;
                    // Redraws until the letter appears nowhere in the word. Because of this, no
                    // decoy can be an arrangement of the word's letters, which leaves the chosen
                    // button as the only right one.
                    while (!letterFound)
                    {
                        rndmFromAtoZ = Random.Range(0, 26);
                        letterFound = true;
                        for (int k = 0; k < arr.Length; k++)
                        {
                            if (aToz[rndmFromAtoZ] != Questiontext.text[k])
                            {
                                itsTrue = true;
                            }
                            else
                            {
                                letterFound = false;
                                break;
                            }
                        }
                    }
                    if (itsTrue)
                    {
                        // The upper bound is exclusive, so in a five-letter word only positions 1
                        // to 3 change, and the first and last letters stay.
                        arr[Random.Range(1, Questiontext.text.Length - 1)] = aToz[rndmFromAtoZ];
                    }
                }
                buttons[i].GetComponentInChildren<Text>().text = new string(arr);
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
            TimeStart = false;
            GameOver_Dilogbox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Score : " + highscore;
            GO_S.text = "Score : " + ScoreCount;
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
    public void OnClick(int KyBrdBtnID)
    {
        if (KyBrdBtnID == rndmButtonID)
        {
            rndmButtonID = 30;
            ScoreCount++;
            Score.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0f);
            statement.Play("scretrue", -1, 0f);
            gameObject.GetComponent<AudioSource>().clip = Right_Selection;
            gameObject.GetComponent<AudioSource>().Play();
            Score.text = ScoreCount.ToString();

            if (ScoreCount > highscore)
            {
                highscore = ScoreCount;
                PlayerPrefs.SetInt("sc_hs", ScoreCount);
            }

            MakeQuestion();
        }
        else
        {
            statement.Play("screfalse", -1, 0f);
            gameObject.GetComponent<AudioSource>().clip = Wrong_Selection;
            gameObject.GetComponent<AudioSource>().Play();
            Handheld.Vibrate();
            TotalChance--;
            // MakeQuestion sets TimeStart before CheckGameOver runs, so when the last life goes,
            // game over clears it and the clock stays stopped. With the calls swapped, the clock
            // would keep running after game over.
            MakeQuestion();
            CheckGameOver();
        }
    }

    /// <summary>
    /// Resets lives, a full 60 s, and the score; MakeQuestion then restarts the clock.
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
        GameOver_Dilogbox.SetActive(false);
        TotalChance = 3;
        Maxtime = 60f;
        targetTime = Maxtime;
        CheckGameOver();
        ScoreCount = 0;
        Score.text = ScoreCount.ToString();
        MakeQuestion();

    }
    public void pause()
    {
        // Pausing is allowed only at normal speed, with no dialog or instructions showing, and
        // after PlayGame has enabled firstAnimator.
        if (Time.timeScale == 1 && pause_DilogBox.activeSelf == false && GameOver_Dilogbox.activeSelf == false && firstAnimator.enabled && HowToPlay.activeSelf == false)
        {
            HomePage.hp.PlaySound();
            pause_DilogBox.SetActive(true);
            Time.timeScale = 0;
        }
    }
    public void play()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        HomePage.hp.PlaySound();
    }
    public void backBtn()
    {
        // timeScale is global and survives scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        HomePage.hp.LoadScene(1);
        HomePage.hp.PlaySound();
    }
    /// <summary>
    /// Continues with a fresh 30 s clock and keeps the current question. A life is granted only
    /// when none remain, so after a timeout the remaining lives are kept.
    /// </summary>
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        GameOver_Dilogbox.SetActive(false);
        if (TotalChance == 0)
        {
            TotalChance = 1;
        }
        Maxtime = 30f;
        targetTime = Maxtime;
        TimeStart = true;
        CheckGameOver();
    }
}
