/*
 * Drives a menu panel: applies the saved sound flag (key sound, default on) to
 * AudioListener.volume and the toggle's sprite and label, restores the content's vertical scroll
 * position, and manages the settings and exit dialogs, sharing and scene loads through
 * HomePage.hp.
 */
using UnityEngine;
using UnityEngine.UI;

public class onClickPanal : MonoBehaviour {
	public GameObject setting_DilogBox;
	public GameObject ExitGame_DilogBox;
	public Sprite SoundOnSprite;
	public Sprite SoundOffSprite;
 	public Image soundimage;
	public Text soundtext;
  public RectTransform contant;
	public static onClickPanal panal;

    public GameObject cover;
    // Use this for initialization

    void Start () {
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			
			soundimage.sprite = SoundOnSprite;
			soundtext.text = "Sound:On";

			AudioListener.volume = 1;
		} else {
			soundimage.sprite = SoundOffSprite;
			soundtext.text = "Sound:Off";
			AudioListener.volume = 0;

		}
    GoogleMobileAdsDemoScript.instance.Hide_banner();

    }

  void OnEnable(){

    panal = this;

    // Uses the saved y offset when one exists, otherwise keeps the current value; the x offset is
    // left as it is.
    contant.anchoredPosition = new  Vector2( contant.anchoredPosition.x,  PlayerPrefs.GetFloat("y",contant.anchoredPosition.y));

  }




	void Update () {
		// The back key toggles the exit dialog only while settings are closed.
		if(Input.GetKeyDown(KeyCode.Escape)&& setting_DilogBox.activeSelf == false){
			OnClickBack ();
		}
	}
	public void ShareGame()
	{
    string AppStore_link = "https://play.google.com/store/apps/details?id=" + Application.identifier;


    // Builds an Android send intent with plain text, a subject and a link made from
    // Application.identifier, and starts it from Unity's current activity; this Java bridge works
    // only on the Android player.
    AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

    AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
    intentObject.Call<AndroidJavaObject>("setAction",intentClass.GetStatic<string>("ACTION_SEND"));

    intentObject.Call<AndroidJavaObject>("setType", "text/plain");
    intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Brain Fire - Brain Bazzi - Mind Games");
    intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_TEXT"),AppStore_link);

    AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
    currentActivity.Call("startActivity",intentObject);

	}
	public void soundCtrl(){
    HomePage.hp.PlaySound();
		// Flips the stored flag and mirrors it in volume, sprite and label, so Start restores the
		// same state next launch.
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			soundimage.sprite = SoundOffSprite;
			AudioListener.volume = 0;
			soundtext.text = "Sound:Off";
			PlayerPrefs.SetInt ("sound", 0);
		} else {
			soundimage.sprite = SoundOnSprite;
			AudioListener.volume =1;
			soundtext.text = "Sound:On ";
			PlayerPrefs.SetInt ("sound", 1);
		}

	}

  public void onclickpanal(int index){
    HomePage.hp.LoadScene( index);
  }
	public void OnClickSetting(){
		HomePage.hp.PlaySound();
		DilogBoxClose ();
		setting_DilogBox.SetActive (true);
	}
	public void OnClickBack(){
		HomePage.hp.PlaySound();
		setting_DilogBox.SetActive (false);
		// Closes settings, then toggles the exit dialog, so a second back press hides it again.
		if (ExitGame_DilogBox.activeSelf == true) {
			ExitGame_DilogBox.SetActive (false);
		}else{
			ExitGame_DilogBox.SetActive(true);
		}
	}
	public void DilogBoxClose(){
		HomePage.hp.PlaySound();
		setting_DilogBox.SetActive (false);
		ExitGame_DilogBox.SetActive (false);
	}
}
