/*
 * Runs a timed rule-matching round: each turn one of two boxes shows a letter and a digit, and the
 * player says whether it fits the rule written for that box, either even/odd for the digit or
 * vowel/consonant for the letter. PlayBtn, retry and getReward start or continue a round by
 * setting Maxtime, targetTime and TimeStart and calling makeLevel. makeLevel chains
 * ChooseAnswer_box, makeAnswer and setAnswer through the shared answer, boxNo, letter and number
 * fields. Update drains the bar and opens the game-over dialog when time runs out, while
 * OnClickBtn scores each click against answer and builds the next turn. Pausing works through
 * Time.timeScale, which also halts the bar and the click lock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
public class BrainShift : MonoBehaviour
{
    public Animator firstAnimator;
    public Image bar;
    float Maxtime;
    int highscore;
    public GameObject pause_DilogBox, Gameover_DilogBox;
    bool TimeStart;
    private float targetTime;
    public Text HighscoreText;
    public Text scoreText;
    string consonants = "BCDFGHJKLMNPQRSTVWXYZ";
    string vowels = "AEIOU";

    string abcd = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    int answer, boxNo, score;
    public Text[] texts;
    public Text[] statement;
    string letter;
    string number;
    bool evenORodd = false;
    bool vowelORconsonant = false;
    bool clickable = true;
    int trueCounter;
    int falseCounter;
    public GameObject HowToPlay;
    int Last_Box;
    public GameObject[] bari;
    public Text GO_HS, GO_S;
    bool h2pOn = false;
    public AudioClip Level_Comleted;
    public AudioClip Level_Uncompleted;
    public AudioClip Right_Selection, Wrong_Selection;
    /// <summary>
    /// Continues after game over without touching score: a fresh turn and a 30 second bar instead
    /// of the 60 seconds a new round gets. timeScale is restored because the pause dialog may have
    /// set it to 0.
    /// </summary>
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1.0f;//Every Functions work Normaly
        Gameover_DilogBox.SetActive(false);
        bar.fillAmount = 0f;
        makeLevel();
        Maxtime = 30;
        targetTime = Maxtime;
        TimeStart = true;
    }
    /// <summary>
    /// Registers the static instance, loads the saved best score under "bs_hs" (0 if none) and
    /// picks both rules, so the statement texts are set before the first PlayBtn.
    /// </summary>
    void Start()
    {
        instance = this;
        bar.fillAmount = 0f;
        highscore = PlayerPrefs.GetInt("bs_hs", 0);
        HighscoreText.text = "Score : " + highscore.ToString();
        chooseEvenORodd();
    }
    /// <summary>
    /// Each rule is a coin flip: evenORodd true asks for even and false for odd, vowelORconsonant
    /// true asks for a vowel and false for a consonant. makeAnswer reads these flags, so they must
    /// be set before makeLevel runs.
    /// </summary>
    public void chooseEvenORodd()
    {

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            evenORodd = true;
            statement[0].text = "Is The Number Is Even?";
        }
        else
        {
            evenORodd = false;
            statement[0].text = "Is The Number Is Odd?";
        }

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            vowelORconsonant = true;
            statement[1].text = "Is The Character Is a Vowel?";
        }
        else
        {
            vowelORconsonant = false;
            statement[1].text = "Is The Character Is a Consonants?";
        }
    }
    public void PlayBtn()
    {
        HomePage.hp.PlaySound();
        GoogleMobileAdsDemoScript.instance.show_banner();
        // The first press enables firstAnimator, which pause also requires. On the first ever
        // launch the help panel is shown and "bs_h2p" stored instead of starting; the next press
        // finds firstAnimator enabled and h2pOn false, lands in the final branch and starts the
        // round.
        if (!firstAnimator.enabled)
        {
            // Normalized time 1 jumps both animators straight to the end of CloseBari, so both
            // boxes start closed with no transition.
            bari[0].GetComponent<Animator>().Play("CloseBari", -1, 1f);
            bari[1].GetComponent<Animator>().Play("CloseBari", -1, 1f);
            firstAnimator.enabled = true;
            if (PlayerPrefs.GetInt("bs_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("bs_h2p", 1);
            }
            else
            {
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();
                HowToPlay.SetActive(false);//How to Play
                Maxtime = 60;
                targetTime = Maxtime;
                TimeStart = true;
                score = 0;
                makeLevel();
            }
        }
        else if (h2pOn)
        {
            // After howToPlayBtn has set h2pOn, a press only hides help and resumes the timer
            // where it stopped, keeping score and the current turn.
            HowToPlay.SetActive(false);//How to Play
            TimeStart = true;
        }
        else
        {
            // Any other press restarts: both boxes closed, a full 60 s, score 0 and a new turn.
            bari[0].GetComponent<Animator>().Play("CloseBari", -1, 1f);
            bari[1].GetComponent<Animator>().Play("CloseBari", -1, 1f);
            gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
            gameObject.GetComponent<AudioSource>().Play();
            HowToPlay.SetActive(false);//How to Play
            Maxtime = 60;
            targetTime = Maxtime;
            TimeStart = true;
            score = 0;
            makeLevel();
        }
    }
    void Update()
    {
        if (TimeStart)
        {
            targetTime -= Time.deltaTime;
            // The bar fills as time drains: with Maxtime 60 and targetTime 45 after 15 s,
            // fillAmount is 1 - 45/60 = 0.25. Once targetTime reaches 0 or below, Image.fillAmount
            // clamps the value to 1, which is what lets the exact comparison below match.
            bar.fillAmount = 1f - (targetTime) / (Maxtime);
            if (bar.fillAmount == 1f)
            {
                // Clearing TimeStart first keeps this block from firing again on the next frame.
                TimeStart = false;
                bar.fillAmount = 0f;
                Gameover_DilogBox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
                GO_HS.text = "Score : " + highscore.ToString();
                GO_S.text = "Score : " + score.ToString();
            }
        }
        // Escape goes through pause, whose own checks ignore it while a dialog or help is open or
        // before the first PlayBtn.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            pause();
        }
    }

    /// <summary>
    /// Order matters: the box and the right/wrong flag must be chosen before makeAnswer builds
    /// letter and number, and setAnswer only displays what makeAnswer left in those fields.
    /// </summary>
    void makeLevel()
    {
        ChooseAnswer_box();
        makeAnswer();
        setAnswer();
    }

    /// <summary>
    /// answer 1 means the shown item satisfies its box's rule, 0 that it breaks it; boxNo 0 uses
    /// texts[0] and bari[0] for the digit rule, 1 uses index 1 for the letter rule.
    /// </summary>
    void ChooseAnswer_box()
    {
        answer = UnityEngine.Random.Range(0, 2); // this is for right answer and wrong one
        boxNo = UnityEngine.Random.Range(0, 2); // this is for which rule to put box1 - To evenANDodd ; box2 - vowelANDconsonant
    }

    /// <summary>
    /// true draws one of the 5 vowels, false one of the 21 consonants; the digit is 1 to 9 because
    /// the integer Range excludes its upper bound, and it plays no part in this rule.
    /// </summary>
    void setVowel(bool ans)
    {
        if (ans)
        {
            char[] c = vowels.ToCharArray();
            letter = c[UnityEngine.Random.Range(0, c.Length)].ToString();
            number = UnityEngine.Random.Range(1, 10).ToString();
        }
        else
        {
            char[] d = consonants.ToCharArray();
            letter = d[UnityEngine.Random.Range(0, d.Length)].ToString();
            number = UnityEngine.Random.Range(1, 10).ToString();
        }
    }

    /// <summary>
    /// true gives Range(1,5)*2, one of 2, 4, 6, 8; false gives Range(0,5)*2+1, one of 1, 3, 5, 7,
    /// 9. The letter comes from all 26 and does not matter here.
    /// </summary>
    void setEven(bool ans)
    {
        if (ans)
        {
            char[] c = abcd.ToCharArray();
            letter = c[UnityEngine.Random.Range(0, c.Length)].ToString();
            number = (UnityEngine.Random.Range(1, 5) * 2).ToString();
        }
        else
        {
            char[] c = abcd.ToCharArray();
            letter = c[UnityEngine.Random.Range(0, c.Length)].ToString();
            number = ((UnityEngine.Random.Range(0, 5) * 2) + 1).ToString();
        }
    }

    /// <summary>
    /// A right item asks setEven or setVowel for what the rule names, a wrong one for its opposite.
    /// Example: rule Odd (evenORodd false) with answer 0 calls setEven(true), so an even digit such
    /// as 6 appears and the correct click is index 0.
    /// </summary>
    void makeAnswer()
    {
        switch (boxNo)
        {
            case 0:
                if (answer == 1)
                {
                    setEven(evenORodd);
                }
                else
                {
                    setEven(!evenORodd);
                }
                break;
            case 1:
                if (answer == 1)
                {
                    setVowel(vowelORconsonant);
                }
                else
                {
                    setVowel(!vowelORconsonant);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the pair in either order, e.g. "E4" or "4E", and empties the other box so only one
    /// item is on screen.
    /// </summary>
    void setAnswer()
    {
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            texts[boxNo].text = letter + number;
        }
        else
        {
            texts[boxNo].text = number + letter;
        }
        if (boxNo == 0)
        {
            texts[1].text = string.Empty;
            bari[0].GetComponent<Animator>().Play("OpenBari", -1, 0);
            // The other box is closed only when the active box changed; Last_Box starts at 0, so a
            // first turn in box 0 leaves bari[1] as PlayBtn set it.
            if (Last_Box != boxNo)
            {
                bari[1].GetComponent<Animator>().Play("CloseBari", -1, 0);
            }
        }
        else
        {
            texts[0].text = string.Empty;
            bari[1].GetComponent<Animator>().Play("OpenBari", -1, 0);
            if (Last_Box != boxNo)
            {
                bari[0].GetComponent<Animator>().Play("CloseBari", -1, 0);
            }
        }
        Last_Box = boxNo;
    }

    /// <summary>
    /// A click counts as right when its index equals answer. clickable blocks further clicks until
    /// waitforclick clears it 0.3 s later in scaled time, so a pause also holds the lock.
    /// </summary>
    public void OnClickBtn(int index)
    {
        if (clickable)
        {
            clickable = false;
            StartCoroutine(waitforclick());
            if (answer == index)
            {
                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                score = score + 1;
                // The best score is saved the moment it is beaten, so it survives leaving
                // mid-round.
                if (score > highscore)
                {
                    highscore = score;
                    PlayerPrefs.SetInt("bs_hs", score);
                }
                scoreText.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0);
                scoreText.text = score.ToString();
                // Streaks drive the rule texts: four right in a row hides both statements, two
                // wrong in a row shows them again, and each kind of answer resets the other
                // streak.
                trueCounter = trueCounter + 1;
                if (trueCounter >= 4)
                {
                    ShowStatement(false);
                }
                falseCounter = 0;
            }
            else
            {
                gameObject.GetComponent<AudioSource>().clip = Wrong_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                falseCounter = falseCounter + 1;
                if (falseCounter >= 2)
                {
                    ShowStatement(true);
                }
                trueCounter = 0;
            }
            // A new turn is built whether the click was right or wrong.
            makeLevel();
        }
    }
    IEnumerator waitforclick()
    {
        yield return new WaitForSeconds(0.3f);
        clickable = true;
    }
    void ShowStatement(bool show)
    {
        if (show)
        {
            statement[0].gameObject.SetActive(true);
            statement[1].gameObject.SetActive(true);
        }
        else
        {
            statement[0].gameObject.SetActive(false);
            statement[1].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Starts a full new round from game over or pause: new rules, score 0, 60 s and timeScale back
    /// to 1.
    /// </summary>
    public void retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        chooseEvenORodd();
        // The new rules are shown, and the streaks that hide or show them start again.
        ShowStatement(true);
        trueCounter = 0;
        falseCounter = 0;
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        TimeStart = true;
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1.0f;//Every Functions work Normaly
        Gameover_DilogBox.SetActive(false);
        bar.fillAmount = 0f;
        Maxtime = 60;
        targetTime = Maxtime;
        score = 0;
        scoreText.text = score.ToString();
        makeLevel();
    }
    /// <summary>
    /// Stops the timer and shows help; play() clears any pause and restores timeScale, then the
    /// banner it showed is hidden again. h2pOn makes the next PlayBtn press resume instead of
    /// restarting.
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

    public static BrainShift instance;

    /// <summary>
    /// Acts only while running: timeScale 1 blocks a second pause, and open dialogs, visible help
    /// or a game never started (firstAnimator off) are ignored. timeScale 0 freezes deltaTime, so
    /// the bar in Update stops.
    /// </summary>
    public void pause()
    {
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
    /// <summary>
    /// Time.timeScale is global and persists across scene loads, so it is reset first or the next
    /// scene would start frozen when left from the pause dialog.
    /// </summary>
    public void backBtn()
    {
        Time.timeScale = 1.0f;//Every Functions work Normaly
        HomePage.hp.LoadScene(1);
        HomePage.hp.PlaySound();
    }
}
