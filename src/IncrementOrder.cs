/*
 * Runs a timed number-tapping game on a 4×4 grid. Each level labels the sixteen tiles 1–16 at
 * random positions, and the player must tap them in ascending or descending order, picked at
 * random per level, before the bar fills. PlayBtn or retry start wait_4_next_level, which plays
 * the transition animations, waits 1.5 s and calls MakeLevel to shuffle, label and fade in the
 * tiles and start the timer. Update drains targetTime into the bar. onClickBtn checks each tap
 * against Random_BtnsIndex at Counter, and Check_GameOver starts the next level after the
 * sixteenth correct tap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using DG.Tweening;




using UnityEngine;
using UnityEngine.UI;

public class IncrementOrder : MonoBehaviour
{
    public Text HighscoreText;
    public Animator firstAnimator;
    public Text statementText;
    /// <summary>
    /// True while the countdown runs; Update advances the bar only when it is set. Game over, the
    /// level transition and the how-to panel clear it.
    /// </summary>
    bool TimeStart;
    /// <summary>
    /// Seconds left in the current level, counted down from Maxtime.
    /// </summary>
    float targetTime;
    public Image bar;
    /// <summary>
    /// Level being played, so level - 1 is the number of levels completed; that is the figure shown
    /// as score and saved as highscore.
    /// </summary>
    int level;

    public GameObject Gameover_DilogBox;
    public GameObject matrix;
    public GameObject LevelNoCircle;
    /// <summary>
    /// After MakeLevel, position k holds the index of the tile labelled k + 1, so the list is both
    /// the board layout and the answer key.
    /// </summary>
    List<int> Random_BtnsIndex = new List<int>();
    float Maxtime;
    public AudioClip Level_Comleted;
    public AudioClip Level_Uncompleted;
    public AudioClip Right_Selection;
    /// <summary>
    /// Correct taps so far in this level, from 0 up to maxlimit.
    /// </summary>
    int Counter;
    public GameObject pause_DilogBox;

    int highscore;
    /// <summary>
    /// Picked at random in MakeLevel: true expects labels 1 upward, false expects 16 downward.
    /// </summary>
    bool increment;
    public RuntimeAnimatorController matrixanim;
    public GameObject HowToPlay;
    public Text GO_HS, GO_S;

	/// <summary>
	/// Set only by howToPlayBtn and never cleared here, so from then on PlayBtn closes the panel
	/// and resumes the timer instead of starting a level.
	/// </summary>
	bool h2pOn=false;
    public static IncrementOrder instance;
	/// <summary>
	/// Tile count; makebox takes its square root as the row width, so it must be a perfect square
	/// that matches the number of grid children.
	/// </summary>
	int maxlimit=16;
    void Start()
    {
        instance=this;
        bar.fillAmount = 0;
        // The controller is cached because onClickBtn and wait_4_next_level detach it and later
        // put this same one back.
        matrixanim = matrix.GetComponent<Animator>().runtimeAnimatorController;
        level = 1;
        highscore =  PlayerPrefs.GetInt("int_hs", 0);
        HighscoreText.text="Level : "+highscore;
    }
    public void howToPlayBtn()
    {
        // Pausing the timer and resetting timeScale through play() lets the panel open mid-level.
        // The banner that play() shows is hidden again right after.
        HomePage.hp.PlaySound();
        h2pOn=true;
        TimeStart = false;
        this.HowToPlay.SetActive(true);

        play();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
    }
    public void PlayBtn()
    {
        HomePage.hp.PlaySound();
        GoogleMobileAdsDemoScript.instance.show_banner();
        // The first press enables firstAnimator, so this branch runs once per scene. The int_h2p
        // flag sends first-time players to the how-to panel without starting a level.
        if (!firstAnimator.enabled)
        {
            firstAnimator.enabled = true;
            if (PlayerPrefs.GetInt("int_h2p", 0) == 0)
            {
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                HowToPlay.SetActive(true);
                PlayerPrefs.SetInt("int_h2p", 1);
            }
            else {
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();
                this.HowToPlay.SetActive(false);
                Counter = 0;
                LevelNoCircle.SetActive(true);
				matrix.SetActive (true);
                // The coroutine runs up to its first wait at once, so it writes the level label
                // before level is reset to 1; MakeLevel reads the reset value 1.5 s later.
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
                gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
                gameObject.GetComponent<AudioSource>().Play();
                this.HowToPlay.SetActive(false);
                Counter = 0;
                LevelNoCircle.SetActive(true);
				matrix.SetActive (true);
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
            // The fill grows as time runs out: with Maxtime 60 and 15 s elapsed, targetTime is 45
            // and the fill is 1 - 45/60 = 0.25. Image keeps fillAmount within 0–1, so once
            // targetTime reaches zero or below, the value sits at exactly 1 and the check below
            // fires.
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

        // Range(0, 2) on integers returns 0 or 1, so each direction has an even chance.
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            Debug.Log("its increment order");
            statementText.text = "Tap the number in <color=#DBA986> increment </color>order";
            increment = true;
        }
        else
        {
            Debug.Log("its decrement order");
            statementText.text = "Tap the number in <color=#DBA986> decrement </color>order";
            increment = false;
        }
			for (int i = 0; i < maxlimit; i++)
			{
				// Re-enables buttons disabled by correct taps in the previous level. The scale and
				// rotation reset below puts each tile back to its resting transform.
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
                // Time shrinks 3 s per level from 60 s: level 1 gets 60, level 5 gets 48, level 9
                // gets 36, and level 10 onward gets a flat 25.
                if (level < 10)
                {
                    Maxtime = 60 - ((level-1) * 3);
                }
                else
                {
                    Maxtime = 25;
                }
                targetTime = Maxtime;
                // The list was cleared above; input_RandomIndex appends to it, so without the
                // clear it would grow past maxlimit entries.
                input_RandomIndex();
                Set_color();

                TimeStart = true;
                for(int i=0;i<maxlimit;i++){
                    Debug.Log("MARKER                       MARKER");

                    // Each tile starts fully transparent so makebox can fade it in row by row.
                    Color c = Color.white;

                    c.a = 0;

                    GameObject.Find(i + "").GetComponent<Image>().color = c;

                    GameObject.Find(i + "").GetComponentInChildren<Text>().color = c;
                    StartCoroutine(makebox(i));

                }

            }

            IEnumerator makebox(int i)
            {
                // Tiles fade in row by row on a 4-wide grid. i / sqrt(maxlimit) gives the row, so tiles
                // 0-3 appear after 0.2 s, 4-7 after 0.4 s, 8-11 after 0.6 s and 12-15 after 0.8 s.
                yield return new WaitForSeconds(((int)(i/Mathf.Sqrt(maxlimit)) + 1) / 5f);
                // The tween starts from the transparent white set in MakeLevel and reaches opaque
                // white tiles with dark text over 0.5 s.
                GameObject.Find(i + "").GetComponent<Image>().DOColor(Color.white, 0.5f);
                GameObject.Find(i + "").GetComponentInChildren<Text>().DOColor(new Color(0.2392f, 0.0941f, 0.0078f), 0.5f);
            }

    /// <summary>
    /// Builds the identity list 0..maxlimit-1 and then swaps each position with a random position
    /// anywhere in the list. Because only swaps are made, the result is always a permutation with
    /// each tile index exactly once.
    /// </summary>
    void input_RandomIndex()
    {
        for (int i = 0; i < maxlimit; i++)
        {
            Random_BtnsIndex.Add(i);
        }

        for (int i = 0; i < Random_BtnsIndex.Count; i++)
        {
            int temp = Random_BtnsIndex[i];
            int randomIndex = UnityEngine.Random.Range(0, maxlimit);
            temp = Random_BtnsIndex[randomIndex];
            Random_BtnsIndex[randomIndex] = Random_BtnsIndex[i];
            Random_BtnsIndex[i] = temp;
        }
    }
    /// <summary>
    /// Writes the labels, not colours: tile Random_BtnsIndex[i] gets number i + 1, zero-padded
    /// below 10. For example, i = 0 gives "01", i = 8 gives "09" and i = 9 gives "10".
    /// </summary>
    void Set_color()
    {
        for (int i = 0; i < maxlimit; i++)
        {
            if (GameObject.Find(i + "") != null)
            {
                if(i<9){
                    GameObject.Find(Random_BtnsIndex[i] + "").GetComponentInChildren<Text>().text="0"+(i+1);
                }else{
                    GameObject.Find(Random_BtnsIndex[i] + "").GetComponentInChildren<Text>().text=(i+1)+"";
                }
            }
        }
    }

    public void onClickBtn(int Index)
    {
        // Detaches the animator so it stops driving the matrix while tiles fade out during play;
        // Check_GameOver and wait_4_next_level attach matrixanim again.
        matrix.GetComponent<Animator>().runtimeAnimatorController = null;
        if (increment)
        {
            // Ascending order expects the tile labelled Counter + 1, for example the tile labelled
            // 4 after three correct taps.
            if (Random_BtnsIndex[Counter] == Index)
            {
                Counter++;
                
                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                if (GameObject.Find(Index + "") != null)
                {
                    Color temp = GameObject.Find(Index+ "").GetComponent<Image>().color;
                    Color temp2 = GameObject.Find(Index+ "").GetComponentInChildren<Text>().color;
                    temp.a = 0;
                    temp2.a = 0;
                    // Disabling the button keeps a faded tile from being tapped again and counted
                    // twice.
                    GameObject.Find(Index + "").GetComponent<Button>().interactable = false;

                    GameObject.Find(Index+ "").GetComponent<Image>().DOColor(temp,0.2f);
                    GameObject.Find(Index+ "").GetComponentInChildren<Text>().DOColor(temp2,0.2f);
                }
                Check_GameOver();
                print("osm");
            }
            else
            {
				// Any wrong tap ends the run at once, with the same game-over display as the timer
				// running out.
				Handheld.Vibrate ();
                TimeStart = false;
                Gameover_DilogBox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                GO_HS.text = "Level : " + highscore;
                GO_S.text = "Level : " + (level - 1);
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
                print("bc");
            }
        }
        else
        {
            // Descending order reads the key from the end: with Counter 0 it expects
            // Random_BtnsIndex[15], the tile labelled 16, and with Counter 3 the tile labelled 13.
            if (Random_BtnsIndex[maxlimit-Counter-1] == Index)
            {

                Counter++;
                gameObject.GetComponent<AudioSource>().clip = Right_Selection;
                gameObject.GetComponent<AudioSource>().Play();
                if (GameObject.Find(Index + "") != null)
                {
                    Color temp = GameObject.Find(Index+ "").GetComponent<Image>().color;
                    Color temp2 = GameObject.Find(Index+ "").GetComponentInChildren<Text>().color;
                    temp.a = 0;
                    temp2.a = 0;
                    GameObject.Find(Index + "").GetComponent<Button>().interactable = false;

                    GameObject.Find(Index+ "").GetComponent<Image>().DOColor(temp,0.2f);
                    GameObject.Find(Index+ "").GetComponentInChildren<Text>().DOColor(temp2,0.2f);
                }
                Check_GameOver();
                print("osm");
            }
            else
            {
				Handheld.Vibrate ();
                Gameover_DilogBox.SetActive(true);
                GoogleMobileAdsDemoScript.instance.Hide_banner();
                TimeStart = false;
                GO_HS.text = "Level : " + highscore;
                GO_S.text = "Level : " + (level - 1);
                gameObject.GetComponent<AudioSource>().clip = Level_Uncompleted;
                gameObject.GetComponent<AudioSource>().Play();
                print("bc");
            }
        }
    }

    void Check_GameOver()
    {
        // Counter equals maxlimit only after every tile has been tapped correctly, because each
        // correct tap disables its tile.
        if (Counter == maxlimit)
        {
            gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
            gameObject.GetComponent<AudioSource>().Play();
            matrix.GetComponent<Animator>().runtimeAnimatorController = matrixanim;
            matrix.GetComponent<Animator>().Play("LeftBack");
            LevelNoCircle.GetComponent<Animator>().Play("RightToLeft");
            level++;
            // Completing level 3 moves level to 4, so 3 is compared and stored. The >= also
            // rewrites an equal score.
            if (level - 1 >= highscore)
            {
                highscore = level - 1;
                PlayerPrefs.SetInt("int_hs", level - 1);
            }
            bar.fillAmount = 0;

            StartCoroutine(wait_4_next_level());
        }
    }
    /// <summary>
    /// Runs between levels. It stops the timer, shows the level number and plays the exit
    /// animations from their start; after 1.5 s it builds the new board and plays the entry
    /// animations. WaitForSeconds counts scaled time, so the wait stalls while timeScale is 0.
    /// </summary>
    IEnumerator wait_4_next_level()
    {
        TimeStart = false;

        LevelNoCircle.GetComponentInChildren<Text>().text = level.ToString();
        LevelNoCircle.SetActive(true);

        matrix.GetComponent<Animator>().runtimeAnimatorController = matrixanim;
        matrix.GetComponent<Animator>().Play("LeftBack", -1, 0f);
        LevelNoCircle.GetComponent<Animator>().Play("RightToLeft", -1, 0f);
        yield return new WaitForSeconds(1.5f);
        // The controller is detached while MakeLevel resets tile transforms, then attached again
        // for the entry animations.
        matrix.GetComponent<Animator>().runtimeAnimatorController = null;
        MakeLevel();
        matrix.GetComponent<Animator>().runtimeAnimatorController = matrixanim;
        LevelNoCircle.GetComponent<Animator>().Play("LeftBack", -1, 0f);
        matrix.GetComponent<Animator>().Play("RightToLeft", -1, 0f);
    }
    public void retry()
    {
        GoogleMobileAdsDemoScript.instance.show_banner();
        HomePage.hp.counterForRety();
        pause_DilogBox.SetActive(false);
        // timeScale must be 1 again, or the 1.5 s wait in wait_4_next_level would never finish
        // after a pause.
        Time.timeScale = 1;
        HomePage.hp.PlaySound();
        gameObject.GetComponent<AudioSource>().clip = Level_Comleted;
        gameObject.GetComponent<AudioSource>().Play();
        level = 1;
        StartCoroutine(wait_4_next_level());
        Gameover_DilogBox.SetActive(false);
    }
    public void pause()
    {
        // Pauses only during normal play: not already paused, no game-over or how-to panel
        // showing, and after the first PlayBtn press has enabled firstAnimator.
        if (Time.timeScale == 1 && !pause_DilogBox.activeSelf && !Gameover_DilogBox.activeSelf && firstAnimator.enabled &&  !HowToPlay.activeSelf )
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
        // Time.timeScale carries over between scenes, so it is restored before the scene change.
        Time.timeScale = 1;
        HomePage.hp.PlaySound();
        HomePage.hp.LoadScene(1);
    }
    /// <summary>
    /// Shrinks a button by 0.05 per frame, each step started as a new coroutine by the previous
    /// one. From scale 1 it stops after about ten frames, near 0.5.
    /// </summary>
    IEnumerator destroyEffact(RectTransform btn)
    {
        yield return new WaitForEndOfFrame();

        btn.localScale = btn.localScale - new Vector3(0.05f, 0.05f, 0.05f);
        if (btn.localScale.x > 0.5f)
        {
            StartCoroutine(destroyEffact(btn));
        }
        else
        {
            StopCoroutine(destroyEffact(btn));
        }
    }

    /// <summary>
    /// Continues the same level with a fresh 30 s timer. Counter and the faded tiles stay as they
    /// were, so the player picks up where the run ended, and Update brings the bar back to 0 on the
    /// next frame.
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
