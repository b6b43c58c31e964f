/*
 * On each enable, counts 3, 2, 1 a second apart, replaying the timer animation, then has
 * memoryMatch.mm bring in the next image and start its clock, and hides itself so a later enable
 * restarts it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Timer : MonoBehaviour {
	public Text time;
	public Animator anima;
	// Use this for initialization
	void Start () {

	}
	void OnEnable () {
		StartCoroutine (timer ());
	}
	// Update is called once per frame
	void Update () {

	}
	IEnumerator timer(){
		time.text = "3";
		anima.Play ("timer", -1, 0);

		yield return new WaitForSeconds (1f);
		time.text = "2";
		anima.Play ("timer", -1, 0);

		yield return new WaitForSeconds (1f);
		time.text = "1";
		anima.Play ("timer", -1, 0);

		yield return new WaitForSeconds (1f);

		memoryMatch.mm.timeroff ();
		memoryMatch.mm.TimeStart = true;

		gameObject.SetActive (false);
	}
}
