/*
 * Runs a ten-second countdown that offers a rewarded video, and shows the game-over panel when the
 * bar fills. Tapping watch shows the video at once if one is loaded. Otherwise a loading dialog
 * checks connectivity with a web request, then polls the shared ad script until a video is ready.
 * TimeStart pauses the countdown while these dialogs are open.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

internal class videoAds : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts reach the most recently started instance.
    /// </summary>
    public static videoAds instance;

    public GameObject No_internetDilog;
    public GameObject GameOver;
    public GameObject watchvideo;
    public GameObject LoadingDilog;
    public Text LoadingText;
    public Image bar;
    public bool TimeStart;

    private float targetTime;
    private float Maxtime;

    private void Start()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // Each enable restarts the countdown at 10 seconds and leaves only the watch-video panel
        // showing.
        Maxtime = 10f;
        targetTime = Maxtime;
        TimeStart = true;
        GameOver.SetActive(false);
        No_internetDilog.SetActive(false);
        LoadingDilog.SetActive(false);
        watchvideo.SetActive(true);
    }

    private void Update()
    {
        if (TimeStart)
        {
            targetTime -= Time.deltaTime;
            // The fill rises from 0 to 1 as time runs out: after 4 s, targetTime is 6 and the fill
            // is 1 - 6/10 = 0.4. Once targetTime drops below zero, Image clamps the fill to 1, so
            // the exact equality check still fires.
            bar.fillAmount = 1f - targetTime / Maxtime;
            if (bar.fillAmount == 1f)
            {
                Skip();
            }
        }
    }

    public void watchVideo()
    {
        ClickOnGetCoin();
    }

    public void Skip()
    {
        watchvideo.SetActive(false);
        No_internetDilog.SetActive(false);
        LoadingDilog.SetActive(false);
        GameOver.SetActive(true);
    }

    public void Close_NO_INTERNET()
    {
        No_internetDilog.SetActive(false);
        watchvideo.SetActive(false);
        watchvideo.SetActive(true);
        // Resumes the countdown that checkInternetConnection paused.
        TimeStart = true;
    }

    public void Close_pleasewait()
    {
        watchvideo.SetActive(true);
        LoadingDilog.SetActive(false);
        // Stops the connectivity check and the polling loop, so a video that becomes ready later
        // is not shown after the user has cancelled.
        StopAllCoroutines();
        TimeStart = true;
    }

    public void ClickOnGetCoin()
    {
        watchvideo.SetActive(false);
        print("ClickOnGetCoin============>");
        // Shows the video at once when one is loaded; otherwise falls back to the connectivity
        // check.
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            watchvideo.SetActive(false);
            LoadingDilog.SetActive(false);
            No_internetDilog.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo();
        }
        else
        {
            LoadingDilog.SetActive(true);
            StartCoroutine(checkInternetConnection());
        }
    }

    private IEnumerator checkInternetConnection()
    {
        // Pauses the countdown so it cannot end the offer while the check is waiting.
        TimeStart = false;
        watchvideo.SetActive(false);
        print("checkInternetConnection============>");
        WWW www = new WWW("https://www.google.com");
        yield return www;
        // Any request error is treated as no internet.
        if (www.error != null)
        {
            watchvideo.SetActive(false);
            LoadingDilog.SetActive(false);
            No_internetDilog.SetActive(true);
        }
        else
        {
            LoadingDilog.SetActive(true);
            StartCoroutine(WaitForVideo());
        }
    }

    private IEnumerator WaitForVideo()
    {
        print("WaitForVideo============>");
        // Repeats until RewardedAds_flag is set, requesting a video on each pass, about every 1.5
        // seconds, while cycling the dots.
        while (true)
        {
            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag)
            {
                GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo();
                No_internetDilog.SetActive(false);
                watchvideo.SetActive(false);
                LoadingDilog.SetActive(false);
                TimeStart = true;
                break;
            }

            if (!GoogleMobileAdsDemoScript.instance.RewardedAds_flag)
            {
                GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
            }

            LoadingText.text = "Please Wait.";

            yield return new WaitForSeconds(0.5f);
            LoadingText.text = "Please Wait..";
            yield return new WaitForSeconds(0.5f);
            LoadingText.text = "Please Wait...";
            yield return new WaitForSeconds(0.5f);
        }
    }
}
