/*
 * Runs a stop-the-ball round. While Stop is false, Update eases the ball's y toward targat and
 * swaps targat between just past the upper and lower marks, and the trigger handler records the
 * number of the last marker the ball entered. StopBall adds that number to the score, uses up one
 * of five attempts and starts a two-second coroutine that resets the ball, unless CheckGameover
 * ends the round first. retry, getReward and the pause pair reset or toggle the shared Stop,
 * attempt and Time.timeScale state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BallSpeedContraller : MonoBehaviour
{
    public Text HighscoreText;
    public Animator firstAnimator;
    int ScoreCount;
    float posi;
    float targat;
    public RectTransform upper;
    public RectTransform bottom;

    public GameObject GameOver_Dilogbox;
    bool Stop;
    public Text Score;
    public Text attemptText;
    int totalAttempt;

    int lastScore;
    public Text yourscore;
    int highscore;
    public AudioClip Level_Comleted;
    public AudioClip Right_Selection;

    public GameObject pause_DilogBox;

    GameObject lastNumber;
    public Text plustext;
    public GameObject HowToPlay;
    public Text GO_HS;
    public Text GO_S;
    
    bool h2pOn;


    public static BallSpeedContraller instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // The best score is kept under the ba_hs key, and StopBall rewrites it whenever it is
        // beaten.
        highscore = PlayerPrefs.GetInt("ba_hs", 0);
        HighscoreText.text = "Score : " + highscore.ToString();
        Stop = true;
        totalAttempt = 5;
        attemptText.text =  "5 attempts left";
        gameObject.transform.localPosition = upper.transform.localPosition;
        targat = bottom.localPosition.y;
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }


    public void howToPlayBtn()
    {
        h2pOn = true;
        HomePage.hp.PlaySound();
        HowToPlay.SetActive(true);
        play();
    }
    public void playGame()
    {
		HomePage.hp.PlaySound();
		firstAnimator.enabled = true;
        
        // The first play ever only shows the how-to-play panel and sets ba_h2p, and the round
        // starts on a later call.
        if(PlayerPrefs.GetInt("ba_h2p", 0) == 0)
        {
        GoogleMobileAdsDemoScript.instance.Hide_banner();
            HowToPlay.SetActive(true);
            PlayerPrefs.SetInt("ba_h2p",1);
            
            
        } else {
            
            HowToPlay.SetActive(false);
        //playing sound
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();

            ScoreCount = 0;
            Score.text = ScoreCount.ToString();
            
            Stop = false;
        }
        
        
    }
    void Update()
    {
        if (!Stop)
        {
           
        
            // When the ball is within 25 units of the target, the target flips to bottom-25 after
            // upper+25, and to upper+25 otherwise. With upper at 300 and bottom at -300 the first
            // target is -300, then 325, then -325.
            if(gameObject.transform.localPosition.y +25  > targat)
            {
                if(gameObject.transform.localPosition.y - 25 < targat)
                {
                    if(targat == upper.localPosition.y+25)
                    {
                        targat = bottom.localPosition.y - 25;
                    }else
                    {
                        targat = upper.localPosition.y+25;
                    }
                }
            }
        
        // Each frame closes a share of the remaining gap equal to deltaTime × lastScore /
        // totalAttempt, so 0.02 s with lastScore 5 and 5 attempts closes 2%. Higher last scores
        // and fewer attempts left make the ball faster.
        posi = Mathf.Lerp(gameObject.transform.localPosition.y,
                targat, Time.deltaTime * lastScore/totalAttempt);
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,posi, 0);
        
        }
        
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            pause();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Markers are named by their value. A name that doesn't parse still sets lastScore to 0
        // through TryParse, while lastNumber keeps the previous marker.
        if (int.TryParse(collision.gameObject.name,out lastScore))
        {
            lastNumber = collision.gameObject;
        }
    }
    public void StopBall()
    {
        // Only a moving ball can be stopped, so taps during the two-second reset score nothing.
        // Stop ends up true either way.
        if (!Stop)
        {
            lastNumber.GetComponentInChildren<Text>().color = new Color(0,0.6f,0.2f);
            
            gameObject.GetComponent<AudioSource>().clip = Right_Selection;
            gameObject.GetComponent<AudioSource>().Play();

            Score.gameObject.GetComponent<Animator>().Play("scoreincrese", -1, 0);
            plustext.text = "+"+ lastScore.ToString();
                ScoreCount = ScoreCount + lastScore;
            if (ScoreCount > highscore)
            {
                highscore = ScoreCount;
                PlayerPrefs.SetInt("ba_hs", ScoreCount);

            }
            Score.text = ScoreCount.ToString();

            totalAttempt--;

            // The reset coroutine starts before CheckGameover, whose StopAllCoroutines cancels it
            // on the last attempt, so the ball stays where it stopped.
            StartCoroutine(waitforstart());
            CheckGameover();
            attemptText.text =  totalAttempt.ToString()+ " attempts left";


        }
        Stop = true;
        


    }
    void CheckGameover()
    {
        if(totalAttempt <= 0)
        {
            StopAllCoroutines();
            Stop = true;
            yourscore.text = "Score : " + ScoreCount.ToString();
            GameOver_Dilogbox.SetActive(true);
            GO_HS.text = "Score : " + highscore.ToString();
           GO_S.text = "Score : " + ScoreCount.ToString();
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a pause holds the reset. Afterwards the ball returns to
    /// the upper mark, the marker text turns black again and movement resumes.
    /// </summary>
    IEnumerator waitforstart()
    {

        yield return new WaitForSeconds(2);
        this.gameObject.transform.localPosition = upper.transform.localPosition;
        targat = bottom.localPosition.y;
        lastNumber.GetComponentInChildren<Text>().color = new Color(0, 0, 0);
        Stop = false;
        

        
        

    }

    /// <summary>
    /// Starts a fresh round with five attempts and zero score. It reads lastNumber, so a marker
    /// must already have been entered.
    /// </summary>
    public void retry()
    {
        HomePage.hp.counterForRety();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
       
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();

        
        lastNumber.GetComponentInChildren<Text>().color = new Color(0, 0, 0);
        Stop = false;
        GameOver_Dilogbox.SetActive(false);
        totalAttempt = 5;
        ScoreCount = 0;
        Score.text = ScoreCount.ToString();
        attemptText.text = "5 attempts left";
        gameObject.transform.localPosition = upper.transform.localPosition;
        targat = bottom.localPosition.y;
    }
    public void pause()
    {
        // Pausing works only while the game is unpaused and started (firstAnimator on), and while
        // neither the game-over nor the how-to-play panel is showing.
        if (Time.timeScale == 1 && GameOver_Dilogbox.activeSelf == false && firstAnimator.enabled == true && HowToPlay.activeSelf == false)
        {
            pause_DilogBox.SetActive(true);
            Time.timeScale = 0;
            HomePage.hp.PlaySound();
        }

    }
    public void play()
    {
        HomePage.hp.PlaySound();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
    }
    public void backBtn()
    {
        HomePage.hp.PlaySound();
        Time.timeScale = 1;
        HomePage.hp.LoadScene(1);
    }
    /// <summary>
    /// Grants one extra attempt and resumes the current round, keeping the score.
    /// </summary>
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        lastNumber.GetComponentInChildren<Text>().color = new Color(0, 0, 0);
        Stop = false;
        GameOver_Dilogbox.SetActive(false);
        totalAttempt = totalAttempt + 1;
        attemptText.text = totalAttempt.ToString() + " attempts left";
        gameObject.transform.localPosition = upper.transform.localPosition;
        targat = bottom.localPosition.y;
    }
}
