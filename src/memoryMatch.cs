/*
 * Runs a timed matching game in which each new image has a shape and a colour, and the player
 * presses button 0 if both changed from the previous image, 1 if exactly one changed, or 2 if
 * neither did. PlayBtn or retry builds a first image and enables Timer321, whose countdown calls
 * timeroff and sets TimeStart. Update then drains the bar over Maxtime seconds for the whole game,
 * not per answer. Every press replaces the image, and only right presses raise the score, with the
 * best kept under mms_hs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class memoryMatch : MonoBehaviour {
	public Animator firstAnimator;
	public Image bar;
	float Maxtime;
	int highscore;
	public GameObject pause_DilogBox;
	public GameObject Gameover_DilogBox;
	public bool TimeStart;
	float targetTime;
	public Text HighscoreText;
	public GameObject Timer321	;
	public float[] positions;

	public Color[] colours;
	public Sprite[] Shapes;
	public GameObject parantobject;
	public GameObject imagePrefab;
	public static memoryMatch mm;
  	public Text scoreText;
	int answer  ;
	int presentColorIndex,presentShapeIndex, lastColorIndex,lastShapeIndex;
	GameObject imageobject;
	int score;


  	public GameObject HowToPlay;
	public Animator door;


  	public Text GO_HS;
  	public Text GO_S;
	bool h2pOn=false;
	public AudioClip 
	Level_Comleted,
	Level_Uncompleted,
	Right_Selection,
	Wrong_Selection;
  // Use this for initialization
  void Start () {
		mm = this;
		bar.fillAmount = 0;
		highscore = PlayerPrefs.GetInt ("mms_hs", 0);
		HighscoreText.text = "Score : " + highscore.ToString ();

	}
	/// <summary>
	/// Continues after game over with the score kept: drops the current image, toggles Timer321 off
	/// and on so its OnEnable restarts the countdown, builds a fresh image and grants 30 seconds,
	/// with TimeStart left false until the countdown sets it.
	/// </summary>
	public void getReward(){

		Destroy(imageobject);
        Timer321.SetActive(false);
        Timer321.SetActive(true);
        pause_DilogBox.SetActive(false);
		Time.timeScale =1;
		Gameover_DilogBox.SetActive(false);
		bar.fillAmount = 0;
		makeLevel();
		TimeStart=false;
		Maxtime = 30;
		targetTime = Maxtime;

	}
  public void howToPlayBtn(){
    HomePage.hp.PlaySound();
			h2pOn=true;
    TimeStart=false;
    HowToPlay.SetActive(true);
    play();
    GoogleMobileAdsDemoScript.instance.Hide_banner();
  }
  public void PlayBtn(){
    HomePage.hp.PlaySound();
      // firstAnimator is switched on by the first press, so it marks whether the game has started;
      // the tutorial appears once, remembered by me_h2p.
      if (firstAnimator.enabled == false) {
        firstAnimator.enabled = true;//if first time them play on animation times

        if(PlayerPrefs.GetInt("me_h2p",0)==0){ //if true the show tutorial
          GoogleMobileAdsDemoScript.instance.Hide_banner();
          HowToPlay.SetActive(true);
          PlayerPrefs.SetInt("me_h2p",1);
        }else{
          GetComponent<AudioSource>().clip = Level_Comleted;
          GetComponent<AudioSource>().Play();
          HowToPlay.SetActive(false);
          Timer321.SetActive(true);
          score=0;
          Maxtime = 20;
          targetTime = Maxtime;

          makeLevel ();
        }
      }else{
				// h2pOn is set by howToPlayBtn and not cleared in this class, so after that this
				// branch only resumes the clock instead of starting over.
				if(h2pOn==true){
          GetComponent<AudioSource>().clip = Level_Comleted;
          GetComponent<AudioSource>().Play();
          HowToPlay.SetActive(false);
					TimeStart=true;
				}else{
          GetComponent<AudioSource>().clip = Level_Comleted;
          GetComponent<AudioSource>().Play();
					HowToPlay.SetActive(false);
					Timer321.SetActive(true);
					score=0;
					Maxtime = 20;
					targetTime = Maxtime;

					makeLevel ();
				}
      }

  }
	// Update is called once per frame
	void Update () {
		if (TimeStart == true) {
			targetTime -= Time.deltaTime;			
			// Fill rises from 0 to 1 as time runs out, e.g. Maxtime 20 with 5 seconds left gives
			// 0.75; Unity clamps fillAmount to 1, so the check also catches time gone below zero.
			bar.fillAmount = (1 - targetTime / Maxtime);
			if (bar.fillAmount == 1) {
				TimeStart = false;
				bar.fillAmount = 0;
				Gameover_DilogBox.SetActive(true);
				GoogleMobileAdsDemoScript.instance.Hide_banner();
        GetComponent<AudioSource>().clip = Level_Uncompleted;
        GetComponent<AudioSource>().Play();


				GO_HS.text = "Score : " + highscore.ToString ();
				GO_S.text = "Score : " + score.ToString ();
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			GoogleMobileAdsDemoScript.instance.Hide_banner ();
			pause ();
		}
	}
	void makeLevel(){
			door.Play ("CloseDoor", -1, 0);

		// Placed at the x of positions[0] and this object's y; assigning transform.parent keeps
		// world scale, so local scale is reset to 1 afterwards.
		imageobject =Instantiate(imagePrefab,new Vector3(positions[0],transform.position.y,0),transform.localRotation);
		imageobject.transform.parent = parantobject.transform;
		imageobject.transform.localScale = new Vector3 (1, 1, 1);

		// Saved before makeAnswer overwrites the present indices, so new values are drawn against
		// the image just shown.
		lastShapeIndex = presentShapeIndex;
		lastColorIndex = presentColorIndex;

		ChooseAnswer ();         
		makeAnswer ();
	}          
	void ChooseAnswer(){
		answer = Random.Range (0, 3);
	}
	void ChangeShapes(int index){
		// Redraws until the index differs from the given one, so Shapes needs at least two entries
		// or this never ends; ChangeColor does the same with colours.
		int ind1;
		while (true) {
			ind1=Random.Range(0,Shapes.Length);
			if (ind1 != index) {
				presentShapeIndex = ind1;
				break;
			}
		}
	}
	void ChangeColor(int index){
		int ind1;
		while (true) {
			ind1=Random.Range(0,colours.Length);
			if (ind1 != index) {
				presentColorIndex = ind1;
				break;
			}
		}
	}
	void makeAnswer(){
		switch (answer) {
		case 0:
			ChangeShapes (lastShapeIndex);			
			ChangeColor (lastColorIndex);		
			break;
		case 1:
			// Answer 1 changes exactly one property, picked with even odds; answer 2 changes
			// nothing, so the image repeats the last one.
			if (Random.Range (0, 2) == 0) {
				ChangeColor (lastColorIndex);			
			} else {
				ChangeShapes (lastShapeIndex);				
			}
			break;
		case 2:
			break;
		default:
			break;
		}

		SetImage ();	
	}  
	void SetImage(){		
		imageobject.GetComponent<Image>().sprite = Shapes [presentShapeIndex];
		imageobject.GetComponent<Image> ().color = colours [presentColorIndex];
	}

	public void timeroff(){

		// Called when the countdown ends: the image shown during it slides out and the next one,
		// which the player compares with it, is built.
		imageobject.GetComponent<Animator> ().Play ("middlettleft");
		StartCoroutine (destoyKaro (imageobject));
		makeLevel ();
	}
	public void OnClickBtn(int index){

		imageobject.GetComponent<Animator> ().Play ("middlettleft");
		StartCoroutine (destoyKaro (imageobject));
		if (answer == index) {
			GetComponent<AudioSource>().clip = Right_Selection;
			GetComponent<AudioSource>().Play ();
			score++;
			scoreText.gameObject.GetComponent<Animator> ().Play ("scoreincrese",-1,0);
			if (score > highscore ) {
				highscore = score;
				PlayerPrefs.SetInt ("mms_hs", score);
			}
			scoreText.text = score.ToString ();
		} else {
			GetComponent<AudioSource>().clip = Wrong_Selection;
			GetComponent<AudioSource>().Play ();
		}
		makeLevel ();
	}
	IEnumerator destoyKaro(GameObject sydevio){
		// A zero wait still resumes only on a later frame; the old image is passed in because
		// makeLevel replaces imageobject at once.
		yield return new WaitForSeconds (0f);
		Destroy (sydevio);
	}
	public void retry(){
    GetComponent<AudioSource>().clip = Level_Comleted;
    GetComponent<AudioSource>().Play();
		HomePage.hp.counterForRety();
		TimeStart = false;

		Destroy (imageobject);
		Timer321.SetActive(false);
		Timer321.SetActive(true);
		pause_DilogBox.SetActive(false);
		Time.timeScale = 1;
		Gameover_DilogBox.SetActive(false);
		bar.fillAmount = 0;
		Maxtime = 20;
		targetTime = Maxtime;
		score = 0;
		scoreText.text = score.ToString ();
		makeLevel ();
	}
	public void pause(){
		// Pauses only mid-game with no dialog or tutorial open; timeScale 0 halts the bar's
		// deltaTime and the countdown's scaled waits.
		if( (Time.timeScale == 1) && (pause_DilogBox.activeSelf==false)
			&& (Gameover_DilogBox.activeSelf==false) &&(firstAnimator.enabled==true )&& (HowToPlay.activeSelf==false) ){
			HomePage.hp.PlaySound();
			pause_DilogBox.SetActive(true);
			Time.timeScale = 0;
		}
	}
	public void play(){
    HomePage.hp.PlaySound();
		pause_DilogBox.SetActive(false);
		Time.timeScale = 1;
	}
	public void backBtn(){
		HomePage.hp.PlaySound();
		Time.timeScale = 1;
		HomePage.hp.LoadScene (1);
	}
}
