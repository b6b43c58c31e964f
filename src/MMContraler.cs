using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
public class MMContraler : MonoBehaviour {
	public Text HighscoreText;
	public Animator firstAnimator;
	bool TimeStart;
	float targetTime;
	public Image bar;
	public int level;
	public GameObject 
		Congratulation_DilogBox,Gameover_DilogBox,
		matrix,LevelNoCircle;
	public GameObject[]  BtnSqure;
	public char fixedchar,randochar;
	List<int> Random_Btns=new List<int>();

	int TotalBtnsWith9;
	int Maxlimit;
	float Maxtime;
	public AudioClip 
	Level_Comleted,
	Level_Uncompleted,
	Right_Selection;
	int highscore;
	public GameObject pause_DilogBox;
	public static MMContraler instance;
	bool Stop_Click;


	public GameObject TrueFalse;
	public Sprite trueSprite,FalseSprite;
	public GameObject HowToPlay;
	public Text GO_HS;
	public Text GO_S;

	int MaxPassLevel;

	bool h2pOn=false;
	// Use this for initialization
	void Start () {
		instance = this;
		bar.fillAmount = 0;
		highscore = PlayerPrefs.GetInt ("mm_hs"+fixedchar, 0);
		HighscoreText.text = "Score : " + highscore.ToString ();

	}
  public void PlayBtn(){
    HomePage.hp.PlaySound();
    GoogleMobileAdsDemoScript.instance.show_banner();
      if (firstAnimator.enabled == false) {
        firstAnimator.enabled = true;//if first time them play on animation times

        if(PlayerPrefs.GetInt("mm_h2p"+fixedchar,0)==0){ //if true the show tutorial
            GoogleMobileAdsDemoScript.instance.Hide_banner();
          HowToPlay.SetActive(true);
          PlayerPrefs.SetInt("mm_h2p"+fixedchar,1);
        }else{
            HowToPlay.SetActive(false);
          Maxtime = 1;
          targetTime = 1;
          level=0;
          Play_Next_Level ();
        }
      }else{
				if(h2pOn==true){
					HowToPlay.SetActive(false);
					TimeStart=true;
				}else{
					HowToPlay.SetActive(false);
					Maxtime = 1;
					targetTime = 1;
					level=0;
					Play_Next_Level ();
				}
      }

  }
  public void howToPlayBtn(){
  HomePage.hp.PlaySound();
		h2pOn=true;
  HowToPlay.SetActive(true);
  play();
  TimeStart=false;
  GoogleMobileAdsDemoScript.instance.Hide_banner();
}
	// Update is called once per frame
	void Update () {
		if (TimeStart == true) {
			targetTime -= Time.deltaTime;			
			bar.fillAmount = (1 - targetTime / Maxtime);
			if (bar.fillAmount == 1) {
				Stop_Click = true;
				TimeStart = false;
				bar.fillAmount = 0;
				TrueFalse.SetActive(false);
				StartCoroutine (waitforprevius ());

			}
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
        GoogleMobileAdsDemoScript.instance.Hide_banner();
			pause ();
		}
	}
	void MakeLevel(int Level_No){
		Stop_Click = false;
		CheckSqureForLevel (Level_No);
		TotalBtnsWith9 = give_total_nines (Level_No);
		Maxtime = TotalBtnsWith9 +4;
		targetTime = Maxtime;
		SopposeRandomNumbers ();
		MakeRandomAsNine ();
		for(int i=0;i<Maxlimit;i++){
			print ("SYDEVIO                       SYDEVIO");
			Color temp = Color.white;
			temp.a = 0;
			GameObject.Find(i+"").GetComponent<Image>().color =temp;
			GameObject.Find(i+"").GetComponentInChildren<Text> ().color =temp;
			StartCoroutine (makebox (i));
		}
	}
	IEnumerator makebox(int i){
		yield return new WaitForSeconds (((int)(i / Mathf.Sqrt (Maxlimit)) + 1)/5.0f);
		GameObject.Find(i+"").GetComponent<Image>().DOColor (Color.white, 0.5f);

		GameObject.Find(i+"").GetComponentInChildren<Text> ().DOColor (new Color(0,0,0),0.5f);
	}
	void CheckSqureForLevel(int Level_No){
		Maxlimit = 0;
		for (int i = 0; i < BtnSqure.Length; i++) {
			BtnSqure [i].SetActive (false);
		}
		if( Level_No==1){
			BtnSqure [0].SetActive (true);
			Maxlimit = 9;

		}else if( Level_No <=3 ){
			BtnSqure [1].SetActive (true);
			Maxlimit = 16;

		}else if( Level_No <=6 ){
			BtnSqure [2].SetActive (true);
			Maxlimit = 25;

		}else if( Level_No <=11 ){
			BtnSqure [3].SetActive (true);
			Maxlimit = 36;

		}else if( Level_No <=19 ){
			BtnSqure [4].SetActive (true);
			Maxlimit = 49;

		}else if( Level_No <=28 ){
			BtnSqure [5].SetActive (true);
			Maxlimit = 56;

		}else if( Level_No >28 ){
			BtnSqure [6].SetActive (true);
			Maxlimit = 63;

		}
	}
	int give_total_nines(int Level_No){
		if( Level_No==1){
			return 1;
		}else if( Level_No <=3 ){
			return 2;
		}else if( Level_No <=6 ){
			return 3;
		}else if( Level_No <=13 ){
			return Random.Range (3,5);
		}else if( Level_No <=22 ){
			return Random.Range (4,7);
		}else if( Level_No <=34 ){
			return Random.Range (5,8);
		}else if( Level_No >34 ){
			return Random.Range (6,9);
		}
		return 0;
	}
	void SopposeRandomNumbers(){
		int count = 0;
		while (count < TotalBtnsWith9 ) {
			int tempIndex = Random.Range (0, Maxlimit);
			bool alreadyChosen = false;
			for (int j = 0; j < Random_Btns.Count; j++) {
				if (Random_Btns [j] == tempIndex) {
					alreadyChosen = true;
					break;
				} 
			}
			if (alreadyChosen) {
				continue;
			}
			Random_Btns.Add (tempIndex);
			count++;
		}
	}
	void MakeRandomAsNine(){
		for(int i=0;i<Random_Btns.Count;i++){
			GameObject.Find (Random_Btns [i]+"").GetComponentInChildren<Text> ().text = fixedchar+"";
		}
	}
	public void TouchBtn(int Index){
		bool BreakTest = false;
		TrueFalse.SetActive(false);
		if (Stop_Click == false) {
			for (int i = 0; i < Random_Btns.Count; i++) {
				if (Random_Btns [i] == Index) {
					GetComponent<AudioSource>().clip = Right_Selection;
					GetComponent<AudioSource>().Play ();
					GameObject lk = GameObject.Find (Random_Btns [i] + "");					
					this.animateTrueFalse(lk.GetComponent<RectTransform>(),true);
					GameObject.Find (Random_Btns [i] + "").GetComponentInChildren<Text> ().text = randochar+"" ;
					Random_Btns.Remove (Index);
					Check_Game_Complete ();
					BreakTest = true;
					break;
				}
			}
			if (BreakTest == false) {
				this.animateTrueFalse(GameObject.Find (Index + "").GetComponent<RectTransform>(),false);
				Stop_Click = true;
				TimeStart = false;
				bar.fillAmount = 0;
				#if !UNITY_EDITOR && !UNITY_STANDALONE_WIN
				Handheld.Vibrate ();
				#endif
				Gameover_DilogBox.SetActive (true);
				GO_HS.text = "Level : " + PlayerPrefs.GetInt ("mm_hs"+fixedchar, 0).ToString();
				GO_S.text = "Level : " + (MaxPassLevel ).ToString();
				GetComponent<AudioSource>().clip = Level_Uncompleted;
				GetComponent<AudioSource>().Play ();
        GoogleMobileAdsDemoScript.instance.Hide_banner();
				highscore = PlayerPrefs.GetInt ("mm_hs"+fixedchar, 0);
				HighscoreText.text = "Score : " + highscore.ToString ();
			}
		}
	}
	void Check_Game_Complete(){
		if (Random_Btns.Count == 0) {
			TimeStart = false;
			bar.fillAmount = 0;
			Stop_Click = true;
			StartCoroutine (waitfornew ());

		}
	}
  IEnumerator waitfornew ()
  {
		yield return new WaitForSeconds (0.6f);
		TrueFalse.SetActive(false);
		Play_Next_Level();
  }
  public void Play_Next_Level(){
		StopAllCoroutines ();
		GetComponent<AudioSource>().clip = Level_Comleted;
		GetComponent<AudioSource>().Play ();
		MaxPassLevel = level;
		level += 1;
		if (level-1 > highscore) {
			highscore = level-1;
			PlayerPrefs.SetInt ("mm_hs"+fixedchar, (level-1));
		}
		matrix.GetComponent<Animator> ().Play ("LeftBack", -1, 0f);
		LevelNoCircle.GetComponentInChildren<Text>().text = level.ToString ();
		LevelNoCircle.SetActive (true);
		LevelNoCircle.GetComponent<Animator> ().Play ("RightToLeft", -1, 0f);
		StartCoroutine (wait_4_next_level ());

  }
	IEnumerator wait_4_next_level(){
		yield return new WaitForSeconds (1.5f);
		LevelNoCircle.GetComponent<Animator> ().Play ("LeftBack", -1, 0f);
		matrix.GetComponent<Animator> ().Play ("RightToLeft", -1, 0f);
		MakeLevel(level);
		TimeStart = true;
	}
	IEnumerator waitforprevius()
	{
		if (level > 1) {
			yield return new WaitForSeconds (0.6f);
			TrueFalse.SetActive(false);
			Play_Priveous_Level ();
		} else {
			GetComponent<AudioSource>().clip = Level_Uncompleted;
			GetComponent<AudioSource>().Play ();
			Gameover_DilogBox.SetActive (true);
			GoogleMobileAdsDemoScript.instance.Hide_banner();
			GO_HS.text = "Level : " + PlayerPrefs.GetInt ("mm_hs"+fixedchar, 0).ToString();
			GO_S.text = "Level : " + (MaxPassLevel ).ToString();
		}
	}
	public void Play_Priveous_Level(){	
		StopAllCoroutines ();
		GetComponent<AudioSource>().clip = Level_Uncompleted;
		GetComponent<AudioSource>().Play ();
		if (level > 1) {
			for(int i=0;i<Random_Btns.Count;i++){
			print ("SYDEVIO                       SYDEVIO");
				GameObject.Find (Random_Btns [i] + "").GetComponentInChildren<Text> ().text = randochar+"" ;
			}
			Random_Btns.Clear ();
			level -= 1;
			matrix.GetComponent<Animator> ().Play ("RightBack", -1, 0f);
			LevelNoCircle.GetComponentInChildren<Text>().text = level.ToString ();
			LevelNoCircle.SetActive (true);
			LevelNoCircle.GetComponent<Animator> ().Play ("LeftToRight", -1, 0f);
			StartCoroutine (wait_4_Previous_level ());

		} else {
			Gameover_DilogBox.SetActive (true);
			GetComponent<AudioSource>().clip = Level_Uncompleted;
			GetComponent<AudioSource>().Play ();
			GoogleMobileAdsDemoScript.instance.Hide_banner();
			GO_HS.text = "Level : " + PlayerPrefs.GetInt ("mm_hs"+fixedchar, 0).ToString();
			GO_S.text = "Level : " + (MaxPassLevel ).ToString();
		}
	}
	IEnumerator wait_4_Previous_level(){
		yield return new WaitForSeconds (1.5f);
		LevelNoCircle.GetComponent<Animator> ().Play ("RightBack", -1, 0f);
		matrix.GetComponent<Animator> ().Play ("LeftToRight", -1, 0f);
		MakeLevel(level);
		TimeStart = true;
	}
  public void retry(){
	GoogleMobileAdsDemoScript.instance.show_banner();
	HomePage.hp.counterForRety();
    pause_DilogBox.SetActive(false);
    HomePage.hp.PlaySound();
    GetComponent<AudioSource>().clip = Level_Comleted;
    GetComponent<AudioSource>().Play();
    Time.timeScale = 1;
    for(int i=0;i<Random_Btns.Count;i++){
      GameObject.Find (Random_Btns [i] + "").GetComponentInChildren<Text> ().text = randochar+"" ;
    }
    Random_Btns.Clear ();
    Gameover_DilogBox.SetActive(false);
	level = 1;
	TimeStart = false;
	level = 0;
	bar.fillAmount = 0;
	StopAllCoroutines ();
	Play_Next_Level ();
  }
  public void pause(){
    if( (Time.timeScale == 1) && (pause_DilogBox.activeSelf==false)
      && (Gameover_DilogBox.activeSelf==false) &&(firstAnimator.enabled==true )&& (HowToPlay.activeSelf==false) ){
	    HomePage.hp.PlaySound();
      pause_DilogBox.SetActive(true);
      Time.timeScale = 0;
    }
  }
  public void play(){
      GoogleMobileAdsDemoScript.instance.show_banner();
    HomePage.hp.PlaySound();
        pause_DilogBox.SetActive(false);
    Time.timeScale = 1;
  }
  public void backBtn(){
    Time.timeScale = 1;
	HomePage.hp.PlaySound();
	HomePage.hp.LoadScene (1);
  }
	void animateTrueFalse(RectTransform refrance,bool sign){
		TrueFalse.GetComponent<RectTransform> ().sizeDelta = refrance.sizeDelta;
		TrueFalse.GetComponent<RectTransform> ().position = refrance.position;
		TrueFalse.SetActive (true);
		if (sign) {
			TrueFalse.GetComponent<Image>().sprite = trueSprite;
		} else {
			TrueFalse.GetComponent<Image>().sprite = FalseSprite;
		}
	}
	public void getReward(){
		pause_DilogBox.SetActive(false);
		Time.timeScale =1;
		Gameover_DilogBox.SetActive(false);
		Stop_Click = false;
		Maxtime = 15;
		targetTime = 15;
		TimeStart = true;

	}
}
