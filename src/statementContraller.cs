/*
 * Runs a true-or-false quiz against a 60-second timer. makeLevel draws a colour, a shape, the
 * correct answer and whether the sentence is negated, and AllSet then writes the sentence and
 * picks a picture that makes it true or false as drawn. onClickBtn scores a match or takes a life,
 * then always builds the next level. Update fills the time bar, and a full bar or zero lives opens
 * the game-over panel. CheckGameOver keeps the life icons in step with TotalChance, and retry and
 * getReward restart or extend a round.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class statementContraller : MonoBehaviour
{
    public Text HighscoreText;
    public Animator firstAnimator;
    public Image image;
    public Image imageBorder;
    public Text statement;
    public Color[] colour;
    public GameObject[] live;
    public string[] colourName;
    public Sprite[] Shape;
    public string[] ShapeName;
    public Image bar;
    public Text Score;
    public GameObject GameOver_Dilogbox;
    int ColorNumber;
    int shapeNo;
    int ScoreCount;
    bool boolStatement;
    bool answer;
    bool TimeStart;
    int TotalChance;
    float Maxtime;
    float targetTime;
    int highscore;
    public AudioClip Level_Comleted;
    public AudioClip Level_Uncompleted;
    public AudioClip Right_Selection;
    public AudioClip Wrong_Selection;
    public GameObject pause_DilogBox;
    public Animator imageAnimator;
    RuntimeAnimatorController animatorctrl;
    public Text trueValiImage;
    public GameObject HowToPlay;
    public Text GO_HS;
    public Text GO_S;
    bool h2pOn;
    
    

   public static statementContraller instance;
    void Start()
    {
        instance = this;
        bar.fillAmount = 0;
        // Caches the life icon's animation controller so that CheckGameOver can detach it from
        // live icons and reattach it to lost ones.
        animatorctrl = live[0].GetComponent<Animator>().runtimeAnimatorController;
        highscore = PlayerPrefs.GetInt("st_hs", 0);
        HighscoreText.text = "Score : " + highscore.ToString();

    }

    public void howToPlayBtn()
    {
        h2pOn = true;
        HomePage.hp.PlaySound();
        // Stops the timer while the instructions are showing. PlayBtn resumes it because h2pOn is
        // set.
        TimeStart = false;
        HowToPlay.SetActive(true);
        play();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }
    
    public void PlayBtn()
    {
		HomePage.hp.PlaySound();
		GoogleMobileAdsDemoScript.instance.show_banner();
        
        // The first press starts the intro animation. On the first run ever it only shows the
        // how-to-play panel and sets st_h2p, so a second press is needed to start the round.
        if(firstAnimator.enabled == false)
        {
            firstAnimator.enabled = true;
            
            
            if(PlayerPrefs.GetInt("st_h2p", 0) == 0)
            {
            	GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("st_h2p",1);
            } else {

            HowToPlay.SetActive(false);
            //playing sound
            gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
            gameObject.GetComponent<AudioSource>().Play();
            TotalChance = 3;
            ScoreCount = 0;
            makeLevel();
            Maxtime = 60;
            targetTime = Maxtime;
            TimeStart = true;
            
            }
            
            
        } else {
            
            // A later press either closes instructions opened mid-game and resumes the timer, or,
            // after the first-run instructions, starts a round with 3 chances and 60 seconds.
            if(h2pOn)
            {
            HowToPlay.SetActive(false);
            TimeStart = true;
            } else {
            HowToPlay.SetActive(false);
            //playing sound
            gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
            gameObject.GetComponent<AudioSource>().Play();
            
            TotalChance = 3;
            ScoreCount = 0;
            makeLevel();
            Maxtime = 60;
            targetTime = Maxtime;
            TimeStart = true;
                
            }
           
        }
        
    }

    void Update()
    {
        if (TimeStart)
        {
            // Time.deltaTime is zero while timeScale is 0, so a pause freezes the countdown.
            targetTime -= Time.deltaTime;
            // The bar shows the share of time used: with a 60 s maximum and 15 s left it reads
            // 0.75. Image clamps fillAmount to 0..1, so once time runs out it holds exactly 1 and
            // the equality check fires.
            bar.fillAmount = (1.0f - targetTime / Maxtime);
            if (bar.fillAmount == 1)
            {
                TimeStart = false;
                GameOver_Dilogbox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                
                GO_HS.text = "Score : " + highscore.ToString();
                GO_S.text = "Score : " + ScoreCount.ToString();
                //playing sound
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();

                bar.fillAmount = 0;
            }
            
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        GoogleMobileAdsDemoScript.instance.Hide_banner();
            pause();
        }
    }
    /// <summary>
    /// AllSet reads all four draws, so it has to run last.
    /// </summary>
    void makeLevel()
    {
        ChooseColor();
        ChooseShape();
        ChooseAnswer();
        ChooseBool();
        AllSet();
    }
    void ChooseColor()
    {
        ColorNumber = Random.Range(0, colour.Length);
    }
    void ChooseShape()
    {
        shapeNo = Random.Range(0, Shape.Length);
    }

    void ChooseBool()
    {
        int index = Random.Range(0, 2);
        if (index == 0)
        {
            boolStatement = false;
        } else
        {
            boolStatement = true;
        }
       
    }

    void ChooseAnswer()
    {
        int index = Random.Range(0, 2);
        if (index == 0)
        {
            answer = false;

        }else
        {
            answer = true;

        }
        print(answer);
    }
    /// <summary>
    /// The picture shows exactly the named colour and shape only when answer equals the sentence's
    /// polarity, for example answer false with a negated sentence. Otherwise a random shape in some
    /// other colour makes a plain sentence false and a negated one true.
    /// </summary>
    void AllSet()
    {
        if (boolStatement)
        {
            statement.text = "It's " + colourName[ColorNumber] + " " + ShapeName[shapeNo];
        }else
        {
            statement.text = "It's not " + colourName[ColorNumber] + " " + ShapeName[shapeNo];
        }


        if (answer && boolStatement)
        {
            image.sprite = Shape[shapeNo];
            imageBorder.sprite = Shape[shapeNo];

            image.color = colour[ColorNumber];

        }
        else if(!answer && !boolStatement)
        {
            image.sprite = Shape[shapeNo];
            imageBorder.sprite = Shape[shapeNo];
            
            image.color = colour[ColorNumber];
            
        }
        else
        {
            image.sprite = Shape[Random.Range(0, Shape.Length)];
            imageBorder.sprite = image.sprite;
            int x;
            // Redraws until the colour differs from ColorNumber. This needs at least two entries
            // in colourName, and colour must be at least as long as colourName. Likewise
            // colourName and ShapeName are indexed with draws taken from colour and Shape.
            do
            {
                x = Random.Range(0, colourName.Length);
            } while (x == ColorNumber);

            image.color = colour[x];
            
        }
    }

    /// <summary>
    /// Index is the player's choice of true or false. A match adds a point and saves any new best
    /// under st_hs; a miss costs a chance and vibrates. A new level is built in both cases.
    /// </summary>
    public void onClickBtn(bool Index)
    {
        
        if (answer == Index )
        {
            //playing sound
            print("hey you are osm");
            imageAnimator.Play("NewShape",-1,0.0f);
            ScoreCount++;
            gameObject.GetComponent<AudioSource>().clip = Right_Selection;
            gameObject.GetComponent<AudioSource>().Play();
           
            if (ScoreCount > highscore)
            {
                highscore = ScoreCount;
                PlayerPrefs.SetInt("st_hs", ScoreCount);

            }
            
            Score.gameObject.GetComponent<Animator>().Play("scoreincrese",-1,0);
            Score.text = ScoreCount.ToString();
            print(ScoreCount);
        }
        else {
            imageAnimator.Play("khotuImage", -1, 0.0f);
            //playing sound
            gameObject.GetComponent<AudioSource>().clip = Wrong_Selection;
            gameObject.GetComponent<AudioSource>().Play();
            print("bc");
            TotalChance--;
            Handheld.Vibrate();
            CheckGameOver();
            print(TotalChance);
            }
        makeLevel();
    }
    public void pause()
    {
        // Pausing works only while the game is unpaused and started, and while no pause, game-over
        // or how-to-play panel is open.
        if (Time.timeScale == 1 && pause_DilogBox.activeSelf == false && GameOver_Dilogbox.activeSelf == false && firstAnimator.enabled == true && HowToPlay.activeSelf == false)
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
        Time.timeScale = 1;
        HomePage.hp.PlaySound();
        HomePage.hp.LoadScene(1);
    }
    public void retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        HomePage.hp.PlaySound();
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        GameOver_Dilogbox.SetActive(false);
        // TotalChance must be 3 before CheckGameOver runs, so that all life icons return to their
        // still state without ending the game.
        TotalChance = 3;
        CheckGameOver();
        ScoreCount = 0;
        Score.text = ScoreCount.ToString();
        makeLevel();
        Maxtime = 60;
        targetTime = Maxtime;
        TimeStart = true;
    }

    /// <summary>
    /// Icons with an index below TotalChance are still (controller removed, animator off), and the
    /// rest run the cached controller. With 3 icons and 1 chance left, icon 0 is still while icons
    /// 1 and 2 animate.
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
        // Only exactly zero ends the game here. The time-out path in Update opens the same panel.
        if(TotalChance == 0)
        {
            TimeStart = false;
            GameOver_Dilogbox.SetActive(true);
            GoogleMobileAdsDemoScript.instance.Hide_banner();
            GO_HS.text = "Score : " + highscore.ToString();
            GO_S.text = "Score : " + ScoreCount.ToString();
            //playing sound
            gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
            gameObject.GetComponent<AudioSource>().Play();
            
        }
    }
    
    
    public void getReward()
    {
        pause_DilogBox.SetActive(false);
        Time.timeScale = 1;
        GameOver_Dilogbox.SetActive(false);
        // A player with no chances left gets one back, while a player who still had lives keeps
        // the same count.
        if(TotalChance <= 0)
        {
            TotalChance =  1;
        }
        print(TotalChance);
        CheckGameOver();
        // The extension runs on a 30-second clock, and the bar rescales to it because Update
        // divides by Maxtime.
        Maxtime = 30;
        targetTime = Maxtime;
        TimeStart = true;
        
    }
}
