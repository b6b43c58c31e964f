/*
 * Shared helper for every scene, reached through the static hp set in Start. It plays the click
 * sound, loads scenes after a short delay, and shows an interstitial on every third retry. On the
 * splash scene it loads scene 1 after four seconds and resets the saved scroll position and the
 * first-entry flag; the next scene uses that flag to hide a cover once.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomePage : MonoBehaviour
{

    public static HomePage hp;
    public GameObject HomeCover;
    

    public AudioClip clickSound;


    int count=0;


    // Start is called before the first frame update
    void Start()
    {
       
        hp = this;
        count = 0;
        if (SceneManager.GetActiveScene().name == "SpleshScreen")
        {
            StartCoroutine(wait(1));
            PlayerPrefs.SetFloat("y", 0);
            PlayerPrefs.SetInt("start", 0);
        }
        else
        {
            // Runs only on the first non-splash scene after launch, because "start" is then set to
            // 1.
            if(PlayerPrefs.GetInt("start",0)==0)
            {
                onClickPanal.panal.cover.SetActive(false);
                PlayerPrefs.SetInt("start", 1);
            }
           
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlaySound()
    {
        gameObject.GetComponent<AudioSource>().clip = clickSound;
        gameObject.GetComponent<AudioSource>().Play();
    }

    public void LoadScene(int Index)
    {
        GoogleMobileAdsDemoScript.instance.Hide_banner();

            if (SceneManager.GetActiveScene().name == "Home")
        {
            gameObject.GetComponent<AudioSource>().clip = clickSound;
            gameObject.GetComponent<AudioSource>().Play();
            // Saves the Home list's scroll offset under "y" before leaving; the splash scene
            // resets it to 0.
            PlayerPrefs.SetFloat("y", onClickPanal.panal.contant.anchoredPosition.y);
        }

        HomeCover.SetActive(true);

        StartCoroutine(waitt(Index));
          
    }
    IEnumerator waitt(int Index)
    {
        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadSceneAsync(Index);
    }

    IEnumerator wait(int Index)
    {
        yield return new WaitForSeconds(4f);
        SceneManager.LoadSceneAsync(Index);
    }

    public IEnumerator openexit(RectTransform page)
    {
        yield return new WaitForEndOfFrame();

        // Grows the page by 0.08 each frame until it reaches 1, then sets it to exactly 1.
        // Example: starting from 0 this takes 13 frames, and the last one gives 1.04 before the
        // snap.
        float scal = page.localScale.x + 0.08f;
        page.localScale = new Vector3(scal, scal, scal);
        if (page.localScale.x < 1f)
        {
            print(page.localScale.y);
            StartCoroutine(openexit(page));
        }
        else
        {
            StopCoroutine(openexit(page));

            page.localScale = new Vector3(1, 1, 1);
        }

    }


   public void playReward()
    {
        GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo();
    }

    public void counterForRety()
    {
        count++;
        // Every third call shows an interstitial. Start resets count with each new instance, so
        // the tally restarts on every scene load.
        if(count==3)
        {
            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
            count = 0;

        }
    }
}
